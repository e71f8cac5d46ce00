using AgentClient.Core.Dialer;
using AgentClient.Core.Dialer.ToGo;

namespace AgentClient.Core.Supervisor
{
    /// <summary>
    /// Supervisor monitoring of a dialer agent.
    /// </summary>
    public class DialerAgentMonitoringController : AgentMonitoringControllerBase
    {
        public DialerAgentMonitoringController(SupervisorMonitoringSetting supervisorMonitoringSetting, DialerAgent agent,
            Dialer.StateController stateController, NewCallController newCallController)
            : base(supervisorMonitoringSetting, agent)
        {
        }
    }
}
