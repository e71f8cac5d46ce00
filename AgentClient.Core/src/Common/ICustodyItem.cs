/*
 * Minimal identity, an integer id and a name, shared by items kept in a custody.
 */
namespace AgentClient.Core.Common
{
    public interface ICustodyItem
    {
        int ItemId { get; }
        string Name { get; }
    }
}
