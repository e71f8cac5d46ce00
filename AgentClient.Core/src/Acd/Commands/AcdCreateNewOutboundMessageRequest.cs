/*
 * Asks the ACD to create a new outbound message for a group. The converted group id is the only
 * command parameter.
 */
namespace AgentClient.Core.Acd.Commands
{
	using AgentClient.Core.Common;
	using AgentClient.Core.Communication;
		
	internal class AcdCreateNewOutboundMessageRequest : AcdCommand
	{
		private readonly int groupId;

		public AcdCreateNewOutboundMessageRequest(GetId agentId, int groupId) : base(PowerMessageId.AcdCreateNewOutboundMessageRequest, agentId)
		{
			this.groupId = groupId;
		}

		protected override string CommandParameter
		{
			get
			{
				return OutgoingMessage.Convert(groupId);
			}
		}
	}
}
