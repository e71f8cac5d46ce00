/*
 * Extends the generic state-change args with the AcdSimplifiedAgentState that goes with an
 * ExtendedState transition. The new and last states are passed to the base class, and the
 * simplified state is read-only.
 */
using AgentClient.Core.Acd;
using AgentClient.Core.Acd.ExtendedStates;

namespace AgentClient.Core.CustomEventArgs
{
    public class ExtendedStateEventArgs : StateChangeEventArgs<ExtendedState>
    {
        private readonly AcdSimplifiedAgentState acdSimplifiedAgentState;

        public ExtendedStateEventArgs(AcdSimplifiedAgentState acdSimplifiedAgentState, ExtendedState newState,
            ExtendedState lastState) : base(newState, lastState)
        {
            this.acdSimplifiedAgentState = acdSimplifiedAgentState;
        }

        public AcdSimplifiedAgentState AcdSimplifiedAgentState
        {
            get {
                return acdSimplifiedAgentState;
            }
        }
    }
}
