/*
 * Read-only switches for the call features junking, mute, UMS, voice recording, transfer,
 * conference, hold and inquiry.
 */
namespace AgentClient.Core.Acd.ConfigData
{
    public interface IAcdCallFeatures
    {
        bool CallJunking { get; }
        bool MuteFeatured { get; }
        bool UmsFeatured { get; }
        bool VoiceRecording { get; }
        bool Transfering { get; }
        bool Conferencing { get; }
        bool PutOnHold { get; }
        bool Inquiry { get; }
    }
}
