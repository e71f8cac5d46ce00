/*
 * Requests a new call for the agent, sending only the agent id, which the delegate supplies each
 * time Data is read.
 */
namespace AgentClient.Core.Acd.Commands
{
	using AgentClient.Core.Common;
	using AgentClient.Core.Communication;

	internal class AcdNewCallRequest : OutgoingMessage
	{
		private readonly GetId getAgentId;

		public AcdNewCallRequest(GetId getAgentId) : base(PowerMessageId.AcdNewCallRequest)
		{
			this.getAgentId = getAgentId;
		}

		public override string Data
		{
			get { return OutgoingMessage.Convert(this.getAgentId()); }
		}
	}
}
