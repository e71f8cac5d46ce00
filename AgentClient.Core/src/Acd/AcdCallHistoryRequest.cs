/*
 * Builds an outgoing request for an agent's call history, matched against up to four phone
 * numbers. The payload is assembled lazily when `Data` is read, from the agent id and whichever
 * numbers are present.
 */
using AgentClient.Core.Communication;

namespace AgentClient.Core.Acd
{
    public class AcdCallHistoryRequest : OutgoingMessage
    {
        #region Constructor, Destructor, Deconstructor

        private readonly int getAgentId;
        private readonly string phonenummer1;
        private readonly string phonenummer2;
        private readonly string phonenummer3;
        private readonly string phonenummer4;

        public AcdCallHistoryRequest(int getAgentId, string phonenummer1, string phonenummer2, string phonenummer3, string phonenummer4) : base(PowerMessageId.AcdCallHistoryRequest)
        {
            this.getAgentId = getAgentId;
            this.phonenummer1 = phonenummer1;
            this.phonenummer2 = phonenummer2;
            this.phonenummer3 = phonenummer3;
            this.phonenummer4 = phonenummer4;
           
        }

        public override string Data
        {
            get
            {
                // Null or empty numbers are left out entirely, so later numbers move forward. With
                // numbers "A", null, "B", "" the payload is Convert(id) + S[1] + "A" + S[1] + "B".
                string message = Convert(getAgentId);
                if (!string.IsNullOrEmpty(phonenummer1)) message += S[1] + phonenummer1;
                if (!string.IsNullOrEmpty(phonenummer2)) message += S[1] + phonenummer2;
                if (!string.IsNullOrEmpty(phonenummer3)) message += S[1] + phonenummer3;
                if (!string.IsNullOrEmpty(phonenummer4)) message += S[1] + phonenummer4;
                return message;
            }
        }
        #endregion
    }
}
