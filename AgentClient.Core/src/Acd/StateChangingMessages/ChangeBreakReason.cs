/*
 * Incoming message that changes the break reason, read from three fields: numeric code id, code
 * and description.
 */
using AgentClient.Core.Communication;
using AgentClient.CrossCutting;

namespace AgentClient.Core.Acd.StateChangingMessages
{
    [PowerMessage(MessageId = PowerMessageId.AcdTransitChangeBreakReason)]
    public class ChangeBreakReason : PowerMessage
    {
        private readonly int    codeId;
        private readonly string code;
        private readonly string description;

        public ChangeBreakReason(PowerHeader header, string data) : base(header)
        {
            DataItems powerMessageData = new DataItems(data);
            codeId      = powerMessageData[0].GetInt();
            // A missing code or description becomes an empty string.
            code        = powerMessageData[1].GetString(string.Empty);
            description = powerMessageData[2].GetString(string.Empty);
        }

        public string Description => description;

        public string Code => code;
        
        public int CodeId => codeId;

        public override string ToString()
        {
            return string.Format("CodeId={0}, Code={1}, Description={2}", codeId, code, description);
        }
    }
}
