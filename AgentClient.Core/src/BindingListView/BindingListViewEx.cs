/*
 * Surrounds the base view's list-changed handling with two extra events. One is raised before the
 * base processes a change and one after, and each is marshalled to the synchronizing object's
 * thread when that is required.
 */
using System;
using System.ComponentModel;
using AgentClient.CrossCutting.Logger;

namespace AgentClient.Core.BindingListView
{
    public class BindingListViewEx<T> : BindingListView<T>
    {
        public BindingListViewEx(System.Collections.IList list)
            : base(list)
        {
        }

        public event ListChangedEventHandler PreListChanged;

        public event ListChangedEventHandler PostListChanged;

        internal override void OnListChanged(ListChangedEventArgs args)
        {
            InvokeListChanging(PreListChanged, args);
            base.OnListChanged(args);
            InvokeListChanging(PostListChanged, args);
        }

        private void InvokeListChanging(ListChangedEventHandler handler, ListChangedEventArgs args)
        {
            try
            {
                if (handler == null)
                    return;

                if (SynchronizingObject != null && SynchronizingObject.InvokeRequired)
                {
                    // Invoke blocks until the handler has run on the synchronizing object's
                    // thread, so a Pre handler finishes before the base handling starts.
                    _ = SynchronizingObject.Invoke(handler, new object[] { this, args });
                }
                else
                {
                    handler(this, args);
                }
            }
            catch (System.Exception ex)
            {
                // A throwing handler is logged and swallowed, so the base handling and the Post
                // event still run.
                Logger.ErrorException(ex);
            }
        }

    }
}
