/*
 * Pairs an agent's display name and id, optionally with its monitor item, so that ToString yields
 * only the name.
 */
using AgentClient.Core.Acd.AgentMonitor;

namespace AgentClient.App.Forms
{
    internal class AgentItem
    {
        public AgentItem(MonitorItem item)
        {
            name = item.Name;
            agentId = item.AgentId;
            this.item = item;
        }

        /// <summary>
        /// This constructor leaves the monitor item null, so GetItem returns null.
        /// </summary>
        public AgentItem(string name, int id)
        {
            this.name = name;
            agentId = id;
        }

        public int GetAgentId()
        {
            return agentId;
        }

        public MonitorItem GetItem()
        {
            return item;
        }

        public override string ToString()
        {
            return name;
        }

        private string name;
        private int agentId;
        private MonitorItem item;
    }
}
