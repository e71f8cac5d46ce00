/*
 * Read-only list of the calendar's selected dates that only this assembly can fill; Add keeps each
 * date at most once.
 */
using System;
using System.Collections;

namespace AgentClient.App.Controls.MonthCalendar
{
    /// <summary>
    /// Contains a collection of System.DateTime values that represent the currently selected dates in a MonthCalendar control.
    /// </summary>
    internal class SelectedDatesCollection : ReadOnlyCollectionBase
    {
        #region Member-Functions

        /// <summary>
        /// An equal date already present is overwritten in place rather than added again; DateTime
        /// == compares ticks only, so the stored Kind may change.
        /// </summary>
        internal void Add(DateTime value)
        {
            int index = IndexOf(value);

            if (index == -1) InnerList.Add(value); else InnerList[index] = value;
        }

        internal void Clear()
        {
            InnerList.Clear();
        }

        private int IndexOf(DateTime date)
        {
            int i;

            for (i = 0; i < Count; i++)
            {
                if (this[i] == date) return i;
            }

            return -1;
        }

        #endregion

        #region Properties

        internal virtual DateTime this[int index] => (DateTime)InnerList[index];

        #endregion
    }
}
