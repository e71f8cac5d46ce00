/*
 * Incoming message bound by its attribute to the recording evaluation active info id; the
 * constructor reads the call id from the first data column with GetInt(0).
 */
using AgentClient.Core.CustomEventArgs;
using AgentClient.Core.Communication;
using AgentClient.Core.Enums;

namespace AgentClient.Core.VoiceRecording
{
    [PowerMessageAttribute(MessageId = PowerMessageId.AcdTransitRecordingEvaluationActiveInfo)]
    public class RecordingEvaluationActiveInfo 
        : PowerMessage
    {
        readonly int callId;

        public RecordingEvaluationActiveInfo(PowerHeader header, string data) : base(header)
        {
            DataItems columns = new DataItems(data);
            callId = columns[0].GetInt(0);
        }

        public int CallId
        {
            get { return callId; }
        }
    }
}
