namespace AgentClient.Core.Acd.Commands
{
	using AgentClient.Core.Communication;

	/// <summary>
	/// This response informs about the success when re-enqueing a message in todo or inbox
	/// </summary>
	[PowerMessage(MessageId = PowerMessageId.AcdFollowUpResponse)]
	public class AcdFollowUpResponse : PowerMessage
	{
		private int messageId = 0;
		private int status = 0;
		public AcdFollowUpResponse(PowerHeader header, string data)
		: base(header)
		{
			DataItems dataItems = new DataItems(data, 0, false);
			// Missing fields read as 0 for both the message id and the status.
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
