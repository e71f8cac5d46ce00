using System;
using AgentClient.Core.Communication;
using AgentClient.Core.Enums;

namespace AgentClient.Core.Supervisor.Messages
{
  [PowerMessage(MessageId = PowerMessageId.C2CSyncDialerAgentState)]
  public class C2CSyncDialerAgentState : C2CMessageBase
  {
    private readonly AgentStateValue agentStateValue;
    private readonly DateTime timestamp;

    public C2CSyncDialerAgentState(int sendAgentId, int receiveAgentId,
      AgentStateValue agentStateValue,
      DateTime timestamp,
      ChannelType transferChannel)
      : base(PowerMessageId.C2CSyncDialerAgentState, sendAgentId, receiveAgentId, transferChannel)
    {
      this.agentStateValue = agentStateValue;
      this.timestamp = timestamp;
    }

    public C2CSyncDialerAgentState(PowerHeader header, string data) : base(header, data)
    {
      // Same layout as the ACD variant, but with the dialer's AgentStateValue. A missing timestamp
      // becomes DateTime.MinValue.
      var dataItems = new DataItems(Client2ClientData);
      agentStateValue = (AgentStateValue) dataItems[0].GetInt();
      timestamp = dataItems[1].GetDateTime(DateTime.MinValue);
    }

    public DateTime Timestamp
    {
      get { return timestamp; }
    }

    public AgentStateValue AgentStateValue
    {
      get { return agentStateValue; }
    }

    public override string Data
    {
      // The field order here must match the constructor that parses it: state value, separator,
      // timestamp.
      get { return $"{base.Data}{OutgoingMessage.Convert((int)agentStateValue)}{PowerMessage.S[1]}{OutgoingMessage.Convert(timestamp)}"; }
    }
  }
}
