/*
 * Reports a month and a year as two plain ints stored without range checks, so handlers cannot
 * rely on the month lying between 1 and 12.
 */
using System;


namespace AgentClient.Core.CustomEventArgs
{
    public class MonthChangedEventArgs : EventArgs 
    {
        private readonly int month;
        private readonly int year;

        public MonthChangedEventArgs(int month, int year)
        {
            this.month = month;
            this.year = year;
        }

        public int Month
        {
            get {
                return month;
            }
        }

        public int Year
        {
            get {
                return year;
            }
        }
    }
}
