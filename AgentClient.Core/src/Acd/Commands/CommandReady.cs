/*
 * Marks the agent ready with AcdReady and passes the caller's callback through to the base
 * command.
 */
using AgentClient.Core.Common;
using AgentClient.Core.Communication;
using System;

namespace AgentClient.Core.Acd.Commands
{
    internal class CommandReady : AcdCommand
    {
        internal CommandReady(GetId agentId, AsyncCallback callback)
            : base(PowerMessageId.AcdReady, agentId, callback) { }

        protected override string CommandParameter
        {
            // The parameter is explicitly empty.
            get { return string.Empty; }
        }
    }
}
