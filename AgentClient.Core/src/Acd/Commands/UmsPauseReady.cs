/*
 * Sends AcdTransitUmsPauseReady for the agent.
 */
using AgentClient.Core.Common;
using AgentClient.Core.Communication;

namespace AgentClient.Core.Acd.Commands
{
    internal class UmsPauseReady : AcdCommand
    {
        internal UmsPauseReady(GetId agentId)
            : base(PowerMessageId.AcdTransitUmsPauseReady, agentId) { }

        protected override string CommandParameter
        {
            // The parameter is explicitly empty, and no callback is passed.
            get { return string.Empty; }
        }
    }
}
