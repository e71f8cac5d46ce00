/*
 * A binding list of AcdGroup items that takes its synchronization context at construction.
 */
using AgentClient.Core.BindingListView;
using AgentClient.Core.Acd.GroupData;

namespace AgentClient.Core.Acd.ConfigData
{
    public class GroupList : BaseBindingList<AcdGroup>
    {
        /// <summary>
        /// The context goes straight to the base list; this constructor adds no logic of its own.
        /// </summary>
        public GroupList(System.Threading.SynchronizationContext synchronizationContext) : base(synchronizationContext)
        {
        }
    }
}
