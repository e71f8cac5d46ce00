/*
 * Builds the outgoing notice of a new ACD call. The base class writes the agent id and the call's
 * transit header, and this class adds the call's line device id, caller id and called id.
 */
using AgentClient.Core.Common;
using AgentClient.Core.Communication;
using System;

namespace AgentClient.Core.TapiController
{
    public class NewCall : TransitCallRelated
    {
        private readonly IAcdCall acdCall;

        internal NewCall(GetId getAgentId, AcdCall call, AsyncCallback callback = null)
            :base(PowerMessageId.TapiCtrlTransitNewCall, getAgentId, call)
        {
            // Wraps the optional callback so it can be signalled when the result of this message
            // comes back.
            ResultHandshake = new AsyncResultHandshake(callback);
            acdCall = call;
        }

        protected override string TransitDataString
        {
            get { return String.Format("{1}{0}{2}{0}{3}", S[1], acdCall.LineDeviceId, acdCall.CallerId, acdCall.CalledId); }
        }
    }
}
