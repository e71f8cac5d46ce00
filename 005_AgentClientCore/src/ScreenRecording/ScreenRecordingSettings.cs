namespace AgentClient.Core.ScreenRecording
{
    using AgentClient.Core.Communication;
    using AgentClient.Core.Supervisor;
    using global::ScreenRecording;

    /// <summary>
    /// The screen recording part of the customer configuration: how a supervisor may watch the agent's screen.
    /// </summary>
    public class ScreenRecordingSettings
    {
        /// <summary>
        /// No screen may be watched.
        /// </summary>
        public static readonly ScreenRecordingSettings Empty = new ScreenRecordingSettings(new SupervisorMonitoringSetting());

        private readonly SupervisorMonitoringSetting supervisorMonitoringSetting;

        private ScreenRecordingSettings(SupervisorMonitoringSetting supervisorMonitoringSetting)
        {
            this.supervisorMonitoringSetting = supervisorMonitoringSetting;
        }

        /// <summary>
        /// Item 0 is the screenshot mode a supervisor's monitoring may use; a missing item is None.
        /// </summary>
        public ScreenRecordingSettings(DataItems dataItems)
            : this(new SupervisorMonitoringSetting((ScreenshotModeValues)dataItems[0].GetInt(0)))
        {
        }

        public SupervisorMonitoringSetting SupervisorMonitoringSetting
        {
            get { return supervisorMonitoringSetting; }
        }
    }
}
