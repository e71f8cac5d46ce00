/*
 * Parses the server's agent monitor configuration reply into the owning agent, a topicality time,
 * a map of monitor entries keyed by agent id, and display and group-list flags. The constructor
 * reads every field by position from DataItems, so all values are fixed once it returns.
 */
using AgentClient.Core.Acd.CallControl;
using AgentClient.Core.Common;
using AgentClient.Core.Communication;
using AgentClient.Core.RemoteAgent;
using System;
using System.Collections.Generic;
using AgentClient.Core.Supervisor;

namespace AgentClient.Core.Acd.AgentMonitor
{
    [PowerMessageAttribute(MessageId = PowerMessageId.AcdAgentMonitorConfigResponse)]
    public class AgentMonitorConfigResponse : PowerMessage
    {
        private readonly int agentId;
        private readonly DateTime topicality;
        private readonly Dictionary<int, AgentMonitorItem> agentMonitorItems;
        private readonly bool showStatusTime;

        public AgentMonitorConfigResponse(PowerHeader header, string data) : base(header)
        {
            var dataItems = new DataItems(data);

            agentId = dataItems[0].GetInt();
            // Field 1 is skipped; topicality comes from field 2.
            topicality = dataItems[2].GetDateTime(DateTime.Now);

            agentMonitorItems = new Dictionary<int, AgentMonitorItem>();
            foreach (var monitoringItem in dataItems[3])
            {
                // Field 3 holds one nested list per monitored agent, and an entry with zero or one
                // sub-items is skipped rather than parsed.
                if (monitoringItem.Count <= 1)
                    continue;

                var agentMonitorItem = new AgentMonitorItem(monitoringItem);
                // Dictionary.Add throws ArgumentException on a repeated AgentId, so a reply that
                // names the same agent twice fails the whole constructor.
                agentMonitorItems.Add(agentMonitorItem.AgentId, agentMonitorItem);
            }

            // Fields 4 and 5 are nested: the status-time flag is the first sub-item of field 4,
            // and field 5 holds the group-list flag followed by the group id list.
            showStatusTime = dataItems[4][0].GetBool();
            HasProfileGroupList = dataItems[5][0].GetBool();
            GroupListIds = dataItems[5][1].GetIntList();
        }

        public IDictionary<int, AgentMonitorItem> AgentMonitorItems
        {
            get
            {
                return agentMonitorItems;
            }
        }

        public int AgentId
        {
            get
            {
                return agentId;
            }
        }

        public DateTime Topicality
        {
            get
            {
                return topicality;
            }
        }

        public bool ShowStatusTime
        {
            get
            {
                return showStatusTime;
            }
        }

        public bool HasProfileGroupList
        {
            get;
            private set;
        }

        public IList<int> GroupListIds
        {
            get;
            private set;
        }

        internal override string GetLogAbleData(String data)
        {
            // Only the number of monitor entries is logged, not the entries themselves.
            return string.Format("AgentMonitorConfigResponse AgentId={0} topicality={1} informations={2}", agentId, topicality, agentMonitorItems.Count);
        }
    }
}
