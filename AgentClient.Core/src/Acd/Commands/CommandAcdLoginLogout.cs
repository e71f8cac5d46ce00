/*
 * Holds two commands: one logs the agent in with a phone number (AcdLoginAndSetNumber) and the
 * other logs the agent out (AcdLogout), each with an optional completion callback.
 */
using AgentClient.Core.Common;
using AgentClient.Core.Communication;
using System;

namespace AgentClient.Core.Acd.Commands
{
    internal class CommandAcdLogin : AcdCommand
    {
        private readonly string phoneNumber;

        internal CommandAcdLogin(GetId agentId, string phoneNumber, AsyncCallback callback = null)
            : base(PowerMessageId.AcdLoginAndSetNumber, agentId, callback)
        {
            this.phoneNumber = phoneNumber;
        }

        protected override string CommandParameter
        {
            // The phone number is the entire parameter and is sent without Convert.
            get { return phoneNumber; }
        }
    }

    internal class CommandAcdLogout : AcdCommand
    {
        internal CommandAcdLogout(GetId agentId, AsyncCallback callback = null)
            : base(PowerMessageId.AcdLogout, agentId, callback) { }

    }
}
