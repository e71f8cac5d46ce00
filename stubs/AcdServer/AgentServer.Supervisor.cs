// Stand-in for the agent server: a supervisor listening in on an agent (the rest of the partial class AgentServer in AgentServer.cs).
// The supervisor's transfer channel (a further connection whose first message carries its session key) and the
// client-to-client messages on it are served in AgentServer.Calls.cs; here AcdClientMonitorStart and Stop put the
// supervisor's line on the agent's calls and take it off again, told as AcdTransitMonitorState, client-to-client
// messages reach the receiver's session, and a supervisor is told when the agent session he is connected to ends.
using System.Collections.Generic;
using System.Linq;
using AgentClient.Core.Communication;
using AgentClient.Core.Enums;

namespace AcdServer
{
    public partial class AgentServer
    {
        /// <summary>The supervisor each agent session (its connection) accepted, until he disconnects or the session ends.</summary>
        private readonly Dictionary<Connection, Agent> supervisors = new Dictionary<Connection, Agent>();

        /// <summary>
        /// Hands a client-to-client message (sender S9 receiver S9 content) on unchanged: to the receiver's dialer session
        /// where the sender works at the dialer, else to his own session.
        /// </summary>
        private void HandOn(Connection connection, PowerMessageId id, string data)
        {
            var ids = data.Split(Separator(9));
            var sender = this.roster.Agents.FirstOrDefault(a => a.Id.ToString() == ids[0]);
            var receiver = this.roster.Agents.FirstOrDefault(a => a.Id.ToString() == ids[1]);
            if (receiver == null)
                return;
            if (id == PowerMessageId.C2CAcceptSupervisor && ids[2] == ((int)C2CConnectResponse.Positive).ToString())
                this.supervisors[connection] = receiver;
            if (id == PowerMessageId.C2CDisconnectAgent)
                foreach (var session in this.supervisors.Where(s => s.Value == sender && s.Key.Agent == receiver).Select(s => s.Key).ToList())
                    this.supervisors.Remove(session);
            var atDialer = sender?.Connection != null && this.Desk(sender).Connection == sender.Connection;
            (atDialer && this.Desk(receiver).Connection != null ? this.Desk(receiver).Connection : receiver.Connection)?.Send(id, data);
        }

        /// <summary>An agent's session ends (ClientExit or its link closed): the supervisor connected to it is told, so his panel clears.</summary>
        private void SessionEnded(Connection connection)
        {
            if (this.supervisors.TryGetValue(connection, out var supervisor) && connection.Agent != null)
                supervisor.Connection?.Send(PowerMessageId.C2CDisconnectSupervisor, Items(9, connection.Agent.Id, supervisor.Id, string.Empty));
            foreach (var session in this.supervisors.Where(s => s.Key == connection || s.Value.Connection == connection).Select(s => s.Key).ToList())
                this.supervisors.Remove(session);
        }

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
