/*
 * Callback signature that carries ClientBrowserEventArgs from a sender.
 */
using AgentClient.Core.CustomEventArgs;

namespace AgentClient.Core.Acd
{
    public delegate void ClientBrowserEventHandler(object sender, ClientBrowserEventArgs args);
}
