namespace AgentClient.Core.Acd.Commands
{
	using AgentClient.Core.Communication;

	/// <summary>
	/// Response, whether a chat was successfully marked as deferred or not
	/// If successful, AGCLI dereserves the UMSChatSession.
	/// </summary>
	[PowerMessage(MessageId = PowerMessageId.AcdClientCommUmsSetSleepingResubmissionResponse)]
	public class AcdDeferChatResponse : PowerMessage
	{
		private int messageId = 0;
		private int status = 0;
		public AcdDeferChatResponse(PowerHeader header, string data)
		: base(header)
		{
			// Missing fields read as 0 for both the message id and the status.
			DataItems dataItems = new DataItems(data, 0, false);
			this.messageId = dataItems[0].GetInt(0);
			this.status = dataItems[1].GetInt(0);
		}

		public int MessageId
		{
			get
			{
				return this.messageId;
			}
		}
		public int Status
		{
			get
			{
				return this.status;
			}
		}
	}
}
