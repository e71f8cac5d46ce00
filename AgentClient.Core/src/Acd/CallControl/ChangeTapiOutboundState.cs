using System;
using AgentClient.Core.Acd.Commands;
using AgentClient.Core.Common;
using AgentClient.Core.Communication;
using AgentClient.Core.Enums;
using AgentClient.Core.TapiCore;

namespace AgentClient.Core.Acd.CallControl
{
    /// <summary>
    /// Reports the state of the local TAPI line of an outbound call to the server.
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
                // Fields in order: call id, line call state, disconnect mode, time stamp.
                return OutgoingMessage.Convert(this.callId) +
                       PowerMessage.S[1] +
                       OutgoingMessage.Convert((int)this.callState) +
                       PowerMessage.S[1] +
                       OutgoingMessage.Convert((int)this.disconnectMode) +
                       PowerMessage.S[1] +
                       OutgoingMessage.Convert(this.timeStamp);
            }
        }
    }
}
