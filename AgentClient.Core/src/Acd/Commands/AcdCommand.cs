/*
 * Serves as the base for commands sent to the ACD server: both constructors pass the message id
 * and agent id on to Command and set CommandSeparator to 2, and the second one passes no
 * completion callback.
 */
using AgentClient.Core.Common;
using AgentClient.Core.Communication;
using System;

namespace AgentClient.Core.Acd.Commands
{
    /// <summary>
    /// Implements a command for the ACD server
    /// </summary>
    public abstract class AcdCommand : Command
    {
        internal AcdCommand(PowerMessageId messageId, GetId agentId, AsyncCallback callback)
            : base(messageId, agentId, callback)
        {
            CommandSeparator = 2;
        }

        internal AcdCommand(PowerMessageId messageId, GetId agentId)
            : base(messageId, agentId, null)
        {
            CommandSeparator = 2;
        }
    }
}
