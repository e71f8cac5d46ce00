/*
 * Parses the reply to an interim reply request into a message id and a status.
 */
namespace AgentClient.Core.Acd.Commands
{
	using AgentClient.Core.Communication;

	/// <summary>
	/// Received upon a request to put a message in in-dialog 
	/// </summary>
	[PowerMessage(MessageId = PowerMessageId.AcdInterimReplyResponse)]
	public class AcdInterimReplyResponse : PowerMessage
	{
		private int messageid = 0;
		private int status = 0;
		public AcdInterimReplyResponse(PowerHeader header, string data)
		: base(header)
		{
			DataItems dataItems = new DataItems(data, 0, false);
			this.messageid = dataItems[0].GetInt(0);
			// Status defaults to 1 here rather than 0, so a missing status field reads as 1. The
			// message id still defaults to 0.
			this.status = dataItems[1].GetInt(1);
		}

		public int MessageId
		{
			get
			{
				return this.messageid;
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
