using System;

namespace AgentClient.Core.CustomEventArgs
{
    /// <summary>
    /// Raised when the dialer reports the edit state of ToGo data.
    /// </summary>
    public class EditToGoDataStateEventArgs : EventArgs
    {
    }
}
