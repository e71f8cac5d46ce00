using AgentClient.Core.Communication;

namespace AgentClient.Core.Supervisor.Messages
{
  /// <summary>
  /// The base for messages whose whole payload is a single monitored agent id, stored at item 0.
  /// </summary>
  public abstract class SupervisorMessageBase : OutgoingMessage
  {
    private readonly int monitorAgentId;

    protected SupervisorMessageBase(PowerMessageId powerMessageId, int monitorAgentId) : base(powerMessageId)
    {
      this.monitorAgentId = monitorAgentId;
    }

    protected SupervisorMessageBase(PowerHeader header, string data) : base(header)
    {
      var dataItems = new DataItems(data);
      monitorAgentId = dataItems[0].GetInt();
    }

    public override string Data
    {
      // This does not prepend base.Data. The agent id is the entire payload.
      get { return Convert(monitorAgentId); }
    }
  }
}
