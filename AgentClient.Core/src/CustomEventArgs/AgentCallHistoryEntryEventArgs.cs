/*
 * Passes a single AgentCallHistoryEntry to event handlers; the constructor stores the reference
 * once and only a getter exposes it.
 */
using System;
using AgentClient.Core.Acd.AgentCallHistory;

namespace AgentClient.Core.CustomEventArgs
{
    public class AgentCallHistoryEntryEventArgs : EventArgs
    {
        private readonly AgentCallHistoryEntry agentCallHistoryEntry;

        public AgentCallHistoryEntryEventArgs(AgentCallHistoryEntry agentCallHistoryEntry)
        {
            this.agentCallHistoryEntry = agentCallHistoryEntry;
        }

        public AgentCallHistoryEntry AgentCallHistoryEntry
        {
            get {
                return agentCallHistoryEntry;
            }
        }
    }
}
