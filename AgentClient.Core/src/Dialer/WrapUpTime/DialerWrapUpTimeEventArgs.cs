/*
 * Immutable snapshot passed with each wrap-up event. The controller fills DurationRemains with the
 * remaining total time, not the time left in the current slot, and DurationElapsed with seconds
 * since Start.
 */
namespace AgentClient.Core.Dialer.WrapUpTime
{
    using System;

    /// <summary>
    /// Class for DialerWrapUpTimeEventArgs
    /// </summary>
    public class DialerWrapUpTimeEventArgs : EventArgs
    {
        private readonly int extensionCount;
        private readonly int durationRemains;
        private readonly int durationElapsed;

        public DialerWrapUpTimeEventArgs(int extensionCount, int durationRemains, int durationElapsed)
        {
            this.extensionCount = extensionCount;
            this.durationElapsed = durationElapsed;
            this.durationRemains = durationRemains;
        }

        public int DurationElapsed { get { return durationElapsed; } }
        public int DurationRemains { get { return durationRemains; } }
        public int ExtensionCount { get { return extensionCount; } }
    }
}
