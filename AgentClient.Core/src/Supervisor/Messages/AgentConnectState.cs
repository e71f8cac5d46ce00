using AgentClient.Core.Communication;
using AgentClient.Core.Enums;

namespace AgentClient.Core.Supervisor.Messages
{
  [PowerMessage(MessageId = PowerMessageId.AgentConnectState)]
  public class AgentConnectState : PowerMessage
  {
    private readonly AgentConnectStateValues agentConnectStateValue;
    private readonly int agentId;

    /// <summary>
    /// This message is only parsed from incoming data. It has no Data override and is never built
    /// locally.
    /// </summary>
    public AgentConnectState(PowerHeader header, string data) : base(header)
    {
      var dataItems = new DataItems(data);
      agentConnectStateValue = (AgentConnectStateValues) dataItems[0].GetInt();
      agentId = dataItems[1].GetInt();
    }

    public int AgentId
    {
      get { return agentId; }
    }

    public AgentConnectStateValues AgentConnectStateValue
    {
      get { return agentConnectStateValue; }
    }
  }
}
