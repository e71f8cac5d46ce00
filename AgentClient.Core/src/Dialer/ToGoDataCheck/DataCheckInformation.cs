/*
 * Abstract holder for the name, address and bank values sent with a data check. Subclasses fill
 * them through protected setters and fix the DataCheckMode. Each field starts as an empty string,
 * so any value a subclass leaves unset is serialized as an empty field. Tag is a free caller slot
 * that DataCheckRequest does not serialize.
 */
namespace AgentClient.Core.Dialer.ToGoDataCheck
{
    using AgentClient.Core.Enums;

    public abstract class DataCheckInformation
    {
        private string surname = string.Empty;
        private string firstname = string.Empty;
        private string street = string.Empty;
        private string houseNumber = string.Empty;
        private string city = string.Empty;
        private string postalCode = string.Empty;
        private string bankName = string.Empty;
        private string bankCode = string.Empty;
        private string bankAccount = string.Empty;

        protected DataCheckInformation() { }

        /// <summary>
        /// Each subclass returns a fixed mode, and DataCheckRequest writes its numeric value into
        /// the message.
        /// </summary>
        public abstract DataCheckMode DataCheckMode { get; }

        public string Surname { get { return surname; } protected set { surname = value; } }
        public string Firstname { get { return firstname; } protected set { firstname = value; } }
        public string Street { get { return street; } protected set { street = value; } }
        public string HouseNumber { get { return houseNumber; } protected set { houseNumber = value; } }
        public string City { get { return city; } protected set { city = value; } }
        public string PostalCode { get { return postalCode; } protected set { postalCode = value; } }
        public string BankName { get { return bankName; } protected set { bankName = value; } }
        public string BankCode { get { return bankCode; } protected set { bankCode = value; } }
        public string BankAccount { get { return bankAccount; } protected set { bankAccount = value; } }

        public object Tag { get; set; }
    }
}
