/*
 * Fills the bank fields of a DataCheckInformation from the constructor arguments and reports the
 * Bank check mode.
 */
using AgentClient.Core.Enums;

namespace AgentClient.Core.Dialer.ToGoDataCheck
{
    public class BankDataInformation : DataCheckInformation
    {
        public BankDataInformation(string bankName, string bankCode, string bankAccount)
        {
            BankName = bankName;
            BankCode = bankCode;
            BankAccount = bankAccount;
        }

        public override DataCheckMode DataCheckMode
        {
            get
            {
                return DataCheckMode.Bank;
            }
        }
    }
}
