/*
 * Starts a warm takeover (AcdWarmTakeover) toward a target, reusing CommandMakeCall's constructor
 * but writing its own shorter parameter.
 */
using AgentClient.Core.Acd.CallControl;
using AgentClient.Core.Common;
using AgentClient.Core.Communication;
using AgentClient.Core.Enums;

namespace AgentClient.Core.Acd.Commands
{
    internal class CommandMakeInquiry : CommandMakeCall
    {
        private readonly CallSetupInformation callSetupInformation;

        protected internal CommandMakeInquiry(GetId agentId, CallSetupInformation callSetupInformation, AcdOutboundCallMode callMode)
            : base(PowerMessageId.AcdWarmTakeover, agentId, callSetupInformation, callMode)
        {
            this.callSetupInformation = callSetupInformation;
        }

        /// <summary>
        /// Unlike the base class, this ignores the call mode: it sends the target's converted
        /// Address and the target's own TargetType, then the cost center, reasons and target group
        /// id, as five fields joined by S[1].
        /// </summary>
        protected override string CommandParameter
        {
            get
            {
                MessageStringBuilder msb = new MessageStringBuilder();
                msb.ChangeSeparator(PowerMessage.S[1])
                     .Append(OutgoingMessage.Convert(callSetupInformation.Target.Address))
                    .Append(callSetupInformation.CostCenterId)
                    .Append(callSetupInformation.CallReasons)
                    .Append(((int)callSetupInformation.Target.TargetType).ToString("d"))
                    .Append(callSetupInformation.TargetGroupId);

                return msb.ToString();
            }
        }
    }
}
