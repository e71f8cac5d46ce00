/*
 * Command asking to take over another agent's call, identified by pickAbleAgentId. No callback is
 * passed to the base command.
 */
using System.Globalization;
using AgentClient.Core.Common;
using AgentClient.Core.Communication;
using AgentClient.CrossCutting.Logger;

namespace AgentClient.Core.Acd.CallPicking
{
    internal class PickAgentsCallRequest : Command
    {
        private readonly int pickAbleAgentId;

        public PickAgentsCallRequest(GetId agentId, int pickAbleAgentId) : base(PowerMessageId.AcdPickAgentsCallRequest, agentId, null)
        {
            Logger.Trace("PickAgentsCallRequest constructed pickAbleAgentId={0}", pickAbleAgentId);
            this.pickAbleAgentId = pickAbleAgentId;
        }

        protected override string CommandParameter
        {
            // The invariant culture keeps the id as plain digits on any locale, so 1234 is always
            // sent as "1234".
            get { return pickAbleAgentId.ToString(CultureInfo.InvariantCulture); }
        }
    }
}
