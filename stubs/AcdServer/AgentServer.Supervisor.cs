// Stand-in for the agent server: a supervisor listening in on an agent (the rest of the partial class AgentServer in AgentServer.cs).
// The supervisor's transfer channel (a further connection whose first message carries its session key) and the
// client-to-client messages on it are served in AgentServer.Calls.cs; here AcdClientMonitorStart and Stop put the
// supervisor's line on the agent's calls and take it off again, told as AcdTransitMonitorState.
using System.Linq;
using AgentClient.Core.Communication;
using AgentClient.Core.Enums;

namespace AcdServer
{
    public partial class AgentServer
    {
        /// <summary>Answers a message of this area; false where it is not one (agent is null before login).</summary>
        private bool HandleSupervisor(Agent agent, PowerMessageId id, string data)
        {
            if (agent == null || (id != PowerMessageId.AcdClientMonitorStart && id != PowerMessageId.AcdClientMonitorStop))
                return false;
            // After the supervisor's id: the monitored agent's id.
            var monitored = this.roster.Agents.FirstOrDefault(a => a.Id.ToString() == data.Substring(data.IndexOf(S2) + 1).Split(S1)[0]);
            var state = id == PowerMessageId.AcdClientMonitorStop || monitored?.Connection == null ? AcdMonitoringStateValues.Offline : AcdMonitoringStateValues.Monitoring;
            agent.Connection?.Send(PowerMessageId.AcdTransitMonitorState, Items(1, (int)state, monitored?.Id ?? 0));
            return true;
        }
    }
}
