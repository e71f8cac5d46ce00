/*
 * Login rule for remote agents: a username and a visible PIN are required but no password, and the
 * user type is Admin. The description also serves as the display text.
 */
using AgentClient.Core.Communication;
using AgentClient.Core.Enums;

namespace AgentClient.Core.Common
{
    public class RemoteAgentLoginRule : LoginRule
    {
        public RemoteAgentLoginRule(string description)
        {
            Description = description;
        }

        /// <summary>
        /// Init responses leave this rule unchanged.
        /// </summary>
        public override void AssumeInitResponse(InitResponse response)
        {
        }

        public override bool PasswordRequired
        {
            get { return false; }
        }

        public override bool UsernameRequired
        {
            get { return true; }
        }

        public override bool PinRequired
        {
            get { return true; }
        }

        public override bool PinObfuscated
        {
            get { return false; }
        }

        public override UserType UserType
        {
            get { return UserType.Admin; }
        }

        public override string ToString()
        {
            return Description;
        }
    }
}
