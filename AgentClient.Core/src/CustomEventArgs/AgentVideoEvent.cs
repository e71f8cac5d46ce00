/*
 * Handler signature that delivers a BitmapEventArgs payload with its sender.
 */
namespace AgentClient.Core.CustomEventArgs
{
    public delegate void AgentVideoEvent(object sender, BitmapEventArgs e);
}
