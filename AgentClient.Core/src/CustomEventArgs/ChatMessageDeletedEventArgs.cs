using System;

namespace AgentClient.Core.CustomEventArgs
{
    /// <summary>
    /// Raised when the dialer reports a deleted chat message.
    /// </summary>
    public class ChatMessageDeletedEventArgs : EventArgs
    {
    }
}
