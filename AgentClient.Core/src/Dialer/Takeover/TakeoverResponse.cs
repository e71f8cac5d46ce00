/*
 * Parses a takeover response, taking its state from data section 3 as an integer, falling back to
 * 0 when it yields none, and casting it to TakeOverStateValues.
 */
using AgentClient.Core.Communication;
using AgentClient.Core.Enums;

namespace AgentClient.Core.Dialer.Takeover
{
	[PowerMessage(MessageId = PowerMessageId.TakeoverCallResponse)]
	public class TakeoverResponse : PowerMessage
	{
		private readonly TakeOverStateValues state;
		private readonly int quickDialId;

		public TakeoverResponse(PowerHeader header, string data)
			: base(header)
		{
			var dataItems = new DataItems(data, 0);
			quickDialId = dataItems[3].GetInt(1);
			state = (TakeOverStateValues)dataItems[3].GetInt(0);
		}

		public TakeOverStateValues State
		{
			get { return state; }
		}
	}
}
