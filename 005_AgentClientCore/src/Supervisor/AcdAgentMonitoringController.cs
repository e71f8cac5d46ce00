using AgentClient.Core.Acd;
using AgentClient.Core.Acd.CallControl;

namespace AgentClient.Core.Supervisor
{
    /// <summary>
    /// Supervisor monitoring of an ACD agent.
    /// </summary>
    public class AcdAgentMonitoringController : AgentMonitoringControllerBase
    {
        public AcdAgentMonitoringController(SupervisorMonitoringSetting supervisorMonitoringSetting, AcdAgent agent,
            Acd.StateController stateController, AcdCallController callController)
            : base(supervisorMonitoringSetting, agent)
        {
        }
    }
}
