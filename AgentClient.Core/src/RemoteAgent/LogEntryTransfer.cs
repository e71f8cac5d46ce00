using AgentClient.Core.Common;
using AgentClient.Core.Communication;
using AgentClient.Core.Enums;

namespace AgentClient.Core.RemoteAgent
{
    /// <summary>
    /// Sends lines of this client's log to the remote agent that asked for them, in the layout of
    /// its request: remote agent id, its connection name, then the log text.
    /// </summary>
    public class LogEntryTransfer : OutgoingMessage
    {
        private readonly IRemoteInfo remoteInfo;
        private readonly string logEntry;

        public LogEntryTransfer(IRemoteInfo remoteInfo, string logEntry)
            : base(PowerMessageId.C2CLogEntryTransfer)
        {
            this.remoteInfo = remoteInfo;
            this.logEntry = logEntry;
        }

        public override string Data
        {
            get { return Convert(remoteInfo.RemoteAgentId) + SeparationToken + Convert(remoteInfo.OwnConnectionName) + SeparationToken + Convert(logEntry); }
        }
    }
}
