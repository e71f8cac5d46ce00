using System.Windows.Forms;
using AgentClient.Core.Acd.AgentMonitor;
using AgentClient.Core.Acd.GroupData;
using AgentClient.Core.Resources;

namespace AgentClient.App.Forms
{
    /// <summary>
    /// A row of the monitor filter lists: an agent or a group, shown by name and type, kept by id.
    /// </summary>
    internal class FilterItem : ListViewItem
    {
        internal enum FilterItemType
        {
            Agent,
            Group
        }

        internal FilterItem(AgentMonitorItem agentMonitorItem)
            : this(agentMonitorItem.AgentId, agentMonitorItem.Name, FilterItemType.Agent)
        {
        }

        internal FilterItem(AcdGroup acdGroup, FilterItemType itemType)
            : this(acdGroup.ItemId, acdGroup.Name, itemType)
        {
        }

        private FilterItem(int id, string name, FilterItemType itemType)
        {
            Id = id;
            ItemType = itemType;
            Name = name;
            Text = name;
            SubItems.Add(itemType == FilterItemType.Group ? Captions.Gruppe : Captions.Benutzer);
        }

        internal int Id { get; }

        internal FilterItemType ItemType { get; }
    }
}
