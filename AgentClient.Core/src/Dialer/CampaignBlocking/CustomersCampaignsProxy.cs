using AgentClient.Core.Communication;
using System;
using System.Collections.Generic;
using AgentClient.Core.Common;
using AgentClient.Core.CustomEventArgs;

namespace AgentClient.Core.Dialer.CampaignBlocking
{
    /// <summary>
    /// Requests all campaigns of the customer for a user without a dialer group (demo mode);
    /// such a user can block no campaign.
    /// </summary>
    class CustomersCampaignsProxy : ProxyBase, ICampaignListProvider
    {
        private readonly Agent agent;
        public event EventHandler<CampaignListEventArgs> AgentsCampaignsReceived;

        public CustomersCampaignsProxy(Agent agent) : base(agent)
        {
            this.agent = agent;
            RegisterMessageHandler(PowerMessageId.CustomersCampaignListResponse, HandleCustomersCampaignListResponse);
        }

        private void HandleCustomersCampaignListResponse(object sender, PowerMessage message)
        {
            if (AgentsCampaignsReceived != null)
                AgentsCampaignsReceived(this, new CampaignListEventArgs((CustomersCampaignListResponse)message));
        }

        public void InvokeAgentsCampaignsRequest()
        {
            agent.Send(new CustomersCampaignListRequest(agent.GetAgentId));
        }

        public bool BlockCampaignsSupported
        {
            get { return false; }
        }

        public void BlockCampaigns(IList<int> blockedCampaignIds, IList<int> persAppointmentsCampaignIds)
        {
            throw new NotSupportedException();
        }
    }

    public class CustomersCampaignListRequest : MessageRequest
    {
        public CustomersCampaignListRequest(GetId getAgentId)
            : base(PowerMessageId.CustomersCampaignListRequest, getAgentId)
        {    }
    }

    /// <summary>
    /// Laid out as the agent's campaign list.
    /// </summary>
    [PowerMessage(MessageId = PowerMessageId.CustomersCampaignListResponse)]
    public class CustomersCampaignListResponse : AgentsCampaignsResponse
    {
        public CustomersCampaignListResponse(PowerHeader header, string data) : base(header, data)
        {
        }
    }
}
