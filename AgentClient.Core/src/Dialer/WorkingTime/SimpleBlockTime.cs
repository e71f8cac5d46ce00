/*
 * Parses an end time such as "12:30" onto a fixed date; only its time of day matters to
 * WorkingTimeHelper.
 */
using System;
namespace AgentClient.Core.Dialer.WorkingTime {
    public class SimpleBlockTime
    {
        public SimpleBlockTime(string end)
        {
            Stop = DateTime.Parse("2000-01-01 " + end);
        }

        public DateTime Stop { get; private set; }
    }
}
