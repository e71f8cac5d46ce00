using System;
using AgentClient.Core.Common;
using AgentClient.Core.Communication;
using AgentClient.Core.Enums;
using AgentClient.Core.TapiCore;

namespace AgentClient.Core.Acd.Commands
{
    /// <summary>
    /// Tells the ACD the state of an outbound call on the agent's own TAPI line: call id, call
    /// state, disconnect mode and the time of the change.
    /// </summary>
    internal class ChangeTapiOutboundState : AcdCommand
    {
        private readonly int callId;
        private readonly TapiCallSates callState;
        private readonly LINEDISCONNECTMODE disconnectMode;
        private readonly DateTime timeStamp;

        internal ChangeTapiOutboundState(GetId agentId, int callId, TapiCallSates callState, LINEDISCONNECTMODE disconnectMode, DateTime timeStamp)
            : base(PowerMessageId.AcdTransitTapiLineOutCallState, agentId)
        {
            this.callId = callId;
            this.callState = callState;
            this.disconnectMode = disconnectMode;
            this.timeStamp = timeStamp;
        }

        protected override string CommandParameter
        {
            get
            {
                return Convert(callId) + S[1] + Convert((int)callState) + S[1] + Convert((int)disconnectMode) + S[1] + Convert(timeStamp);
            }
        }
    }
}
