using System;

namespace AgentClient.Core.CustomEventArgs
{
    /// <summary>
    /// Raised when the dialer asks the agent for a manual wrap-up.
    /// </summary>
    public class ManualWrapUpEventArgs : EventArgs
    {
    }
}
