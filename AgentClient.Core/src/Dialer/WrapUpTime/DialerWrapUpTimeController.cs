/*
 * Tracks the wrap-up period against configured limits and raises events as they are crossed. Start
 * stamps the start time, and nothing here runs Check, so values only update when a caller invokes
 * it. Check derives elapsed seconds, remaining total time, the extension count and the time left
 * in the current slot. The private setters raise Interrup, Exceeded and InterruptWarning only when
 * their value changes. Reset restores the start state.
 */
namespace AgentClient.Core.Dialer.WrapUpTime
{
    using System;
    using System.Timers;

    /// <summary>
    /// Class for DialerWrapUpTimeController
    /// </summary>
    public class DialerWrapUpTimeController : ControllerBase
    {
        /// <summary>
        /// Seconds of remaining total time at or below which InterruptWarning is raised.
        /// </summary>
        private const int InterruptWarningTime = 15;
        private readonly DialerWrapUpTimeConfig wrapUpTimeConfig;

        private bool isRunning;
        private DateTime startedAt;

        /// <summary>
        /// Seconds since Start, updated on every Check while running, even with warnings disabled.
        /// </summary>
        private int totalDurationElapsed;
        private int totalDurationRemains;
        private int extensionCount;
        private bool interruptWarningAlerted;

        public event DialerWrapUpTimeEventHandler Exceeded;
        public event DialerWrapUpTimeEventHandler InterruptWarning;
        public event DialerWrapUpTimeEventHandler Interrup;

        public DialerWrapUpTimeController(DialerWrapUpTimeConfig wrapUpTimeConfig)
        {
            this.wrapUpTimeConfig = wrapUpTimeConfig;
            Reset();
        }

        #region internal Methods

        internal void Reset()
        {
            startedAt = DateTime.MinValue;
            isRunning = false;
            // Assigning through setters can raise events. ExtensionCount = 0 raises Exceeded with
            // count 0 when an extension had happened and warnings are enabled.
            TotalDurationRemains = wrapUpTimeConfig.MaximumTotalDuration;
            // The field is written directly, so no Interrup fires, and TotalDurationRemains reads
            // 0 until a Check with warnings enabled recomputes it.
            totalDurationRemains = 0;
            DurationRemains = wrapUpTimeConfig.MaximumDuration;
            ExtensionCount = 0;
            interruptWarningAlerted = false;
        }

        internal void Start()
        {
            // Calling Start while running keeps the original start time.
            if (IsRunning) return;

            isRunning = true;
            startedAt = DateTime.Now;
        }

        #endregion

        /// <summary>
        /// Only clears the flag; counters keep their last values, Check does nothing, and a later
        /// Start times from that moment.
        /// </summary>
        public void Stop()
        {
            isRunning = false;
        }

        public void Check()
        {
            if (!IsRunning) return;

            //själva wrap-up tiden
            totalDurationElapsed = (int)DateTime.Now.Subtract(startedAt).TotalSeconds;

            //warnings
            if (!WarningEnabled) return;

            TotalDurationRemains = ConfiguredTotalDuration - totalDurationElapsed;

            // At zero elapsed seconds, DurationRemains keeps the value set by Reset.
            if (totalDurationElapsed > 0)
            {
                if (totalDurationElapsed > ConfiguredDuration)
                {
                    if (ConfiguredExtensionDuration>0)
                    {
                        // Example: duration 60, extension 30, elapsed 100 gives count (40/30)+1 =
                        // 2 and DurationRemains 30 − (40 − 30) = 20. At elapsed 61 the count is 1
                        // and 29 remain.
                        ExtensionCount = (totalDurationElapsed - ConfiguredDuration) / ConfiguredExtensionDuration+1;
                        DurationRemains = ConfiguredExtensionDuration - 
                            (totalDurationElapsed - ConfiguredDuration - ((ExtensionCount-1) * ConfiguredExtensionDuration));
                    }else{
                        // A zero extension length avoids dividing by zero. The count then stays at
                        // 1 with nothing remaining.
                        ExtensionCount =1;
                        DurationRemains = 0;
                    }
                }
                else
                {
                    DurationRemains = ConfiguredDuration - totalDurationElapsed;
                }
            }

            // Raised at most once per Reset. With a total of 180 it comes at elapsed 165.
            if (TotalDurationRemains <= InterruptWarningTime && !InterruptWarningAlerted)
                InterruptWarningAlerted = true;
        }

        #region Public Properties

        public int DurationMaximumRemains
        {
            get
            {
                // Length of the current slot: the base duration before any extension, the
                // extension length afterwards.
                return ExtensionCount>0 ? ConfiguredExtensionDuration : ConfiguredDuration;
            }
        }

        public int DurationRemains { get; private set; }

        public int TotalDurationRemains
        {
            get { return totalDurationRemains; }
            private set
            {
                if (totalDurationRemains == value) return;

                totalDurationRemains = value;
                // Fires on every change while at or below zero, so each Check in a new second
                // raises Interrup again. It is only reached with warnings enabled.
                if (totalDurationRemains <= 0 && InterruptActive)
                    InvokeEventHandler(Interrup, new DialerWrapUpTimeEventArgs(extensionCount, totalDurationRemains, totalDurationElapsed));
            }
        }

        public bool InterruptWarningAlerted
        {
            get { return interruptWarningAlerted; }
            private set
            {
                if (interruptWarningAlerted == value) return;

                interruptWarningAlerted = value;
                // The flag is set either way, but the event is raised only when interrupts are
                // active.
                if (interruptWarningAlerted && InterruptActive)
                    InvokeEventHandler(InterruptWarning, new DialerWrapUpTimeEventArgs(extensionCount, totalDurationRemains, totalDurationElapsed));

            }
        }

        public int ExtensionCount
        {
            get { return extensionCount; }
            private set
            {
                if (extensionCount == value)
                    return;

                extensionCount = value;
                // Raised on every count change, including the drop to 0 in Reset.
                if (WarningEnabled)
                    InvokeEventHandler(Exceeded, new DialerWrapUpTimeEventArgs(extensionCount, totalDurationRemains, totalDurationElapsed));
            }
        }

        #endregion

        #region Configuration Properties

        public int ConfiguredTotalDuration
        {
            get { return wrapUpTimeConfig.MaximumTotalDuration; }
        }

        public int ConfiguredExtensionDuration
        {
            get { return wrapUpTimeConfig.ExtensionDuration; }
        }

        public int ConfiguredDuration
        {
            get { return wrapUpTimeConfig.MaximumDuration; }
        }

        public bool WarningEnabled
        {
            get { return wrapUpTimeConfig.WarningEnabled; }
        }


        public bool InterruptActive
        {
            get { return wrapUpTimeConfig.InterruptActive; }
        }

        public bool IsRunning
        {
            get
            {
                return isRunning;
            }
        }

        #endregion

    }
}
