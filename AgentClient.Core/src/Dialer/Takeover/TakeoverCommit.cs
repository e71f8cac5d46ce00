/*
 * Builds the takeover commit message; its payload is only the agent id, fetched from the delegate
 * when Data is read.
 */
using AgentClient.Core.Common;
using AgentClient.Core.Communication;

namespace AgentClient.Core.Dialer.Takeover
{
	public class TakeoverCommit : OutgoingMessage
	{
		private readonly GetId agentId;

		public TakeoverCommit(GetId agentId)
			: base(PowerMessageId.TakeoverCallCommit)
		{
			this.agentId = agentId;
		}

		public override string Data => Convert(agentId());
	}
}
