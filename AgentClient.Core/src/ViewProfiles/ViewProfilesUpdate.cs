/*
 * Builds the text of a view profile update command from three parts: the names to delete, the
 * profiles to save, and the next default profile name. The three sections are separated by S[1].
 * Within a section, entries are separated by S[2], and a saved profile is written as its name,
 * S[3], then its Data.
 */
using System.Collections.Generic;
using System.Text;
using AgentClient.Core.Common;
using AgentClient.Core.Communication;

namespace AgentClient.Core.ViewProfiles
{
    public class ViewProfilesUpdate : Command
    {
        private readonly List<string> deletedProfilesNames;
        private readonly List<ViewProfile> updateProfiles;    
        private readonly string defaultProfileName;

        public ViewProfilesUpdate(GetId agentId, IEnumerable<string> deletedProfilesNames, IEnumerable<ViewProfile> updateProfiles, string defaultProfileName, System.AsyncCallback callback)
            : base(PowerMessageId.ViewProfileUpdate, agentId, callback)
        {
            Interchangeable = true;
            // The inputs are copied into new lists, so later changes to the caller's collections
            // do not alter the command.
            this.deletedProfilesNames = new List<string>(deletedProfilesNames);
            this.updateProfiles = new List<ViewProfile>(updateProfiles);
            this.defaultProfileName = defaultProfileName;
        }

        #region Properties

        protected override string CommandParameter
        {
            get
            {
                //profilNamesToDelete | viewProfilesToSaveOrUpdate.Values | defaultProfileName
                StringBuilder commandParameter = new StringBuilder(string.Join(PowerMessage.S[2].ToString(), deletedProfilesNames.ToArray()));
                commandParameter.Append(PowerMessage.S[1]);

                // With no profiles to save, the middle section is empty and the two S[1]
                // characters end up next to each other.
                if (updateProfiles.Count > 0)
                {
                    commandParameter.Append(JoinViewProfileData(updateProfiles[0],PowerMessage.S[3]));
                    for (int i = 1; i < updateProfiles.Count; i++)
                        commandParameter.Append(PowerMessage.S[2] + JoinViewProfileData(updateProfiles[i], PowerMessage.S[3]));
                }
                
                commandParameter.Append(PowerMessage.S[1]);
                
                // StringBuilder.Append writes nothing for a null string, so a null default name
                // leaves the last section empty.
                commandParameter.Append(defaultProfileName);

                return commandParameter.ToString();
            }
        }

        #endregion

        private static string JoinViewProfileData(ViewProfile viewProfile, char separator)
        {
            return viewProfile.Name + separator + viewProfile.Data;
        }

        internal override string GetLogAbleData(string data)
        {
            // The log line reports only the counts and the default name, not the profile Data.
            return string.Format("Contains {0} profiles to updated, {1} delete requests, next default profile:'{2}'", updateProfiles.Count, deletedProfilesNames.Count, defaultProfileName);
        }
    }
}
