/*
 * Fills the address fields of a DataCheckInformation from the constructor arguments and reports
 * the Address check mode. The bank fields are not set here.
 */
using AgentClient.Core.Enums;

namespace AgentClient.Core.Dialer.ToGoDataCheck
{
    public class AddressDataInformation : DataCheckInformation
    {
        public AddressDataInformation(
            string surname,
            string firstname,
            string street,
            string houseNumber,
            string city,
            string postalCode)
        {
            Surname = surname;
            Firstname = firstname;
            Street = street;
            HouseNumber = houseNumber;
            City = city;
            PostalCode = postalCode;
        }

        public override DataCheckMode DataCheckMode
        {
            get
            {
                return DataCheckMode.Address;
            }
        }
    }
}
