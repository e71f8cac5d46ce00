/*
 * Read-only settings for the group identified by GroupId. They cover call and contact reasons and
 * whether they are forced, recording options and UMS permissions. They also cover user data with
 * its regular expression, EMS auto start, chat deferral and call info.
 */
using AgentClient.Core.VoiceRecording;

namespace AgentClient.Core.Acd.ConfigData
{
    public interface IGroupFeatures
    {
        bool CallReasonsEnabled { get; }
        AcdUmsPermissions AcdUmsPermissions { get; }
        VoiceRecodingSetting VoiceRecordingSetting { get; }
        bool ForceCallReasonInWrapUp { get; }
        bool HideAutomaticRecordings {get;}
        bool CallReasonsAvailable { get; }
        int FreeTxtInputForRecordingSubject { get; }
        string ShowOutboundCallNumber { get; }
        bool ForcedContactReasonForFinishNonVoice { get; }
        bool ForcedContactReasonForSendNonVoice { get; }
        bool AllowUserData { get; }
        string UserDataRegEx { get; }
        bool AutoEmsStart { get; }
        bool AllowChatDefer { get; }
        int GroupId { get; }
        bool EnableCallInfo { get; }
        CallReasonCustody CallReasons { get; }
    }
}
