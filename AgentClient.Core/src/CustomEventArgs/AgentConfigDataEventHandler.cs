/*
 * Handler signature carrying AgentConfigEventArgs alongside the sender object.
 */
namespace AgentClient.Core.CustomEventArgs
{
    public delegate void AgentConfigDataEventHandler(object sender, AgentConfigEventArgs args);
}
