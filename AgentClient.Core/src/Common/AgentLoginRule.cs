using AgentClient.Core.Communication;
using AgentClient.Core.Enums;

namespace AgentClient.Core.Common
{
    public class AgentLoginRule : LoginRule
    {
        private bool usernameRequired;
        private bool pinObfuscated;
        private AuthenticatenType authenticatenType;

        public AgentLoginRule(InitResponse response)
        {
            AssumeInitResponse(response);
        }

        public AgentLoginRule(string description)
        {
            Description = description;
            usernameRequired = false;
            pinObfuscated = false;
        }

        /// <summary>
        /// Sealed because the constructor calls it: a virtual call from a constructor reaches the
        /// most-derived override, and sealing keeps it on this body.
        /// </summary>
        public sealed override void AssumeInitResponse(InitResponse response)
        {
            usernameRequired = response.UsernameRequired;
            pinObfuscated = response.PinObfuscated;
            authenticatenType = response.AuthenticatenType;
        }

        public override UserType UserType
        {
            get { return UserType.Agent; }
        }

        public override bool UsernameRequired
        {
            get { return usernameRequired; }
        }

        public override bool PinRequired
        {
            get
            {
                // Every type other than Password demands a PIN, and so does the enum default left
                // by the description-only constructor.
                if (authenticatenType == AuthenticatenType.Password)
                    return false;
                return true;
            }
        }

        public override bool PinObfuscated
        {
            get { return pinObfuscated; }
        }

        public override bool PasswordRequired
        {
            get
            {
                if (authenticatenType == AuthenticatenType.Password)
                    return true;
                return false;
            }
        }

        public override string ToString()
        {
            return Description;
        }
    }
}
