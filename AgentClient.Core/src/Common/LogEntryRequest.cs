/*
 * Incoming log-entry request, marked with the PowerMessage attribute for its message id. The
 * constructor parses the data by position. Entry 0 is the remote agent id and entry 1 the own
 * connection name. Entry 2 is a nested group holding the command number and two integer
 * parameters. ToString shows every field, while the log-able text keeps only the remote id and the
 * connection name.
 */
using System.Text;
using AgentClient.Core.Communication;
using AgentClient.Core.Enums;

namespace AgentClient.Core.Common
{
    [PowerMessage(MessageId = PowerMessageId.C2CLogEntryRequest)]
    public class LogEntryRequest : PowerMessage, IRemoteInfo
    {
        private int remoteAgentId;
        private string ownConnectionName;

        public LogEntryRequest(PowerHeader header, string data)
            : base(header)
        {
            DataItems items = new DataItems(data, 0, false);
            RemoteAgentId = items[0].GetInt(0);
            OwnConnectionName = items[1].GetString(string.Empty);
            // The integer is cast to LogfileCommand as is, so a number outside the defined values
            // is kept as an undefined enum value.
            Command = (LogfileCommand)items[2][0].GetInt(0);
            Parameter1 = items[2][1].GetInt(0);
            Parameter2 = items[2][2].GetInt(0);
        }

            internal LogfileCommand Command { get; private set; }
            public int Parameter1 { get; private set; }
            public int Parameter2 { get; private set; }

   

        public override string ToString()
        {
            return $"LogEntryRequest: RemoteAgentId={RemoteAgentId}, OwnConnectionName={OwnConnectionName}, Command={Command}, Parameter1={Parameter1}, Parameter2={Parameter2}";

        }

        /// <summary>
        /// Ignores the data argument and builds its text from the parsed fields.
        /// </summary>
        internal override string GetLogAbleData(string data)
        {
            return $"LogEntryRequest RemoteAgentId={remoteAgentId}, OwnConnectionName={ownConnectionName} ";
        }

        public int RemoteAgentId
        {
            get { return remoteAgentId; }
            private set { remoteAgentId = value;}
        }

        public string OwnConnectionName
        {
            get { return ownConnectionName; }
            private set { ownConnectionName = value;}
        }
    }
}
