/*
 * Reports a campaign or group name together with the Service it applies to. One string field
 * serves both cases, so handlers tell them apart only by the Service value. Both values are fixed
 * at construction.
 */
using System;
using AgentClient.Core.Enums;

namespace AgentClient.Core.CustomEventArgs
{
    public class CampaignOrGroupChangedEventArgs : EventArgs
    {
        private readonly Service service;
        private readonly string campaignOrGroupName;

        public CampaignOrGroupChangedEventArgs(Service service, string campaignOrGroupName)
        {
            this.service = service;
            this.campaignOrGroupName = campaignOrGroupName;
        }

        public Service Service
        {
            get {
                return service;
            }
        }

        public string CampaignOrGroupName
        {
            get {
                return campaignOrGroupName;
            }
        }
    }
}
