/*
 * Extends the connection state arguments with the state held before the change, so a handler can
 * compare LastState with the current state passed to the base.
 */
namespace AgentClient.Core.CustomEventArgs
{
    using System.Net;

    using AgentClient.Core.Enums;

    public class ConnectionStateChangedEventArgs : ConnectionStateEventArgs
    {
        private readonly ConnectionState lastState;

        public ConnectionStateChangedEventArgs(ConnectionState currentState, ConnectionState lastState, string name, IPAddress ipAddress, int port)
            : base(currentState, name, ipAddress, port)
        {
            this.lastState = lastState;
        }

        public ConnectionState LastState => this.lastState;
    }
}
