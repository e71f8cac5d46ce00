namespace AgentClient.Core.VoiceRecording
{
    /// <summary>
    /// Where VoiceRecordingController sends its requests: starting and stopping the recording of
    /// a theme and naming the recording.
    /// </summary>
    public interface IVoiceRecordingProxy
    {
        void StartVoiceRecording(int themeId);

        void StopVoiceRecording(ThemeVoiceRecordingState theme);

        void StoreRecordingSubject(string subject);
    }
}
