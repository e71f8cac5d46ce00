using System;
using System.Collections.Generic;
using AgentClient.Core.Dialer.ConfigData;

namespace AgentClient.Core.CustomEventArgs
{
    public class CampaignConfigsEventArgs : EventArgs
    {
        #region ========== Constructor ==========
        private readonly List<CampaignConfig> campaignConfigurations;

        /// <summary>
        /// Initializes a new instance of the <see cref="CampaignConfigsEventArgs" /> class.
        /// </summary>
        /// <param name="campaignConfigurations">The campaign configurations.</param>
        public CampaignConfigsEventArgs(List<CampaignConfig> campaignConfigurations)
        {
            this.campaignConfigurations = campaignConfigurations;
        }

        /// <summary>
        ///     Gets The a list of completed AgentBreak Information
        /// </summary>
        public IEnumerable<CampaignConfig> CampaignConfigurations
        {
            get
            {
                return this.campaignConfigurations;
            }
        }
        #endregion ========== End Constructor ==========
    }
}
