/*
 * Tells the ACD to answer a call in transit on a given permanent line. The converted line id is
 * the sole command parameter.
 */
namespace AgentClient.Core.Acd.Commands
{
	using AgentClient.Core.Common;
	using AgentClient.Core.Communication;

	internal class AcdTransitAnswerCall : AcdCommand
	{
        private readonly int permanentLineId;
        
		internal AcdTransitAnswerCall(GetId agentId, int permanentLineId) : base(PowerMessageId.AcdTransitAnswerCall, agentId)
		{
            this.permanentLineId = permanentLineId;
		}

		protected override string CommandParameter
		{
			get
			{
				return OutgoingMessage.Convert(this.permanentLineId);
			}
		}
	}
}
