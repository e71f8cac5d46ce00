using System.Linq;
using AgentClient.Core.Communication;
using AgentClient.Core.Supervisor;
using global::ScreenRecording;

namespace AgentClient.Core.ScreenRecording
{
    /// <summary>
    /// The customer's settings for screen pictures: which screenshot mode supervisor monitoring
    /// may use (item 0) and, for mode List, the applications it may show (item 1).
    /// </summary>
    public class ScreenRecordingSettings
    {
        public static readonly ScreenRecordingSettings Empty = new ScreenRecordingSettings(new SupervisorMonitoringSetting());

        private ScreenRecordingSettings(SupervisorMonitoringSetting supervisorMonitoringSetting)
        {
            SupervisorMonitoringSetting = supervisorMonitoringSetting;
        }

        public ScreenRecordingSettings(DataItems dataItems)
        {
            var mode = (ScreenshotModeValues)dataItems[0].GetInt(0);
            SupervisorMonitoringSetting = mode == ScreenshotModeValues.List
                ? new SupervisorMonitoringSetting(new ApplicationList(ApplicationList.ApplicationListType.Whitelist, dataItems[1].GetStringList().ToList()))
                : new SupervisorMonitoringSetting(mode);
        }

        public SupervisorMonitoringSetting SupervisorMonitoringSetting { get; private set; }
    }
}
