/*
 * Builds a data check result from a response's items. Unlike the address and bank classes, its
 * check mode comes from the message. It fills address, bank and phone fields regardless of that
 * mode.
 */
using AgentClient.Core.Communication;
using AgentClient.Core.Enums;

namespace AgentClient.Core.Dialer.ToGoDataCheck
{
    public class CheckResponseData : DataCheckInformation
    {
        private readonly string phoneNumber;
        private readonly DataCheckMode dataCheckMode;

        public CheckResponseData(DataItems responseData)
        {
            // Reads the mode from position 1; positions 0 and 2 to 5 are not read.
            dataCheckMode = (DataCheckMode)responseData[1].GetInt(0);

            // Fixed layout: positions 6 to 11 hold the address, 12 to 14 the bank data, and 15 the
            // phone number. Missing strings fall back to string.Empty.
            Surname = responseData[6].GetString(string.Empty);
            Firstname = responseData[7].GetString(string.Empty);
            Street = responseData[8].GetString(string.Empty);
            HouseNumber = responseData[9].GetString(string.Empty);
            City = responseData[10].GetString(string.Empty);
            PostalCode = responseData[11].GetString(string.Empty);
            
            BankName = responseData[12].GetString(string.Empty);
            BankCode = responseData[13].GetString(string.Empty);
            BankAccount = responseData[14].GetString(string.Empty);
            
            phoneNumber = responseData[15].GetString(string.Empty);
        }

        public string PhoneNumber
        {
            get
            {
                return phoneNumber;
            }
        }

        public override DataCheckMode DataCheckMode
        {
            get
            {
                return dataCheckMode;
            }
        }
    }
}
