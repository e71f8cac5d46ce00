/*
 * Handler signature receiving AgentConfigurationEventArgs together with the sender.
 */
namespace AgentClient.Core.CustomEventArgs
{
    public delegate void AgentConfigurationEventHandler(object sender, AgentConfigurationEventArgs args);
}
