/*
 * Monitoring states 0 to 3; MAX equals 4, the count of real states.
 */
namespace AgentClient.Core.Enums
{
    public enum AcdMonitoringStateValues
    {
        Offline = 0,
        Standby = 1,
        Monitoring = 2,
        Blocked = 3,
        MAX = 4,
    }
}
