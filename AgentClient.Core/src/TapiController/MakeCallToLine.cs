/*
 * Parses an incoming request to call from one line to another line. The line device id, the
 * destination id and an optional caller number to present are read from transit data items 0 to 2.
 */
using AgentClient.Core.Communication;
using AgentClient.Core.Supervisor;

namespace AgentClient.Core.TapiController
{
    [PowerMessage(MessageId = PowerMessageId.TapiCtrlTransitMakeCallToLine)]
    public class MakeCallToLine : TransitCallRelated
    {
        private int lineDeviceId;
        private int destinationId;
        private string fakedCallerNumber;

        public MakeCallToLine(PowerHeader header, string data)
            : base(header, data)
        {
            LineDeviceId = TransitData[0].GetInt();
            DestinationId = TransitData[1].GetInt();
            // The empty-string default lets the caller number be missing from the message.
            FakedCallerNumber = TransitData[2].GetString(string.Empty);

            // A non-empty number gets a leading "0", for example "301234" becomes "0301234", while
            // "0301234" stays as it is and an empty number stays empty.
            if (!string.IsNullOrEmpty(FakedCallerNumber) && !FakedCallerNumber.StartsWith("0"))
                FakedCallerNumber = "0" + FakedCallerNumber;
        }

        public int LineDeviceId
        {
            get { return lineDeviceId;}
            private set { lineDeviceId = value;}
        }

        public int DestinationId
        {
            get { return destinationId; }
            private set { destinationId = value; }
        }

        internal string FakedCallerNumber
        {
            get
            {
                return fakedCallerNumber;
            }
            private set
            {
                fakedCallerNumber = value;
            }
        }
    }
}
