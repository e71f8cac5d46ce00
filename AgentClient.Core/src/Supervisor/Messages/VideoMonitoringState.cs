/*
 * Video monitoring state: unknown, blocked, or confirmed, numbered 0 to 2.
 */
namespace AgentClient.Core.Supervisor.Messages;

public enum VideoMonitoringState
{
    Unknown,
    Blocked,
    Confirmed
}
