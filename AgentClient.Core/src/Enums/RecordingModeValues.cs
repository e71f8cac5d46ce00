/*
 * Recording mode: none, manual, or automatic, numbered 0 to 2.
 */
namespace AgentClient.Core.Enums;

public enum RecordingModeValues
{
    None,
    Manually,
    Automatic
}
