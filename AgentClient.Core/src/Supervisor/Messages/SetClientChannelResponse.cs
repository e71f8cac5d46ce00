using AgentClient.Core.Communication;
using AgentClient.Core.Enums;

namespace AgentClient.Core.Supervisor.Messages
{
  [PowerMessage(MessageId = PowerMessageId.SetClientChannelResponse)]
  public class SetClientChannelResponse : PowerMessage
  {
    private readonly ChannelType channelType;
    private readonly int agentId;
    private readonly ResponseCode responseCode;

    public SetClientChannelResponse(PowerHeader header, string data) : base(header)
    {
      var dataItems = new DataItems(data);
      channelType = (ChannelType) dataItems[0].GetInt();
      agentId = dataItems[1].GetInt();
      // A missing or unreadable code becomes -1. That value may match no named ResponseCode.
      responseCode = (ResponseCode)dataItems[2].GetInt(-1);
    }

    public int AgentId
    {
      get { return agentId; }
    }

    public ResponseCode ResponseCode
    {
      get { return responseCode; }
    }

    public ChannelType ChannelType
    {
      get { return channelType; }
    }
  }
}
