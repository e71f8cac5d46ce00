/*
 * Parses an appointments response from its data text into personal and global appointment lists,
 * their totals and an appointment flag. It also supplies campaign and group names to the
 * appointments it creates. Each Appointment gets this object as both name provider, so its
 * CampaignName and GroupName look up the two dictionaries filled here. The lists and name tables
 * are filled only when the response code is Ok, while the two totals and the flag are read in
 * every case.
 */
using System.Collections.Generic;
using AgentClient.Core.Communication;
using AgentClient.Core.Enums;

namespace AgentClient.Core.Dialer.Appointment
{
    [PowerMessageAttribute(MessageId = PowerMessageId.AgentsAppointmentsResponse)]
    public class AgentsAppointmentsResponse :
        PowerMessage,
        ICampaignNameProvider,
        IGroupNameProvider
    {
        private readonly int agentId;
        private readonly List<Appointment> personalAppointments;

        private readonly List<Appointment> globalAppointments;
       
        private readonly Dictionary<int, string> namesOfCampaigns = new Dictionary<int, string>();
        private readonly Dictionary<int, string> namesOfGroups = new Dictionary<int, string>();

        private readonly int numberOfPersonalAppointments;
        private readonly int numberOfGlobalAppointments;

        private readonly bool isAppointment;

        /// <summary>
        /// Gives empty lists, empty name tables and zero totals; isAppointment keeps its default of
        /// false.
        /// </summary>
        public AgentsAppointmentsResponse()
            : base(PowerMessageId.AgentsAppointmentsResponse)
        {
            agentId = 0;
            personalAppointments = new List<Appointment>();
            globalAppointments = new List<Appointment>();
            numberOfPersonalAppointments = 0;
            numberOfGlobalAppointments = 0;
        }

        public AgentsAppointmentsResponse(PowerHeader header, string data) : base(header)
        {
            // Data layout by position: 0 response code, 1 agent id, 2 personal appointments, 3
            // campaign id/name pairs, 4 group id/name pairs, 5 global total, 6 global
            // appointments, 7 personal total, 8 appointment flag.
            var items = new DataItems(data, 0, false);

            var responseCode = (ResponseCode) items[0].GetInt(0);
            agentId = items[1].GetInt(0);

            personalAppointments = new List<Appointment>();
            globalAppointments = new List<Appointment>();
            namesOfCampaigns = new Dictionary<int, string>();
            namesOfGroups = new Dictionary<int, string>();

            if (responseCode == ResponseCode.Ok)
            {
                // Empty entries are skipped. Dictionary.Add throws on a repeated id, so a campaign
                // or group listed twice makes this constructor throw.
                foreach (var campaignNameDataItems in items[3])
                {
                    if (!campaignNameDataItems.IsEmpty)
                        namesOfCampaigns.Add(campaignNameDataItems[0].GetInt(0), campaignNameDataItems[1].GetString(string.Empty));
                }

                foreach (var groupItem in items[4])
                {
                    if (!groupItem.IsEmpty)
                        namesOfGroups.Add(groupItem[0].GetInt(0), groupItem[1].GetString(string.Empty));
                }

                // Appointments only keep a reference to this object and ask for names when they
                // are read, so the name tables only need to be complete before CampaignName or
                // GroupName is used.
                foreach (var personalAppointmentItem in items[2])
                {
                    if (!personalAppointmentItem.IsEmpty)
                        personalAppointments.Add(new Appointment(personalAppointmentItem, this, this));
                }

                foreach (var globalAppointmentItem in items[6])
                {
                    if (!globalAppointmentItem.IsEmpty)
                        globalAppointments.Add(new Appointment(globalAppointmentItem, this, this));
                }
            }
            // These are the numbers the server sends, not the list lengths, and they are read even
            // when the response code is not Ok.
            numberOfGlobalAppointments = items[5].GetInt(0);
            numberOfPersonalAppointments = items[7].GetInt(0);

            // true is the fallback given here, so a response without this field is treated as
            // appointments rather than backtemplate.
            isAppointment = items[8].GetBool(true);
        }

        public bool IsAppointment
        {
            get { return isAppointment; }
        }

        public int NumberOfGlobalAppointments
        {
            get { return numberOfGlobalAppointments; }
        }
        public int NumberOfPersonalAppointments
        {
            get { return numberOfPersonalAppointments; }
        }

        public int AgentId
        {
            get { return agentId; }
        }

        public List<Appointment> PersonalAppointments
        {
            get { return personalAppointments; }
        }

        public List<Appointment> GlobalAppointments
        {
            get { return globalAppointments; }
        }



        #region IGroupNameProvider Members

        /// <summary>
        /// An unknown id gives an empty string rather than an exception; campaign names below
        /// follow the same rule.
        /// </summary>
        string IGroupNameProvider.GetName(int groupId)
        {
            return namesOfGroups.ContainsKey(groupId) ? namesOfGroups[groupId] : string.Empty;
        }

        #endregion

        #region ICampaignNameProvider Members

        string ICampaignNameProvider.GetName(int campaignId)
        {
            return namesOfCampaigns.ContainsKey(campaignId) ? namesOfCampaigns[campaignId] : string.Empty;
        }

        #endregion
    }
}
