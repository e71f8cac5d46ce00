/*
 * Builds the data of a set-break-code request from the agent id, the separator character at
 * PowerMessage.S[2] and, when a break reason is given, the reason's item id and code joined by an
 * underscore.
 */
using AgentClient.Core.Common;
using AgentClient.Core.Communication;

namespace AgentClient.Core.Dialer
{
    public class SetBreakCodeRequest : OutgoingMessage
    {
        private const string IdCodeSeparator = "_";
        /// <summary>
        /// Called each time Data is read, so the id is taken at send time, not at construction.
        /// </summary>
        private readonly GetId agentId;
        private readonly BreakReason breakReason;

        public SetBreakCodeRequest(GetId agentId)
            : base(PowerMessageId.SetBreakCodeRequest)
        {
            this.agentId = agentId;
        }

        public SetBreakCodeRequest(GetId agentId, BreakReason breakReason)
            : base(PowerMessageId.SetBreakCodeRequest)
        {
            this.agentId = agentId;
            this.breakReason = breakReason;
        }

        public override string Data
        {
            get
            {
                if (breakReason != null)
                {
                    // Underscores in the code become spaces, so the first underscore still divides
                    // item id from code; for example, item 4 with code "a_b" gives "4" + "_" + "a
                    // b" before Convert.
                    return Convert(agentId()) + PowerMessage.S[2].ToString() + Convert(breakReason.ItemId) + IdCodeSeparator + Convert(breakReason.Code.Replace(IdCodeSeparator, " "));
                }

                return Convert(agentId()) + PowerMessage.S[2].ToString();
            }
        }
    }
}
