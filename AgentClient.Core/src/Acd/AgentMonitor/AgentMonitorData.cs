/*
 * Parses the clear-text body shared by monitor init and update messages into an agent id, a config
 * topicality, a list of per-agent states, a data topicality and the transfer-readiness lists. The
 * data topicality is read before the states because one DurationCalculator anchored to it is
 * shared by all states of the message. That way status durations count on the message's own clock,
 * advanced by local elapsed time. Malformed entries are logged and dropped one by one.
 */
using System;
using System.Collections.Generic;
using AgentClient.Core.Communication;
using AgentClient.CrossCutting.Logger;

namespace AgentClient.Core.Acd.AgentMonitor
{
    /// <summary>
    /// Base class for "AgentMonitorUpdate" and "AgentMonitorInit" messages
    /// </summary>
    public abstract class AgentMonitorData : PowerMessage
    {
        private readonly int agentId;
        private readonly DateTime configTopicality;
        private readonly List<AgentMonitorItemState> agentMonitorItemStates;
        private readonly DateTime dataTopicality;

        /// <summary>
        /// Receives a PowerMessage AgentMonitorData.
        /// </summary>
        /// <param name="header">The received header of the PowerMessage.</param>
        /// <param name="data">The datafields as clear text.</param>
        internal AgentMonitorData(PowerHeader header, string data)
            : base(header)
        {
            var items = new DataItems(data);

            agentId = items[0].GetInt();
            configTopicality = items[1].GetDateTime();

            // Falls back to the local time when the field has no value, which anchors durations to
            // the local clock.
            dataTopicality = items[3].GetDateTime(DateTime.Now);
            // The state list sits at index 2, before the data topicality at index 3, but is parsed
            // second because it needs the calculator.
            agentMonitorItemStates = CreateMonitorItemStateList(items[2], new DurationCalculator(dataTopicality));

            FillDialerAgentAvailableStateList(items[4]);
        }

        /// <summary>
        /// Ready entries with a nonzero id go to the ready list and all other entries go to the
        /// unready list, including a ready entry with id 0. Each id is added at most once per list,
        /// and entries with one field or fewer are skipped.
        /// </summary>
        private void FillDialerAgentAvailableStateList(IEnumerable<DataItems> items)
        {
            transferReadinessBlendingAgents = new List<int>();
            transferUnreadyBlendingAgents = new List<int>();

            foreach (var item in items)
            {
                try
                {
                    if (item.Count <= 1)
                        continue;

                    var agentId = item[0].GetInt(0);
                    var isReadyForTransfer = item[1].GetBool();

                    if (isReadyForTransfer && agentId != 0 && !transferReadinessBlendingAgents.Contains(agentId))
                        transferReadinessBlendingAgents.Add(agentId);
                    else if (!transferUnreadyBlendingAgents.Contains(agentId))
                        transferUnreadyBlendingAgents.Add(agentId);
                }
                catch (Exception exc)
                {
                    Logger.ErrorException(exc);
                }
            }
        }

        /// <summary>
        /// Builds one state per entry that has more than one field; an entry whose parsing throws
        /// is logged and left out, and the rest are still returned.
        /// </summary>
        public static List<AgentMonitorItemState> CreateMonitorItemStateList(IEnumerable<DataItems> items, DurationCalculator durationCalculator)
        {
            var monitorItemList = new List<AgentMonitorItemState>();

            foreach (var item in items)
            {
                try
                {
                    if (item.Count <= 1)
                        continue;

                    var state = new AgentMonitorItemState(item, durationCalculator);

                    monitorItemList.Add(state);
                }
                catch (Exception exc)
                {
                    Logger.ErrorException(exc);
                }
            }

            return monitorItemList;
        }

        public IList<AgentMonitorItemState> AgentMonitorItemStates => agentMonitorItemStates;

        /// <summary>
        /// Gets the agent id
        /// </summary>
        public int AgentId => agentId;

        /// <summary>
        /// Server time of time giving the time when the configuration information had been
        /// assembled at the server
        /// </summary>
        public DateTime ConfigTopicality => configTopicality;


        /// <summary>
        /// The server time where the monitor item data has been collected
        /// </summary>
        public DateTime DataTopicality => dataTopicality;

        public List<int> TransferReadinessBlendingAgents => transferReadinessBlendingAgents;
        private List<int> transferReadinessBlendingAgents;
        private List<int> transferUnreadyBlendingAgents;

        /// <summary>
        /// Logs counts only, not the individual states.
        /// </summary>
        internal override string GetLogAbleData(string data) =>
            $"AgentMonitorData AgentId={agentId} topicality={dataTopicality} informations={agentMonitorItemStates.Count} / transferReadinessInformations={transferReadinessBlendingAgents.Count} transferUnreadyInformations={transferUnreadyBlendingAgents.Count}";

    }
}
