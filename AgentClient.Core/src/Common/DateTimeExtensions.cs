/*
 * Converts between DateTime values and whole seconds since 1970-01-01 00:00 UTC. The current
 * timestamp drops fractional seconds, and FromUnixTimestamp returns a value of unspecified kind.
 */
using System;

namespace AgentClient.Core.Common
{
    public static class DateTimeExtensions
    {
        public static long UnixTimestamp
        {
            get
            {
                var unixStart = new DateTime(1970, 1, 1, 0, 0, 0);
                return (long)(DateTime.UtcNow - unixStart).TotalSeconds;
            }
        }

        public static DateTime FromUnixTimestamp(long timestamp)
        {
            var start = new DateTime(1970, 1, 1, 0, 0, 0);
            start = start.AddSeconds(timestamp);
            return start;
        }
    }
}
