using AgentClient.Core.Communication;

namespace AgentClient.Core.Supervisor.Messages
{
  /// <summary>
  /// Same payload as AgentConnectStart: only the monitored agent id.
  /// </summary>
  [PowerMessage(MessageId = PowerMessageId.AgentConnectStop)]
  public class AgentConnectStop : SupervisorMessageBase
  {
    public AgentConnectStop(int monitorAgentId)
      : base(PowerMessageId.AgentConnectStop, monitorAgentId)
    {
    }

    public AgentConnectStop(PowerHeader header, string data) : base(header, data)
    {
    }
  }
}
