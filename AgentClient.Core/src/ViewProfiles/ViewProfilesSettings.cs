/*
 * Holds view profile settings: the Default4Com and customer default profile names, the agent's
 * current profile name, the full profile list and a frozen flag. The full constructor copies the
 * profile list and sorts each entry by ProfileType into agent, customer and factory lists. An
 * entry of any other type appears only in the full list. Once built, the names and the frozen flag
 * cannot change. ViewProfileController.Frozen reads the flag and treats missing settings as not
 * frozen.
 */
using System.Collections.Generic;

namespace AgentClient.Core.ViewProfiles
{
    /// <summary>
    /// Settings for multi profile user-/calling list-/customer view.
    /// </summary>
    public class ViewProfilesSettings
    {
        private readonly string default4ComProfileName;
        private readonly string defaultCustomerProfileName;
        private readonly string currentAgentProfileName;

        private readonly List<ProfileInfo> viewProfileInfos;
        
        private readonly List<ProfileInfo> agentViewProfileInfos;
        private readonly List<ProfileInfo> customerViewProfileInfos;
        private readonly List<ProfileInfo> factoryViewProfileInfos;

        private readonly bool frozen;

        /// <summary>
        /// Gives empty names, four empty lists and frozen set to false, so a reader of a default
        /// instance never finds a null list.
        /// </summary>
        public ViewProfilesSettings()
        {
            currentAgentProfileName = string.Empty;
            default4ComProfileName = string.Empty;
            defaultCustomerProfileName = string.Empty;

            viewProfileInfos = new List<ProfileInfo>();
            agentViewProfileInfos = new List<ProfileInfo>();
            customerViewProfileInfos = new List<ProfileInfo>();
            factoryViewProfileInfos = new List<ProfileInfo>();

            frozen = false;
        }

        public ViewProfilesSettings(string default4ComProfileName, string defaultCustomerProfileName, string currentAgentProfileName, IEnumerable<ProfileInfo> viewProfileInfos, bool frozen)
        {
            this.default4ComProfileName = default4ComProfileName;

            // The full list is copied, so later changes to the caller's collection do not reach
            // this object.
            this.viewProfileInfos = new List<ProfileInfo>(viewProfileInfos);

            agentViewProfileInfos = new List<ProfileInfo>();
            customerViewProfileInfos = new List<ProfileInfo>();
            factoryViewProfileInfos = new List<ProfileInfo>();

            // Each entry is added to at most one typed list; the switch has no default branch, so
            // unknown types are simply skipped.
            foreach (ProfileInfo profileInfo in viewProfileInfos)
            {
                switch (profileInfo.ProfileType)
                {
                    case ProfileTypes.Agent:
                        agentViewProfileInfos.Add(profileInfo);
                        break;
                    case ProfileTypes.Customer:
                        customerViewProfileInfos.Add(profileInfo);
                        break;
                    case ProfileTypes.Factory:
                        factoryViewProfileInfos.Add(profileInfo);
                        break;
                }
            }
            
            this.currentAgentProfileName = currentAgentProfileName;
            this.defaultCustomerProfileName = defaultCustomerProfileName;

            this.frozen = frozen;
        }

        /// <summary>
        /// These getters return the internal lists themselves, so a caller that changes one changes
        /// this object. The typed lists are not rebuilt when the full list changes.
        /// </summary>
        public IList<ProfileInfo> ViewProfileInfos
        {
            get { return viewProfileInfos; }
        }

        public IList<ProfileInfo> AgentViewProfileInfos
        {
            get { return agentViewProfileInfos; }
        }

        public IList<ProfileInfo> FactoryViewProfileInfos
        {
            get { return factoryViewProfileInfos; }
        }

        public IList<ProfileInfo> CustomerViewProfileInfos
        {
            get { return customerViewProfileInfos; }
        }

        public string CurrentAgentProfileName
        {
            get { return currentAgentProfileName; }
        }

        public string DefaultCustomerProfileName
        {
            get { return defaultCustomerProfileName; }
        }

        public string Default4ComProfileName
        {
            get { return default4ComProfileName; }
        }

        public bool Frozen
        {
            get { return frozen; }
        }
    }
}
