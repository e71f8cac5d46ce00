/*
 * Builds the message that stops a telephony pause for the agent, carrying only its id; the
 * constructor also attaches an AsyncResultHandshake created with null.
 */
using AgentClient.Core.Common;
using AgentClient.Core.Communication;

namespace AgentClient.Core.Dialer.Tapi
{
	public class TapiPauseStopRequest : OutgoingMessage
	{
		private readonly GetId agentId;

		public TapiPauseStopRequest(GetId agentId)
			: base(PowerMessageId.TapiPauseStop)
		{
			ResultHandshake = new AsyncResultHandshake(null);
			this.agentId = agentId;
		}

		public override string Data => Convert(agentId());
	}
}
