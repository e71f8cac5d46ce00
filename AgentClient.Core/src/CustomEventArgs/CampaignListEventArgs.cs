using System;
using System.Collections.Generic;
using AgentClient.Core.Dialer.CampaignBlocking;

namespace AgentClient.Core.CustomEventArgs
{
    /// <summary>
    ///     The event arguements, wich are returned when a AcdCampaignBlockingResonse is received
    /// </summary>
    public class CampaignListEventArgs : EventArgs
    {

        #region ========== Constructor ==========
        private readonly bool okay;
        private readonly bool blockingAllowed;
        private readonly int groupId;
        private readonly string groupName;
        private readonly List<CampaignInformation> campaignInformations;

        /// <summary>
        /// Initializes a new instance of the <see cref="CampaignListEventArgs" /> class.
        /// </summary>
        /// <param name="response">The response.</param>
        public CampaignListEventArgs(AgentsCampaignsResponse response)
        {
            this.blockingAllowed = response.BlockingAllowed;
            this.campaignInformations = response.CampaignInformations;
            this.groupName = response.GroupName;
            this.groupId = response.GroupId;
            this.okay = response.Okay;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CampaignListEventArgs" /> class.
        /// </summary>
        /// <param name="campaignInformations">The campaign informations.</param>
        public CampaignListEventArgs(List<CampaignInformation> campaignInformations)
        {
            this.campaignInformations = campaignInformations;
            this.groupName = String.Empty;
            this.okay = true;
        }

        /// <summary>
        ///     Gets The list of completed infos about campaigns
        /// </summary>
        public List<CampaignInformation> CampaignInformations
        {
            get
            {
                return this.campaignInformations;
            }
        }

        /// <summary>
        ///     Gets The name of the acd group
        /// </summary>
        public string GroupName
        {
            get
            {
                return this.groupName;
            }
        }

        /// <summary>
        ///     Gets The id of the acd group
        /// </summary>
        public int GroupId
        {
            get
            {
                return this.groupId;
            }
        }

        /// <summary>
        ///     Gets a value indicating whether or not the campaign blocking is allowed for the agent in this group
        /// </summary>
        public bool BlockingAllowed
        {
            get
            {
                return this.blockingAllowed;
            }
        }

        /// <summary>
        ///     Gets a value indicating whether or not the command ended upright
        /// </summary>
        public bool Okay
        {
            get
            {
                return this.okay;
            }
        }
        #endregion ========== End Constructor ==========
    }
}
