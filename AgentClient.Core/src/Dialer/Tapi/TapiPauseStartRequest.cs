/*
 * Builds the message that starts a telephony pause for the agent, carrying only its id; the
 * constructor also attaches an AsyncResultHandshake created with null.
 */
using AgentClient.Core.Common;
using AgentClient.Core.Communication;

namespace AgentClient.Core.Dialer.Tapi
{
	public class TapiPauseStartRequest : OutgoingMessage
	{
		private readonly GetId agentId;

		public TapiPauseStartRequest(GetId agentId)
			: base(PowerMessageId.TapiPauseStart)
		{
			ResultHandshake = new AsyncResultHandshake(null);
			this.agentId = agentId;
		}

		public override string Data => Convert(agentId());
	}
}
