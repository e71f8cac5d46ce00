using System;

namespace AgentClient.Core.CustomEventArgs
{
    /// <summary>
    /// Raised when the dialer asks the agent to import leads.
    /// </summary>
    public class LeadImportRequestEventArgs : EventArgs
    {
    }
}
