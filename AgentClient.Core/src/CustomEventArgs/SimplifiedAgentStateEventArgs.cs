/*
 * Wraps one AcdSimplifiedAgentState, fixed at construction, and exposes it read-only to event
 * handlers through a property of the same name.
 */
using AgentClient.Core.Acd;
using System;

namespace AgentClient.Core.CustomEventArgs
{
    public class SimplifiedAgentStateEventArgs : EventArgs
    {
        private readonly AcdSimplifiedAgentState acdSimplifiedAgentState;

        public SimplifiedAgentStateEventArgs(AcdSimplifiedAgentState acdSimplifiedAgentState)
        {
            this.acdSimplifiedAgentState = acdSimplifiedAgentState;
        }

        public AcdSimplifiedAgentState AcdSimplifiedAgentState => this.acdSimplifiedAgentState;
    }
}
