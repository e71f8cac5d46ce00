namespace AgentClient.App.Controls.MonthCalendar
{
    /// <summary>
    /// How a day's info repeats; each mode uses fewer date parts.
    /// </summary>
    enum McDayInfoRecurrence
    {
        None,    			// Never repeating
        Daily,    			// Day, Month and YEar is ignored
        Weekly,    			// Only DayOfWeek is only used
        Monthly,    		// Only Day is used
        Yearly,  			// Day and Month is used
    }

}
