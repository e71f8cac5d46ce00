using AgentClient.Core.Communication;
using AgentClient.Core.Enums;

namespace AgentClient.Core.Supervisor.Messages
{
  [PowerMessage(MessageId = PowerMessageId.MonitoringStart)]
  public class MonitoringStart : OutgoingMessage
  {
    private readonly int monitorAgentId;
    private readonly MonitoringChannel monitoringChannel;

    /// <summary>
    /// Payload order is agent id, separator, channel as an int. The parsing constructor reads it in
    /// the same order.
    /// </summary>
    public MonitoringStart(int monitorAgentId, MonitoringChannel monitoringChannel)
      : base(PowerMessageId.MonitoringStart)
    {
      this.monitorAgentId = monitorAgentId;
      this.monitoringChannel = monitoringChannel;
    }

    public MonitoringStart(PowerHeader header, string data) : base(header)
    {
      var dataItems = new DataItems(data);
      monitorAgentId = dataItems[0].GetInt();
      monitoringChannel = (MonitoringChannel) dataItems[1].GetInt();
    }

    public MonitoringChannel MonitoringChannel1
    {
      get { return monitoringChannel; }
    }

    public override string Data
    {
      get { return Convert(monitorAgentId) + PowerMessage.S[1] + Convert((int) monitoringChannel); }
    }
  }
}
