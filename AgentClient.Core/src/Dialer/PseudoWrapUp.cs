/*
 * Outgoing PseudoWrapUp message carrying the agent id, the to-go id and a rework flag, with the
 * third field left empty.
 */
using AgentClient.Core.Common;
using AgentClient.Core.Communication;

namespace AgentClient.Core.Dialer
{
    public class PseudoWrapUp : OutgoingMessage
    {
        private readonly GetId agentId;
        private readonly int toGoId;
        private readonly bool normalReworkPossible;

        public PseudoWrapUp(GetId agentId, int toGoId, bool normalReworkPossible)
            : base(PowerMessageId.PseudoWrapUp)
        {
            this.agentId = agentId;
            this.toGoId = toGoId;
            this.normalReworkPossible = normalReworkPossible;
        }

        public override string Data
        {
            // The two adjacent separators produce an empty third field. This keeps the flag in the
            // fourth position, where ExtendedPseudoWrapUp places it after its timestamp.
            get { return Convert(agentId()) + SeparationToken
                + Convert(toGoId) + SeparationToken
                + SeparationToken
                + Convert(normalReworkPossible)
                ; }
        }
    }
}
