using System.Collections;

namespace AgentClient.Core.BindingListView
{
    /// <summary>
    /// Data item class for storing original list with it's coresponding item view
    /// </summary>
    /// <typeparam name="T">Element type in original and view list</typeparam>
    internal class ListItemPair<T>
    {
        /// <summary>
        /// Both references are fixed at construction, and neither is checked for null.
        /// </summary>
        public ListItemPair(IList list, ObjectView<T> item)
        {
            this.list = list;
            this.item = item;
        }

        private readonly IList list;
        public IList List
        {
            get { return list; }
        }

        private readonly ObjectView<T> item;
        public ObjectView<T> Item
        {
            get { return item; }
        }
    }
}
