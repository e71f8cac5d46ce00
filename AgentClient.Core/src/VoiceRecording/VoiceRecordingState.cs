/*
 * Represents one voice recording status: a state value and a recording id, either parsed from an
 * incoming status message or made directly from a state value. Whether stopping or starting is
 * possible is worked out once in the constructor from the state value alone. The controller uses
 * Active and RecordingId to keep its list of active ids.
 */
using AgentClient.Core.Communication;
using AgentClient.Core.Enums;

namespace AgentClient.Core.VoiceRecording
{
    [PowerMessageAttribute(MessageId = PowerMessageId.VoiceRecStatus)]
    public class VoiceRecordingState
        : PowerMessage
    {

        readonly VoiceRecordingStateValues stateValue;
        readonly bool ableToStopRecording;
        readonly bool ableToStartRecording;
        readonly int recordingId;

        public VoiceRecordingState(PowerHeader header, string data)
            : base(header)
        {
            DataItems columns = new DataItems(data);
            // The first column holds the state and the second the recording id; a cast to the enum
            // does not reject unknown numbers.
            stateValue = (VoiceRecordingStateValues) columns[0].GetInt();
            recordingId = columns[1].GetInt();
            // Stopping is possible only in Record and starting only in Ready; any other state
            // allows neither.
            ableToStopRecording = stateValue == VoiceRecordingStateValues.Record;
            ableToStartRecording = stateValue == VoiceRecordingStateValues.Ready;
        }

        /// <summary>
        /// Builds a status without a message; the controller uses this with None as its starting
        /// state, which allows neither start nor stop.
        /// </summary>
        public VoiceRecordingState(VoiceRecordingStateValues stateValue) : base(PowerMessageId.VoiceRecStatus)
        {
            this.stateValue = stateValue;
            recordingId = 0;
            ableToStopRecording = stateValue == VoiceRecordingStateValues.Record;
            ableToStartRecording = stateValue == VoiceRecordingStateValues.Ready;
        }
  
        public VoiceRecordingStateValues StateValue
        {
            get { return stateValue; }
        }

        public bool AbleToStopRecording
        {
            get { return ableToStopRecording; }
        }

        public bool AbleToStartRecording
        {
            get { return ableToStartRecording; }
        }
        /// <summary>
        /// Same flag as AbleToStopRecording: a recording counts as active exactly while its state
        /// is Record.
        /// </summary>
        public bool Active
        {
            get { return ableToStopRecording; }
        }

        public int RecordingId
        {
            get { return recordingId; }
        }

        public override string ToString()
        {
            return string.Format("VoiceRecordingState {0}", stateValue);
        }
    }
}
