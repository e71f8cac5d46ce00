// Stand-in for the agent server: phone book, standing data, call histories, pick list, guidelines, recording, info text, scripts (the rest of the partial class AgentServer in AgentServer.cs).
using System.Collections.Generic;
using AgentClient.Core.Communication;

namespace AcdServer
{
    public partial class AgentServer
    {
        /// <summary>Answers a message of this area; false where it is not one (agent is null before login).</summary>
        private bool HandleLookup(Connection connection, Agent agent, PowerMessageId id, int transId, string data, string[] fields)
        {
            return false;
        }

        /// <summary>This area's fields of the customer config answer (AcdCustomerConfigDataResponse).</summary>
        private void ConfigureLookup(string[] customer, Agent agent)
        {
        }

        /// <summary>This area's fields of a group's config answer (AcdGroupConfigDataResponse).</summary>
        private void ConfigureGroupLookup(List<string> group, Group data)
        {
        }

        /// <summary>A typed command of this area, and what it did; null where it is not one.</summary>
        private string CommandLookup(string[] words)
        {
            return null;
        }
    }
}
