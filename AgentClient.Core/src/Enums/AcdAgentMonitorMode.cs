/*
 * Monitor modes; All is 3, so the value 2 is unassigned.
 */
namespace AgentClient.Core.Enums
{
    public enum AcdAgentMonitorMode
    {
        Disabled = 0,
        TribalOnly = 1,
        All = 3,
    }
}
