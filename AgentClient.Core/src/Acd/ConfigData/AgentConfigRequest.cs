/*
 * Builds the request that asks for the agent configuration, tagged with the agent-id getter and
 * marked interchangeable.
 */
using AgentClient.Core.Communication;
using AgentClient.Core.Common;

namespace AgentClient.Core.Acd.ConfigData
{
    class AgentConfigRequest : MessageRequest
    {
        public AgentConfigRequest(GetId getAgentId)
            : base(PowerMessageId.AcdAgentConfigDataRequest, getAgentId)
        {
            Interchangeable = true;
        }
    }
}
