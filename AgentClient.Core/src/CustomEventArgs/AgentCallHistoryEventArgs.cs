/*
 * Carries a whole AgentCallsHistoryResponse, rather than a single entry, to event handlers; it is
 * fixed at construction and exposed as HistoryResponse.
 */
using System;
using AgentClient.Core.Acd.AgentCallHistory;

namespace AgentClient.Core.CustomEventArgs
{
    public class AgentCallHistoryEventArgs : EventArgs
    {
        private readonly AgentCallsHistoryResponse agentCallsHistoryResponse;

        public AgentCallHistoryEventArgs(AgentCallsHistoryResponse agentCallsHistoryResponse)
        {
            this.agentCallsHistoryResponse = agentCallsHistoryResponse;
        }

        public AgentCallsHistoryResponse HistoryResponse
        {
            get {
                return agentCallsHistoryResponse;
            }
        }
    }
}
