/*
 * Immutable address book contact carrying a name, a description and one address each for fax, SMS
 * and email, with GetAddress choosing the address that fits a message channel.
 */
using AgentClient.Core.Ums.UmsChannels;

namespace AgentClient.Core.Ums
{
    public class UmsAddressBookEntry
    {
        private readonly string name;
        private readonly string description;
        private readonly string faxAddress;
        private readonly string smsAddress;
        private readonly string emailAddress;

        /// <summary>
        /// Parameter order is name, description, fax, SMS, email; the template parser fills it from
        /// five positions in that same order.
        /// </summary>
        public UmsAddressBookEntry(string name, string description, string faxAddress, string smsAddress, string emailAddress)
        {
            this.name = name;
            this.emailAddress = emailAddress;
            this.smsAddress = smsAddress;
            this.faxAddress = faxAddress;
            this.description = description;
        }

        public string Name
        {
            get { return name; }
        }

        public string Description
        {
            get { return description; }
        }

        /// <summary>
        /// Only Email, Fax and Sms map to an address; any other kind, such as Letter, yields an
        /// empty string instead of an exception.
        /// </summary>
        public string GetAddress(UmsChannelKind channel)
        {
            switch (channel)
            {
                case UmsChannelKind.Email:
                    return emailAddress;
                case UmsChannelKind.Fax:
                    return faxAddress;
                case UmsChannelKind.Sms:
                    return smsAddress;
                default:
                    return string.Empty;
            }
        }

        public string FaxAddress
        {
            get { return faxAddress; }
        }

        public string SmsAddress
        {
            get { return smsAddress; }
        }

        public string EmailAddress
        {
            get { return emailAddress; }
        }
    }
}
