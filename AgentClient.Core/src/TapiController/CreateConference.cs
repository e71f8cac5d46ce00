/*
 * Parses an incoming create-conference transit message. The base constructor has already split off
 * the transit header, so the first transit data item holds the conference id. A zero id is
 * rejected, and Info exposes the parsed TransitInfo through IConferee.
 */
using AgentClient.Core.Common;
using AgentClient.Core.Communication;
using AgentClient.Core.Supervisor;
using AgentClient.CrossCutting.Logger;

namespace AgentClient.Core.TapiController
{
    [PowerMessage(MessageId = PowerMessageId.TapiCtrlTransitCreateConference)]
    public class CreateConference : TransitCallRelated, IConferee
    {
        public CreateConference(PowerHeader header, string data)
            : base(header, data)
        {
            // A missing or non-numeric item that GetInt turns into 0 is caught by the check below,
            // so a constructed instance always has a non-zero ConferenceId.
            ConferenceId = TransitData[0].GetInt();
            if(ConferenceId == 0)
                throw new InvalidValueException(PowerMessageId.TapiCtrlTransitCreateConference, "ConferenceId");
        }

        public int ConferenceId { get; private set;}

        public TransitInfo Info
        {
            get { return TransitInfo; }
        }
    }
}
