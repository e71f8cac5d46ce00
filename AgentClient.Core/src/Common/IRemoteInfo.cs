/*
 * Identifies the remote agent and names this side's own connection.
 */
namespace AgentClient.Core.Common
{
    public interface IRemoteInfo
    {
        int RemoteAgentId { get; }
        string OwnConnectionName { get; }
    }
}
