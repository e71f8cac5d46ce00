/*
 * Lets a supervisor monitor an ACD agent by reacting to incoming messages. The constructor
 * registers handlers for channel responses, agent-state sync, extended-state and monitoring-state
 * messages, and the finalizer removes the same handlers. The agent-state, extended-state and
 * monitoring-state handlers update fields shared across the class (last simplified agent state,
 * extended state, monitoring state), then recompute the AbleTo* flags and raise change events, so
 * availability always reflects the latest combination. StartMonitoring sends AcdMonitoringStart
 * and shows Connecting until a monitoring-state message sets the real audio display. A separate
 * transfer-channel request switches sending to Transfer only on an Ok response; an error or a
 * closed transfer socket falls back to Live.
 */
using System;
using AgentClient.Core.Acd.ExtendedStates;
using AgentClient.Core.Acd.StateChangingMessages;
using AgentClient.Core.Communication;
using AgentClient.Core.Enums;
using AgentClient.Core.Supervisor.Messages;
using AgentClient.CrossCutting.Logger;

namespace AgentClient.Core.Supervisor
{
   public class AcdSupervisorController : SupervisorControllerBase
   {
      /// <summary>
      /// MinValue marks "no agent state received yet"; the constructor and
      /// ResetFirstCallAndAgentState set it, and HandleAcdSyncAgentState compares against it to
      /// detect a first call.
      /// </summary>
      private SimplifiedAgentStateValues lastAcdAgentState;
      private AcdMonitoringStateValues monitoringState;
      /// <summary>
      /// Starts as IdleOffline so RefreshAbleToPropertyValues has a value to read before any
      /// extended-state message arrives.
      /// </summary>
      private ExtendedState extendedState = new IdleOffline();
      /// <summary>
      /// Guards StartMonitoring so repeated calls send one AcdMonitoringStart until
      /// ResetFirstCallAndAgentState clears it.
      /// </summary>
      private bool monitoringStarted;
      private bool firstCall;

      /// <summary>
      /// Sending starts on the Live channel and moves to Transfer only after
      /// HandleSetChannelResponse gets an Ok for a Transfer request.
      /// </summary>
      internal AcdSupervisorController(Supervisor supervisorAgent) : base(supervisorAgent)
      {
         lastAcdAgentState = SimplifiedAgentStateValues.MinValue;
         firstCall = true;
         supervisorAgent.RegisterMessageHandler(PowerMessageId.SetClientChannelResponse,
                                                HandleSetChannelResponse);
         supervisorAgent.RegisterMessageHandler(PowerMessageId.C2CSyncAcdExtAgentState,
                                                HandleAcdSyncAgentState);
         supervisorAgent.RegisterMessageHandler(PowerMessageId.AcdExtendedState,
                                                HandleAcdExtendedState);
         supervisorAgent.RegisterMessageHandler(PowerMessageId.AcdTransitMonitorState,
                                                HandleMonitoringState);
         supervisorAgent.TransferSocketClosed += HandleTransferSocketClosed;
         monitoringStarted = false;
         SendingChannelType = ChannelType.Live;
      }

      /// <summary>
      /// Removes exactly the handlers and the socket-closed subscription added in the constructor.
      /// </summary>
      ~AcdSupervisorController()
      {
         SupervisorAgent.DeregisterMessageHandler(PowerMessageId.SetClientChannelResponse,
                                                  HandleSetChannelResponse);

         SupervisorAgent.DeregisterMessageHandler(PowerMessageId.C2CSyncAcdExtAgentState,
                                                  HandleAcdSyncAgentState);

         SupervisorAgent.DeregisterMessageHandler(PowerMessageId.AcdExtendedState,
                                                  HandleAcdExtendedState);

         SupervisorAgent.DeregisterMessageHandler(PowerMessageId.AcdTransitMonitorState,
                                                  HandleMonitoringState);

         SupervisorAgent.TransferSocketClosed -= HandleTransferSocketClosed;
      }
      private void HandleAcdExtendedState(object sender, PowerMessage message)
      {
         var extendedStateMessage = (ChangeExtendedState)message;
         // Drops a message whose state value equals the current one, so no refresh or events are
         // raised for a repeat.
         if (extendedState.Value == extendedStateMessage.State.Value)
         {
            return;
         }

         HandleAcdExtendedState(extendedStateMessage);
         // The connection-changed event follows the value-changed event raised inside the
         // overload.
         InvokeAgentConnectionChanged();
      }
      private void HandleAcdExtendedState(ChangeExtendedState acdExtendedState)
      {
         try
         {
            Logger.Debug("SupervisorController.HandleAcdExtendedState {0}", 
                         acdExtendedState);

            extendedState = acdExtendedState.State;

            RefreshAbleToPropertyValues();
            InvokeValueChanged();
         }
         catch (Exception ex)
         {
            Logger.ErrorException(ex);
         }
      }

      private void HandleAcdSyncAgentState(object sender, PowerMessage message)
      {
         try
         {
            Logger.Debug("AcdSupervisorController.HandleAcdSyncAgentState");

            var syncMessage = (C2CSyncAcdAgentState)message;
            // Sync messages are ignored while no agent is connected, leaving lastAcdAgentState
            // untouched.
            if (CurrentConnectedAgent == null)
            {
               return;
            }

            // A message counts as a repeat only if both the state matches and it comes from the
            // connected agent; the same state from another agent id is processed.
            if (lastAcdAgentState == syncMessage.SimplifiedAgentStateValues &&
                syncMessage.SendAgentId == CurrentConnectedAgent.AgentId)
            {
               return;
            }

            // First call means the first state seen since reset is Busy or OutboundCall. Example:
            // after reset, a Busy sync sets firstCall true; a later Pause sets it false, and so
            // does a first sync of Pause.
            if (lastAcdAgentState == SimplifiedAgentStateValues.MinValue && 
                (syncMessage.SimplifiedAgentStateValues == SimplifiedAgentStateValues.Busy || 
                 syncMessage.SimplifiedAgentStateValues == SimplifiedAgentStateValues.OutboundCall))
            {
               firstCall = true;
            }
            else
            {
               firstCall = false;
            }

            lastAcdAgentState = syncMessage.SimplifiedAgentStateValues;
           
            InvokeAgentStateChanged(lastAcdAgentState);

            InvokeFirstCallStatusChanged(firstCall);

            // Any state outside a call shows NoCall for the supervisor audio.
            if (lastAcdAgentState != SimplifiedAgentStateValues.Busy &&
                lastAcdAgentState != SimplifiedAgentStateValues.OutboundCall)
            {
               SupervisorAgentConnectionChangedEventArgs.DisplayedSupervisorAudioConnection = DisplayedSupervisorAudioConnection.NoCall;
               InvokeAgentConnectionChanged();
            }

            // In pause or dialer states, confirmed screen video is paused;
            // EstablishVideoMonitoringState skips the same four states.
            if ((lastAcdAgentState == SimplifiedAgentStateValues.Pause ||
                 lastAcdAgentState == SimplifiedAgentStateValues.BusyDialer ||
                 lastAcdAgentState == SimplifiedAgentStateValues.PreparationDialer ||
                 lastAcdAgentState == SimplifiedAgentStateValues.ReservedDialer) &&
                VideoMonitoringState == VideoMonitoringState.Confirmed)
            {
               PauseScreenTransmission();
            }

            RefreshAbleToPropertyValues();
            InvokeValueChanged();
         }
         catch (Exception ex)
         {
            Logger.ErrorException(ex);
         }
      }

      private void HandleMonitoringState(object sender, PowerMessage message)
      {
         try
         {
            Logger.Debug("AcdSupervisorController.HandleMonitoringState");
            var stateMessage=(AcdMonitoringState)message;
            // Stored and flags refreshed before the agent check, so availability updates even with
            // no connected agent.
            monitoringState = stateMessage.State;
           
            RefreshAbleToPropertyValues();
            InvokeValueChanged();

            if (CurrentConnectedAgent == null)
            {
               return;
            }

            // A value not listed leaves the displayed connection as it was, but the
            // connection-changed event is still raised below.
            switch (monitoringState)
            {
               case AcdMonitoringStateValues.Offline:
                  {
                     SupervisorAgentConnectionChangedEventArgs.DisplayedSupervisorAudioConnection = DisplayedSupervisorAudioConnection.Disconnected;
                     break;
                  }
               case AcdMonitoringStateValues.Standby:
                  {
                     // Standby shows as Standby only while the agent is in a call; otherwise
                     // NoCall.
                     if (lastAcdAgentState == SimplifiedAgentStateValues.Busy ||
                         lastAcdAgentState == SimplifiedAgentStateValues.OutboundCall)
                     {
                        SupervisorAgentConnectionChangedEventArgs.DisplayedSupervisorAudioConnection = DisplayedSupervisorAudioConnection.Standby;
                     }
                     else
                     {
                        SupervisorAgentConnectionChangedEventArgs.DisplayedSupervisorAudioConnection = DisplayedSupervisorAudioConnection.NoCall;
                     }
                     break;
                  }
               case AcdMonitoringStateValues.Monitoring:
                  {
                     SupervisorAgentConnectionChangedEventArgs.DisplayedSupervisorAudioConnection = DisplayedSupervisorAudioConnection.Connected;
                     break;
                  }
               case AcdMonitoringStateValues.Blocked:
                  {
                     SupervisorAgentConnectionChangedEventArgs.DisplayedSupervisorAudioConnection = DisplayedSupervisorAudioConnection.BlockedGroup;
                     break;
                  }
            }

            InvokeAgentConnectionChanged();
         }
         catch (Exception ex)
         {
            Logger.ErrorException(ex);
         }
      }

      private void HandleTransferSocketClosed(object sender, EventArgs e)
      {
         // Losing the transfer socket returns sending to Live, as a failed channel response does.
         SendingChannelType = ChannelType.Live;
      }

      /// <summary>
      /// Silent by default; the value goes into the C2CConnectAgent message and a derived class may
      /// override it.
      /// </summary>
      protected virtual MonitoringMode MonitoringMode
      {
         get
         {
            return MonitoringMode.Silent;
         }
      }

      public override void StartMonitoring()
      {
         try
         {
            Logger.Debug("AcdSupervisorController.StartMonitoring");
            if (monitoringStarted)
            {
               return;
            }

            SupervisorAgent.Send(new AcdMonitoringStart(SupervisorAgent.GetAgentId, CurrentConnectedAgent.AgentId));
            SupervisorAgentConnectionChangedEventArgs.DisplayedSupervisorAudioConnection = DisplayedSupervisorAudioConnection.Connecting;
            InvokeAgentConnectionChanged();
            // Set only after Send returns, so if sending throws the flag stays false and a later
            // call can retry.
            monitoringStarted = true;
         }
         catch (Exception ex)
         {
            Logger.ErrorException(ex);
         }
      }

      private void HandleSetChannelResponse(object sender, PowerMessage message)
      {
         Logger.Debug("AcdSupervisorController.HandleSetChannelResponse");
         var messageResponse = (SetClientChannelResponse)message;
         // Responses for any channel other than Transfer are ignored here.
         if(messageResponse.ChannelType != ChannelType.Transfer)
         {
            return;
         }

         if (messageResponse.ResponseCode == ResponseCode.Ok)
         {
            // The socket is prepared before sending switches to Transfer, so later sends use a
            // ready channel.
            SupervisorAgent.PrepareSocketForC2CCommunication();
            SendingChannelType = ChannelType.Transfer;
            SupervisorAgent.TransferChannelActive = true;
         }
         else
         {
            SendingChannelType = ChannelType.Live;
            SupervisorAgent.CloseTransferSocket();
         }
      }

      protected override void ResetFirstCallAndAgentState()
      {
         Logger.Debug("AcdSupervisorController.ResetFirstCallAndAgentState");
         // Clears the state used for first-call detection and the monitoring guard so the next
         // agent session starts fresh.
         lastAcdAgentState = SimplifiedAgentStateValues.MinValue;
         firstCall = true;
         monitoringStarted = false;
         InvokeFirstCallStatusChanged(false);
      }

      protected override void SendMonitoringStopMessage()
      {
         Logger.Debug("AcdSupervisorController.SendMonitoringStopMessage");
         SupervisorAgent.Send(new AcdMonitoringStop(SupervisorAgent.GetAgentId, CurrentConnectedAgent.AgentId));
      }

      protected override void RefreshAbleToPropertyValues()
      {
         try
         {
            // Every flag below requires the supervisor to be OnlineReady.
            bool onlineStatus = OnlineState == AgentOnlineStates.OnlineReady;
            if (extendedState != null)
            {
               // Login is offered while the extended state value is below 3. Example: online with
               // value 1 gives AbleToLoginService true, which makes monitoring, chat and
               // start/stop monitoring all false below.
               AbleToLoginService = (int)extendedState.Value < 3 && onlineStatus;
               AbleToAnswerVoIpCall = extendedState.AbleToAnswerCall && SoftphoneController != null && SoftphoneController.AbleToAnswerCall && onlineStatus;
               AbleToHangUpVoIpCall = extendedState.AbleToHangUp && onlineStatus;
            }

            AbleToMonitorAgent = !AbleToLoginService && onlineStatus;
            AbleToChat = !AbleToLoginService && onlineStatus;
            // Start and stop monitoring are mutually exclusive through
            // C2CAgentSupervisorConnection.
            AbleToStartMonitoring = !AbleToLoginService && onlineStatus && !C2CAgentSupervisorConnection;
            AbleToStopMonitoring = !AbleToLoginService && onlineStatus && C2CAgentSupervisorConnection;
            // Screen transfer can start only while monitoring can be stopped and video is not yet
            // confirmed; stop needs confirmed video and start unavailable.
            AbleToStartScreenTransfer = AbleToStopMonitoring && VideoMonitoringState != VideoMonitoringState.Confirmed;
            AbleToStopScreenTransfer = !AbleToStartScreenTransfer && VideoMonitoringState == VideoMonitoringState.Confirmed;
            // Channel switching and agent talk are always disabled for ACD supervision.
            AbleToChangeActivateAgentChannel = false;
            AbleToChangeDeactivateAgentChannel = false;
            AbleToChangeActivateCustomerChannel = false;
            AbleToChangeDeactivateCustomerChannel = false;
            AbleToStartAgentTalk = false;
            AbleToStopAgentTalk = false;
         }
         catch (Exception ex)
         {
            Logger.ErrorException(ex);
         }
      }

      public override void EstablishVideoMonitoringState()
      {
         Logger.Debug("AcdSupervisorController.EstablishVideoMonitoringState");
         // Video monitoring is established only outside pause and dialer states, the states in
         // which HandleAcdSyncAgentState pauses screen transmission.
         if (lastAcdAgentState != SimplifiedAgentStateValues.Pause &&
             lastAcdAgentState != SimplifiedAgentStateValues.BusyDialer &&
             lastAcdAgentState != SimplifiedAgentStateValues.PreparationDialer &&
             lastAcdAgentState != SimplifiedAgentStateValues.ReservedDialer)
         {
            base.EstablishVideoMonitoringState();
         }
      }

      protected override void SendC2CConnectAgentMessage()
      {
         Logger.Debug("AcdSupervisorController.SendC2CConnectAgentMessage");
         // The transfer channel is opened before the connect message is sent on the current
         // SendingChannelType.
         SupervisorAgent.OpenTransferChannel();
         SupervisorAgent.Send(new C2CConnectAgent(SupervisorAgent.AgentId, CurrentConnectedAgent.AgentId, MonitoringMode, SupervisorAgent.Name, false, SendingChannelType), SendingChannelType);
      }
      protected override void SendOpenChannelRequest()
      {
         // Over HTTP no transfer channel is requested, so SendingChannelType stays Live.
         if (SupervisorAgent.ClientInitData.UseHttp)
         {
            Logger.Debug("No transfer connection allowed because of Http connection");
         }
         else
         {
            Logger.Debug("AcdSupervisorController.SendOpenChannelRequest");
            SupervisorAgent.Send(new SetClientChannelRequest(SupervisorAgent.AgentId, ChannelType.Transfer, CurrentConnectedAgent.AgentId), ChannelType.Transfer);
         }
      }
      public override void LoginService()
      {
         // The login command is sent only when the extended state allows it; otherwise only a
         // debug line is logged.
         if (AbleToLoginService)
         {
            Logger.Debug("Supervisor.MakeOutDial");
            SupervisorAgent.Send(new Acd.Commands.CommandAcdLogin(SupervisorAgent.GetAgentId, SupervisorAgent.CompleteNumber, null));
         }
         else
         {
            Logger.Debug("Supervisor.MakeOutDial failed");
         }
      }

      public override void HangUpAgent()
      {
         // The agent is disconnected first, then an ACD logout is sent for the supervisor.
         DisconnectAgent();
         SupervisorAgent.Send(new Acd.Commands.CommandAcdLogout(SupervisorAgent.GetAgentId, null));
      }
   }
}
