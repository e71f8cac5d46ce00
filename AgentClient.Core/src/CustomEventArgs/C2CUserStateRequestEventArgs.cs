/*
 * Describes a user-state request by user id, campaign id and a possibility flag; all three stay
 * publicly settable after construction.
 */
using System;
using AgentClient.Core.Communication;

namespace AgentClient.Core.CustomEventArgs
{
    public class C2CUserStateRequestEventArgs : EventArgs
    {
        public C2CMessageSend C2CMessage { get; private set; }

        public C2CUserStateRequestEventArgs(int userId, int campaignId, bool isPossible)
        {
            UserId = userId;
            CampaignId = campaignId;
            IsPossible = isPossible;
        }
        /// <summary>
        /// Without a campaign, this overload sets CampaignId to 0, the same value the int default
        /// would give.
        /// </summary>
        public C2CUserStateRequestEventArgs(int userId, bool isPossible)
        {
            UserId = userId;
            IsPossible = isPossible;
            CampaignId = 0;
        }

        public int UserId { get; set; }
        public int CampaignId { get; set; }
        public bool IsPossible { get; set; }
    }
}
