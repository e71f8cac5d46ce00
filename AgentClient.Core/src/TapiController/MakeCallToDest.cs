/*
 * Parses an incoming request to place a call from a line to a dial string. Transit data item 0 is
 * the line device id and item 2 is the destination address; item 1 is not read. Item 3, the caller
 * number to present, falls back to an empty string.
 */
using AgentClient.Core.Communication;
using AgentClient.Core.Supervisor;

namespace AgentClient.Core.TapiController
{
    [PowerMessage(MessageId = PowerMessageId.TapiCtrlTransitMakeCallToDest)]
    public class MakeCallToDest : TransitCallRelated
    {
        private string fakedCallerNumber;

        public MakeCallToDest(PowerHeader header, string data)
            : base(header, data)
        {
            LineDeviceId = TransitData[0].GetInt();
            DestAddress = TransitData[2].GetString();
            // Uses the default-taking GetString, so this field may be absent in the message.
            fakedCallerNumber = TransitData[3].GetString(string.Empty);
        }

        internal string DestAddress { get; private set;}

        internal int LineDeviceId { get; private set; }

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
