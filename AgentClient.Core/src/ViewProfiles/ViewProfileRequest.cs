/*
 * Builds the command text for a view profile request. Each ProfileInfo becomes its name, then
 * S[3], then its ProfileType as a decimal integer, and every entry after the first is prefixed
 * with S[2].
 */
using System.Collections.Generic;
using System.Text;
using AgentClient.Core.Common;
using AgentClient.Core.Communication;

namespace AgentClient.Core.ViewProfiles
{
    public class ViewProfileRequest : Command
    {
        private readonly IList<ProfileInfo> profileInfos;

        internal ViewProfileRequest(GetId agentId, IList<ProfileInfo> profileInfos, System.AsyncCallback callback = null)
            : base(PowerMessageId.ViewProfileRequest, agentId, callback)
        {
            this.profileInfos = profileInfos;
        }

        protected override string CommandParameter
        {
            get
            {
                // profileInfos[0] is read unconditionally, so the list must hold at least one
                // entry; an empty list makes this indexer throw.
                StringBuilder commandParameter = new StringBuilder(profileInfos[0].Name + PowerMessage.S[3] + ((int)profileInfos[0].ProfileType).ToString("d"));
                for (int i = 1; i < profileInfos.Count; i++)
                    commandParameter.Append(PowerMessage.S[2] + profileInfos[i].Name + PowerMessage.S[3] + ((int)profileInfos[i].ProfileType).ToString("d"));
                return commandParameter.ToString();
            }
        }
    }
}
