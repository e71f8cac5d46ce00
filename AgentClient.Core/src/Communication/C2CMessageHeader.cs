/*
 * Holds the routing fields of a client-to-client message and writes them as one delimited header.
 * GetData joins MessageId, AgentId, SessionKey and the numeric SessionType with S[2] and ends with
 * S[1], which separates the header from the payload that C2CMessageSend appends. The DataItems
 * constructor reads the first three fields back by position.
 */
using AgentClient.CrossCutting;

namespace AgentClient.Core.Communication
{
    public class C2CMessageHeader
    {
        public ulong MessageId { get; set; }

        public int AgentId { get; private set; }

        public string SessionKey { get; private set; }

        public C2CMessageHeaderSessionType SessionType { get; private set; }

        private readonly char[] S = GlobalConstantValues.MessageSeparator;

        public C2CMessageHeader(C2CMessageHeaderMessageId msgId, int agentId, string sessionKey, C2CMessageHeaderSessionType type)
        {
            this.MessageId = (ulong)msgId;
            this.AgentId = agentId;
            this.SessionKey = sessionKey;
            this.SessionType = type;
        }

        public C2CMessageHeader(DataItems dataItems)
        {
            this.MessageId = dataItems[0].GetULong();
            this.AgentId = dataItems[1].GetInt();
            this.SessionKey = dataItems[2].GetString();
        }

        public string GetData()
        {
            return $"{this.MessageId}{S[2]}{this.AgentId}{S[2]}{this.SessionKey}{S[2]}{(int)this.SessionType}{S[1]}";
        }
    }
}
