using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace AgentClient.Core.BindingListView
{
    /// <summary>
    /// A filtered and sorted view of a source list for data binding. The view holds an ObjectView for each
    /// source item the filter includes, in sort order (or source order without a sort); the source list
    /// itself is never changed. A source that raises ListChanged brings the view up to date.
    /// </summary>
    public class BindingListView<T> : IBindingListView, IList, ITypedList, IDisposable, IEnumerable<ObjectView<T>>
    {
        private readonly IList sourceList;
        private readonly List<ObjectView<T>> views = new List<ObjectView<T>>();
        private IItemFilter<T> filter = IncludeAllItemFilter<T>.Instance;
        private ListSortDescriptionCollection sortDescriptions = new ListSortDescriptionCollection();

        public BindingListView(IList list)
        {
            if (list == null)
            {
                throw new InvalidSourceListException();
            }

            sourceList = list;
            var bindingList = list as IBindingList;
            if (bindingList != null)
            {
                bindingList.ListChanged += HandleSourceListChanged;
            }

            Refresh();
        }

        public event ListChangedEventHandler ListChanged;

        /// <summary>
        /// Stops following the source list.
        /// </summary>
        public void Dispose()
        {
            var bindingList = sourceList as IBindingList;
            if (bindingList != null)
            {
                bindingList.ListChanged -= HandleSourceListChanged;
            }
        }

        /// <summary>
        /// When set, ListChanged is raised on the thread of this object.
        /// </summary>
        public ISynchronizeInvoke SynchronizingObject { get; set; }

        /// <summary>
        /// The source list, which new items belong to.
        /// </summary>
        public IList NewItemsList
        {
            get { return sourceList; }
        }

        /// <summary>
        /// The sort as text, e.g. "Name, StatusTime DESC"; setting it applies it, an empty text removes it.
        /// </summary>
        public string Sort
        {
            get
            {
                return string.Join(", ", sortDescriptions.Cast<ListSortDescription>().Select(
                    d => d.PropertyDescriptor.Name + (d.SortDirection == ListSortDirection.Descending ? " DESC" : string.Empty)));
            }
            set { ApplySort(value); }
        }

        public void ApplySort(string sort)
        {
            var descriptions = new List<ListSortDescription>();
            if (!string.IsNullOrEmpty(sort))
            {
                PropertyDescriptorCollection properties = TypeDescriptor.GetProperties(typeof(T));
                foreach (string part in sort.Split(','))
                {
                    string[] words = part.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                    if (words.Length == 0)
                    {
                        continue;
                    }

                    PropertyDescriptor property = properties.Find(words[0], true);
                    if (property == null)
                    {
                        throw new ArgumentException(BindingResources.PropertyNotFound, words[0]);
                    }

                    bool descending = words.Length > 1 && words[1].Equals("DESC", StringComparison.OrdinalIgnoreCase);
                    descriptions.Add(new ListSortDescription(property, descending ? ListSortDirection.Descending : ListSortDirection.Ascending));
                }
            }

            ApplySort(new ListSortDescriptionCollection(descriptions.ToArray()));
        }

        public void ApplySort(ListSortDescriptionCollection sorts)
        {
            sortDescriptions = sorts ?? new ListSortDescriptionCollection();
            Refresh();
        }

        public void ApplySort(PropertyDescriptor property, ListSortDirection direction)
        {
            ApplySort(new ListSortDescriptionCollection(new[] { new ListSortDescription(property, direction) }));
        }

        public void RemoveSort()
        {
            ApplySort(new ListSortDescriptionCollection());
        }

        public void ApplyFilter(Predicate<T> includeDelegate)
        {
            ApplyFilter(new PredicateItemFilter<T>(includeDelegate));
        }

        public void ApplyFilter(IItemFilter<T> itemFilter)
        {
            filter = itemFilter ?? IncludeAllItemFilter<T>.Instance;
            Refresh();
        }

        public void RemoveFilter()
        {
            ApplyFilter(IncludeAllItemFilter<T>.Instance);
        }

        public IItemFilter<T> ItemFilter
        {
            get { return filter; }
        }

        /// <summary>
        /// Builds the view anew from the source list and tells the bound controls to reload.
        /// </summary>
        public void Refresh()
        {
            IEnumerable<T> items = sourceList.Cast<T>().Where(filter.Include);
            IOrderedEnumerable<T> sorted = null;
            foreach (ListSortDescription description in sortDescriptions)
            {
                PropertyDescriptor property = description.PropertyDescriptor;
                bool descending = description.SortDirection == ListSortDirection.Descending;
                Func<T, object> key = item => property.GetValue(item);
                if (sorted == null)
                {
                    sorted = descending ? items.OrderByDescending(key, Comparer<object>.Default) : items.OrderBy(key, Comparer<object>.Default);
                }
                else
                {
                    sorted = descending ? sorted.ThenByDescending(key, Comparer<object>.Default) : sorted.ThenBy(key, Comparer<object>.Default);
                }
            }

            views.Clear();
            views.AddRange((sorted ?? items).Select(item => new ObjectView<T>(item)));
            OnListChanged(new ListChangedEventArgs(ListChangedType.Reset, -1));
        }

        private void HandleSourceListChanged(object sender, ListChangedEventArgs args)
        {
            Refresh();
        }

        internal virtual void OnListChanged(ListChangedEventArgs args)
        {
            ListChangedEventHandler handler = ListChanged;
            if (handler == null)
            {
                return;
            }

            if (SynchronizingObject != null && SynchronizingObject.InvokeRequired)
            {
                SynchronizingObject.Invoke(handler, new object[] { this, args });
            }
            else
            {
                handler(this, args);
            }
        }

        public ObjectView<T> this[int index]
        {
            get { return views[index]; }
        }

        public int Count
        {
            get { return views.Count; }
        }

        public IEnumerator<ObjectView<T>> GetEnumerator()
        {
            return views.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        public bool Contains(object value)
        {
            return IndexOf(value) >= 0;
        }

        /// <summary>
        /// Finds a view, or the view of a source item.
        /// </summary>
        public int IndexOf(object value)
        {
            return value is T ? views.IndexOf(new ObjectView<T>((T)value)) : views.IndexOf(value as ObjectView<T>);
        }

        public int Find(PropertyDescriptor property, object key)
        {
            return views.FindIndex(view => Equals(property.GetValue(view.Object), key));
        }

        #region IBindingList, IBindingListView

        public bool AllowNew
        {
            get { return false; }
        }

        public bool AllowEdit
        {
            get { return true; }
        }

        public bool AllowRemove
        {
            get { return false; }
        }

        public bool SupportsChangeNotification
        {
            get { return true; }
        }

        public bool SupportsSearching
        {
            get { return true; }
        }

        public bool SupportsSorting
        {
            get { return true; }
        }

        public bool SupportsAdvancedSorting
        {
            get { return true; }
        }

        public bool SupportsFiltering
        {
            get { return true; }
        }

        public bool IsSorted
        {
            get { return sortDescriptions.Count > 0; }
        }

        public PropertyDescriptor SortProperty
        {
            get { return IsSorted ? sortDescriptions[0].PropertyDescriptor : null; }
        }

        public ListSortDirection SortDirection
        {
            get { return IsSorted ? sortDescriptions[0].SortDirection : ListSortDirection.Ascending; }
        }

        public ListSortDescriptionCollection SortDescriptions
        {
            get { return sortDescriptions; }
        }

        /// <summary>
        /// The filter's name; a filter is set as a predicate or an IItemFilter, not as text.
        /// </summary>
        public string Filter
        {
            get { return filter.ToString(); }
            set { throw new NotSupportedException(); }
        }

        public object AddNew()
        {
            throw new NotSupportedException(BindingResources.CannotAddNewItem);
        }

        public void AddIndex(PropertyDescriptor property)
        {
        }

        public void RemoveIndex(PropertyDescriptor property)
        {
        }

        #endregion

        #region IList, ICollection

        object IList.this[int index]
        {
            get { return views[index]; }
            set { throw new NotSupportedException(BindingResources.CannotSetItem); }
        }

        public bool IsReadOnly
        {
            get { return true; }
        }

        public bool IsFixedSize
        {
            get { return false; }
        }

        int IList.Add(object value)
        {
            throw new NotSupportedException(BindingResources.CannotAddItem);
        }

        void IList.Clear()
        {
            throw new NotSupportedException(BindingResources.CannotClearView);
        }

        void IList.Insert(int index, object value)
        {
            throw new NotSupportedException(BindingResources.CannotInsertItem);
        }

        void IList.Remove(object value)
        {
            throw new NotSupportedException();
        }

        void IList.RemoveAt(int index)
        {
            throw new NotSupportedException();
        }

        public void CopyTo(Array array, int index)
        {
            ((ICollection)views).CopyTo(array, index);
        }

        public bool IsSynchronized
        {
            get { return false; }
        }

        public object SyncRoot
        {
            get { throw new NotSupportedException(BindingResources.SyncAccessNotSupported); }
        }

        #endregion

        #region ITypedList

        public PropertyDescriptorCollection GetItemProperties(PropertyDescriptor[] listAccessors)
        {
            return TypeDescriptor.GetProperties(typeof(T));
        }

        public string GetListName(PropertyDescriptor[] listAccessors)
        {
            return typeof(T).Name;
        }

        #endregion
    }
}
