/*
 * Maps an integer group id to a name string.
 */
namespace AgentClient.Core.Dialer
{
    public interface IGroupNameProvider
    {
        string GetName(int groupId);
    }
}
