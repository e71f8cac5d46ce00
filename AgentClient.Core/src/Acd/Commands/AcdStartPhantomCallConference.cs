/*
 * Sends AcdStartPhantomCallConference for the agent, with no parameter of its own and no callback.
 */
using AgentClient.Core.Common;
using AgentClient.Core.Communication;

namespace AgentClient.Core.Acd.Commands
{
    public class AcdStartPhantomCallConference : AcdCommand
    {
        public AcdStartPhantomCallConference(GetId agentId) :
            base(PowerMessageId.AcdStartPhantomCallConference, agentId) { }
    }
}
