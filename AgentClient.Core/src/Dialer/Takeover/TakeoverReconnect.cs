/*
 * Builds the takeover reconnect message; its payload is only the agent id, fetched from the
 * delegate when Data is read.
 */
using AgentClient.Core.Common;
using AgentClient.Core.Communication;

namespace AgentClient.Core.Dialer.Takeover
{
	public class TakeoverReconnect : OutgoingMessage
	{
		private readonly GetId agentId;

		public TakeoverReconnect(GetId agentId)
			: base(PowerMessageId.TakeoverCallReconnect)
		{
			this.agentId = agentId;
		}

		public override string Data => Convert(agentId());
	}
}
