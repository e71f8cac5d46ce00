/*
 * Handler signature carrying RemoteAdminLoginEventArgs alongside the sender object.
 */
namespace AgentClient.Core.CustomEventArgs
{
    public delegate void RemoteAdminLoginEventHandler(object sender, RemoteAdminLoginEventArgs args);
}
