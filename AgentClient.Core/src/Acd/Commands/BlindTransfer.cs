/*
 * Builds a cold takeover request (AcdColdTakeover) from call setup data and flattens the target
 * and routing details into one S[1]-separated parameter string.
 */
using AgentClient.Core.Acd.CallControl;
using AgentClient.Core.Common;
using AgentClient.Core.Communication;

namespace AgentClient.Core.Acd.Commands
{
    internal class BlindTransfer : AcdCommand
    {
        private readonly CallSetupInformation callSetupInformation;
        private readonly int targetGroupId;


        internal BlindTransfer(GetId agentId, CallSetupInformation callSetupInformation)
            : base(PowerMessageId.AcdColdTakeover, agentId)
        {
            this.callSetupInformation = callSetupInformation;
            // With no target group the id stays at its default 0, so the last field is still
            // written.
            if (callSetupInformation.TargetGroup != null)
                targetGroupId = callSetupInformation.TargetGroup.ItemId;
        }

        protected override string CommandParameter
        {
            get
            {
                // The field order is positional: address, cost center, call reasons, target type
                // as a number, then target group id; only the address and the reasons pass through
                // Convert.
                return OutgoingMessage.Convert(callSetupInformation.Target.Address) + PowerMessage.S[1] +
                       callSetupInformation.CostCenterId + PowerMessage.S[1] +
                       OutgoingMessage.Convert(callSetupInformation.CallReasons) + PowerMessage.S[1] +
                       (int)callSetupInformation.Target.TargetType + PowerMessage.S[1] +
                       targetGroupId;
            }
        }
    }
}
