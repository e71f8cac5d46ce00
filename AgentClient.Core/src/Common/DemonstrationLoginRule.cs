using AgentClient.Core.Communication;
using AgentClient.Core.Enums;

namespace AgentClient.Core.Common
{
    /// <summary>
    /// Demo login. With web login the user gives a username and password; without it, only a masked
    /// PIN.
    /// </summary>
    public class DemonstrationLoginRule : LoginRule
    {
        private bool webLogin;

        public DemonstrationLoginRule(string description)
        {
            Description = description;
            webLogin = false;
        }

        /// <summary>
        /// The constructor does not call this, so webLogin stays false until an init response is
        /// applied.
        /// </summary>
        public override void AssumeInitResponse(InitResponse response)
        {
            webLogin = response.DemoRequiredWebLogin;
        }

        public override UserType UserType
        {
            get { return UserType.Demo; }
        }

        public override bool UsernameRequired
        {
            get { return webLogin; }
        }

        public override bool PinRequired
        {
            get { return !webLogin; }
        }

        public override bool PinObfuscated
        {
            get { return !webLogin; }
        }

        public override bool PasswordRequired
        {
            get { return webLogin; }
        }

        public override string ToString()
        {
            return Description;
        }
    }
}
