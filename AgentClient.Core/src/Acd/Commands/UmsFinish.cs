/*
 * Finishes a UMS message by sending the finish mode, group id, UMS message id and kId to the ACD.
 */
namespace AgentClient.Core.Acd.Commands
{
	using AgentClient.Core.Common;
	using AgentClient.Core.Communication;
	using AgentClient.Core.Enums;

	internal class UmsFinish : AcdCommand
	{
		private readonly UmsFinishMode umsFinishMode;
		private readonly int groupId;
		private readonly int umsMessageId;
		private readonly int kId;

		public UmsFinish(GetId agentId, UmsFinishMode umsFinishMode, int groupId, int umsMessageId, int kId)
			: base(PowerMessageId.UmsFinish, agentId)
		{
			this.umsFinishMode = umsFinishMode;
			this.groupId = groupId;
			this.umsMessageId = umsMessageId;
			this.kId = kId;
		}

		protected override string CommandParameter
		{
			get
			{
				// The mode enum is sent as its integer value. The four fields are joined by S[1]
				// in this fixed order, with no trailing separator.
				return OutgoingMessage.Convert((int)this.umsFinishMode) + PowerMessage.S[1] + OutgoingMessage.Convert(this.groupId) + PowerMessage.S[1] +
					OutgoingMessage.Convert(this.umsMessageId) + PowerMessage.S[1] + OutgoingMessage.Convert(this.kId);
			}
		}
	}
}
