/*
 * Asks the ACD to cancel a UMS work item, sending its inbound message id as the only command
 * parameter.
 */
namespace AgentClient.Core.Acd.Commands
{
	using System.Globalization;
	using AgentClient.Core.Common;
	using AgentClient.Core.Communication;

	internal class AcdClientCommUmsCancelWorkitem : AcdCommand
	{
		private readonly int umsInboundMessageId;

		public AcdClientCommUmsCancelWorkitem(GetId agentId, int umsInboundMessageId) : base(PowerMessageId.AcdClientCommUmsCancelWorkitem, agentId)
		{
			this.umsInboundMessageId = umsInboundMessageId;
		}

		protected override string CommandParameter
		{
			// The invariant culture keeps the number's text independent of the client's locale
			// settings.
			get { return this.umsInboundMessageId.ToString(CultureInfo.InvariantCulture); }
		}
	}
}
