/*
 * Incoming message bound by its attribute to the recording evaluation emergency stop response id;
 * the constructor reads a call id from the first data column with GetInt(0).
 */
using AgentClient.Core.Communication;
using AgentClient.Core.Enums;

namespace AgentClient.Core.VoiceRecording
{

    [PowerMessageAttribute(MessageId = PowerMessageId.AcdTransitRecodingEvaluationEmergencyStopResponse)]
    public class RecordingEvaluationStopResponse 
        : PowerMessage
    {
        readonly int callId;

        public RecordingEvaluationStopResponse(PowerHeader header, string data) : base(header)
        {
            DataItems columns = new DataItems(data);
            callId = columns[0].GetInt(0);
        }
    }
}
