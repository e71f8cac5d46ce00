/*
 * Measures durations against a reference timestamp advanced by the local tick count elapsed since
 * construction. Example: created with 10:00:00, asked 5000 ms later for 09:59:00, it returns 1:05.
 */
using System;

namespace AgentClient.Core.Acd.AgentMonitor
{
    /// <summary>
    /// Duration Calculator.
    /// </summary>
    public class DurationCalculator
    {
        private DateTime timestamp;
        private readonly int relativeTickcount;

        public DurationCalculator(DateTime timestamp)
        {
            relativeTickcount = Environment.TickCount;
            this.timestamp = timestamp;
        }

        public TimeSpan GetDurationTimeSpan(DateTime dateTime)
        {
            // Uses Environment.TickCount rather than DateTime.Now, so changes to the local wall
            // clock do not affect the result.
            var relativeDiff = Environment.TickCount - relativeTickcount;

            return timestamp.AddMilliseconds(relativeDiff).Subtract(dateTime);
        }
    }
}
