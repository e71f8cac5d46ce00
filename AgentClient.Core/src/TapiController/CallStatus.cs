/*
 * Outgoing status message for a transit call whose transit data is the call state as a decimal
 * integer. The internal constructor takes the AcdCall's State at the moment of creation, and the
 * public one takes an explicit state. ToString appends the state's name.
 */
using AgentClient.Core.Communication;
using AgentClient.Core.TapiCore;
using AgentClient.Core.CustomEventArgs;

namespace AgentClient.Core.TapiController {
    public class CallStatus : TransitCallRelated {
        private readonly LINECALLSTATE callState;

        internal CallStatus(Common.GetId getAgentId, AcdCall acdCall) : base(PowerMessageId.TapiCtrlTransitCallStatus, getAgentId, acdCall) {
            callState = acdCall.State;
        }

        public CallStatus(Common.GetId getAgentId, ITransitInfo call, LINECALLSTATE state) : base(PowerMessageId.TapiCtrlTransitCallStatus, getAgentId, call) {
            callState = state;
        }

        #region overrides

        protected override string TransitDataString => ((int) callState).ToString("d");

        public override string ToString() {
            return $"{base.ToString()}, CallState={callState}";
        }

        #endregion
    }
}
