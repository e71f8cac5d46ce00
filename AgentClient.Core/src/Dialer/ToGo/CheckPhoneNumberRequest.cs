/*
 * Builds the outgoing phone-number check and parses its reply, and declares an exception type with
 * no members of its own. The request text is put together each time it is sent. It joins the agent
 * id delegate's result, the campaign id, the phone number and the toGo id with PowerMessage.S[1].
 * The response reads a permission flag, the toGo id and the number back out of positional data
 * items.
 */
using AgentClient.Core.Common;
using AgentClient.Core.Communication;
using AgentClient.Core.Enums;

namespace AgentClient.Core.Dialer.ToGo
{
    public class WaitingForOtherDialRequestException : System.Exception
    {
        public WaitingForOtherDialRequestException()
        {
        }
    }

    public class CheckPhoneNumberRequest : OutgoingMessage
    {
        private readonly GetId agentId;

        private readonly int campaignId;

        private readonly string phoneNumber;

        private readonly int toGoId;

        public CheckPhoneNumberRequest(GetId agentId, string phoneNumber, int toGoId, int campaignId) : base(PowerMessageId.CheckPhoneNumberRequest)
        {
            this.agentId = agentId;
            this.phoneNumber = phoneNumber;
            this.campaignId = campaignId;
            this.toGoId = toGoId;
        }

        /// <summary>
        /// Built anew on every read, so the agent id is whatever the delegate returns at that
        /// moment. The field order here is agent, campaign, number, toGo, which differs from the
        /// constructor's parameter order.
        /// </summary>
        public override string Data => Convert(this.agentId.Invoke()) + PowerMessage.S[1] 
                                        + Convert(this.campaignId) + PowerMessage.S[1] 
                                        + this.phoneNumber + PowerMessage.S[1] 
                                        + Convert(this.toGoId);
    }

    [PowerMessage(MessageId = PowerMessageId.CheckPhoneNumberResponse)]
    public class CheckPhoneNumberResponse : PowerMessage
    {
        private readonly bool numberPermitted;

        private readonly int toGoId;

        private readonly string phoneNumber;

        public CheckPhoneNumberResponse(PowerHeader header, string data) : base(header)
        {
            var dataItems = new DataItems(data, 0, false);
            // Only an exact 0 permits the number. A missing first item yields the default -1 and
            // so reads as not permitted.
            numberPermitted = dataItems[0].GetInt(-1) == 0;
            toGoId = dataItems[1].GetInt(0);
            this.phoneNumber = dataItems[2].GetString(string.Empty);
        }

        public string PhoneNumber => phoneNumber;

        public int ToGoId => toGoId;

        public bool NumberPermitted => numberPermitted;
    }
}
