/*
 * Builds the message reporting an agent's telephony state change for one ToGo entry and call; the
 * payload lists agent id, ToGo id, timestamp, call id and state, separated by S[1].
 */
using AgentClient.Core.Common;
using AgentClient.Core.Communication;
using AgentClient.Core.Enums;

namespace AgentClient.Core.Dialer.Tapi
{
	public class TapiChangeState : OutgoingMessage
	{
		private readonly GetId agentId;
		private readonly int toGoId;
		private readonly System.DateTime timestamp;
		private readonly int callId;
		private readonly AgentStateValue state;

		public TapiChangeState(GetId agentId, int toGoId, System.DateTime timestamp, int callId, AgentStateValue state)
			: base(PowerMessageId.TapiChangeState)
		{
			this.agentId = agentId;
			this.state = state;
			this.callId = callId;
			this.timestamp = timestamp;
			this.toGoId = toGoId;
		}

		/// <summary>
		/// The "d" format sends the state as its numeric value rather than its name.
		/// </summary>
		public override string Data 
			=> 
			Convert(agentId()) + S[1] + 
			Convert(toGoId) + S[1] + 
			Convert(timestamp) + S[1] + 
			Convert(callId) + S[1] + 
			state.ToString("d");
	}
}
