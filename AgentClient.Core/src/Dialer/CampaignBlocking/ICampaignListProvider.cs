/*
 * Supplies an agent's campaigns through the AgentsCampaignsReceived event, raises login
 * confirmation and general responses as events, and takes two campaign id lists for blocking,
 * alongside a BlockCampaignsSupported flag.
 */
using System;
using System.Collections.Generic;

using AgentClient.Core.CustomEventArgs;

namespace AgentClient.Core.Dialer.CampaignBlocking
{
    public interface ICampaignListProvider
    {
        event EventHandler<CampaignListEventArgs> AgentsCampaignsReceived;
        event EventHandler LoginConfirmed;
        event EventHandler<GeneralResponseEventArgs> GeneralResponseReceived;

        void InvokeAgentsCampaignsRequest();
        bool BlockCampaignsSupported { get; }
        void BlockCampaigns(IList<int> blockedCampaignIds, IList<int> persAppointmentsCampaignIds);
    }
}
