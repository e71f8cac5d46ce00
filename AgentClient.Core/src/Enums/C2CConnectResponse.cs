/*
 * Connect reply: 0 is positive, 1 when a connection already exists.
 */
namespace AgentClient.Core.Enums
{
    public enum C2CConnectResponse
    {
        Positive = 0,
        AlreadyConnected = 1
    }
}
