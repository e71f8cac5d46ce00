/*
 * Requests the customer configuration data for an agent and marks the request as interchangeable.
 */
namespace AgentClient.Core.Acd.ConfigData
{
    using AgentClient.Core.Common;
    using AgentClient.Core.Communication;

    public class CustomerConfigDataRequest : MessageRequest
    {
        public CustomerConfigDataRequest(GetId getAgent) : base(PowerMessageId.AcdCustomerConfigDataRequest, getAgent)
        {
            Interchangeable = true;
        }
    }
}
