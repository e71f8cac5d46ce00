/*
 * Builds a takeover call request whose payload holds the agent id, the cold flag and the
 * quick-dial id separated by S[1], followed by S[2] and the quick-dial number.
 */
using AgentClient.Core.Common;
using AgentClient.Core.Communication;

namespace AgentClient.Core.Dialer.Takeover
{
	public class TakeoverRequest : OutgoingMessage
	{
		private readonly GetId agentId;
		private readonly bool cold;
		private readonly QuickDial quickDial;

		public TakeoverRequest(GetId agentId, bool cold, QuickDial quickDial)
			: base(PowerMessageId.TakeoverCallRequest)
		{
			this.agentId = agentId;
			this.cold = cold;
			this.quickDial = quickDial;
		}

		public override string Data => Convert(agentId()) + S[1] + Convert(cold) + S[1] + Convert(quickDial.Id) + S[2] + quickDial.Number;
	}
}
