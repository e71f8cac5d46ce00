using System;

namespace AgentClient.Core.CustomEventArgs
{
    /// <summary>
    /// Raised when the dialer asks the agent for a call back.
    /// </summary>
    public class CallBackRequestEventArgs : EventArgs
    {
    }
}
