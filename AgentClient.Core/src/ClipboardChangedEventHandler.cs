/*
 * Callback signature for clipboard change notifications that carry ClipboardChangedEventArgs.
 */
using AgentClient.Core.CustomEventArgs;

namespace AgentClient.Core
{
    public delegate void ClipboardChangedEventHandler(object sender, ClipboardChangedEventArgs args);
}
