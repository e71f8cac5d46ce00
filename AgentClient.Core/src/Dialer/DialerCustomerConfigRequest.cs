/*
 * Builds a DialerConfigRequest message on MessageRequest, passing only the agent id delegate.
 */
using AgentClient.Core.Common;
using AgentClient.Core.Communication;

namespace AgentClient.Core.Dialer
{
    public class DialerCustomerConfigRequest : MessageRequest
    {
        public DialerCustomerConfigRequest(GetId getAgentId)
            : base(PowerMessageId.DialerConfigRequest, getAgentId)
        {
        }
    }
}
