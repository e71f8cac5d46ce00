/*
 * Sends a phone number check for a call setup target and reads the server's answer. The request
 * joins the target address, cost center id, group id, target type, a constant TAPI flag and a
 * caller-supplied tag with the message separator. The response carries the checked number, a
 * validity result and the tag it came with.
 */
using System;

using AgentClient.Core.Acd.Commands;
using AgentClient.Core.Communication;
using AgentClient.Core.Common;

namespace AgentClient.Core.Acd.CallControl
{
    public class CheckPhoneNumberRequest : AcdCommand
    {
        private readonly CallSetupInformation callSetupInformation;
        private const bool Tapi = true;
        private readonly string tag;

        public CheckPhoneNumberRequest(GetId agent, CallSetupInformation callSetupInformation, string tag, AsyncCallback callback = null)
            : base(PowerMessageId.AcdTransitCheckPhonenumberRequest, agent, callback)
        {
            this.callSetupInformation = callSetupInformation;
            this.tag = tag;
        }

        /// <summary>
        /// Fields are joined in a fixed order that the server parses by position; absent cost
        /// center and group are sent as 0 through the id properties.
        /// </summary>
        protected override string CommandParameter
        {
            get
            {
                return OutgoingMessage.Convert(callSetupInformation.Target.Address) +
                       PowerMessage.S[1] +
                       OutgoingMessage.Convert(callSetupInformation.CostCenterId) +
                       PowerMessage.S[1] +
                       OutgoingMessage.Convert(callSetupInformation.GroupId) +
                       PowerMessage.S[1] +
                       ((int)callSetupInformation.Target.TargetType).ToString("d") +
                       PowerMessage.S[1] +
                       OutgoingMessage.Convert(Tapi) +
                       PowerMessage.S[1] +
                       tag;
            }
        }
    }

    [PowerMessage(MessageId = PowerMessageId.AcdTransitCheckPhonenumberResponse)]
    public class CheckPhoneNumberResponse : PowerMessage
    {

        private readonly string phonenumber;
        private readonly bool isValid;
        private readonly string tag;

        public CheckPhoneNumberResponse(PowerHeader header, string data)
            : base(header)
        {
            var di = new Communication.DataItems(data, 0, false);
            phonenumber = di[0].GetString(string.Empty);
            // A status of 0 means valid; any other value, including a missing one read as the
            // fallback, means invalid.
            isValid = di[1].GetInt(0) == 0;
            tag = di[2].GetString(string.Empty);
        }

        public string Tag
        {
            get { return tag; }
        }

        public bool IsValid
        {
            get { return isValid; }
        }

        public string PhoneNumber
        {
            get { return phonenumber; }
        }
    }
}
