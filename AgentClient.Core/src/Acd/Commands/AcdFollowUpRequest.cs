/*
 * Packs a follow-up request into a single parameter string of four converted integers joined by
 * separator S[1].
 */
namespace AgentClient.Core.Acd.Commands
{
	using AgentClient.Core.Common;
	using AgentClient.Core.Communication;

	/// <summary>
	/// This ACD command re-enqueues a message in todo or inbox
	/// </summary>
	internal class AcdFollowUpRequest : AcdCommand
	{
		private int preferredAgentId;
		private int messageId = 0;
		private int destinationGroup = 0;
		private int snoozeTime = 0;
		internal AcdFollowUpRequest(GetId agentId, int msgId, int prefAgentId, int destGroup, int span)
			: base(PowerMessageId.AcdFollowUpRequest, agentId)
		{
			this.messageId = msgId;
			this.preferredAgentId = prefAgentId;
			this.destinationGroup = destGroup;
			this.snoozeTime = span;
		}

		protected override string CommandParameter
		{
			get
			{
				string commandParams = string.Empty;
				// The order is message id, preferred agent id, destination group, then snooze
				// time. For example, 10, 3, 7 and 60 become 10 S[1] 3 S[1] 7 S[1] 60, with no
				// trailing separator.
				commandParams += OutgoingMessage.Convert(this.messageId) + PowerMessage.S[1];
				commandParams += OutgoingMessage.Convert(this.preferredAgentId) + PowerMessage.S[1];
				commandParams += OutgoingMessage.Convert(this.destinationGroup) + PowerMessage.S[1];
				commandParams += OutgoingMessage.Convert(this.snoozeTime);
				return commandParams;
			}
		}
	}
}
