/*
 * Parses the agent configuration response from a data string into read-only settings. The
 * constructor reads positional, nested data items: coaching state, view-profile names and
 * profiles, layout flags, the topicality timestamp, e-mail, automatic answering mode, external
 * keys, text module set, follow-up and group permissions, and the extended settings. It also
 * serves as the current timestamp source through ITopicality.
 */
using System;
using System.Collections.Generic;
using AgentClient.Core.Communication;
using AgentClient.Core.Enums;
using AgentClient.Core.ViewProfiles;
using AgentClient.CrossCutting.Logger;

namespace AgentClient.Core.Acd.ConfigData
{
    [PowerMessageAttribute(MessageId = PowerMessageId.AcdAgentConfigDataResponse)]
    public class AgentConfig : PowerMessage, ITopicality
    {
        private readonly DateTime topicality;
        private readonly bool coachingState;
    	private readonly ViewProfilesSettings viewProfilesSettings;
        private readonly string agentEmailAddress;
        private readonly bool isFixLayoutIndividual;
        private readonly AutomaticCallAnswering automaticCallAnswering;
        private string externalKey;
        private string externalKey2;
        private int textmoduleCollectionId;
        private readonly AgentExtendedSettings agentExtendedSettings;

        /// <summary>
        /// The empty instance carries DateTime.MinValue as topicality, so any parsed configuration
        /// counts as newer; email, keys and extended settings stay null here.
        /// </summary>
        public AgentConfig()
            : base(PowerMessageId.AcdAgentConfigDataResponse)
        {
            topicality = DateTime.MinValue;
			coachingState = false;
			viewProfilesSettings = new ViewProfilesSettings();
        }

        public AgentConfig(PowerHeader header, string data)
            : base(header)
        {
            // Indexes below are positions in the nested data: dataItems[1][0] holds three names,
            // dataItems[1][1] holds the profile rows, and dataItems[1][2] holds a layout value.
            var dataItems = new DataItems(data, 0, false);
            coachingState = dataItems[0].GetBool(false);

            var lcdName = dataItems[1][0][0].GetString(string.Empty);
            var cicName = dataItems[1][0][1].GetString(string.Empty);
            var textName = dataItems[1][0][2].GetString(string.Empty);
            var profileList = new List<ProfileInfo>();
            foreach (var profileInfoDataItems in dataItems[1][1])
            {
                // Rows with fewer than two fields (Ubound below 1) cannot supply both name and
                // type, so they are skipped.
                if (profileInfoDataItems.Ubound < 1)
                {
                    continue;
                }

                // Each profile is parsed in its own try so a malformed row is logged and skipped
                // while the rest still load.
                try
                {
                    var profileInfo = new ProfileInfo(
                        profileInfoDataItems[0].GetString(string.Empty),
                        (ProfileTypes)profileInfoDataItems[1].GetInt());

                    // Profiles with an empty name are discarded.
                    if (profileInfo.Name.Length > 0)
                        profileList.Add(profileInfo);
                }
                catch (Exception e)
                {
                    Logger.ErrorException(e, null);
                }
            }

            // The same item drives two settings: its short value must equal 3 for an individual
            // fixed layout, and its bool reading is inverted to decide whether performance lists
            // are served.
            isFixLayoutIndividual = dataItems[1][2].GetShort(0) == 3;

            var servePerformanceLists = !dataItems[1][2].GetBool(true);
            viewProfilesSettings = new ViewProfilesSettings(lcdName, cicName, textName, profileList, servePerformanceLists);

            // If no timestamp is present, the time the message was received is used.
            topicality = dataItems[2][0].GetDateTime(ReceivedTime);

            agentEmailAddress = dataItems[3][0].GetString(string.Empty);

            automaticCallAnswering = (AutomaticCallAnswering) dataItems[5].GetInt();

            externalKey = dataItems[8].GetString();
            externalKey2 = dataItems[9].GetString();
            textmoduleCollectionId = dataItems[10].GetInt();
            AllowGroupNameInMonitor = dataItems[11].GetBool(false);
            AllowFollowUpForSelf = dataItems[12][0].GetBool();
            AllowFollowUpForOthers = dataItems[12][1].GetBool();
            // The group id list is copied into a new list, so later changes to it do not touch the
            // data items.
            AllowedGroupIds = new List<int>(dataItems[13].GetIntList());

            // The extended settings receive the raw layer value of item 6 and parse it themselves.
            agentExtendedSettings = new AgentExtendedSettings(dataItems[6].LayerValue);
        }

        public AutomaticCallAnswering AutomaticCallAnswering
        {
            get { return automaticCallAnswering; }
        }

    	public ViewProfilesSettings ViewProfilesSettings
		{
			get { return viewProfilesSettings; }
		}

		public bool CoachingState
        {
            get { return coachingState; }
        }

        public DateTime Topicality
        {
            get { return topicality; }
        }

        public string AgentEmailAddress
        {
            get { return agentEmailAddress; }
        }

        public bool IsFixLayoutIndividual
        {
            get { return isFixLayoutIndividual; }
        }

        public string ExternalKey
        {
            get { return externalKey; }
            private set { externalKey = value; }
        }

        public string ExternalKey2
        {
            get { return externalKey2; }
            private set { externalKey2 = value; }
        }

        public int TextmoduleCollectionId
        {
            get { return textmoduleCollectionId; }
            private set { textmoduleCollectionId = value; }
        }

        public bool AllowGroupNameInMonitor { get; private set; }

        public bool AllowFollowUpForSelf { get; set; }

        public bool AllowFollowUpForOthers { get; set; }

        public List<int> AllowedGroupIds { get; set; }

        internal AgentExtendedSettings AgentExtendedSettings
        {
            get { return agentExtendedSettings; }
        }
    }
}
