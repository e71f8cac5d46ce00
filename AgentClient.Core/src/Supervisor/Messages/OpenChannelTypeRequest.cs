using AgentClient.Core.Communication;
using AgentClient.Core.Enums;

namespace AgentClient.Core.Supervisor.Messages
{
  [PowerMessage(MessageId = PowerMessageId.OpenChannelTypeRequest)]
  public class OpenChannelTypeRequest : PowerMessage
  {
    private readonly int requestingAgentId;
    private readonly ChannelType channelType;
    private readonly int requestedAgentId;
    private readonly string transferKey;

    /// <summary>
    /// Items are read in the order requesting agent, channel type, requested agent, transfer key.
    /// Reordering any of them changes what each id means.
    /// </summary>
    public OpenChannelTypeRequest(PowerHeader header, string data) : base(header)
    {
      var dataItems = new DataItems(data);
      requestingAgentId = dataItems[0].GetInt();
      channelType = (ChannelType) dataItems[1].GetInt();
      requestedAgentId = dataItems[2].GetInt();

      // The key is the last item and is read as a string. It may be empty.
      transferKey = dataItems[3].GetString();
    }

    public string TransferKey
    {
      get { return transferKey; }
    }

    public ChannelType ChannelType
    {
      get { return channelType; }
    }

    public int RequestingAgentId
    {
      get { return requestingAgentId; }
    }

    public int RequestedAgentId
    {
      get { return requestedAgentId; }
    }
  }
}
