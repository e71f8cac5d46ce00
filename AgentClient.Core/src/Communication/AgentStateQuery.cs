/*
 * Builds the agent state query command for an agent id. Its only parameter is the tick count,
 * written with the invariant culture, so 12345 always goes out as "12345" whatever the local
 * settings.
 */
using System.Globalization;
using AgentClient.Core.Common;
using AgentClient.Core.Enums;
using AgentClient.CrossCutting.Logger;

namespace AgentClient.Core.Communication
{
    internal class AgentStateQuery : Command
    {
        private readonly int tickCount;

        public AgentStateQuery(GetId agentId, int tickCount)
            : base(PowerMessageId.AgentStateQuery, agentId, null)
        {
            Logger.Trace("AgentStateQuery constructed tickCount={0}", tickCount);
            this.tickCount = tickCount;
        }

        protected override string CommandParameter
        {
            get { return tickCount.ToString(CultureInfo.InvariantCulture); }
        }
    }
}
