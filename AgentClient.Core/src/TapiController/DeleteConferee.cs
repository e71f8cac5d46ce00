/*
 * Parses two incoming transit messages, one that removes a single conferee and one that ends a
 * whole conference. Both take the conference id from the first transit data item after the transit
 * header and refuse a zero id by throwing InvalidValueException. Both expose the header's
 * TransitInfo as Info for IConferee consumers.
 */
using AgentClient.Core.Common;
using AgentClient.Core.Communication;
using AgentClient.Core.Supervisor;
using AgentClient.CrossCutting.Logger;

namespace AgentClient.Core.TapiController
{
    [PowerMessage(MessageId = PowerMessageId.TapiCtrlTransitDeleteConferee)]
    public class DeleteConferee : TransitCallRelated, IConferee
    {
        public DeleteConferee(PowerHeader header, string data)
            : base(header, data)
        { 
            // TransitData begins after the five header items, so index 0 here is the first
            // message-specific field.
            ConferenceId = TransitData[0].GetInt();
            if(ConferenceId == 0)
                throw new InvalidValueException(PowerMessageId.TapiCtrlTransitCreateConference, "ConferenceId");
        }

        /// <summary>
        /// Shows only the call id, node, pid and FSM of the transit header, not the base message
        /// text.
        /// </summary>
        public override string ToString()
        {
            return TransitInfo.ToString();
        }

        public int ConferenceId { get; private set; }

        public TransitInfo Info
        {
            get { return TransitInfo; }
        }
    }

    [PowerMessage(MessageId = PowerMessageId.TapiCtrlTransitDeleteConference)]
    public class DeleteConference : TransitCallRelated, IConferee
    {
        public DeleteConference(PowerHeader header, string data)
            : base(header, data)
        {
            // Same layout as DeleteConferee: a zero conference id aborts construction.
            ConferenceId = TransitData[0].GetInt();
            if (ConferenceId == 0)
            {
                throw new InvalidValueException(PowerMessageId.TapiCtrlTransitCreateConference, "ConferenceId");
            }
        }
        
        public int ConferenceId { get; private set; }

        public TransitInfo Info
        {
            get { return TransitInfo; }
        }
    }
}
