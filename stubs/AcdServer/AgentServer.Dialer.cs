// Stand-in for the agent server: the dialer (OM service) (the rest of the partial class AgentServer in AgentServer.cs).
using System.Collections.Generic;
using AgentClient.Core.Communication;

namespace AcdServer
{
    public partial class AgentServer
    {
        /// <summary>Answers a message of this area; false where it is not one (agent is null before login).</summary>
        private bool HandleDialer(Connection connection, Agent agent, PowerMessageId id, int transId, string data, string[] fields)
        {
            return false;
        }

        /// <summary>A typed command of this area, and what it did; null where it is not one.</summary>
        private string CommandDialer(string[] words)
        {
            return null;
        }
    }
}
