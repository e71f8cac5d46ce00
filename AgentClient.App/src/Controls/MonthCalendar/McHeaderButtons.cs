namespace AgentClient.App.Controls.MonthCalendar
{
    /// <summary>
    /// Header buttons that move the calendar by a month or a year.
    /// </summary>
    enum McHeaderButtons
    {
        PreviousMonth,  	// button that move to the previous month
        PreviousYear, 		// button that move to the previous year
        NextMonth,   		// button that move to the next month
        NextYear,   		// button that move to the next year
    }
}
