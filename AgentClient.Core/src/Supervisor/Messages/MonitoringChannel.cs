/*
 * Channel to monitor: Both is 0, Customer is 1, and Agent is 2.
 */
namespace AgentClient.Core.Supervisor.Messages;

/// <summary>
/// MonitoringChannel
/// </summary>
public enum MonitoringChannel
{
    Both = 0,
    Customer = 1,
    Agent = 2,
}
