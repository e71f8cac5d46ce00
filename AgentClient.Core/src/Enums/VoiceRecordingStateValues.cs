/*
 * Recording state: None is -1, then Ready, Record and Recorded from 0 to 2.
 */
namespace AgentClient.Core.Enums;

public enum VoiceRecordingStateValues
{
    None = -1,
    Ready = 0,
    Record = 1,
    Recorded = 2
}
