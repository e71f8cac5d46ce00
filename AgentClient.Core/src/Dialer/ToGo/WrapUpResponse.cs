/*
 * Parses a wrap-up reply into a to-go id and a sequence number.
 */
using AgentClient.Core.Communication;

namespace AgentClient.Core.Dialer.ToGo
{
    #region WrapUpResponse
    [PowerMessageAttribute(MessageId = PowerMessageId.WrapUpResponse)]
    public class WrapUpResponse : PowerMessage
    {
        #region fields
        private readonly int toGoId;
        private readonly int seqNo;
        #endregion

        public WrapUpResponse(PowerHeader header, string data) : base(header)
        {
            // Item 0 is the to-go id and item 1 the sequence number; either one missing reads as
            // zero.
            DataItems dataItems = new DataItems(data, 0, false);
            toGoId = dataItems[0].GetInt(0);
            seqNo = dataItems[1].GetInt(0);
        }

        #region public properties
        public int ToGoId
        {
            get { return toGoId; }
        }

        public int SeqNo
        {
            get { return seqNo; }
        }
        #endregion
    }
    #endregion
}
