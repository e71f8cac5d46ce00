/*
 * Outgoing universal monitor request that sets the agent, group and email qualifying monitor
 * states for one agent.
 */
using AgentClient.Core.Common;
using AgentClient.Core.Communication;
using AgentClient.Core.Enums;

namespace AgentClient.Core.Acd.StateChangingMessages
{
    public class ChangeUniversalMonitorStates : OutgoingMessage
    {
        /// <summary>
        /// The agent id is read through this delegate each time Data is built, not when the message
        /// is created.
        /// </summary>
        private readonly GetId getAgentId;
        private readonly MonitorStatusValues groupMonitorStatusValue;
        private readonly MonitorStatusValues agentMonitorStatusValue;
        private readonly MonitorStatusValues emailQualifyingStatusValue;

        public ChangeUniversalMonitorStates(GetId getAgentId, MonitorStatusValues groupMonitorStatusValue, MonitorStatusValues agentMonitorStatusValue, MonitorStatusValues emailQualifyingStatusValue) : base(PowerMessageId.UniversalMonitorRequest)
        {
            this.getAgentId = getAgentId;
            this.groupMonitorStatusValue = groupMonitorStatusValue;
            this.agentMonitorStatusValue = agentMonitorStatusValue;
            this.emailQualifyingStatusValue = emailQualifyingStatusValue;
        }

        /// <summary>
        /// Agent id twice with S[1] between, then agent, group and email values joined by S[2];
        /// agent comes before group though the constructor takes group first. Example: id 7 with
        /// values 1, 2, 0 gives 7, S[1], 7, S[1], 1, S[2], 2, S[2], 0.
        /// </summary>
        public override string Data => getAgentId().ToString("d") + S[1]
                                       + getAgentId().ToString("d") + S[1]
                                       + ((int)agentMonitorStatusValue).ToString("d") + S[2]
                                       + ((int)groupMonitorStatusValue).ToString("d") + S[2]
                                       + ((int)emailQualifyingStatusValue).ToString("d");
    }
}
