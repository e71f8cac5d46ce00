/*
 * Defines a multi-part request that asks the ACD for an XML document and the multi-part response
 * that carries it back. The request builds its payload once, in its constructor. The response
 * reads nothing in its constructor and parses its combined MessagePart only when MessageReady
 * runs.
 */
namespace AgentClient.Core.Acd.Commands
{
	using System.Text;

	using AgentClient.Core.Common;
	using AgentClient.Core.Communication;
	using AgentClient.CrossCutting.Helper;

	internal class AcdClientCommMultiMsgGetXmlRequest : OutboundMultiPartTransitMessage
	{
		internal AcdClientCommMultiMsgGetXmlRequest(GetId agentId, string xml, bool header = false)
		: base(PowerMessageId.AcdClientCommMultiMsgGetXmlRequest, agentId)
		{
			// The payload is the header flag as 1 or 0, then separator S[2], then the Base64 text
			// of xml. For example, header true gives "1", S[2], then the encoded XML.
			this.Payload = string.Format("{1}{0}{2}", PowerMessage.S[2], header ? 1 : 0, StringHelper.EncodeBase64(xml));
		}
	}

	/// <summary>
	/// Response auf die Anfrage des letzten Workarounds
	/// </summary>
	[PowerMessage(MessageId = PowerMessageId.AcdClientCommMultiMsgGetXmlResponse)]
	public class AcdClientCommMultiMsgGetXmlResponse : InboundMultiPartTransitMessage
	{
		public AcdClientCommMultiMsgGetXmlResponse(PowerHeader header, string data) : base(header, data) { }

		public int Status { get; private set; }

		public string Xml { get; private set; }

		public override void MessageReady()
		{
			// Status and Xml keep their default values until this override has parsed MessagePart.
			DataItems dataItems = new DataItems(this.MessagePart, 0, false);

			this.Status = dataItems[0].GetInt();
			this.Xml = dataItems[0][1].GetString();
		}
	}
}
