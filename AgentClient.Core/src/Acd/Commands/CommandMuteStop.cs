/*
 * Sends AcdTransitMuteStop for the agent, with no parameter of its own and no callback.
 */
using AgentClient.Core.Common;
using AgentClient.Core.Communication;

namespace AgentClient.Core.Acd.Commands
{
    internal class CommandMuteStop : AcdCommand
    {
        internal CommandMuteStop(GetId agentId)
            : base(PowerMessageId.AcdTransitMuteStop, agentId) { }
    }
}
