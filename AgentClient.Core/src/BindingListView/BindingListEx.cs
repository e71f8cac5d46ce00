/*
 * Extends BindingList with bulk operations. ChangeList replaces the whole content while per-item
 * notifications are switched off, then raises a single Reset, so bound controls rebuild once
 * rather than once per item.
 */
using System.Collections.Generic;
using System.ComponentModel;
using AgentClient.CrossCutting.Logger;

namespace AgentClient.Core.BindingListView
{
    public class BindingListEx<T> : BindingList<T> 
    {
        public void RaiseListChanged()
        {
            // Reset tells bound views to re-read the whole list; the index 0 carries no meaning
            // for a Reset.
            OnListChanged(new ListChangedEventArgs(ListChangedType.Reset, 0));
        }

        public void AddRange(IEnumerable<T> items)
        {
            foreach (var item in items)
            {
                // Each Add raises its own ItemAdded notification whenever RaiseListChangedEvents
                // is on.
                Add(item);
            }
        }

        internal void RemoveRange(int startIndex)
        {
            // Walks from the end down to startIndex so the remaining indices stay valid; a
            // startIndex at or past Count removes nothing.
            for (var i = Count-1; i >= startIndex; i--)
            {
                RemoveAtIndex(i);
            }
        }

        public void RemoveAtIndex(int index)
        {
            try
            {
                RemoveAt(index);
            }
            catch (System.Exception ex)
            {
                // A failing removal, such as an index out of range, is logged and not rethrown.
                Logger.ErrorException(ex);
            }
        }

        internal void Set(int index, T item)
        {
            SetItem(index, item);
        }

        public void ChangeList(IEnumerable<T> list)
        {
            RaiseListChangedEvents = false;
            Clear();
            foreach (var l in list)
            {
                Add(l);
            }
            RaiseListChangedEvents = true;
            RaiseListChanged();
        }

        internal void ChangeList<TKey>(Dictionary<TKey, T> dictionary)
        {
            RaiseListChangedEvents = false;
            Clear();
            foreach (var item in dictionary.Values)
            {
                Add(item);
            }
            RaiseListChangedEvents = true;
            RaiseListChanged();
        }
    }
}
