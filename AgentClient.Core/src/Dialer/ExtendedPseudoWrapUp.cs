/*
 * Outgoing PseudoWrapUp message with four separated fields: agent id, to-go id, a timestamp and a
 * rework flag. It uses the same message id as PseudoWrapUp, but fills the third field with
 * stateTimeWv where PseudoWrapUp leaves it empty.
 */
using System;
using AgentClient.Core.Common;
using AgentClient.Core.Communication;

namespace AgentClient.Core.Dialer
{
    public class ExtendedPseudoWrapUp : OutgoingMessage
    {
        private readonly GetId agentId;
        private readonly int toGoId;
        private readonly DateTime stateTimeWv;
        private readonly bool normalReworkPossible;

        public ExtendedPseudoWrapUp(GetId agentId, int toGoId, DateTime stateTimeWv, bool normalReworkPossible)
            : base(PowerMessageId.PseudoWrapUp)
        {
            this.agentId = agentId;
            this.toGoId = toGoId;
            this.stateTimeWv = stateTimeWv;
            this.normalReworkPossible = normalReworkPossible;
        }

        public override string Data
        {
            get
            {
                // Calls the agent id delegate each time Data is read, so the current id is used,
                // not one captured at construction.
                return Convert(agentId()) + SeparationToken
                       + Convert(toGoId) + SeparationToken
                       + Convert(stateTimeWv) + SeparationToken
                       + Convert(normalReworkPossible);
            }
        }
    }
}
