/*
 * Tells the ACD that a UMS work item is finished, sending just the inbound message id as a decimal
 * string; the constructor is internal, so only this assembly creates it.
 */
using AgentClient.Core.Acd.Commands;
using AgentClient.Core.Common;
using AgentClient.Core.Communication;

namespace AgentClient.Core.Acd.Ums
{
	public class FinishWorkitemRequest : AcdCommand
	{
		private readonly int umsInboundMessageId;

		internal FinishWorkitemRequest(GetId agentId, int umsInboundMessageId)
			: base(PowerMessageId.FinishWorkitemRequest, agentId)
		{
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
