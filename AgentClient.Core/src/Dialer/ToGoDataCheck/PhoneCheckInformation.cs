/*
 * Check information holding only name and address values, whose mode is always PhoneAccumulation.
 */
namespace AgentClient.Core.Dialer.ToGoDataCheck
{
    using AgentClient.Core.Enums;

    public class PhoneCheckInformation : AddressDataInformation
    {
        public PhoneCheckInformation(string surname, string firstname, string street, string houseNumber, string city, string postalCode)
            : base(surname, firstname, street, houseNumber, city, postalCode) { }

        public override DataCheckMode DataCheckMode
        {
            get { return DataCheckMode.PhoneAccumulation; }
        }
    }
}
