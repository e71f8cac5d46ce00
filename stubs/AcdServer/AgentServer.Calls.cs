// Stand-in for the agent server: calls, permissions, supervisor, messages between clients (the rest of the partial class AgentServer in AgentServer.cs).
using System.Collections.Generic;
using AgentClient.Core.Communication;

namespace AcdServer
{
    public partial class AgentServer
    {
        /// <summary>Answers a message of this area; false where it is not one (agent is null before login).</summary>
        private bool HandleCalls(Connection connection, Agent agent, PowerMessageId id, int transId, string data, string[] fields)
        {
            return false;
        }

        /// <summary>This area's fields of the customer config answer (AcdCustomerConfigDataResponse).</summary>
        private void ConfigureCalls(string[] customer, Agent agent)
        {
        }

        /// <summary>This area's fields of a group's config answer (AcdGroupConfigDataResponse).</summary>
        private void ConfigureGroupCalls(List<string> group, Group data)
        {
        }

        /// <summary>Called after each state change that an agent's client is told.</summary>
        private void StateChanged(Agent agent)
        {
        }

        /// <summary>A typed command of this area, and what it did; null where it is not one.</summary>
        private string CommandCalls(string[] words)
        {
            return null;
        }
    }
}
