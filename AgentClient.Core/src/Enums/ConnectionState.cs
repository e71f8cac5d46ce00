/*
 * Connection states with implicit values counting from 0, so Failed is 0, Unknown 10 and
 * ServerLogoffSuccess 17; default(ConnectionState) is therefore Failed, and reordering members
 * changes their values.
 */
namespace AgentClient.Core.Enums
{
    public enum ConnectionState
    {
        Failed,
        Closed,
        ProxyAuthentication,
        Preparing,
        Connecting,
        Initialisation,
        Connected,
        Confirmation,
        AutoConfirmation,
        Confirmed,
        Unknown,
        Established,
        Handshaked,
        IConnected,
        NoConnection,
        Reconnect,
        Reconnecting,
        ServerLogoffSuccess
    }
}
