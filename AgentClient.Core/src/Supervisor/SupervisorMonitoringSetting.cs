/*
 * A screenshot setting used for supervisor monitoring. Its only addition is Permitted, which is
 * true whenever the screenshot mode is anything other than None.
 */
namespace AgentClient.Core.Supervisor
{
    using global::ScreenRecording;

    public class SupervisorMonitoringSetting : ScreenshotSetting
    {
        public SupervisorMonitoringSetting(ApplicationList applicationList)
            : base(applicationList)
        {
        }

        public SupervisorMonitoringSetting(ScreenshotModeValues mode)
            : base(mode)
        {
        }

        public SupervisorMonitoringSetting()
        {
        }

        /// <summary>
        /// False only when ScreenshotMode is None.
        /// </summary>
        public bool Permitted
        {
            get
            {
                return this.ScreenshotMode != ScreenshotModeValues.None;
            }
        }
    }
}
