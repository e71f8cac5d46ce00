namespace AgentClient.App.Controls.MonthCalendar
{
    /// <summary>
    /// Position of an item within its cell: corners, centre, and edge centres.
    /// </summary>
    enum McItemAlign
    {
        TopLeft,    		// Top-left aligned
        TopRight,           // Top-Right aligned
        Center,          	// Absolut centered
        BottomLeft,       	// Bottom-Left aligned
        BottomRight,      	// Bottom-Right aligned

        LeftCenter,       	// left, vertical centered
        RightCenter,      	// right, vertical centered

        TopCenter,        	// top, horizontal centered
        BottomCenter,     	// Bottom, horizontal centered
    }
}
