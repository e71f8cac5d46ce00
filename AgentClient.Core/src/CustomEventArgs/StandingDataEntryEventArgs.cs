/*
 * Wraps one StandingDataEntry, fixed at construction, and exposes it read-only to event handlers
 * as Entry.
 */
using AgentClient.Core.Acd.StandingData;
using System;

namespace AgentClient.Core.CustomEventArgs
{
    public class StandingDataEntryEventArgs : EventArgs
    {
        private readonly StandingDataEntry entry;

        public StandingDataEntryEventArgs(StandingDataEntry entry)
        {
            this.entry = entry;
        }

        public StandingDataEntry Entry => this.entry;
    }
}
