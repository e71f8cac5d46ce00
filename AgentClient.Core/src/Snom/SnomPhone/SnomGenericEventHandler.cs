/*
 * Delegate signature for generic phone events carrying SnomGenericEventArgs.
 */
namespace AgentClient.Core.Snom.SnomPhone
{
    public delegate void SnomGenericEventHandler(object sender, SnomGenericEventArgs e);
}
