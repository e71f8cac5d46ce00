/*
 * Parses three incoming transfer requests, all of which share the transit header handled by the
 * base class. TransferCall carries a consultation call id, and TransferToAddress carries an origin
 * call id and a dial string. TransferToLine carries an origin call id and a target line device id.
 * Each reads its fields from fixed positions in the transit data.
 */
using System.Text;
using AgentClient.Core.Common;
using AgentClient.Core.Communication;
using AgentClient.Core.Supervisor;

namespace AgentClient.Core.TapiController
{
    [PowerMessage(MessageId = PowerMessageId.TapiCtrlTransitTransferCall)]
    public class TransferCall : TransitCallRelated
    {
        private int consultCallId;

        public TransferCall(PowerHeader header, string data)
            : base(header, data)
        {
            // Transit data item 0 is the consultation call whose transfer should be completed.
            ConsultCallId = TransitData[0].GetInt();

        }

        public int ConsultCallId
        {
            get { return consultCallId; }
            private set { consultCallId = value; }
        }

        public override string ToString()
        {
            // Adds the consult id to the base text that shows the transit header.
            return string.Format("{0}, ConsultCallId={1}", base.ToString(), consultCallId);
        }
    }

    [PowerMessage(MessageId = PowerMessageId.TapiCtrlTransitTransferToDest)]
    public class TransferToAddress : TransitCallRelated
    {
        private string destAddress;

        public TransferToAddress(PowerHeader header, string data)
            : base(header, data)
        {
            // Item 0 is the call to transfer and item 2 the dial string; item 1 is not read here.
            OriginCallId = TransitData[0].GetInt();
            DestAddress = TransitData[2].GetString();

        }

        public string DestAddress
        {
            get { return destAddress; }
            private set { destAddress = value; }
        }

        public int OriginCallId { get; private set; }
        
        public override string ToString()
        {
            return string.Format("{0}, DestAddress={1}", base.ToString(), destAddress);
        }
    }

    [PowerMessage(MessageId = PowerMessageId.TapiCtrlTransitTransferToLine)]
    public class TransferToLine : TransitCallRelated
    {
        public TransferToLine(PowerHeader header, string data)
            : base(header, data)
        {
            // Unlike TransferToAddress, the target sits at item 1, as a line device id and not a
            // dial string.
            OriginCallId = TransitData[0].GetInt();
            LineDeviceId = TransitData[1].GetInt();
        }

        public int LineDeviceId { get; private set; }

        public int OriginCallId { get; private set; }
    }
}
