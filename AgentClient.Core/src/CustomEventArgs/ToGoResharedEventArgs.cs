using System;

namespace AgentClient.Core.CustomEventArgs
{
    /// <summary>
    /// Raised when the dialer reports that a ToGo was shared again.
    /// </summary>
    public class ToGoResharedEventArgs : EventArgs
    {
    }
}
