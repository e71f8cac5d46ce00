using System;

namespace AgentClient.Core.BindingListView
{
    /// <summary>
    /// Wraps a predicate as a view filter; ToString returns the display name.
    /// </summary>
    public class PredicateItemFilter<T> : IItemFilter<T>
    {
        private readonly Predicate<T> includeDelegate;
        private readonly string name;
		private readonly string defaultName = BindingResources.PredicateFilter;

        /// <summary>
        /// A null name falls back to the localized default. A null predicate throws here, so
        /// Include never needs a null check.
        /// </summary>
        public PredicateItemFilter(Predicate<T> includeDelegate, string name = null)
        {
            this.name = name ?? this.defaultName;

            if (includeDelegate != null)
            {
                this.includeDelegate = includeDelegate;
            }
            else
            {
                throw new ArgumentNullException("includeDelegate", BindingResources.IncludeDelegateCannotBeNull);
            }
        }

        #region IItemFilter<T> Members

        /// <summary>
        /// Does the given item belong in the filtered collection?
        /// </summary>
        /// <param name="item">The item in question.</param>
        /// <returns>True if the item should be included in the filtered collection.</returns>
        public bool Include(T item)
        {
            return includeDelegate.Invoke(item);
        }

        #endregion

        #region object Overrides

        /// <summary>
        /// Returns the name of this filter.
        /// </summary>
        public override string ToString()
        {
            return name;
        }

        #endregion
    }
}
