/*
 * Incoming power message, registered by the attribute for its message id, that asks to add a
 * transit call to a conference. The header and data go to the base constructor, and the first
 * TransitData item is read as the conference id.
 */
#region using directives

using AgentClient.Core.Communication;
using AgentClient.Core.CustomEventArgs;
using AgentClient.Core.TapiCore;
using AgentClient.Core.Common;

#endregion using directives

namespace AgentClient.Core.TapiController {
    [PowerMessage(MessageId = PowerMessageId.TapiCtrlTransitAddConferee)]
    public class AddConferee: TransitCallRelated, IConferee {

        public AddConferee(PowerHeader header, string data) : base(header, data) {
            ConferenceId = TransitData[0].GetInt();
            // A conference id of 0 is rejected during construction, so every instance that is
            // built has a nonzero ConferenceId.
            if (ConferenceId == 0) throw new InvalidValueException(PowerMessageId.TapiCtrlTransitCreateConference, nameof(ConferenceId));
        }

        public int ConferenceId {
            get { return conferenceId; }
            private set { conferenceId = value; }
        }

        public TransitInfo Info => TransitInfo;

        public override string ToString() {
            return $"{base.ToString()}, ConferenceId={conferenceId}";
        }

        #region Private

        private int conferenceId;

        #endregion Private
    }
}
