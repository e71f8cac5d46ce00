/*
 * Builds outgoing ACD commands for UMS messages: taking over an inbound message, and starting and
 * stopping its data set. It also defines a read-only result-code value. Each command passes its
 * message id and the agent id to the AcdCommand base. Each one then supplies its parameter text
 * through CommandParameter, placing PowerMessage.S[1] between fields.
 */
using AgentClient.Core.Acd.Commands;
using AgentClient.Core.Communication;
using AgentClient.Core.Common;

namespace AgentClient.Core.Acd.Ums
{
    class AcdUmsTakeover : AcdCommand
    {
        readonly int groupId;
        readonly int umsInboundMessageId;
        readonly int customerId;
        internal AcdUmsTakeover(GetId agentId, int groupId, int umsInboundMessageId, int customerId)
            : base(PowerMessageId.AcdUmsTakeover, agentId)
        {
            // A negative group id is sent as its positive value, so -5 becomes 5.
            if (groupId < 0) groupId = -groupId;
            this.groupId = groupId;
            this.umsInboundMessageId = umsInboundMessageId;
            this.customerId = customerId;
        }
        protected override string CommandParameter
        {
            get
            {
                // Fields go in a fixed order: group, inbound message, customer, each converted by
                // OutgoingMessage.Convert with PowerMessage.S[1] between them. For example, 7, 12
                // and 3 give the converted 7, S[1], converted 12, S[1], converted 3.
                var command = OutgoingMessage.Convert(this.groupId) +
                              PowerMessage.S[1] +
                              OutgoingMessage.Convert(this.umsInboundMessageId) +
                              PowerMessage.S[1] +
                              OutgoingMessage.Convert(this.customerId);
                return command;
            }
        }
    }

    class UmsStartDataSet : AcdCommand
    {
        readonly int umsInboundMessageId;

        internal UmsStartDataSet(GetId agentId, int umsInboundMessageId)
            : base(PowerMessageId.AcdTransitUmsStartDataset, agentId)
        {
            this.umsInboundMessageId = umsInboundMessageId;
        }
        protected override string CommandParameter
        {
            get
            {
                // The "d" format yields plain decimal digits, with a leading minus sign for
                // negative ids.
                return umsInboundMessageId.ToString("d");
            }
        }
    }
    class UmsStopDataSet : AcdCommand
    {
        readonly int umsInboundMessageId; readonly int umsResultCodeId;
        internal UmsStopDataSet(GetId agentId, int umsInboundMessageId, int umsResultCodeId)
            : base(PowerMessageId.AcdTransitUmsStopDataset, agentId)
        {
            this.umsInboundMessageId = umsInboundMessageId;
            this.umsResultCodeId = umsResultCodeId;
        }
        protected override string CommandParameter
        {
            get
            {
                // A result code of zero counts as absent, and only the message id is sent. For
                // example, (40, 0) gives "40", while (40, 2) gives "40" followed by S[1] and "2".
                if (umsResultCodeId != 0) return umsInboundMessageId.ToString("d") + PowerMessage.S[1].ToString() + umsResultCodeId;
                else return umsInboundMessageId.ToString("d");
            }
        }
    }
    /// <summary>
    /// Pairs a result code id with its display text. The constructor is internal, so only this
    /// assembly can create instances.
    /// </summary>
    public class UmsResultCode
    {
        private readonly int id;
        private readonly string displayText;
        internal UmsResultCode(int id, string displayText)
        {
            this.id = id;
            this.displayText = displayText;
        }
        public string DisplayText
        {
            get
            {
                return displayText;
            }
        }

        public int Id
        {
            get
            {
                return id;
            }
        }
    }
}
