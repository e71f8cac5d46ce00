/*
 * Handler signature passing BoolEventArgs and the sender for a boolean status.
 */
namespace AgentClient.Core.CustomEventArgs
{
    public delegate void BoolStatusEvent(object sender, BoolEventArgs e);
}
