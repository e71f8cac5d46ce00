using AgentClient.Core.Communication;

namespace AgentClient.Core.Dialer.ToGo
{
    /// <summary>
    /// Represents a request message for check status of a pending dial now call request. 
    /// </summary>
    public class PendingDialNowStatusRequest: OutgoingMessage
    {
        private readonly Common.GetId agentId;
        private readonly string callAgainHandle;

        public PendingDialNowStatusRequest(Common.GetId agentId, string callAgainHandle)
            : base(PowerMessageId.CheckManualCallActiveRequest)
        {
            this.agentId = agentId;
            this.callAgainHandle = callAgainHandle;
        }

        public override string Data
        {
            // The handle is appended as given, without Convert, after the agent id.
            get { return Convert(agentId()) + S[1] + callAgainHandle; }
        }
    }
}
