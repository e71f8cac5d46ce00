using System;

namespace AgentClient.Core.CustomEventArgs
{
    /// <summary>
    /// Raised when the dialer reports that a quality check was rejected.
    /// </summary>
    public class QCheckRejectedEventArgs : EventArgs
    {
    }
}
