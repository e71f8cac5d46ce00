namespace AgentClient.App.Controls.MonthCalendar
{
    /// <summary>
    /// Selection state of a calendar day.
    /// </summary>
    enum McDayState
    {
        Normal,  			// no selection
        Focus,   			// the day has the current focus
        Selected, 			// the day is selected. the day has no focus
    }
}
