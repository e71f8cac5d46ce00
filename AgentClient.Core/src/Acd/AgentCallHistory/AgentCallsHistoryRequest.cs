/*
 * Outgoing request for the call history of one agent, with the same agent id sent as both sender
 * and target and a handle that identifies the request.
 */
using AgentClient.Core.Communication;

namespace AgentClient.Core.Acd.AgentCallHistory
{
    public class AgentCallsHistoryRequest : OutgoingMessage
    {
        private readonly string handle;
        private readonly int    agentId;
        private readonly int    forAgentId;

        public AgentCallsHistoryRequest(int agentId, string handle) : base(PowerMessageId.AcdAgentCallsHistoryRequest)
        {
            this.handle = handle;
            forAgentId  = agentId;
            this.agentId = agentId;
            // Interchangeable is set for every history request.
            Interchangeable = true;
        }

        /// <summary>
        /// Fields in order: agent id, separator S[1], same id again, S[1], handle.
        /// </summary>
        public override string Data => Convert(agentId) + S[1]
                                     + Convert(forAgentId) + S[1]
                                     + handle;
    }
}
