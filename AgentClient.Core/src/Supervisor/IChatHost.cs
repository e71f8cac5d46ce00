using AgentClient.Core.CustomEventArgs;
using AgentClient.Core.Enums;

namespace AgentClient.Core.Supervisor
{
    /// <summary>
    /// The controller a chat runs through: it hands on the chat messages that arrive and the
    /// reports of chats the server could not deliver, and names the channel to send on.
    /// </summary>
    public interface IChatHost
    {
        event GeneralMessageReceivedEvent GeneralMessageReceivedEventHandler;

        event ErrorC2CChatGeneralResponseEvent C2CChatGeneralResponseEventHandler;

        ChannelType SendingChannelType { get; }
    }
}
