// Stand-in for the agent server: e-mail, chat, text modules, messenger and the mail server (the rest of the partial class AgentServer in AgentServer.cs).
using System.Collections.Generic;
using AgentClient.Core.Communication;

namespace AcdServer
{
    public partial class AgentServer
    {
        /// <summary>Answers a message of this area; false where it is not one (agent is null before login).</summary>
        private bool HandleUms(Connection connection, Agent agent, PowerMessageId id, int transId, string data, string[] fields)
        {
            return false;
        }

        /// <summary>This area's fields of the customer config answer (AcdCustomerConfigDataResponse).</summary>
        private void ConfigureUms(string[] customer, Agent agent)
        {
        }

        /// <summary>This area's fields of a group's config answer (AcdGroupConfigDataResponse).</summary>
        private void ConfigureGroupUms(List<string> group, Group data)
        {
        }

        /// <summary>A typed command of this area, and what it did; null where it is not one.</summary>
        private string CommandUms(string[] words)
        {
            return null;
        }
    }
}
