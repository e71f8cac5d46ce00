/*
 * Handler signature delivering CallPreviewInfoEventArgs from the CustomEventArgs namespace with
 * the sender.
 */
using AgentClient.Core.CustomEventArgs;

namespace AgentClient.Core.Dialer.CallPreview
{
    public delegate void CallPreviewEventHandler(object sender, CallPreviewInfoEventArgs args);
}
