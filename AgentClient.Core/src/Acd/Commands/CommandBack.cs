/*
 * Sends AcdReconnect for the agent, with no parameter or callback.
 */
using AgentClient.Core.Common;
using AgentClient.Core.Communication;

namespace AgentClient.Core.Acd.Commands
{
    internal class CommandBack : AcdCommand
    {
        internal CommandBack(GetId agentId) :
            base(PowerMessageId.AcdReconnect, agentId) { }
    }
}
