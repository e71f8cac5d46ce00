using System;

namespace AgentClient.Core.Common
{
    /// <summary>
    /// Banking data
    /// </summary>
    [Serializable]
    public class AccountRelationship
    {
        /// <summary>
        /// Fields start empty, so a default-constructed instance counts as IsEmpty. The setters and
        /// the constructor can still store null.
        /// </summary>
        private string accountHolder = string.Empty;
        private string bankName = string.Empty;
        private string bankCode = string.Empty;
        private string account = string.Empty;

        /// <summary>
        /// Empty constructor
        /// </summary>
        public AccountRelationship()
        {
        }

        /// <summary>
        /// Constructor with all parameters containing banking data
        /// </summary>
        /// <param name="accountHolder">Name of the account holder</param>
        /// <param name="bankName">Name of the bank</param>
        /// <param name="bankCode">Clearing number of the bank</param>
        /// <param name="account">Bank account</param>
        public AccountRelationship(string accountHolder, string bankName, string bankCode, string account)
        {
            this.accountHolder = accountHolder;
            this.bankName = bankName;
            this.bankCode = bankCode;
            this.account = account;
        }

        /// <summary>
        /// Name of the account holder
        /// </summary>
        public string AccountHolder
        {
            get { return accountHolder; }

            set { accountHolder = value; }
        }

        /// <summary>
        /// Name of the bank
        /// </summary>
        public string BankName
        {
            get { return bankName; }

            set { bankName = value; }
        }

        /// <summary>
        /// Clearing number of the bank
        /// </summary>
        public string BankCode
        {
            get { return bankCode; }

            set
            {
                bankCode = value;
            }
        }

        /// <summary>
        /// Bank account
        /// </summary>
        public string Account
        {
            get { return account; }

            set { account = value; }
        }

        /// <summary>
        /// Treats null and "" alike, unlike Equals, which distinguishes them.
        /// </summary>
        internal bool IsEmpty => string.IsNullOrEmpty(accountHolder) && string.IsNullOrEmpty(bankName) && string.IsNullOrEmpty(bankCode) && string.IsNullOrEmpty(account);

        /// <summary>
        /// Checks if an object is equal to this object of AccountRelationship
        /// </summary>
        /// <param name="obj">an object</param>
        /// <returns>true if objects are identical and false if not</returns>
        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj))
            {
                return false;
            }

            if (ReferenceEquals(this, obj))
            {
                return true;
            }

            // Requires the exact type, so a subclass instance is never equal to a base instance,
            // which keeps the comparison symmetric.
            return obj.GetType() == typeof(AccountRelationship) && Equals((AccountRelationship)obj);
        }

        /// <summary>
        /// Checks if AccountRelationship-Object is equal to this object of AccountRelationship
        /// </summary>
        /// <param name="other">another object of AccountRelationship</param>
        /// <returns>true if objects are identical and false if not</returns>
        public bool Equals(AccountRelationship other)
        {
            if (ReferenceEquals(null, other))
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            // The static object.Equals tolerates null fields, and two nulls count as equal. The
            // comparison is ordinal and case-sensitive.
            return Equals(other.accountHolder, accountHolder) &&
                Equals(other.bankName, bankName) &&
                Equals(other.bankCode, bankCode) &&
                Equals(other.account, account);
        }

        /// <summary>
        /// Calculates hash value
        /// </summary>
        /// <returns>hashcode as integer</returns>
        public override int GetHashCode()
        {
            // Uses the same four fields as Equals, so equal objects hash alike. Any field added to
            // Equals must be added here too. A null field contributes 0.
            int hashCode = (accountHolder != null ? accountHolder.GetHashCode() : 0);
            // Multiplying by the odd prime 397 spreads the bits so that swapped field values hash
            // differently. Overflow wraps, because the project does not enable checked arithmetic
            // here.
            hashCode = (hashCode * 397) ^ (bankName != null ? bankName.GetHashCode() : 0);
            hashCode = (hashCode * 397) ^ (bankCode != null ? bankCode.GetHashCode() : 0);
            hashCode = (hashCode * 397) ^ (account != null ? account.GetHashCode() : 0);
            return hashCode;
        }
    }
}
