/*
 * Asks the ACD to start work on a UMS inbound message; the only parameter is the message id in
 * decimal, and the command is flagged Interchangeable.
 */
using AgentClient.Core.Acd.Commands;
using AgentClient.Core.Common;
using AgentClient.Core.Communication;

namespace AgentClient.Core.Acd.Ums
{
	internal class AcdStartWorkitem : AcdCommand
	{
		private readonly int umsInboundMessageId;

		internal AcdStartWorkitem(GetId agentId, int umsInboundMessageId)
			: base(PowerMessageId.StartWorkitemRequest, agentId)
		{
			Interchangeable = true;
			this.umsInboundMessageId = umsInboundMessageId;
		}

		protected override string CommandParameter
		{
			get
			{
				return umsInboundMessageId.ToString("d");
			}
		}
	}
}
