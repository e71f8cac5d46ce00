/*
 * Sends a multi-part request asking the ACD to store XML data. The reply is parsed as a plain
 * single message that carries a transaction id and an error code.
 */
namespace AgentClient.Core.Acd.Commands
{
	using AgentClient.Core.Common;
	using AgentClient.Core.Communication;
	using AgentClient.CrossCutting.Helper;

	internal class AcdClientCommMultiMsgStoreXmlRequest : OutboundMultiPartTransitMessage
	{
		/// <summary>
		/// AcdCli Command zum Abspeichern des Callflows
		/// </summary>
		internal AcdClientCommMultiMsgStoreXmlRequest(GetId agentId, string dataName, string tagName)
		: base(PowerMessageId.AcdClientCommMultiMsgStoreXmlRequest, agentId)
		{
			// The Base64 text of tagName comes first, then separator S[2], then dataName without
			// encoding.
			this.Payload = string.Format("{1}{0}{2}", PowerMessage.S[2], 
				StringHelper.EncodeBase64(tagName), 
				dataName);
		}

	}

	/// <summary>
	/// Response auf den Request "Callflow speichern"
	/// </summary>
	[PowerMessage(MessageId = PowerMessageId.AcdClientCommMultiMsgStoreXmlResponse)]
	public class AcdClientCommMultiMsgStoreXmlResponse : PowerMessage
	{
		public AcdClientCommMultiMsgStoreXmlResponse(PowerHeader header, string data) : base(header)
		{
			// Reply fields are read by position: item 0 is the unsigned transaction id and item 1
			// is the error id.
			DataItems dataItems = new DataItems(data, 0, false);
			this.TransId = dataItems[0].GetUInt();
			this.ErrorId = dataItems[1].GetInt();
		}

		public uint TransId { get; private set; }

		public int ErrorId { get; private set; }
	}
}
