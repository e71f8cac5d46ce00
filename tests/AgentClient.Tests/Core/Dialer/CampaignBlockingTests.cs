namespace AgentClient.Tests.Core.Dialer
{
    using System;
    using System.Collections.Generic;
    using AgentClient.Core.Communication;
    using AgentClient.Core.CustomEventArgs;
    using AgentClient.Core.Dialer.CampaignBlocking;
    using Xunit;

    public class CampaignBlockingTests
    {
        private class Provider : ICampaignListProvider
        {
            public event EventHandler<CampaignListEventArgs> AgentsCampaignsReceived;
            public event EventHandler LoginConfirmed;
            public event EventHandler<GeneralResponseEventArgs> GeneralResponseReceived;

            public IList<int> Blocked { get; private set; }

            public bool BlockCampaignsSupported => true;

            public void InvokeAgentsCampaignsRequest()
            {
            }

            public void BlockCampaigns(IList<int> blockedCampaignIds, IList<int> persAppointmentsCampaignIds)
            {
                Blocked = blockedCampaignIds;
            }

            public void Answer(bool blockingAllowed)
            {
                char[] s = PowerMessage.S;
                // Response code, an unread slot, the group (id, name, blocking allowed), the campaigns (id, name).
                string data = "0" + s[1] + s[1] + "7" + s[3] + "Group" + s[3] + (blockingAllowed ? "1" : "0") + s[1]
                              + "1" + s[3] + "A" + s[2] + "2" + s[3] + "B" + s[2] + "3" + s[3] + "C";
                var response = new AgentsCampaignsResponse(new PowerHeader(PowerMessageId.AgentsCampaignsResponse), data);
                AgentsCampaignsReceived(this, new CampaignListEventArgs(response));
            }
        }

        [Theory]
        [InlineData(true, new[] { 1, 3 })]
        [InlineData(false, null)]
        public void SelectingCampaignsBlocksAllOthersWhereTheGroupAllowsIt(bool blockingAllowed, int[] blocked)
        {
            var provider = new Provider();
            var controller = new CampaignBlockingController(provider, false);
            provider.Answer(blockingAllowed);

            controller.SelectCampaigns(new[] { 2 });

            Assert.Equal(blocked, provider.Blocked);
        }
    }
}
