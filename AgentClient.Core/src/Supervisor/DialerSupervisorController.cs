/*
 * Keeps a supervisor's view of one dialer agent up to date and sends the supervisor's monitoring
 * and talk commands. Registered message handlers store the last dialer agent state, the latest
 * ChangeState, the monitoring state and a first-call flag. After each change they call
 * RefreshAbleToPropertyValues to recompute the AbleTo* flags, then raise value and connection
 * events. Public actions such as StartMonitoring, TalkToAgent, LoginService and HangUpAgent send
 * messages through SupervisorAgent. The sending channel starts as Live and switches to Transfer
 * only after an Ok SetClientChannelResponse for a Transfer request. It drops back to Live on a
 * failed response or when the transfer socket closes.
 */
namespace AgentClient.Core.Supervisor
{
    #region using

    using System;

    using AgentClient.Core.Communication;
    using AgentClient.Core.Dialer;
    using AgentClient.Core.Dialer.AgentStates;
    using AgentClient.Core.Enums;
    using AgentClient.Core.Softphone;
    using AgentClient.Core.Supervisor.Messages;
    using AgentClient.CrossCutting.Logger;

    #endregion

    public class DialerSupervisorController : SupervisorControllerBase
    {
        /// <summary>
        /// Last agent state taken from C2CSyncDialerAgentState. It starts as Offline and goes back
        /// to Offline in ResetFirstCallAndAgentState. The pause, rework and connected rules in this
        /// class read it.
        /// </summary>
        private AgentStateValue lastDialerAgentState;

        /// <summary>
        /// True while the first state change seen for the connected agent was Offline to Connected,
        /// and also right after construction or a reset. StartMonitoring sends nothing while it is
        /// true, and C2CConnectAgent carries it to the agent.
        /// </summary>
        private bool firstCall;

        /// <summary>
        /// Latest ChangeState. Its Value decides whether login, monitoring and chat are possible in
        /// RefreshAbleToPropertyValues.
        /// </summary>
        private ChangeState changeState = ChangeState.DefaultOffline;

        /// <summary>
        /// Monitoring state from the last MonitoringState message. Channel switching and monitoring
        /// stop depend on it being MonStateOn.
        /// </summary>
        private MonitoringState monitoringState = MonitoringState.MonStateoff;

        /// <summary>
        /// Handlers are registered first, and then the agent's CurrentState is applied, so the
        /// AbleTo flags are correct before any message arrives.
        /// </summary>
        internal DialerSupervisorController(DialerSupervisor supervisorAgent)
            : base(supervisorAgent)
        {
            this.lastDialerAgentState = AgentStateValue.Offline;
            this.firstCall = true;

            // register callback functions
            supervisorAgent.RegisterMessageHandler(
                PowerMessageId.SetClientChannelResponse, 
                this.HandleSetChannelResponse);
            supervisorAgent.RegisterMessageHandler(
                PowerMessageId.C2CSyncDialerAgentState, 
                this.HandleDialerSyncAgentState);
            supervisorAgent.RegisterMessageHandler(
                PowerMessageId.ChangeState, 
                this.HandleChangeState);
            supervisorAgent.RegisterMessageHandler(
                PowerMessageId.MonitoringState, 
                this.HandleMonitoringState);
            supervisorAgent.RegisterMessageHandler(
                PowerMessageId.C2CMonitoringBlocked, 
                this.HandleMonitoringBlocked);

            supervisorAgent.TransferSocketClosed += this.HandleTransferSocketClosed; 

            // Goes through the typed overload, which skips the refresh when the state equals the
            // stored one.
            this.HandleChangeState(supervisorAgent.CurrentState);

            // Sending uses the Live channel until a Transfer channel is granted in
            // HandleSetChannelResponse.
            this.SendingChannelType = ChannelType.Live;
        }

        /// <summary>
        /// Removes the same handler pairs the constructor added. It also unregisters the softphone
        /// user if one is registered.
        /// </summary>
        ~DialerSupervisorController()
        {
            this.SupervisorAgent.DeregisterMessageHandler(
                PowerMessageId.SetClientChannelResponse, 
                this.HandleSetChannelResponse);
            this.SupervisorAgent.DeregisterMessageHandler(
                PowerMessageId.C2CSyncDialerAgentState, 
                this.HandleDialerSyncAgentState);
            this.SupervisorAgent.DeregisterMessageHandler(
                PowerMessageId.ChangeState, 
                this.HandleChangeState);
            this.SupervisorAgent.DeregisterMessageHandler(
                PowerMessageId.MonitoringState, 
                this.HandleMonitoringState);
            this.SupervisorAgent.DeregisterMessageHandler(
                PowerMessageId.C2CMonitoringBlocked, 
                this.HandleMonitoringBlocked);

            this.SupervisorAgent.TransferSocketClosed -= this.HandleTransferSocketClosed;
            
            if (this.SoftphoneController != null && this.SoftphoneController.IsRegistered)
            {
                this.SoftphoneController.UnregisterUser();
            }
        }

        /// <summary>
        /// The stored monitoring state and the ability flags are updated even when no agent is
        /// connected. The displayed audio connection changes only when an agent is connected. A
        /// monitoring value other than on or off leaves the display as it was, but the connection
        /// event is still raised. A failed cast or any other exception is logged and not rethrown.
        /// </summary>
        private void HandleMonitoringState(object sender, PowerMessage message)
        {
            try
            {
                Logger.Debug("DialerSupervisorController.HandleMonitoringState");
                var monitoringMessage = (ChangeMonitoringState)message;
                this.monitoringState = monitoringMessage.MonitoringState;
                this.RefreshAbleToPropertyValues();
                this.InvokeValueChanged();
                
                if (this.CurrentConnectedAgent == null)
                {
                    return;
                }

                switch (this.monitoringState)
                {
                    case MonitoringState.MonStateoff:
                        Logger.Debug("DialerSupervisorController.HandleMonitoringState, Monitoring off");
                        this.SupervisorAgentConnectionChangedEventArgs.DisplayedSupervisorAudioConnection =
                            DisplayedSupervisorAudioConnection.Disconnected;
                        break;
                    case MonitoringState.MonStateOn:
                        Logger.Debug("DialerSupervisorController.HandleMonitoringState, Monitoring on");
                        this.SupervisorAgentConnectionChangedEventArgs.DisplayedSupervisorAudioConnection =
                            DisplayedSupervisorAudioConnection.Connected;
                        break;
                }

                this.InvokeAgentConnectionChanged();
            }
            catch (Exception ex)
            {
                Logger.ErrorException(ex);
            }
        }

        /// <summary>
        /// Shows the audio connection as Rejected. If monitoring is currently on, it also sends a
        /// monitoring stop for the connected agent.
        /// </summary>
        private void HandleMonitoringBlocked(object sender, PowerMessage message)
        {
            try
            {
                Logger.Debug("DialerSupervisorController.HandleMonitoringBlocked");
                this.SupervisorAgentConnectionChangedEventArgs.DisplayedSupervisorAudioConnection =
                    DisplayedSupervisorAudioConnection.Rejected;
                this.InvokeAgentConnectionChanged();

                if (this.monitoringState == MonitoringState.MonStateOn)
                {
                    this.SendMonitoringStopMessage();
                }
            }
            catch (Exception ex)
            {
                Logger.ErrorException(ex);
            }
        }
        
        /// <summary>
        /// Applies the new state first. Any value other than Online then resets all four displayed
        /// connections to Nothing and raises one connection event.
        /// </summary>
        private void HandleChangeState(object sender, PowerMessage message)
        {
            try
            {
                Logger.Debug("DialerSupervisorController.HandleChangeState");
                var state = (ChangeState)message;
                this.HandleChangeState(state);
                
                if (state.Value == AgentStateValue.Online)
                {
                    return;
                }

                this.SupervisorAgentConnectionChangedEventArgs.DisplayedSupervisorC2CConnection =
                    DisplayedSupervisorC2CConnection.Nothing;
                this.SupervisorAgentConnectionChangedEventArgs.DisplayedSupervisorAudioConnection =
                    DisplayedSupervisorAudioConnection.Nothing;
                this.SupervisorAgentConnectionChangedEventArgs.DisplayedSupervisorVideoConnection =
                    DisplayedSupervisorVideoConnection.Nothing;
                this.SupervisorAgentConnectionChangedEventArgs.DisplayedAgentSupervisorConnection =
                    DisplayedAgentSupervisorConnection.Nothing;

                this.InvokeAgentConnectionChanged();
            }
            catch (Exception ex)
            {
                Logger.ErrorException(ex);
            }
        }

        /// <summary>
        /// An equal state returns early, so repeated identical states cause no refresh and no value
        /// event.
        /// </summary>
        private void HandleChangeState(ChangeState changeState)
        {
            try
            {
                if (this.changeState == changeState)
                {
                    return;
                }

                Logger.Debug("SupervisorController.HandleChangeState {0}", changeState);

                this.changeState = changeState;
                this.RefreshAbleToPropertyValues();
                this.InvokeValueChanged();
            }
            catch (Exception ex)
            {
                Logger.ErrorException(ex);
            }

        }

        /// <summary>
        /// Does nothing when no agent is connected or when the state has not changed.
        /// </summary>
        private void HandleDialerSyncAgentState(object sender, PowerMessage message)
        {
            try
            {
                Logger.Debug("DialerSupervisorController.HandleDialerSyncAgentState");
                var agentStateMessage = (C2CSyncDialerAgentState)message;

                if (this.CurrentConnectedAgent == null)
                {
                    return;
                }

                if (this.lastDialerAgentState == agentStateMessage.AgentStateValue)
                {
                    return;
                }

                // Supervisor connects to an agent during state offline or connected.
                // This can not be detected till the first state change. If the first state change
                // is to rework state no state change to connected sends to supervisor
                if (this.lastDialerAgentState == AgentStateValue.Offline &&
                    agentStateMessage.AgentStateValue == AgentStateValue.Connected)
                {
                    this.firstCall = true;
                }
                else
                {
                    this.firstCall = false;
                }

                this.lastDialerAgentState = agentStateMessage.AgentStateValue;
                this.InvokeAgentStateChanged(this.lastDialerAgentState);
                this.InvokeFirstCallStatusChanged(this.firstCall);

                // For example, moving to Pause while the agent-connect state is on sends
                // AgentConnectStop. Moving to Rework fails this test and falls through to the next
                // branch, which shows NoCall and stops monitoring if it is on.
                if (this.lastDialerAgentState != AgentStateValue.Rework &&
                    this.AgentConnectStateValue == AgentConnectStateValues.AgentConnectStateOn)
                {
                    // Agent is still connected although he left the rework state, disconnecting him
                    this.SupervisorAgent.Send(new AgentConnectStop(this.CurrentConnectedAgent.AgentId));
                }
                else if (this.lastDialerAgentState != AgentStateValue.Connected)
                {
                    // No telephone call ongoing
                    this.SupervisorAgentConnectionChangedEventArgs.DisplayedSupervisorAudioConnection =
                        DisplayedSupervisorAudioConnection.NoCall;
                    this.InvokeAgentConnectionChanged();
                    
                    if (this.monitoringState == MonitoringState.MonStateOn)
                    {
                        this.SendMonitoringStopMessage();
                    }
                }
                
                // Pause while video is Confirmed suspends screen transmission.
                // EstablishVideoMonitoringState also refuses to start video in Pause.
                if (this.lastDialerAgentState == AgentStateValue.Pause &&
                    this.VideoMonitoringState == VideoMonitoringState.Confirmed)
                {
                    // Suspend video monitoring if the agent went to pause while video monitoring is activated
                    this.PauseScreenTransmission();
                }

                this.RefreshAbleToPropertyValues();
                this.InvokeValueChanged();
            }
            catch (Exception ex)
            {
                Logger.ErrorException(ex);
            }
        }
        
        /// <summary>
        /// Passes through SupervisorAgent's mode. It is the value sent in C2CConnectAgent.
        /// </summary>
        protected virtual MonitoringMode MonitoringMode
        {
            get { return this.SupervisorAgent.MonitoringMode; }
        }

        /// <summary>
        /// Returns without sending while firstCall is true. Otherwise it sends MonitoringStart with
        /// the current channel and shows Connecting. The display stays Connecting until a
        /// MonitoringState message sets it to Connected or Disconnected.
        /// </summary>
        public override void StartMonitoring()
        {
             try
            {
                Logger.Debug("DialerSupervisorController.StartMonitoring");

                if (this.firstCall)
                {
                    return;
                }

                this.SupervisorAgent.Send(new MonitoringStart(this.CurrentConnectedAgent.AgentId, this.MonitoringChannel));
                this.SupervisorAgentConnectionChangedEventArgs.DisplayedSupervisorAudioConnection =
                    DisplayedSupervisorAudioConnection.Connecting;
                this.InvokeAgentConnectionChanged();
            }
            catch (Exception ex)
            {
                Logger.ErrorException(ex);
            }
        }

        /// <summary>
        /// Only replies to a Transfer channel request matter. On Ok, the socket is prepared for C2C
        /// messages, later sends use Transfer, and TransferChannelActive is set. Any other response
        /// code reverts to Live and closes the transfer socket.
        /// </summary>
        private void HandleSetChannelResponse(object sender, PowerMessage message)
        {
            var setChannelResponse = (SetClientChannelResponse)message;

            if (setChannelResponse.ChannelType != ChannelType.Transfer)
            {
                return;
            }

            if (setChannelResponse.ResponseCode == ResponseCode.Ok)
            {
                this.SupervisorAgent.PrepareSocketForC2CCommunication();
                this.SendingChannelType = ChannelType.Transfer;

                // Tell the agent that the transfer channel is open
                this.SupervisorAgent.TransferChannelActive = true;
            }
            else
            {
                this.SendingChannelType = ChannelType.Live;
                this.SupervisorAgent.CloseTransferSocket();
            }
        }

        /// <summary>
        /// While the agent is in Pause, the base call is skipped, so video monitoring is not
        /// established.
        /// </summary>
        public override void EstablishVideoMonitoringState()
        {
            Logger.Debug("DialerSupervisorController.EstablishVideoMonitoringState");
            if (this.lastDialerAgentState != AgentStateValue.Pause)
            {
                base.EstablishVideoMonitoringState();
            }
        }

        /// <summary>
        /// Any close of the transfer socket makes later sends use Live again.
        /// </summary>
        private void HandleTransferSocketClosed(object sender, EventArgs e)
        {
            this.SendingChannelType = ChannelType.Live;
        }
        
        /// <summary>
        /// Restores the values the constructor sets for the agent state and firstCall.
        /// </summary>
        protected override void ResetFirstCallAndAgentState()
        {
            Logger.Debug("DialerSupervisorController.ResetFirstCallAndAgentState");
            this.lastDialerAgentState = AgentStateValue.Offline;
            this.firstCall = true;
            this.InvokeFirstCallStatusChanged(false);
        }

        protected override void SendMonitoringStopMessage()
        {
            Logger.Debug("DialerSupervisorController.SendMonitoringStopMessage");
            this.SupervisorAgent.Send(new MonitoringStop(this.CurrentConnectedAgent.AgentId));
        }

        /// <summary>
        /// Worked case: a changeState value of Online, an OnlineReady state and no C2C connection
        /// give AbleToMonitorAgent and AbleToStartMonitoring true. AbleToStopMonitoring is then
        /// false, which makes screen transfer and agent talk false. A changeState value of Pause
        /// with OnlineReady allows only login service and chat. Channel changes also need
        /// monitoring on. For example, with monitoring on, the Agent channel and the agent
        /// Connected, AbleToChangeActivateCustomerChannel and AbleToChangeDeactivateAgentChannel
        /// are true.
        /// </summary>
        protected override void RefreshAbleToPropertyValues()
        {
            try
            {
                bool supUserStateReady = this.OnlineState == AgentOnlineStates.OnlineReady;

                this.AbleToLoginService = this.changeState.Value == AgentStateValue.Pause && supUserStateReady;

                this.AbleToMonitorAgent = this.changeState.Value == AgentStateValue.Online && supUserStateReady;
                this.AbleToChat = this.changeState.Value == AgentStateValue.Pause || this.AbleToMonitorAgent;

                this.AbleToStartMonitoring = (this.AbleToMonitorAgent && !this.C2CAgentSupervisorConnection);
                this.AbleToStopMonitoring = (this.AbleToMonitorAgent && this.C2CAgentSupervisorConnection);
                this.AbleToStartScreenTransfer = this.AbleToStopMonitoring &&
                                                 this.VideoMonitoringState != Messages.VideoMonitoringState.Confirmed;
                this.AbleToStopScreenTransfer = !this.AbleToStartScreenTransfer &&
                                                this.VideoMonitoringState == Messages.VideoMonitoringState.Confirmed;

                this.AbleToChangeActivateAgentChannel = this.AbleToMonitorAgent &&
                           this.monitoringState == MonitoringState.MonStateOn &&
                           this.MonitoringChannel == MonitoringChannel.Customer &&
                           this.lastDialerAgentState == AgentStateValue.Connected;

                this.AbleToChangeDeactivateAgentChannel = this.monitoringState == MonitoringState.MonStateOn &&
                                                          !this.AbleToChangeActivateAgentChannel &&
                                                          this.MonitoringChannel != MonitoringChannel.Customer;

                this.AbleToChangeActivateCustomerChannel = this.AbleToMonitorAgent &&
                                                        this.monitoringState == MonitoringState.MonStateOn &&
                                                        this.MonitoringChannel == MonitoringChannel.Agent &&
                                                        this.lastDialerAgentState == AgentStateValue.Connected;

                this.AbleToChangeDeactivateCustomerChannel = this.monitoringState == MonitoringState.MonStateOn &&
                                                             !this.AbleToChangeActivateCustomerChannel &&
                                                             this.MonitoringChannel != MonitoringChannel.Agent;
                
                this.AbleToStartAgentTalk = this.AbleToStopMonitoring &&
                                            !this.SupervisorAgentTalk &&
                                            this.lastDialerAgentState == AgentStateValue.Rework;

                this.AbleToStopAgentTalk = this.AbleToStopMonitoring &&
                                           this.SupervisorAgentTalk &&
                                           this.lastDialerAgentState == AgentStateValue.Rework &&
                                            this.AgentConnectStateValue == AgentConnectStateValues.AgentConnectStateOn;
            }
            catch (Exception ex)
            {
                Logger.ErrorException(ex);
            }
        }

        /// <summary>
        /// Opens the transfer channel before sending. The current SendingChannelType is used both
        /// as the send channel and inside the message.
        /// </summary>
        protected override void SendC2CConnectAgentMessage()
        {
            Logger.Debug("DialerSupervisorController.SendC2CConnectAgentMessage");
            this.SupervisorAgent.OpenTransferChannel();
            this.SupervisorAgent.Send(
                new C2CConnectAgent(
                    this.SupervisorAgent.AgentId,
                    this.CurrentConnectedAgent.AgentId,
                    this.MonitoringMode,
                    this.SupervisorAgent.Name,
                    this.firstCall,
                    this.SendingChannelType),
                this.SendingChannelType);
        }
        
        /// <summary>
        /// Asks for a Transfer channel to the connected agent. The reply is handled by
        /// HandleSetChannelResponse.
        /// </summary>
        protected override void SendOpenChannelRequest()
        {
            Logger.Debug("DialerSupervisorController.SendOpenChannelRequest");
            this.SupervisorAgent.Send(
                new SetClientChannelRequest(
                    this.SupervisorAgent.AgentId,
                    ChannelType.Transfer,
                    this.CurrentConnectedAgent.AgentId),
                ChannelType.Transfer);
        }

        /// <summary>
        /// Setting the pending out-dial also recomputes the ability flags.
        /// </summary>
        private MakeOutDialNow PendingMakeOutDialNow
        {
            get { return this.pendingMakeOutDialNow; }
            set
            {
                this.pendingMakeOutDialNow = value;
                this.RefreshAbleToPropertyValues();
            }
        }

        private MakeOutDialNow pendingMakeOutDialNow;

        /// <summary>
        /// Runs only when AbleToLoginService is true. With OutDial set, it checks softphone
        /// registration, waits 200 ms on the calling thread, then sends MakeOutDialNow and keeps it
        /// as pending. Without OutDial, it connects the softphone to the dialer using the
        /// supervisor's name, customer, proxy and PIN. Nothing happens when no softphone controller
        /// exists.
        /// </summary>
        public override void LoginService()
        {
            if (!this.AbleToLoginService)
            {
                return;
            }

            Logger.Debug("Supervisor.MakeOutDial");

            // First work as makeoutdial command
            if (this.SoftphoneController != null && this.SupervisorAgent.OutDial)
            {
                ((DialerSoftphoneController)this.SoftphoneController).CheckRegistrationState(null);
                System.Threading.Thread.Sleep(200);

                var makeOutDial = new MakeOutDialNow(this.SupervisorAgent.GetAgentId, this.SupervisorAgent.CompleteNumber);
                this.PendingMakeOutDialNow = makeOutDial;
                this.SupervisorAgent.Send(makeOutDial);
            }
            else if (this.SoftphoneController != null &&
                     !this.SupervisorAgent.OutDial &&
                     this.SoftphoneController.AbleToConnectDialer &&
                     this.SoftphoneController.Softphone != null)
            {
                this.SoftphoneController.Softphone.ConnectDialer(this.SupervisorAgent.Name,
                                                                this.SupervisorAgent.CustomerName, 
                                                                this.SupervisorAgent.SipProxyAddress,
                                                                this.SupervisorAgent.LoginData.Pin);
            }
        }

        /// <summary>
        /// If the agent is Connected, nothing is sent: the agent-connect state becomes Request
        /// locally and the display shows Connecting. In any other state, AgentConnectStart is sent
        /// at once.
        /// </summary>
        public override void TalkToAgent()
        {
            try
            {
                Logger.Debug("DialerSupervisorController.TalkToAgent");

                if (this.CurrentConnectedAgent == null)
                {
                    return;
                }

                if (this.lastDialerAgentState == AgentStateValue.Connected)
                {
                    this.AgentConnectStateValue = AgentConnectStateValues.AgentConnectStateRequest;
                    this.RefreshAbleToPropertyValues();
                    this.InvokeValueChanged();

                    this.SupervisorAgentConnectionChangedEventArgs.DisplayedAgentSupervisorConnection =
                        DisplayedAgentSupervisorConnection.Connecting;
                    this.InvokeAgentConnectionChanged();
                }
                else
                {
                    this.SupervisorAgent.Send(new AgentConnectStart(this.CurrentConnectedAgent.AgentId));
                }
            }
            catch (Exception ex)
            {
                Logger.ErrorException(ex);
            }
        }

        /// <summary>
        /// Disconnects from the agent first. The HangUpAgent message is then built from
        /// SupervisorAgent.GetAgentId, not from the connected agent's id.
        /// </summary>
        public override void HangUpAgent()
        {
            this.DisconnectAgent();
            this.SupervisorAgent.Send(new HangUpAgent(this.SupervisorAgent.GetAgentId));
        }
    }
}
