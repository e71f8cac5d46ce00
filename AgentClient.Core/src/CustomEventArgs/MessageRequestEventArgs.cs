using System;

namespace AgentClient.Core.CustomEventArgs
{
    /// <summary>
    /// Raised when the dialer asks the agent to send a message.
    /// </summary>
    public class MessageRequestEventArgs : EventArgs
    {
    }
}
