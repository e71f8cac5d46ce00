/*
 * Login rules for the TapiController user type: a username and a password are required, no PIN is
 * asked for, and the init response from the server is ignored.
 */
using AgentClient.Core.Common;
using AgentClient.Core.Communication;
using AgentClient.Core.Enums;
using AgentClient.Core.Properties;
using AgentClient.Core.Supervisor;
using AgentClient.CrossCutting.Logger;

namespace AgentClient.Core.TapiController
{
    public class ControllerLoginRule : LoginRule
    {

        /// <summary>
        /// Left empty, so nothing from the init response changes these rules.
        /// </summary>
        public override void AssumeInitResponse(InitResponse response)
        {
        }

        public override UserType UserType
        {
            get { return UserType.TapiController;}
        }

        public override bool UsernameRequired
        {
            get { return true;}
        }

        public override bool PinRequired
        {
            get { return false;}
        }

        public override bool PinObfuscated
        {
            get { return false; }
        }

        public override bool PasswordRequired
        {
            get { return true;}
        }

    }
}
