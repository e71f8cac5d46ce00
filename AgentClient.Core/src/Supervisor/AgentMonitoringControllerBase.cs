using System;
using System.Drawing;
using System.IO;
using System.Threading.Tasks;
using AgentClient.Core.Common;
using AgentClient.Core.Communication;
using AgentClient.Core.CustomEventArgs;
using AgentClient.Core.Enums;
using AgentClient.Core.Supervisor.Messages;
using AgentClient.CrossCutting.Logger;
using ScreenRecording;

namespace AgentClient.Core.Supervisor
{
    /// <summary>
    /// The agent's side of supervisor monitoring: answers a supervisor who wants to connect (one at
    /// a time, only as far as the customer's monitoring setting permits), asks the agent where the
    /// supervisor's mode says so, tells the connected supervisor the agent's state and call,
    /// answers requests for the screen picture and passes on chats.
    /// </summary>
    public abstract class AgentMonitoringControllerBase : ControllerBase, IChatHost, IDisposable
    {
        private readonly Agent agent;
        private int connectedSupervisorId;

        public event OpenNewC2CChatWindowEvent OpenNewChatWindow;

        public event MonitoringRequestReceivedEvent MonitoringRequest;

        public event GeneralMessageReceivedEvent GeneralMessageReceivedEventHandler;

        public event ErrorC2CChatGeneralResponseEvent C2CChatGeneralResponseEventHandler;

        protected AgentMonitoringControllerBase(SupervisorMonitoringSetting supervisorMonitoringSetting, Agent agent)
        {
            SupervisorMonitoringSetting = supervisorMonitoringSetting;
            this.agent = agent;
            agent.RegisterMessageHandler(PowerMessageId.C2CConnectAgent, HandleConnectAgent);
            agent.RegisterMessageHandler(PowerMessageId.C2CDisconnectAgent, HandleDisconnectAgent);
            agent.RegisterMessageHandler(PowerMessageId.C2CVideoMonitoringRequest, HandleVideoMonitoringRequest);
            agent.RegisterMessageHandler(PowerMessageId.C2CVideoTransferReceived, HandleVideoTransferReceived);
            agent.RegisterMessageHandler(PowerMessageId.C2CChat, HandleChat);
        }

        public SupervisorMonitoringSetting SupervisorMonitoringSetting { get; set; }

        public ChannelType SendingChannelType { get; private set; } = ChannelType.Live;

        public ChatController CreateChatController(C2CChatEventArgs args)
        {
            return new ChatController(agent, this, args.MessageC2CChat.SenderInformation);
        }

        private bool MonitoringPermitted => SupervisorMonitoringSetting != null && SupervisorMonitoringSetting.Permitted;

        private void HandleConnectAgent(object sender, PowerMessage message)
        {
            var connect = (C2CConnectAgent)message;
            try
            {
                if (!MonitoringPermitted)
                {
                    agent.Send(new C2CMonitoringBlocked(agent.AgentId, connect.SendAgentId, SendingChannelType));
                    return;
                }
                if (connectedSupervisorId != 0 && connectedSupervisorId != connect.SendAgentId)
                {
                    agent.Send(new C2CAcceptSupervisor(agent.AgentId, connect.SendAgentId, C2CConnectResponse.AlreadyConnected, SendingChannelType));
                    return;
                }
                connectedSupervisorId = connect.SendAgentId;
                agent.Send(new C2CAcceptSupervisor(agent.AgentId, connect.SendAgentId, C2CConnectResponse.Positive, SendingChannelType));
                SyncSupervisor();
                if (connect.MonitoringMode == MonitoringMode.AskForAudio)
                    InvokeEventHandler(MonitoringRequest, new BoolEventArgs(false));
                else if (connect.MonitoringMode == MonitoringMode.AskForVideo || connect.MonitoringMode == MonitoringMode.AskForVideoAudio)
                    InvokeEventHandler(MonitoringRequest, new BoolEventArgs(true));
            }
            catch (Exception exception)
            {
                Logger.ErrorException(exception);
            }
        }

        /// <summary>
        /// Tells a newly connected supervisor the agent's current state and call.
        /// </summary>
        protected abstract void SyncSupervisor();

        /// <summary>
        /// Sends the message made for the connected supervisor's id; nothing while none is connected.
        /// </summary>
        protected void SendToSupervisor(Func<int, OutgoingMessage> message)
        {
            var supervisorId = connectedSupervisorId;
            if (supervisorId != 0) agent.Send(message(supervisorId));
        }

        private void HandleDisconnectAgent(object sender, PowerMessage message)
        {
            if (((C2CDisconnectAgent)message).SendAgentId == connectedSupervisorId) connectedSupervisorId = 0;
        }

        private void HandleVideoMonitoringRequest(object sender, PowerMessage message)
        {
            var request = (C2CVideoMonitoringRequest)message;
            var state = MonitoringPermitted ? VideoMonitoringState.Confirmed : VideoMonitoringState.Blocked;
            agent.Send(new C2CVideoMonitoringResponse(agent.AgentId, request.SendAgentId, state, SendingChannelType));
        }

        /// <summary>
        /// The connected supervisor's acknowledgement (of the confirmation or of a picture) asks for
        /// the next screen picture unless it pauses the transfer; it goes after 1/rate seconds.
        /// </summary>
        private void HandleVideoTransferReceived(object sender, PowerMessage message)
        {
            var received = (C2CVideoTransferReceived)message;
            if (received.PauseImageTransfer || !MonitoringPermitted || received.SendAgentId != connectedSupervisorId) return;
            Task.Delay(1000 / Math.Max(1, received.ImageTransferRate)).ContinueWith(t => SendScreenPicture(received.SendAgentId));
        }

        /// <summary>
        /// Takes the screen as the customer's screenshot mode allows it and sends it to the supervisor.
        /// </summary>
        private void SendScreenPicture(int supervisorId)
        {
            try
            {
                var file = Path.GetTempFileName();
                new SimpleScreenshotCreator(SupervisorMonitoringSetting).CaptureApplication(file);
                using (var picture = new Bitmap(file))
                    agent.Send(new C2CVideoTransfer(agent.AgentId, supervisorId, new Bitmap(picture), SendingChannelType));
                File.Delete(file);
            }
            catch (Exception exception)
            {
                Logger.ErrorException(exception);
            }
        }

        /// <summary>
        /// An open chat with the sender takes the message (it sets Handled); otherwise a new chat
        /// window is asked for.
        /// </summary>
        private void HandleChat(object sender, PowerMessage message)
        {
            var args = new C2CChatEventArgs((C2CChat)message);
            GeneralMessageReceivedEventHandler?.Invoke(this, args);
            if (!args.Handled) InvokeEventHandler(OpenNewChatWindow, args);
        }

        public virtual void Dispose()
        {
            agent.DeregisterMessageHandler(PowerMessageId.C2CConnectAgent, HandleConnectAgent);
            agent.DeregisterMessageHandler(PowerMessageId.C2CDisconnectAgent, HandleDisconnectAgent);
            agent.DeregisterMessageHandler(PowerMessageId.C2CVideoMonitoringRequest, HandleVideoMonitoringRequest);
            agent.DeregisterMessageHandler(PowerMessageId.C2CVideoTransferReceived, HandleVideoTransferReceived);
            agent.DeregisterMessageHandler(PowerMessageId.C2CChat, HandleChat);
        }
    }
}
