/*
 * Sends a user-defined XML call flow entry to the ACD as a format number followed by the data.
 */
namespace AgentClient.Core.Acd.Commands
{
	using AgentClient.Core.Common;
	using AgentClient.Core.Communication;

	internal class EntryForUserDefinedXmlCallFlowRequest : AcdCommand
	{
		private int format;
		private string utf8Data;

		/// <summary>
		/// Definition of AcdCli Commands
		/// </summary>
		internal EntryForUserDefinedXmlCallFlowRequest(GetId agentId, string utf8Data, int format = 0)
			: base(PowerMessageId.EntryForUserDefinedXmlCallFlowRequest, agentId)
		{
			this.utf8Data = utf8Data;
			this.format = format;
		}

		protected override string CommandParameter
		{
			get
			{
				// The format (default 0) comes first, then separator S[1], then the data text;
				// both pass through OutgoingMessage.Convert.
				return $"{OutgoingMessage.Convert(this.format)}{PowerMessage.S[1]}{OutgoingMessage.Convert(this.utf8Data)}";
			}
		}
	}
}
