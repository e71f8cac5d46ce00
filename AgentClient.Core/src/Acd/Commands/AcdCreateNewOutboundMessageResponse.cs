/*
 * Parses the ACD reply to creating an outbound message. Item 0 is the UMS inbound message id
 * (default 0), item 1 is the transaction UUID, and item 2 is a success flag that defaults to
 * false.
 */
namespace AgentClient.Core.Acd.Commands
{
	using AgentClient.Core.Communication;

	[PowerMessage(MessageId = PowerMessageId.AcdCreateNewOutboundMessageResponse)]
	public class AcdCreateNewOutboundMessageResponse : PowerMessage
	{
		public AcdCreateNewOutboundMessageResponse(PowerHeader header, string data) : base(header)
		{
			DataItems dataItems = new DataItems(data, 0, false);
			this.UmsInboundMessageId = dataItems[0].GetInt(0);
			this.TransactionUUID = dataItems[1].GetString();
			this.StatusCode = dataItems[2].GetBool(false);
		}

		public int UmsInboundMessageId { get; private set; }
		public string TransactionUUID { get; private set; }
		public bool StatusCode { get; private set; }
	}
}
