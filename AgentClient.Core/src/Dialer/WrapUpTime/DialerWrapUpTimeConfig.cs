/*
 * Immutable wrap-up time settings read by position from DataItems. Index 0 is the warning flag, 1
 * the interrupt flag, 2 the maximum duration, 3 the extension duration and 4 the maximum total
 * duration. The controller compares the durations with elapsed seconds.
 */
namespace AgentClient.Core.Dialer.WrapUpTime
{
    using AgentClient.Core.Communication;

    /// <summary>
    /// Class for DialerWrapUpTimeConfig
    /// </summary>
    public class DialerWrapUpTimeConfig
    {
        private readonly bool warningEnabled;
        private readonly bool interruptActive;
        private readonly int maximumDuration;
        private readonly int extensionDuration;
        private readonly int maximumTotalDuration;

        /// <summary>
        /// The incoming items must follow this positional order; no names are checked.
        /// </summary>
        public DialerWrapUpTimeConfig(DataItems dataItems)
        {
            warningEnabled = dataItems[0].GetBool(false);
            interruptActive = dataItems[1].GetBool(false);
            maximumDuration = dataItems[2].GetInt(0);
            extensionDuration = dataItems[3].GetInt(0);
            maximumTotalDuration = dataItems[4].GetInt(0);
        }

        public int MaximumTotalDuration { get { return maximumTotalDuration; } }
        public int ExtensionDuration { get { return extensionDuration; } }
        public int MaximumDuration { get { return maximumDuration; } }
        public bool InterruptActive { get { return interruptActive; } }
        public bool WarningEnabled { get { return warningEnabled; } }
    }
}
