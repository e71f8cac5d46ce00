/*
 * Asks the ACD to defer a chat by sending the message UUID, alone and without conversion, under
 * the UMS sleeping-resubmission request id.
 */
namespace AgentClient.Core.Acd.Commands
{
	using AgentClient.Core.Common;
	using AgentClient.Core.Communication;
	using AgentClient.CrossCutting.Logger;

	internal class AcdDeferChat : AcdCommand
	{
		private string messageUuid = string.Empty;
		internal AcdDeferChat(GetId agentId, string msgUuid)
		: base(PowerMessageId.AcdClientCommUmsSetSleepingResubmissionRequest, agentId)
		{
			this.messageUuid = msgUuid;
		}

		protected override string CommandParameter
		{
			get
			{
				string commandParams = string.Empty;
				commandParams += this.messageUuid;
				return commandParams;
			}
		}
	}	
}
