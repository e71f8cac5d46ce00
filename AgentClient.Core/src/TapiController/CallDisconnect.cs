/*
 * Outgoing disconnect message for a transit call that carries the disconnect mode as decimal
 * transit data. When built from an AcdCall it takes that call's recorded mode; when built from
 * bare transit info it sends NONE. Both constructors attach a result handshake that wraps the
 * optional callback.
 */
using System;
using AgentClient.Core.Communication;
using AgentClient.Core.TapiCore;
using AgentClient.Core.CustomEventArgs;

namespace AgentClient.Core.TapiController {
    public class CallDisconnect : TransitCallRelated {
        private readonly LINEDISCONNECTMODE disconnectMode;

        internal CallDisconnect(Common.GetId getAgentId, AcdCall call, AsyncCallback callback = null) : base(PowerMessageId.TapiCtrlTransitDisconnect, getAgentId, call) {
            ResultHandshake = new AsyncResultHandshake(callback);
            disconnectMode = call.DisconnectMode;
        }

        public CallDisconnect(Common.GetId getAgentId, ITransitInfo transitInfo, AsyncCallback callback = null) : base(PowerMessageId.TapiCtrlTransitDisconnect, getAgentId, transitInfo) {
            ResultHandshake = new AsyncResultHandshake(callback);
            disconnectMode = LINEDISCONNECTMODE.NONE;
        }

        #region overrides

        protected override string TransitDataString => ((int) disconnectMode).ToString("d");

        #endregion
    }
}
