/*
 * Parses a server message with upcoming appointments into a global list and a personal list, plus
 * id-to-name tables for campaigns and groups. Each Appointment receives this message as both its
 * campaign-name provider and its group-name provider, so it can resolve names through the tables
 * parsed in the same constructor. The explicit-interface GetName methods look up those tables and
 * return an empty string for unknown ids.
 */
using System.Collections.Generic;
using AgentClient.Core.Communication;

namespace AgentClient.Core.Dialer.Appointment
{
    [PowerMessage(MessageId = PowerMessageId.NextAppointmentsData)]
    public class NextAppointmentsData : PowerMessage, ICampaignNameProvider, IGroupNameProvider
    {
        private readonly List<Appointment> personalAppointments;
        private readonly List<Appointment> globalAppointments;
        private readonly Dictionary<int, string> namesOfCampaigns = new Dictionary<int, string>();
        private readonly Dictionary<int, string> namesOfGroups = new Dictionary<int, string>();

        /// <summary>
        /// Builds an empty message with no appointments and no names, so both GetName lookups yield
        /// empty strings.
        /// </summary>
        public NextAppointmentsData() : base(PowerMessageId.NextAppointmentsData)
        {
            personalAppointments = new List<Appointment>();
            globalAppointments = new List<Appointment>();
        }
        /// <summary>
        /// Reads the data positionally: section 0 is global appointments, section 1 personal
        /// appointments, section 2 campaign names and section 3 group names; empty entries are
        /// skipped in every section.
        /// </summary>
        public NextAppointmentsData(PowerHeader header, string data) : base(header)
        {
            DataItems dataItems = new DataItems(data);
            personalAppointments = new List<Appointment>();
            globalAppointments = new List<Appointment>();
            namesOfCampaigns = new Dictionary<int, string>();
            namesOfGroups = new Dictionary<int, string>();
            foreach (DataItems dataItem in dataItems[0])
            {
                if (!dataItem.IsEmpty)
                    globalAppointments.Add(new Appointment(dataItem, this, this));
            }
            foreach (DataItems dataItem in dataItems[1])
            {
                if (!dataItem.IsEmpty)
                    personalAppointments.Add(new Appointment(dataItem, this, this));
            }
            foreach (DataItems dataItem in dataItems[2])
            {
                if (!dataItem.IsEmpty)
                    namesOfCampaigns.Add(dataItem[0].GetInt(0), dataItem[1].GetString(string.Empty));
            }
            foreach (DataItems dataItem in dataItems[3])
            {
                if (!dataItem.IsEmpty)
                    namesOfGroups.Add(dataItem[0].GetInt(0), dataItem[1].GetString(string.Empty));
            }
        }

        public List<Appointment> PersonalAppointments => personalAppointments;

        public List<Appointment> GlobalAppointments => globalAppointments;

        string ICampaignNameProvider.GetName(int campaignId)
        {
            // Checking ContainsKey first turns a missing id into an empty string instead of a
            // KeyNotFoundException.
            return namesOfCampaigns.ContainsKey(campaignId) ? namesOfCampaigns[campaignId] : string.Empty;
        }

        string IGroupNameProvider.GetName(int groupId)
        {
            return namesOfGroups.ContainsKey(groupId) ? namesOfGroups[groupId] : string.Empty;
        }
    }
}
