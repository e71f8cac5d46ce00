namespace AgentClient.App.Controls.MonthCalendar
{
    /// <summary>
    /// Part of the calendar a point falls in; None means not set.
    /// </summary>
    enum McCalendarRegion
    {
        None,	 			// not set
        Day,	 			// in a day-cell	
        Header,	 			// in the header
        Footer,	 			// in the footer
        Weekdays,  			// in the weekpannel
        Month,	 			// inside the calendar
    }
}
