namespace AgentClient.App.Controls.MonthCalendar
{
    /// <summary>
    /// Direction of a background gradient; None draws no gradient.
    /// </summary>
    public enum McGradientMode
    {
        None,            	// No gradient
        Vertical,           // From top to bottom
        Horizontal,         // From right to left
        BackwardDiagonal,   // Diagonal from bottom right corner to the top left corner
        ForwardDiagonal,    // Diagonal from top right corner to the bottom left corner
    }

}
