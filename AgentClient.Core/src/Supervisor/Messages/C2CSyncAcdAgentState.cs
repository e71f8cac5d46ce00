using System;
using AgentClient.Core.Communication;
using AgentClient.Core.Enums;

namespace AgentClient.Core.Supervisor.Messages
{
  [PowerMessage(MessageId = PowerMessageId.C2CSyncAcdExtAgentState)]
  public class C2CSyncAcdAgentState : C2CMessageBase
  {
    private readonly SimplifiedAgentStateValues simplifiedAgentStateValues;
    private readonly DateTime timestamp;

    public C2CSyncAcdAgentState(int sendAgentId, int receiveAgentId,
      SimplifiedAgentStateValues simplifiedAgentStateValues,
      DateTime timestamp,
      ChannelType transferChannel) : base(PowerMessageId.C2CSyncAcdExtAgentState, sendAgentId, receiveAgentId,
      transferChannel)
    {
      this.simplifiedAgentStateValues = simplifiedAgentStateValues;
      this.timestamp = timestamp;
    }

    public C2CSyncAcdAgentState(PowerHeader header, string data) : base(header, data)
    {
      // Fields are read by position in the order Data writes them: state value first, timestamp
      // second. A missing or unreadable timestamp falls back to DateTime.MinValue.
      var dataItems = new DataItems(Client2ClientData);
      simplifiedAgentStateValues = (SimplifiedAgentStateValues) dataItems[0].GetInt();
      timestamp = dataItems[1].GetDateTime(DateTime.MinValue);
    }

    public SimplifiedAgentStateValues SimplifiedAgentStateValues
    {
      get { return simplifiedAgentStateValues; }
    }

    public override string Data
    {
      get
      {
        // The enum travels as its integer value, so renumbering SimplifiedAgentStateValues changes
        // what the other client decodes. PowerMessage.S[1] separates the two fields.
        return $"{base.Data}{OutgoingMessage.Convert((int) simplifiedAgentStateValues)}{PowerMessage.S[1]}{OutgoingMessage.Convert(timestamp)}";
      }
    }
  }
}
