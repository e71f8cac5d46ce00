/*
 * Request message asking the server for the client cache of the agent whose id the delegate
 * supplies, marked as Interchangeable.
 */
using AgentClient.Core.Communication;

namespace AgentClient.Core.Common.ClientCache
{
    public class ClientCacheGetRequest : MessageRequest
    {
        internal ClientCacheGetRequest(GetId getAgentId)
            : base(PowerMessageId.ClientCacheGetRequest, getAgentId)
        {
            Interchangeable = true;
        }
    }
}
