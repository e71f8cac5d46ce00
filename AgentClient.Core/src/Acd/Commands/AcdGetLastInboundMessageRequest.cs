/*
 * Requests the agent's last inbound message. Data calls the agent id delegate each time it is
 * read, so it sends the id current at that moment.
 */
namespace AgentClient.Core.Acd.Commands
{
	using AgentClient.Core.Common;
	using AgentClient.Core.Communication;

	internal class AcdGetLastInboundMessageRequest : OutgoingMessage
	{
		private readonly GetId getAgentId;
		public AcdGetLastInboundMessageRequest(GetId getAgentId)
		: base(PowerMessageId.AcdGetLastInboundMessageRequest)
		{
			this.getAgentId = getAgentId;
		}

		public override string Data
		{
			get { return OutgoingMessage.Convert(this.getAgentId()); }
		}
	}
}
