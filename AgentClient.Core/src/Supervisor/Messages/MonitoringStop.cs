using AgentClient.Core.Communication;

namespace AgentClient.Core.Supervisor.Messages
{
  [PowerMessage(MessageId = PowerMessageId.MonitoringStop)]
  public class MonitoringStop : SupervisorMessageBase
  {
    /// <summary>
    /// The payload is only the agent id. Stopping needs no channel, unlike MonitoringStart.
    /// </summary>
    public MonitoringStop(int monitorAgentId)
      : base(PowerMessageId.MonitoringStop, monitorAgentId)
    {
    }

    public MonitoringStop(PowerHeader header, string data) : base(header, data)
    {
    }
  }
}
