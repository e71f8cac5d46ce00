/*
 * Builds a HangUpAgent message on MessageRequest, passing only the agent id delegate.
 */
using AgentClient.Core.Common;
using AgentClient.Core.Communication;
using AgentClient.Core.Enums;

namespace AgentClient.Core.Dialer
{
    public class HangUpAgent : MessageRequest
    {
        public HangUpAgent(GetId getAgentId)
            : base(PowerMessageId.HangUpAgent, getAgentId)
        {
        }
    }
}
