/*
 * Takes the raw message data as an ISDN busy code and trims the surrounding whitespace. Null data
 * leaves the code null.
 */
namespace AgentClient.Core.Acd.Commands
{
	using AgentClient.Core.Communication;

	[PowerMessage(MessageId = PowerMessageId.AcdClientCommIsdnBusyInfo)]
	public class ClientCommIsdnBusyInfo : PowerMessage
	{
		public ClientCommIsdnBusyInfo(PowerHeader header, string data)
		: base(header)
		{
			this.ISDNCode = data;
			if (this.ISDNCode != null) this.ISDNCode = this.ISDNCode.Trim();
		}

		public string ISDNCode { get; private set; }
	}
}
