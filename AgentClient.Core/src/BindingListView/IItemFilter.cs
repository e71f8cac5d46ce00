/*
 * Predicate that decides whether an item is included; it is contravariant, so a filter for a base
 * type also serves derived types.
 */
namespace AgentClient.Core.BindingListView
{
    public interface IItemFilter<in T>
    {
        bool Include(T item);
    }
}
