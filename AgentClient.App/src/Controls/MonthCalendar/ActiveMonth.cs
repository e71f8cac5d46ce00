namespace AgentClient.App.Controls.MonthCalendar
{
    /// <summary>
    /// The month a MonthCalendar shows. A change of Month or Year redraws the calendar and
    /// raises its MonthChanged event.
    /// </summary>
    internal class ActiveMonth
    {
        private readonly MonthCalendar monthCalendar;
        private int month;
        private int year;

        internal ActiveMonth(MonthCalendar calendar)
        {
            monthCalendar = calendar;
            month = System.DateTime.Today.Month;
            year = System.DateTime.Today.Year;
        }

        internal int Month
        {
            get { return month; }
            set { Set(value, year); }
        }

        internal int Year
        {
            get { return year; }
            set { Set(month, value); }
        }

        /// <summary>
        /// Sets both at once, so a move from December to January raises MonthChanged only once.
        /// </summary>
        internal void Set(int newMonth, int newYear)
        {
            if (newMonth == month && newYear == year) return;
            month = newMonth;
            year = newYear;
            monthCalendar.OnActiveMonthChanged();
        }
    }
}
