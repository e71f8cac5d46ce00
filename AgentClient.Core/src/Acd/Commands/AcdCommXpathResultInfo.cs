/*
 * Parses an AcdCommXpathResultInfo server message into an agent call id and an XPath string, which
 * the constructor reads once and the internal properties expose read-only.
 */
using AgentClient.Core.Communication;

namespace AgentClient.Core.Acd.Commands
{
    [PowerMessage(MessageId = PowerMessageId.AcdCommXpathResultInfo)]
    public class AcdCommXpathResultInfo : PowerMessage
    {
        private readonly int agentCallId;
        private readonly string xPath;

        public AcdCommXpathResultInfo(PowerHeader header, string data)
            : base(header)
        {
            // Field 0 holds the agent call id and field 1 the XPath, read with fallback arguments
            // 0 and an empty string.
            DataItems di = new DataItems(data, 0, false);
            agentCallId = di[0].GetInt(0);
            xPath = di[1].GetString(string.Empty);
        }
        internal string XPath
        {
            get { return xPath; }
        }
        internal int AgentCallId
        {
            get { return agentCallId; }
        }
    }
}
