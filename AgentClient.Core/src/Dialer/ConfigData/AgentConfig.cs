/*
 * Builds the agent-specific dialer configuration from a response message whose payload is a nested
 * DataItems tree. Block 0 carries the view-profile settings, block 1 a topicality time, block 2
 * the personal-appointments flag and block 3 an encoded feedback parameter. The parameterless
 * constructor gives an empty instance with the smallest possible topicality. ConfigController
 * compares Topicality with incoming update times to decide whether to request a fresh copy.
 */
namespace AgentClient.Core.Dialer.ConfigData
{
    using System;
    using System.Collections.Generic;
    using Communication;
    using ViewProfiles;

    [PowerMessage(MessageId = PowerMessageId.DialerAgentConfigResponse)]
    public class AgentConfig : PowerMessage, ITopicality
    {
        private readonly DateTime topicality;
        private readonly ViewProfilesSettings viewProfilesSettings;
        private readonly bool isFixLayoutIndividual;
        private readonly bool personalAppointmentsAllowed;

        /// <summary>
        /// A topicality of DateTime.MinValue means any real update time is later, so
        /// ConfigController.CheckAgentConfigData would request a new agent configuration.
        /// </summary>
        public AgentConfig() : base(PowerMessageId.DialerAgentConfigResponse)
        {
            //zeitlos
            topicality = DateTime.MinValue;
            viewProfilesSettings = new ViewProfilesSettings();
        }

        public AgentConfig(PowerHeader header, string data) : base(header)
        {
            // Item [0][0] holds the active profile name, sort field and filter text, [0][1] the
            // list of profile entries, and [0][2] a combined flag value.
            var items = new DataItems(data, 0, false);

            //items[0] = ViewProfileData = XML ViewProfileFields
            string activeViewProfileName = items[0][0][0].GetString(string.Empty);
            string sortOrderFieldName = items[0][0][1].GetString(string.Empty);
            string filterText = items[0][0][2].GetString(string.Empty);
            var viewProfileInfos = new List<ProfileInfo>();
            foreach (DataItems settings in items[0][1])
            {
                // An entry whose Ubound is below 1 cannot supply both a name at index 0 and a type
                // at index 1, so it is skipped.
                if (settings.Ubound < 1) continue;
                // Each entry is parsed in its own try, so a malformed entry is logged and dropped
                // while the others still load; entries with an empty name are dropped too.
                try
                {
                    var profileInfo = new ProfileInfo(settings[0].GetString(string.Empty), (ProfileTypes)settings[1].GetInt());
                    if(profileInfo.Name.Length > 0) viewProfileInfos.Add(profileInfo);
                }
                catch (Exception ex)
                {
                    CrossCutting.Logger.Logger.ErrorException(ex);
                }
            }

            // Item [0][2] is read twice: negated as a bool for showAllProfiles, and as a short
            // that sets the fixed-layout flag only when it equals exactly 3.
            var showAllProfiles = !items[0][2].GetBool(true);
            isFixLayoutIndividual = items[0][2].GetShort(0) == 3;
            viewProfilesSettings = new ViewProfilesSettings(activeViewProfileName, sortOrderFieldName, filterText, viewProfileInfos, showAllProfiles);

            //items[1]
            topicality = items[1][0].GetDateTime(ReceivedTime);

            //items[2]
            personalAppointmentsAllowed = items[2][0].GetBool(false);

            //items[3]
            UserCustomerFeedbackParam = DecodeBase64Decode(items[3].GetString());
        }

        public DateTime Topicality
        {
            get { return topicality; }
        }

        public ViewProfilesSettings ViewProfilesSettings
        {
            get { return viewProfilesSettings; }
        }

        public bool IsFixLayoutIndividual
        {
            get { return isFixLayoutIndividual; }
        }
        public bool PersonalAppointmentsAllowed
        {
            get { return personalAppointmentsAllowed; }
        }

        public string UserCustomerFeedbackParam { get; private set; }
    }
}
