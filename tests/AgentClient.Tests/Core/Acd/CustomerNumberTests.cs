namespace AgentClient.Tests.Core.Acd
{
    using AgentClient.Core.Acd.CallControl;
    using AgentClient.Core.Acd.PhoneBook;
    using AgentClient.Core.Communication;
    using AgentClient.CrossCutting;
    using Xunit;

    /// <summary>
    /// A contact's address block ends with its comment and then its customer number; the entry
    /// made from it shows the customer number as Kunden_Nr, from the phone book's answer and from
    /// the contact data sent with a call.
    /// </summary>
    public class CustomerNumberTests
    {
        private static readonly char[] S = PowerMessage.S;

        /// <summary>One contact: id, numbers, address (company ... zip, comment, customer number), mails, personal flag.</summary>
        private static string Contact(string level3, string level4)
        {
            var address = string.Join(level4, "Acme", "Berlin", "Sales", "Mustermann", "Max", "Main St", "1", "Berlin", "10115", "VIP", "K-1001");
            return string.Join(level3, "7", "0301234567", address, "max@example.org", "0", string.Empty);
        }

        private static PowerHeader Header(PowerMessageId id) => new PowerHeader(new PowerHeader(id).GetData(23, 0, 1));

        [Fact]
        public void PhoneBookEntryHasTheCustomerNumberAndTheComment()
        {
            string data = string.Join(S[2].ToString(), "tag", "0", "1") + S[1] + Contact(S[3].ToString(), S[4].ToString());

            var entry = new PhoneBookResponse(Header(PowerMessageId.PhonebookResponse), data).Entrys[0];

            Assert.Equal("K-1001", entry.CustomerNumber);
            Assert.Equal("VIP", entry.Comment);
        }

        [Fact]
        public void CallsContactDataHasTheCustomerNumberAndTheComment()
        {
            GlobalConstantValues.IsAsSupportingNewStammdata = true;
            string data = Contact(S[3].ToString(), S[4].ToString()) + S[1] + "clipboard";

            var entry = new NewCallContactResponse(Header(PowerMessageId.NewCallContactResponse), data).Entrys[7];

            Assert.Equal("K-1001", entry.CustomerNumber);
            Assert.Equal("VIP", entry.Comment);
        }
    }
}
