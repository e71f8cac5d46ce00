using AgentClient.Core.Communication;
using AgentClient.Core.Enums;

namespace AgentClient.Core.Supervisor.Messages
{
  public class SetClientChannelRequest : OutgoingMessage
  {
    private readonly int agentId;
    private readonly ChannelType channelType;
    private readonly int targetAgentId;
    private readonly string transferKey;

    /// <summary>
    /// The payload always has four fields. The shorter constructors fill in a target of 0 and an
    /// empty key so the receiver sees the same layout.
    /// </summary>
    public SetClientChannelRequest(int agentId, ChannelType channelType, int targetAgentId, string transferKey)
      : base(PowerMessageId.SetClientChannelRequest)
    {
      this.agentId = agentId;
      this.channelType = channelType;
      this.targetAgentId = targetAgentId;
      this.transferKey = transferKey;
    }

    public SetClientChannelRequest(int agentId, ChannelType channelType, int targetAgentId)
      : base(PowerMessageId.SetClientChannelRequest)
    {
      this.agentId = agentId;
      this.channelType = channelType;
      this.targetAgentId = targetAgentId;
      transferKey = string.Empty;
    }

    public SetClientChannelRequest(int agentId, ChannelType channelType)
      : base(PowerMessageId.SetClientChannelRequest)
    {
      this.agentId = agentId;
      this.channelType = channelType;
      targetAgentId = 0;
      transferKey = string.Empty;
      // Only the form with no target agent is marked Interchangeable.
      Interchangeable = true;
    }

    public override string Data
    {
      get
      {
        // transferKey is last and is not escaped, so it must not contain the separator.
        return Convert(agentId) + PowerMessage.S[1] + Convert((int) channelType) + PowerMessage.S[1] +
               Convert(targetAgentId) + PowerMessage.S[1] + transferKey;
      }
    }
  }
}
