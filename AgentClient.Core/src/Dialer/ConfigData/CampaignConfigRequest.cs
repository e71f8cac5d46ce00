/*
 * Builds an outgoing request for the configuration of campaigns belonging to one customer,
 * completed through the supplied callback via an AsyncResultHandshake. The constructor seeds the
 * id list with one campaign, and further ids can be appended through CampaignIds before Data is
 * serialized.
 */
using System;
using System.Collections.Generic;
using System.Text;
using AgentClient.Core.Communication;

namespace AgentClient.Core.Dialer.ConfigData
{
    public class CampaignConfigRequest : OutgoingMessage
    {
        private readonly int customerId;
        private readonly List<int> campaignIds;

        public CampaignConfigRequest(int customerId, int campaignId, AsyncCallback callback)
            : base(PowerMessageId.CampaignConfigRequest, new AsyncResultHandshake(callback))
        {
            this.customerId = customerId;
            campaignIds = new List<int>();
            CampaignIds.Add(campaignId);
        }
        public override string Data
        {
            get
            {
                StringBuilder result = new StringBuilder();
                // Writes customer id, separator S[1], then the campaign ids joined by S[2]; e.g.
                // customer 7 with ids 3 and 9 gives 7 S[1] 3 S[2] 9. CampaignIds[0] always exists
                // because the constructor adds it.
                result.Append(customerId).Append(PowerMessage.S[1]).Append(CampaignIds[0]);
                for (int i = 1; i < CampaignIds.Count; i++)
                {
                    result.Append(PowerMessage.S[2]).Append(CampaignIds[i]);
                }
                return result.ToString();
            }
        }

        public IList<int> CampaignIds => campaignIds;
    }
}
