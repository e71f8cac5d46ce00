using System.Windows.Forms;
using AgentClient.Core.Acd.AgentMonitor;
using AgentClient.Core.Acd.GroupData;
using AgentClient.Core.Resources;

namespace AgentClient.App.Forms
{
    /// <summary>
    /// A row of the monitor filter lists: an agent or a group by its id, with its name and its
    /// type in the second column (the column the show list is sorted by).
    /// </summary>
    internal class FilterItem : ListViewItem
    {
        internal enum FilterItemType
        {
            Agent,
            Group
        }

        internal FilterItem(AcdGroup group, FilterItemType itemType)
            : this(group.ItemId, group.Name, itemType)
        {
        }

        internal FilterItem(AgentMonitorItem agentMonitorItem)
            : this(agentMonitorItem.AgentId, agentMonitorItem.Name, FilterItemType.Agent)
        {
        }

        private FilterItem(int id, string name, FilterItemType itemType)
            : base(name, itemType == FilterItemType.Agent ? 0 : 1)
        {
            Id = id;
            ItemType = itemType;
            SubItems.Add(itemType == FilterItemType.Agent ? Captions.User : Captions.Gruppe);
        }

        internal int Id { get; }

        internal FilterItemType ItemType { get; }
    }
}
