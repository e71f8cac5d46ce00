/*
 * Passes the data-bound item of a group selection mouse event as a plain object; handlers must
 * cast it to the expected type themselves.
 */
using System;

namespace AgentClient.Core.CustomEventArgs
{
    public class GroupSelectionMouseEventArgs : EventArgs
    {
        private readonly object dataBoundItem;

        public GroupSelectionMouseEventArgs(object dataBoundItem)
        {
            this.dataBoundItem = dataBoundItem;
        }

        public object DataBoundItem
        {
            get {
                return dataBoundItem;
            }
        }
    }
}
