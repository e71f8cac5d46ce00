/*
 * Builds a DialerNewCallRequest message on MessageRequest from the agent id delegate, and marks it
 * Interchangeable.
 */
using AgentClient.Core.Common;
using AgentClient.Core.Communication;
using AgentClient.Core.Enums;

namespace AgentClient.Core.Dialer
{
    public class NewCallRequest : MessageRequest
    {
        public NewCallRequest(GetId getAgentId)
            : base(PowerMessageId.DialerNewCallRequest, getAgentId)
        {
            Interchangeable = true;
        }
    }
}
