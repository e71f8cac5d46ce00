using System;
using AgentClient.Core.Dialer.ConfigData;

namespace AgentClient.Core.CustomEventArgs
{
    public class CampaignConfigEventArgs : EventArgs
    {
        #region ========== Constructor ==========
        private readonly CampaignConfig campaignConfig;

        /// <summary>
        /// Initializes a new instance of the <see cref="CampaignConfigEventArgs" /> class.
        /// </summary>
        /// <param name="campaignConfig">The campaign configuration.</param>
        public CampaignConfigEventArgs(CampaignConfig campaignConfig)
        {
            this.campaignConfig = campaignConfig;
        }

        /// <summary>
        /// Gets the campaign configuration.
        /// </summary>
        /// <value>
        /// The campaign configuration.
        /// </value>
        public CampaignConfig CampaignConfig
        {
            get
            {
                return this.campaignConfig;
            }
        }
        #endregion ========== End Constructor ==========
    }
}
