/*
 * Reports a voice recording state to event handlers as one VoiceRecordingState value, fixed at
 * construction and exposed through a read-only property.
 */
using System;

namespace AgentClient.Core.CustomEventArgs
{
    using AgentClient.Core.VoiceRecording;

    public class VoiceRecordingStateEventArgs : EventArgs
    {
        private readonly VoiceRecordingState voiceRecordingState;
        public VoiceRecordingStateEventArgs(VoiceRecordingState voiceRecordingState)
        {
            this.voiceRecordingState = voiceRecordingState;
        }

        public VoiceRecordingState VoiceRecordingState
        {
            get
            {
                return this.voiceRecordingState;
            }
        }
    }
}
