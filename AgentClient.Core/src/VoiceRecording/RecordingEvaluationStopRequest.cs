using System;
using AgentClient.Core.Acd.Commands;
using AgentClient.Core.Common;
using AgentClient.Core.Communication;
using AgentClient.Core.Enums;

namespace AgentClient.Core.VoiceRecording
{
    /// <summary>
    /// An ACD command that asks for an emergency stop of recording evaluation on a call; the call
    /// id is its only parameter.
    /// </summary>
    class RecordingEvaluationStopRequest : AcdCommand 
    {
        readonly int callId;

        public RecordingEvaluationStopRequest(GetId agentId, int callId, AsyncCallback callback = null)
            : base(PowerMessageId.AcdTransitRecodingEvaluationEmergencyStopRequest, agentId, callback)
        {
            this.callId = callId;
        }

        protected override string CommandParameter
        {
            // The "d" format writes the id as plain decimal digits, e.g. 42 gives "42" and -5
            // gives "-5".
            get { return callId.ToString("d"); }
        }
    }
}
