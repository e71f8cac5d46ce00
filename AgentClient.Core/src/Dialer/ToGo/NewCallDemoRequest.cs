/*
 * Builds the outgoing demo new-call request. Its payload is the agent id, read from the delegate
 * when Data is built, followed by the campaign id and separated by S[1].
 */
using AgentClient.Core.Common;
using AgentClient.Core.Communication;

namespace AgentClient.Core.Dialer.ToGo
{
    public class NewCallDemoRequest: OutgoingMessage
    {       
        private readonly int campaignId;
        private readonly GetId agentId;
        

        public NewCallDemoRequest(GetId agentId, int campaignId) : base(PowerMessageId.DemoNewCallRequest)
        {
            this.campaignId = campaignId;
            this.agentId = agentId;
        }

       
        public override string Data
        {
            get { return Convert(agentId()) + S[1] +Convert(campaignId); }
        }
    }
}
