/*
 * Monitoring modes; 1 to 3 have no member, so Silent starts at 4.
 */
namespace AgentClient.Core.Enums;

public enum MonitoringMode
{
    Disabled = 0,
    Silent = 4,
    AskForAudio = 5,
    AskForVideo = 6,
    AskForVideoAudio = 7
}
