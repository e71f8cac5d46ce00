/*
 * Sends AcdTransitConference for the agent, with no parameter and no callback.
 */
using AgentClient.Core.Common;
using AgentClient.Core.Communication;

namespace AgentClient.Core.Acd.Commands
{
    internal class CommandConference : AcdCommand
    {
        internal CommandConference(GetId agentId)
            : base(PowerMessageId.AcdTransitConference, agentId) { }
    }
}
