/*
 * A filter that accepts every item, exposed as one lazily created instance per element type T.
 */
namespace AgentClient.Core.BindingListView
{
    public class IncludeAllItemFilter<T> : IItemFilter<T>
    {
        private static IncludeAllItemFilter<T> instance;

        #region IItemFilter<T> Members

        public bool Include(T item)
        {
            return true;
        }

        #endregion

        #region object Overrides

        public override string ToString()
        {
            return BindingResources.NoFilter;
        }

        #endregion

        public static IncludeAllItemFilter<T> Instance
        {
            get
            {
                // The first read creates the instance, and later reads return that same one.
                return instance ?? (instance = new IncludeAllItemFilter<T>());
            }
        }
    }
}
