/*
 * Login data for the softphone: user name, domain, password, an ACD flag and a security setting.
 * The constructor chosen decides RegistrationRequired. The one without a password stores an empty
 * password and false. The one with a password stores true even when the password passed is empty.
 * The security setting arrives as an integer, defaults to 0, is cast to SecurtiySetting, and stays
 * settable afterwards, unlike the other values.
 */
namespace AgentClient.CrossCutting.SoftphoneInterface
{
    public class SoftphoneUserData
    {
        private readonly string userName;

        private readonly string password;

        private readonly string domain;

        private readonly bool registrationRequired;

        private readonly bool isAcd;

        public SoftphoneUserData(string userName, string domain, bool isAcd, int securtiySetting = 0)
        {
            this.userName = userName;
            this.domain = domain;
            this.isAcd = isAcd;
            this.password = string.Empty;
            this.registrationRequired = false;
            // The cast does not check that the integer names a defined SecurtiySetting member; any
            // int value is stored.
            this.SecurtiySettingValue = (SecurtiySetting)securtiySetting;
        }

        public SoftphoneUserData(string userName, string password, string domain, bool isAcd, int securtiySetting = 0)
        {
            this.userName = userName;
            this.domain = domain;
            this.password = password;
            this.registrationRequired = true;
            this.isAcd = isAcd;
            this.SecurtiySettingValue = (SecurtiySetting)securtiySetting;
        }

        public bool IsAcd
        {
            get { return this.isAcd; }
        }

        public string Domain
        {
            get { return this.domain; }
        }

        public string Password
        {
            get { return this.password; }
        }

        public string UserName
        {
            get { return this.userName; }
        }

        public bool RegistrationRequired
        {
            get { return this.registrationRequired; }
        }

        public SecurtiySetting SecurtiySettingValue { get; set; }

        /// <summary>
        /// The password itself never appears in the text: a non-empty one shows as "***" and an
        /// empty one shows as nothing. User "100" with domain "pbx" and any password prints
        /// "SoftphoneUserData 100@pbx Password=***".
        /// </summary>
        public override string ToString()
        {
            return string.Format(
                "SoftphoneUserData {0}@{1} Password={2}", this.userName, this.domain, string.IsNullOrEmpty(this.password) ? string.Empty : "***");
        }
    }
}
