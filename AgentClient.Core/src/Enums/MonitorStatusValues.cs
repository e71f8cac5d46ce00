/*
 * Monitoring data command: stop (0), start (1), or leave unchanged (-1).
 */
namespace AgentClient.Core.Enums;

public enum MonitorStatusValues
{
    Unchanged = -1,
    StopData = 0,
    StartData = 1
}
