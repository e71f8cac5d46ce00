/*
 * Sends AcdTakeover for the agent, with no parameter of its own and no callback.
 */
using AgentClient.Core.Common;
using AgentClient.Core.Communication;

namespace AgentClient.Core.Acd.Commands
{
    internal class CommandTransfer : AcdCommand
    {
        internal CommandTransfer(GetId agentId)
            : base(PowerMessageId.AcdTakeover, agentId) { }
    }
}
