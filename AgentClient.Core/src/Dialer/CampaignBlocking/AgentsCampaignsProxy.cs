/*
 * Fetches the agent's campaign list from the server and hands each reply to subscribers through
 * AgentsCampaignsReceived. Blocking requests go out through the same agent connection. When such a
 * send completes, the callback asks for the list again, so listeners receive the updated campaigns
 * through the same event. AgentsCampaignsResponse parses the reply: item 0 holds the response
 * code, item 2 holds the group id, name and blocking flag, and item 3 holds one entry per
 * campaign.
 */
using AgentClient.Core.Communication;
using System;
using System.Collections.Generic;
using AgentClient.Core.Common;
using AgentClient.Core.CustomEventArgs;

namespace AgentClient.Core.Dialer.CampaignBlocking
{
    class AgentsCampaignsProxy : ProxyBase, ICampaignListProvider
    {
        private readonly DialerAgent agent;
        public event EventHandler<CampaignListEventArgs> AgentsCampaignsReceived;

        public AgentsCampaignsProxy(DialerAgent agent):base(agent)
        {
            this.agent = agent;
            // Both handlers are keyed to the response id, so a plain reply and an error-style
            // general reply for this request are each routed to their own method.
            RegisterMessageHandler(PowerMessageId.AgentsCampaignsResponse, HandleAgentsCampaignsResponse);
            RegisterGeneralResponseHandler(PowerMessageId.AgentsCampaignsResponse, HandleAgentsCampaignsGeneralResponse);
        }
        private void HandleAgentsCampaignsGeneralResponse(object sender, PowerMessage message)
        {
            InvokeGeneralResponseReceived((GeneralResponse)message);
        }
        private void HandleAgentsCampaignsResponse(object sender, PowerMessage message)
        {
            var response = (AgentsCampaignsResponse)message;
            // The event is raised only when someone has subscribed, so a reply that arrives with
            // no listeners is dropped.
            if (AgentsCampaignsReceived != null)
                AgentsCampaignsReceived(this, new CampaignListEventArgs(response));
        }
        public void InvokeAgentsCampaignsRequest()
        {
            agent.Send(new AgentsCampaignsRequest(agent.GetAgentId));
        }

        /// <summary>
        /// This provider always reports that blocking is supported, so callers may call
        /// BlockCampaigns without checking further.
        /// </summary>
        public bool BlockCampaignsSupported
        {
            get { return true; }
        }

        public void BlockCampaigns(IList<int> campaignIds, IList<int> onlyPersonalAppointmentsIds)
        {
            // BlockRequestCallback is handed to the request, so the campaign list is reloaded once
            // the send finishes.
            agent.Send(new CampaignBlockingRequest(agent.GetAgentId, campaignIds, onlyPersonalAppointmentsIds, BlockRequestCallback));
        }

        private void BlockRequestCallback(IAsyncResult ar)
        {
            // Re-requesting the list is how callers learn the outcome of a block, because the new
            // state arrives as an ordinary AgentsCampaignsReceived event.
            InvokeAgentsCampaignsRequest();
        }
    }
    public class AgentsCampaignsRequest : MessageRequest
    {
        public AgentsCampaignsRequest(GetId getAgentId)
            : base(PowerMessageId.AgentsCampaignsRequest, getAgentId)
        {    }
    }
    [PowerMessage(MessageId = PowerMessageId.AgentsCampaignsResponse)]
    public class AgentsCampaignsResponse : PowerMessage
    {
        private readonly Enums.ResponseCode responseCode;
        private readonly bool blockingAllowed;
        private readonly int groupId;
        private readonly string groupName;
        private readonly List<CampaignInformation> campaignInformations;

        public AgentsCampaignsResponse(PowerHeader header, string data) : base(header)
        {
             var items = new DataItems(data);
             responseCode = (Enums.ResponseCode) items[0].GetInt();
            // On any code other than Ok, parsing stops here: GroupId stays 0, GroupName and
            // CampaignInformations stay null and BlockingAllowed stays false, so readers should
            // check Okay first.
            if (responseCode != Enums.ResponseCode.Ok)
                 return;
             groupId = items[2][0][0].GetInt();
             groupName = items[2][0][1].GetString(string.Empty);
             blockingAllowed = items[2][0][2].GetBool();
             campaignInformations = new List<CampaignInformation>();
             foreach (DataItems item in items[3])
             {
                 // Empty entries in the campaign section are skipped, so the list can be shorter
                 // than the raw item count.
                 if (!item.IsEmpty)
                    CampaignInformations.Add(new CampaignInformation(item));
             }
        }

        public string GroupName
        {
            get { return groupName; }
        }
        public int GroupId
        {
            get { return groupId; }
        }

        public bool BlockingAllowed
        {
            get { return blockingAllowed; }
        }

        public List<CampaignInformation> CampaignInformations
        {
            get { return campaignInformations; }
        }
        public bool Okay
        {
            get { return responseCode == Enums.ResponseCode.Ok; }
        }
    }
}
