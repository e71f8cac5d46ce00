/*
 * Holds one appointment read from a positional data record: identifiers, customer number, call
 * times, phone number, flags, name parts, a comment and an edit state. Campaign and group names
 * are not stored; they are fetched from the providers passed in each time CampaignName or
 * GroupName is read.
 */
using System;
using AgentClient.Core.Communication;
using AgentClient.Core.Enums;

namespace AgentClient.Core.Dialer.Appointment
{
    public class Appointment
    {
        private readonly int toGoId;
        private readonly int campaignId;
        private readonly int groupId;

        private readonly string customerNr;
        private readonly DateTime nextCall;
        private readonly DateTime originalAppointment;
        private readonly string phoneNumber;
        private readonly bool notBeforeFlag;
        private readonly bool notActiveForAgent;

        private readonly string fixValueAnrede;
        private readonly string fixValueTitel;
        private readonly string fixValueVorname;
        private readonly string fixValueNachname;

        private readonly string contactPerson;
        private readonly string resultComment;

        private readonly ICampaignNameProvider campaignNameProvider;
        private readonly IGroupNameProvider groupNameProvider;

        private readonly EntryEditState editState;

        /// <summary>
        /// Fields are read by position 0 to 14, each getter with its own fallback (0, empty string,
        /// DateTime.MinValue or false). Any change to the record's field order therefore shifts
        /// every value below.
        /// </summary>
        public Appointment(DataItems dataItems, ICampaignNameProvider campaignNameProvider,
            IGroupNameProvider groupNameProvider)
        {
            this.campaignNameProvider = campaignNameProvider;
            this.groupNameProvider = groupNameProvider;

            toGoId = dataItems[0].GetInt(0);
            campaignId = dataItems[1].GetInt(0);
            groupId = dataItems[2].GetInt(0);
            customerNr = dataItems[3].GetString(string.Empty);
            nextCall = dataItems[4].GetDateTime(DateTime.MinValue);
            originalAppointment = dataItems[5].GetDateTime(DateTime.MinValue);
            phoneNumber = dataItems[6].GetString(string.Empty);
            notBeforeFlag = dataItems[7].GetBool(false);
            notActiveForAgent = dataItems[8].GetBool(false);

            fixValueAnrede= dataItems[9].GetString(string.Empty);
            fixValueTitel= dataItems[10].GetString(string.Empty);
            fixValueVorname= dataItems[11].GetString(string.Empty);
            fixValueNachname= dataItems[12].GetString(string.Empty);

            resultComment = dataItems[13].GetString(string.Empty);

            // Joins the four name parts and trims at each level, so missing parts leave no stray
            // spaces. For example, FixValueAnrede "A", an empty FixValueTitel, FixValueVorname "B"
            // and FixValueNachname "C" give "A" and "B C", then "A B C"; if all four are empty the
            // result is an empty string.
            contactPerson = $"{$"{FixValueAnrede} {fixValueTitel}".Trim()} {$"{FixValueVorname} {FixValueNachname}".Trim()}".Trim();
            // The raw integer is cast without a range check, so a value with no matching
            // EntryEditState member is kept as it is.
            editState = (EntryEditState)dataItems[14].GetInt(0);
        }

        public string FixValueTitel => fixValueTitel;
        public bool NotActiveForAgent => notActiveForAgent;
        public bool NotBeforeFlag => notBeforeFlag;

        public string PhoneNumber => phoneNumber;

        public DateTime OriginalAppointment => originalAppointment;
        public DateTime NextCall => nextCall;
        public string CustomerNr => customerNr;
        public int GroupId => groupId;
        public int CampaignId => campaignId;
        public int ToGoId => toGoId;

        public string FixValueAnrede => fixValueAnrede;

        public string FixValueVorname => fixValueVorname;

        public string FixValueNachname => fixValueNachname;

        public string ContactPerson => contactPerson;

        public string ResultComment => resultComment;

        /// <summary>
        /// Looked up on every read, so the result reflects the provider's names at that moment; for
        /// AgentsAppointmentsResponse an unknown id yields an empty string.
        /// </summary>
        public string CampaignName => campaignNameProvider.GetName(campaignId);

        public string GroupName => groupNameProvider.GetName(groupId);

        public EntryEditState EditState => editState;
    }
}
