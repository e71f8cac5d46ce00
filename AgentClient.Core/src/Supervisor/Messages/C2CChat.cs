using AgentClient.Core.Communication;
using AgentClient.Core.Enums;

namespace AgentClient.Core.Supervisor.Messages
{
  [PowerMessage(MessageId = PowerMessageId.C2CChat)]
  public class C2CChat : C2CMessageBase
  {
    private readonly string chatMessage;
    private readonly BasicAgentInformation senderInformation;

    public BasicAgentInformation SenderInformation
    {
      get { return senderInformation; }
    }

    public string ChatMessage
    {
      get { return chatMessage; }
    }

    public C2CChat(PowerHeader header, string data) : base(header, data)
    {
      // The wire order is name, service, user type, message text. The message text comes last, so
      // it is the field that must match Data's join order exactly.
      var dataItems = new DataItems(Client2ClientData);
      string name = dataItems[0].GetString();
      int service = dataItems[1].GetInt();
      int userType = dataItems[2].GetInt();
      chatMessage = dataItems[3].GetString();
      // The sender id is taken from the C2C header rather than the payload, so it cannot disagree
      // with the routing.
      senderInformation = new BasicAgentInformation(SendAgentId, name, (Service) service, (UserType)userType);

      // Received chats get a handshake with a null callback so that code reading ResultHandshake
      // does not hit null.
      ResultHandshake = new AsyncResultHandshake(null); // Einfach um ResultHandshake nicht NULL sein zu lassen
    }

    public C2CChat(BasicAgentInformation senderInformation, int receiveAgentId, string chatMessage, ChannelType transferChannel)
      : base(PowerMessageId.C2CChat, senderInformation.AgentId, receiveAgentId, transferChannel)
    {
      this.chatMessage = chatMessage;
      this.senderInformation = senderInformation;
    }

    public override string Data
    {
      get
      {
        // A chat text containing the separator would split into extra items on the receiver. Only
        // dataItems[3] is read there, so any trailing part would be lost.
        return base.Data + string.Join(PowerMessage.S[1].ToString(), new[]
          {
            senderInformation.Name, OutgoingMessage.Convert((int) senderInformation.Service),
            OutgoingMessage.Convert((int) senderInformation.UserType), chatMessage
          });
      }
    }
  }
}
