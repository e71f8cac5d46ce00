using AgentClient.Core.Common;
using AgentClient.Core.Communication;

namespace AgentClient.Core.RemoteAgent
{
    /// <summary>
    /// Sends log text to the remote agent that asked for it: the remote agent's id and connection
    /// name as the request carried them, then the text. Rows of the text stay joined by S[2].
    /// </summary>
    public class LogEntryTransfer : OutgoingMessage
    {
        private readonly IRemoteInfo remoteInfo;
        private readonly string entry;

        public LogEntryTransfer(IRemoteInfo remoteInfo, string entry)
            : base(PowerMessageId.C2CLogEntryTransfer)
        {
            this.remoteInfo = remoteInfo;
            this.entry = entry;
        }

        public override string Data
        {
            get { return remoteInfo.RemoteAgentId.ToString("d") + S[1] + remoteInfo.OwnConnectionName + S[1] + entry; }
        }
    }
}
