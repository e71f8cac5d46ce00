/*
 * Agent ACD states numbered 0 to 5, with UMS processing set apart at 99.
 */
namespace AgentClient.Core.Enums
{
    public enum AcdStates
    {
        AgentIdle = 0,
        AgentFree = 1,
        AgentBusy = 2,
        AgentPause = 3,
        AgentBlending = 4,
        AgentBlendingForcedAfterPause = 5,
        AgentUmsProcessing = 99
    }
}
