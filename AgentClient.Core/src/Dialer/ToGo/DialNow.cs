/*
 * Builds the outgoing DialNow message. Its Data joins two things with S[1] between them: the agent
 * id, read from the agentId delegate each time Data is read, and the phone number as given.
 */
using AgentClient.Core.Common;
using AgentClient.Core.Communication;

namespace AgentClient.Core.Dialer.ToGo
{
    public class DialNow : OutgoingMessage
    {
        private readonly GetId agentId;
        private readonly string phoneNumber;

        public DialNow(GetId agentId, string phoneNumber) : base(PowerMessageId.DialNow)
        {
            this.agentId = agentId;
            this.phoneNumber = phoneNumber;
        }

        #region Overrides of PowerMessage

        public override string Data
        {
            get
            {
                return Convert(agentId()) + S[1] + phoneNumber;
            }
        }

        #endregion
    }
}
