/*
 * Builds a SkipCall message on MessageRequest, passing only the agent id delegate.
 */
using AgentClient.Core.Common;
using AgentClient.Core.Communication;
using AgentClient.Core.Enums;

namespace AgentClient.Core.Dialer
{
    public class SkipCall : MessageRequest
    {
        public SkipCall(GetId getAgentId)
            : base(PowerMessageId.SkipCall, getAgentId)
        {
        }
    }
}
