/*
 * Monitoring switched off (0) or on (1).
 */
namespace AgentClient.Core.Supervisor.Messages;

public enum MonitoringState
{
    MonStateoff = 0,
    MonStateOn = 1
}
