/*
 * Reports an inbound nuisance call as transitory; apart from the message id given to the base
 * command, it matches the permanent variant.
 */
using System;

using AgentClient.Core.Common;
using AgentClient.Core.Acd.CallControl;
using AgentClient.Core.Communication;

namespace AgentClient.Core.Acd.Commands
{
    /// <summary>
    /// Reports the nuisance call as transitory.
    /// </summary>
    internal class CommandJunkCallTransitory : CommandJunkCall
    {
        /// <summary>
        /// Arguments pass through unchanged, and a null callback is the default.
        /// </summary>
        public CommandJunkCallTransitory(GetId agentId, InboundCall call, string comment,
                                         AsyncCallback callback = null)
            : base(agentId, call, comment, callback, PowerMessageId.AcdJunkCallTransitory)
        { }
    }
}
