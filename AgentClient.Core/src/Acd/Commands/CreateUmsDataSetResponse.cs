/*
 * Parses the server's answer to a UMS data set creation into the new inbound message id and a
 * success flag, both read once in the constructor.
 */
using AgentClient.Core.Communication;

namespace AgentClient.Core.Acd.Commands
{
    /// <summary>
    /// Response from Server for CreateUmsDataSetRequest.
    /// </summary>
    [PowerMessage(MessageId = PowerMessageId.CreateUmsDataSetResponse)]
    public class CreateUmsDataSetResponse :
        PowerMessage
    {
        private readonly int umsInboundMessageId;
        private readonly bool statusSuccess;

        public CreateUmsDataSetResponse(PowerHeader header, string data)
            : base(header)
        {
            // Field 0 holds the message id and field 1 the status; with fallback values 0 and
            // false, a missing status reads as failure.
            DataItems di = new DataItems(data, 0, false);
            umsInboundMessageId = di[0].GetInt(0);
            statusSuccess = di[1].GetBool(false);
        }

        public bool StatusSuccess
        {
            get { return statusSuccess; }
        }

        public int UmsInboundMessageId
        {
            get { return umsInboundMessageId; }
        }
    }
}
