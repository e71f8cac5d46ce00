namespace AgentClient.App.Controls.MonthCalendar
{
      /// <summary>
      /// Horizontal text alignment in the calendar.
      /// </summary>
      enum McTextAlign
      {
          Left,   		// Aligned left
          Center,          	// Centered
          Right,   		// Aligned right
      }

}
