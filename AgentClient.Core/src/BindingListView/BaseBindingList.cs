using System.ComponentModel;
using System.Threading;

namespace AgentClient.Core.BindingListView
{
    /// <summary>
    /// A BindingListEx whose ListChanged runs on the thread of the given synchronization context (the UI),
    /// whichever thread changes the list. Without a context it runs on the changing thread.
    /// </summary>
    public class BaseBindingList<T> : BindingListEx<T>
    {
        private readonly SynchronizationContext synchronizationContext;

        public BaseBindingList(SynchronizationContext synchronizationContext)
        {
            this.synchronizationContext = synchronizationContext;
        }

        protected override void OnListChanged(ListChangedEventArgs e)
        {
            if (synchronizationContext == null || synchronizationContext == SynchronizationContext.Current)
            {
                base.OnListChanged(e);
            }
            else
            {
                synchronizationContext.Send(state => base.OnListChanged(e), null);
            }
        }
    }
}
