using System;
using AgentClient.Core.Common;
using AgentClient.Core.CustomEventArgs;
using AgentClient.Core.Supervisor.Messages;

namespace AgentClient.Core.Supervisor
{
    /// <summary>
    /// One chat between this user (SenderInformation) and another agent or supervisor
    /// (BasicAgentInformation): it takes that partner's messages from the host and sends the
    /// user's.
    /// </summary>
    public class ChatController : ControllerBase, IDisposable
    {
        private readonly Agent agent;
        private readonly IChatHost host;

        public event GeneralMessageReceivedEvent MessageReceivedEventHandler;

        public event ErrorC2CChatGeneralResponseEvent MessageNotDeliverableEventhandler;

        public ChatController(Agent agent, IChatHost host, BasicAgentInformation partner)
        {
            this.agent = agent;
            this.host = host;
            BasicAgentInformation = partner;
            SenderInformation = new BasicAgentInformation(agent.AgentId, agent.Name, agent.Service, agent.UserType);
            host.GeneralMessageReceivedEventHandler += HandleChatReceived;
            host.C2CChatGeneralResponseEventHandler += HandleChatNotDelivered;
        }

        public BasicAgentInformation BasicAgentInformation { get; private set; }

        public BasicAgentInformation SenderInformation { get; private set; }

        public void SendChatMessage(string chatMessage)
        {
            agent.Send(new C2CChat(SenderInformation, BasicAgentInformation.AgentId, chatMessage, host.SendingChannelType));
        }

        private void HandleChatReceived(object sender, C2CChatEventArgs args)
        {
            if (args.MessageC2CChat.SendAgentId != BasicAgentInformation.AgentId) return;
            args.Handled = true;
            InvokeEventHandler(MessageReceivedEventHandler, args);
        }

        private void HandleChatNotDelivered(object sender, HandleC2CChatGeneralResponseEventArgs args)
        {
            if (args.AgentId == BasicAgentInformation.AgentId) InvokeEventHandler(MessageNotDeliverableEventhandler, args);
        }

        public void Dispose()
        {
            host.GeneralMessageReceivedEventHandler -= HandleChatReceived;
            host.C2CChatGeneralResponseEventHandler -= HandleChatNotDelivered;
        }
    }
}
