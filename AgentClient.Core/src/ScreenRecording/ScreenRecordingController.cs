using AgentClient.Core.Acd.CallControl;
using AgentClient.Core.Common;

namespace AgentClient.Core.ScreenRecording
{
    /// <summary>
    /// Keeps a session's screen recording settings up to date with the customer configuration.
    /// </summary>
    public class ScreenRecordingController : ControllerBase
    {
        public ScreenRecordingController(Agent agent, AcdCallController callController, ScreenRecordingSettings settings)
        {
            Settings = settings;
        }

        public ScreenRecordingController(Agent agent, Dialer.StateController stateController, ScreenRecordingSettings settings)
        {
            Settings = settings;
        }

        public ScreenRecordingSettings Settings { get; set; }
    }
}
