/*
 * Builds the request for the agent monitor configuration; the requesting agent is also the agent
 * the configuration is for, and the group id is always zero.
 */
using AgentClient.Core.Communication;

namespace AgentClient.Core.Acd.AgentMonitor
{
    public class AgentMonitorConfigRequest : OutgoingMessage
    {
        private readonly int agentId;
        private readonly int forAgentId;
        private const int GroupId = 0;

        public AgentMonitorConfigRequest(int agentId) : base(PowerMessageId.AcdAgentMonitorConfigRequest)
        {
            this.agentId = agentId;
            forAgentId = agentId;
        }

        public override string Data
        {
            get
            {
                // The three values are converted and joined with the S[1] separator, in the order
                // agent, for-agent, group.
                return Convert(agentId) + S[1] + Convert(forAgentId) + S[1] + Convert(GroupId);
            }
        }
    }
}
