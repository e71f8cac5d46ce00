/*
 * A collection of items indexed twice, by ItemId and by Name, filled once from a sequence and
 * read-only afterwards. Count, enumeration, CreateList and GetList all go through the id index. An
 * item whose id repeats an earlier one is therefore absent from them, even if its name was
 * indexed. Implementing IListSource lets it be bound as a flat list.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using AgentClient.CrossCutting.Logger;

namespace AgentClient.Core.Common
{
    public class Custody<TItem> : System.ComponentModel.IListSource, IEnumerable<TItem>
        where TItem : ICustodyItem
    {
        private readonly Dictionary<int, TItem> itemsById;
        private readonly Dictionary<string, TItem> itemsByName;

        protected Custody()
        {
            itemsById = new Dictionary<int, TItem>();
            itemsByName = new Dictionary<string, TItem>();
        }

        protected Custody(IEnumerable<TItem> items)
        {
            itemsById = new Dictionary<int, TItem>();
            itemsByName = new Dictionary<string, TItem>();

            // On a repeated id or name the first item stays and the later one only causes a
            // warning; the two checks are independent. A null name makes the dictionary throw, so
            // that item is logged and left out of the name index after already being added by id.
            foreach (TItem item in items)
            {
                try
                {
                    if (!itemsById.ContainsKey(item.ItemId))
                        itemsById.Add(item.ItemId, item);
                    else
                    {
                        Logger.Warn("Custody {0} (ItemId={1}) key already added!", item, item.ItemId);
                    }
                    
                    if (!itemsByName.ContainsKey(item.Name))
                        itemsByName.Add(item.Name, item);
                    else
                    {
                        Logger.Warn("Custody {0} (Name={1}) name already added!", item, item.Name);
                    }
                }
                catch (Exception ex)
                {
                    Logger.ErrorException(ex);
                }
            }
        }

        /// <summary>
        /// Presizes the list to the count and fills it through the enumerator.
        /// </summary>
        internal List<TItem> CreateList()
        {
            var ret = new List<TItem>(itemsById.Count);
            ret.AddRange(this);
            return ret;
        }

        public bool ContainsKey(int id)
        {
            return itemsById.ContainsKey(id);
        }

        public int Count
        {
            get { return itemsById.Count; }
        }

        /// <summary>
        /// Returns default(TItem), which is null for reference types, when the id is unknown.
        /// </summary>
        protected TItem this[int id]
        {
            get
            {
                TItem item;
                itemsById.TryGetValue(id, out item);
				return item;
            }
        }

        /// <summary>
        /// Returns default(TItem) for an unknown name. A null name throws from TryGetValue.
        /// </summary>
        protected TItem this[string name]
        {
            get
            {
                TItem item;
                itemsByName.TryGetValue(name, out item);
				return item;
            }
        }

        /// <summary>
        /// Yields items in the dictionary's value order, which is not guaranteed to be insertion
        /// order.
        /// </summary>
        public IEnumerator<TItem> GetEnumerator()
        {
            foreach (var item in itemsById.Values)
            {
                yield return item;
            }
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        public bool ContainsListCollection
        {
            get { return false; }
        }

        /// <summary>
        /// Builds a new list on each call, so changes to it do not reach the custody.
        /// </summary>
        public IList GetList()
        {
            List<TItem> list = new List<TItem>();
            list.AddRange(itemsById.Values);
            
            return list;
        }
    }
}
