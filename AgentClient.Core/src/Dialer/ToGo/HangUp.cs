/*
 * Builds the outgoing HangUp message. The first constructor sets wrap-up and normal clearing to
 * the same flag and has no redirection target. The second constructor, used for redirection,
 * forces both flags true and carries the target.
 */
using AgentClient.Core.Common;
using AgentClient.Core.Communication;

namespace AgentClient.Core.Dialer.ToGo
{
    public class HangUp : OutgoingMessage
    {
        private readonly GetId agentId;
        private readonly bool wrapUpFollows;
        private readonly bool normalClearing;
        private readonly int toGoId;
        private readonly string redirectionTarget;

        public HangUp(GetId agentId,  bool wrapUpFollows, int toGoId)
            : base(PowerMessageId.HangUp)
        {
            this.agentId = agentId;
            normalClearing = this.wrapUpFollows = wrapUpFollows;
            this.toGoId = toGoId;
            redirectionTarget = string.Empty;
        }

        public HangUp(GetId agentId, int toGoId, string redirectionTarget) : base(PowerMessageId.HangUp)
        {
            this.agentId = agentId;
            wrapUpFollows = true;
            normalClearing = true;
            this.toGoId = toGoId;
            this.redirectionTarget = redirectionTarget;
        }

        public override string Data {
            get
            {                
                // The redirection target follows a literal "ÿ" instead of S[1]. With the first
                // constructor the target is empty, so Data ends with that character.
                return Convert(agentId()) + S[1] + Convert(wrapUpFollows) + S[1] + Convert(normalClearing)
                       + S[1] + Convert(toGoId)+ "ÿ" + redirectionTarget;
            }
        }
    }
}
