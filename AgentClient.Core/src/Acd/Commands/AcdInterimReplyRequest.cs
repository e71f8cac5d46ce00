/*
 * Asks the ACD to put a message into interim reply, sending the message id and a child UUID.
 */
namespace AgentClient.Core.Acd.Commands
{
	using AgentClient.Core.Common;
	using AgentClient.Core.Communication;

	internal class AcdInterimReplyRequest: AcdCommand
	{
		private int messageId = 0;
		private string childUuid = string.Empty;

		internal AcdInterimReplyRequest(GetId agentId, int msgId, string childUuid) 
			: base(PowerMessageId.AcdInterimReplyRequest, agentId)
		{
			this.messageId = msgId;
			this.childUuid = childUuid;
		}

		protected override string CommandParameter
		{
			get
			{
				string commandParams = string.Empty;
				// The message id comes first, then separator S[1], then the child UUID; both pass
				// through OutgoingMessage.Convert.
				commandParams += OutgoingMessage.Convert(this.messageId) + PowerMessage.S[1];
				commandParams += OutgoingMessage.Convert(this.childUuid);
				return commandParams;
			}
		}

	}
}
