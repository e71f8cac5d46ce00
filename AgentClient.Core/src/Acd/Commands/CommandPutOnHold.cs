/*
 * Sends AcdPutOnHold for the agent, with no parameter of its own and no callback.
 */
using AgentClient.Core.Common;
using AgentClient.Core.Communication;

namespace AgentClient.Core.Acd.Commands
{
    internal class CommandPutOnHold : AcdCommand
    {
        internal CommandPutOnHold(GetId agentId) :
            base(PowerMessageId.AcdPutOnHold, agentId) { }
    }
}
