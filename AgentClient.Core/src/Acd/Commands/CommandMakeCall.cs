/*
 * Builds an outbound call request (AcdMakeOutCall by default) whose parameter lists the target,
 * cost center, reasons, group and call mode in a fixed order. The call mode decides which address
 * and which target type are sent.
 */
using AgentClient.Core.Acd.CallControl;
using AgentClient.Core.Common;
using AgentClient.Core.Communication;
using AgentClient.Core.Enums;

namespace AgentClient.Core.Acd.Commands
{
    internal class CommandMakeCall : AcdCommand
    {
        private readonly CallSetupInformation setupInfo;
        private readonly AcdOutboundCallMode callMode;

        /// <summary>
        /// Lets subclasses such as CommandMakeInquiry keep these fields while sending their own
        /// message id.
        /// </summary>
        protected CommandMakeCall(PowerMessageId messageId, GetId agentId, CallSetupInformation callSetupInformation,
            AcdOutboundCallMode callMode) : base(messageId, agentId)
        {
            setupInfo = callSetupInformation;
            this.callMode = callMode;
        }

        internal CommandMakeCall(GetId agentId, CallSetupInformation callSetupInformation, AcdOutboundCallMode callMode)
            : base(PowerMessageId.AcdMakeOutCall, agentId)
        {
            setupInfo = callSetupInformation;
            this.callMode = callMode;
        }

        protected override string CommandParameter
        {
            get
            {
                MessageStringBuilder msb = new MessageStringBuilder();
                string target;
                string targetType;

                // Virtual mode keeps the target's own address and type; every other mode sends
                // DialableAddress and reports the target as Phone.
                if (callMode == AcdOutboundCallMode.Virtual)
                {
                    target = setupInfo.Target.Address;
                    targetType = ((int)setupInfo.Target.TargetType).ToString("d");
                }
                else
                {
                    target = setupInfo.Target.DialableAddress;
                    targetType = ((int)AcdTargetType.Phone).ToString("d");
                }

                // Writes eight positional fields separated by S[1]. The final empty Append gives
                // an empty last field, and reordering any Append changes what each position means.
                msb.ChangeSeparator(PowerMessage.S[1])
                    .Append(target)
                    .Append(setupInfo.CostCenterId)
                    .Append(setupInfo.CallReasons)
                    .Append(setupInfo.GroupId)
                    .Append(((int)callMode).ToString("d"))
                    .Append(targetType)
                    .Append(setupInfo.TargetGroupId)
                    .Append(string.Empty);

                return msb.ToString();
            }
        }
    }
}
