namespace AgentClient.App.Controls.MonthCalendar
{
    /// <summary>
    /// Represents a range of dates to be selected in a MonthCalendar control. 
    /// </summary>
    internal class SelectionArea
    {
        #region Constructor

        /// <summary>
        /// Begin and End are stored as given; no order between them is enforced.
        /// </summary>
        internal SelectionArea(int begin, int end)
        {
            Begin = begin;
            End = end;
        }

        #endregion

        #region Properties

        internal int Begin { get; set; }

        internal int End { get; set; }

        #endregion
    }
}
