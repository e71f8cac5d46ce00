/*
 * Outgoing message that reports a created conference for a transit call. The conference id is sent
 * as invariant-culture text and must be nonzero, otherwise construction throws. A result handshake
 * wraps the optional callback.
 */
using System;
using System.Globalization;
using AgentClient.Core.Communication;
using AgentClient.Core.CustomEventArgs;
using AgentClient.Core.Common;

namespace AgentClient.Core.TapiController {
    public class ConConferenceCreated : TransitCallRelated {
        internal ConConferenceCreated(Common.GetId getAgentId, ITransitInfo info, int id, AsyncCallback callback = null) : base(PowerMessageId.TapiCtrlTransitConConferenceCreated, getAgentId, info) {
            ResultHandshake = new AsyncResultHandshake(callback);
            ConferenceId = id;
            if (ConferenceId == 0) throw new InvalidValueException(PowerMessageId.TapiCtrlTransitCreateConference, nameof(ConferenceId));
        }

        public int ConferenceId { get; private set; }

        protected override string TransitDataString => ConferenceId.ToString(CultureInfo.InvariantCulture);
    }
}
