using AgentClient.Core.Common;
using AgentClient.Core.Communication;
using AgentClient.Core.Enums;

namespace AgentClient.Core.Dialer.ToGo
{
    /// <summary>
    /// Sends a request to the dialer service to add a new phone number towards the ToGoList. 
    /// </summary>
    public class AddToGoRequest : Command
    {
        private readonly int campaignId;
        private readonly string phoneNumber;
        private readonly Service service;

        public AddToGoRequest(GetId agentId, int campaignId, string phoneNumber, Service service)
                : base(PowerMessageId.EditToGoRequest, agentId, null)
        {
            this.campaignId = campaignId;
            this.service = service;
            this.phoneNumber = phoneNumber;
        }

        /// <summary>
        /// Leading fields are a fixed 0 and true, then the campaign, the raw phone number and the
        /// service as a decimal number.
        /// </summary>
        protected override string CommandParameter
        {
            get { return Convert(0) + S[1] + Convert(true) + S[1] + Convert(campaignId) + S[1] + phoneNumber + S[1] + ((int)service).ToString("d");  }
        }
    }
}
