using System;

namespace AgentClient.Core.RemoteAgent
{
    /// <summary>
    /// Log text a client sent to the remote agent.
    /// </summary>
    public class LogEntryTransferEventArgs : EventArgs
    {
        public LogEntryTransferEventArgs(string logEntry)
        {
            LogEntry = logEntry;
        }

        public string LogEntry { get; private set; }
    }
}
