using AgentClient.Core.Communication;

namespace AgentClient.Core.Supervisor.Messages
{
  /// <summary>
  /// The payload is only the monitored agent id, which the base class writes.
  /// </summary>
  [PowerMessage(MessageId = PowerMessageId.AgentConnectStart)]
  public class AgentConnectStart : SupervisorMessageBase
  {
    public AgentConnectStart(int monitorAgentId)
      : base(PowerMessageId.AgentConnectStart, monitorAgentId)
    {
    }

    public AgentConnectStart(PowerHeader header, string data) : base(header, data)
    {
    }
  }
}
