/*
 * Delegate signature for phone events carrying SnomEventArgs.
 */
namespace AgentClient.Core.Snom.SnomPhone
{
    public delegate void SnomEventHandler(object sender, SnomEventArgs e);
}
