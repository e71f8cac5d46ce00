/*
 * Handler signature receiving the sender and ConnectionStateChangedEventArgs for a connection
 * state change.
 */
using AgentClient.Core.CustomEventArgs;

namespace AgentClient.Core.Communication
{
    public delegate void StateEventHandler(object sender, ConnectionStateChangedEventArgs args);
}
