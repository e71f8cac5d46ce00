/*
 * Reports whether muting can currently be started or stopped.
 */
namespace AgentClient.Core.Common.MuteStates
{
    public interface IMuteState
    {
        bool AbleToStartMute { get; }
        bool AbleToStopMute { get; }
    }
}
