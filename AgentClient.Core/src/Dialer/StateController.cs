/*
 * Tracks the dialer agent's current and previous call state, its connection state and its break
 * reason, and turns them into AbleTo flags that tell the UI which actions are allowed. State comes
 * in through the agent's AgentStateChanged and ConnectionStateChanged events and the config
 * controller's CustomerConfigurationChanged event. Each handler updates fields, then
 * RefreshAbleToPropertyValues recomputes every flag, and each flag that changes raises Changed.
 * Action methods check the flags and send request messages through the agent; replies come back
 * through message handlers registered on the agent, which update the break reason or the pending
 * out-dial, or pass takeover and license results on as events. A break reason is set in two steps:
 * StartPause stores a prebooked reason, and only a SetBreakCodeResponse moves it into
 * currentBreakReason and marks it confirmed.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Threading;
using AgentClient.Core.Common;
using AgentClient.Core.CustomEventArgs;
using AgentClient.Core.Dialer.AgentStates;
using AgentClient.Core.Communication;
using AgentClient.Core.Dialer.ConfigData;
using AgentClient.Core.Dialer.Takeover;
using AgentClient.Core.Dialer.Tapi;
using AgentClient.Core.Dialer.ToGo;
using AgentClient.Core.Enums;
using AgentClient.Core.Softphone;
using AgentClient.Core.TapiCore;
using AgentClient.Core.VoiceRecording;
using AgentClient.CrossCutting.Logger;
using AuditTrail = AgentClient.Core.Common.AuditTrail;

namespace AgentClient.Core.Dialer
{
    /// <summary>
    /// Voice recording state comes in through Handle(VoiceRecordingState); recording commands go
    /// out as messages through the agent.
    /// </summary>
    public class StateController : ControllerBase, IVoiceRecordingProxy, IDisposable
    {
        #region fields

        /// <summary>
        /// Backing fields for the AbleTo properties; RefreshAbleToPropertyValues writes them only
        /// through the property setters, so each real change raises Changed.
        /// </summary>
        bool ableToDialNow;
        bool ableToHangUp;
        bool ableToWrapUp;
        bool ableToStartPause;
        bool ableToSetCallStateVoiceBox;
        bool ableToSetCallStateFax;
        bool ableToSetCallStateWrongNumber;
        bool ableToMakeOutDial;
        bool ableToSetAppointment;
        bool ableToHangUpNetAnnouncement;
        bool ableToRecording;
        
        readonly DialerAgent agent;
        /// <summary>
        /// States received for the current ToGoId, in arrival order; cleared when the agent drops
        /// below Reserved or by ResetLastCallStates.
        /// </summary>
        readonly List<ChangeState> lastCallStates;
        ConnectionState connectionState;
        ChangeState lastState;
        ChangeState currentState;

        /// <summary>
        /// Zero means no call period is open; it takes the nonzero ToGoId of an incoming state.
        /// </summary>
        int currentToGoId;
        DialerAgentStateEventArgs lastAgentStateEventArgs;
        /// <summary>
        /// Reason requested by StartPause, or sent on entering Pause, that no SetBreakCodeResponse
        /// has confirmed yet; null when none is pending.
        /// </summary>
        BreakReason prebookedBreakReason;
        /// <summary>
        /// Reason confirmed by a SetBreakCodeResponse; starts as BreakReason.Empty and becomes null
        /// when the agent leaves Pause.
        /// </summary>
        BreakReason currentBreakReason;
        bool currentBreakReasonConfirmed;
        CustomerConfigData customerConfigData;
        readonly ConfigController configController;
        DialerSoftphoneController softphoneController;
        /// <summary>
        /// Out-dial request that has been sent and has had no general response yet; while it is
        /// set, AbleToMakeOutDial stays false.
        /// </summary>
        MakeOutDialNow pendingMakeOutDialNow;
        VoiceRecordingState voiceRecordingState;
        bool isBreakReasonRequired;

        #endregion fields

        #region events

        public event EventHandler CallDisconnected;
        public event EventHandler CallReleased;
        public event EventHandler Changed;
        public event EventHandler BreakReasonRequired;
        public event EventHandler<BreakReasonEventArgs> BreakReasonSetted;
        public event EventHandler<DialerAgentStateEventArgs> AgentStateChanged;
        public event EventHandler<StringEventArgs> AgentNumberExtensionRequested;
        public event EventHandler<TakeoverResponseEventArgs> TakeoverResponseReceived;
        public event EventHandler<LicenseCheckResponseEventArgs> LicenseCheckResponseReceived;
        public event EventHandler<VoiceRecordingStateEventArgs> VoiceRecordingStateChanged;
        public event EventHandler TapiLineRequired;
        public event EventHandler LogoutRequested;
        public event EventHandler NoFreeLicense;
        public event EventHandler<StringEventArgs> CallUrlHidden;
        public event EventHandler<StringEventArgs> CallUrlBrowser;

        #endregion events

        #region .ctor, register to messages

        /// <summary>
        /// The handlers are registered before the initial state and connection are read, so a change
        /// while the partner's login is being confirmed is not lost between the read and the registration.
        /// </summary>
        internal StateController(DialerAgent agent, ConfigController configController)
        {
            this.agent = agent;
            this.configController = configController;

            // Must be set before HandleChangeState runs below, because that method reads
            // BreakConfiguration.
            customerConfigData = configController.CustomerConfig;

            lastCallStates = new List<ChangeState>();

            currentBreakReason = BreakReason.Empty;
            // Goes through the setter, so moving from the field's default false to true raises
            // PropertyChanged.
            CurrentBreakReasonConfirmed = true;

            lastState = ChangeState.DefaultOffline;
            currentState = ChangeState.DefaultOffline;
            // Gives LastAgentStateEventArgs a value before any state has been handled.
            lastAgentStateEventArgs = new DialerAgentStateEventArgs(currentState, lastState, currentBreakReason);
            voiceRecordingState = new VoiceRecordingState(VoiceRecordingStateValues.Ready);

            RegisterEventHandler();
            // Seeds the agent's current state and connection; each call recomputes the flags and
            // raises Changed, and the state call also raises AgentStateChanged. No softphone
            // controller is set yet, so the softphone check inside does nothing.
            HandleChangeState(agent.CurrentState);
            HandleConnectionStateChanged(agent.ConnectionState);
            RegisterMessageHandler();
        }

        /// <summary>
        /// Removes any earlier registration of these four handlers before adding them again.
        /// </summary>
        void RegisterMessageHandler()
        {
            DeregisterMessageHandler();
            Logger.Debug("{0}.{1}", MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);
            if (agent == null) return;
            agent.RegisterMessageHandler(PowerMessageId.SetBreakCodeResponse, HandleSetBreakCodeResponse);
            agent.RegisterMessageHandler(PowerMessageId.TakeoverCallResponse, HandleTakeoverCallResponse);
            agent.RegisterGeneralResponseHandler(PowerMessageId.MakeOutDialNow, HandleMakeOutDialNowGeneralResponse);
            agent.RegisterMessageHandler(PowerMessageId.LicenseCheckResponse, HandleLicenseCheckResponse);
        }

        void DeregisterMessageHandler()
        {
            Logger.Debug("{0}.{1}", MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);

            if (agent == null) return;
            agent.DeregisterMessageHandler(PowerMessageId.SetBreakCodeResponse, HandleSetBreakCodeResponse);
            agent.DeregisterMessageHandler(PowerMessageId.TakeoverCallResponse, HandleTakeoverCallResponse);
            agent.DeregisterGeneralResponseHandler(PowerMessageId.MakeOutDialNow, HandleMakeOutDialNowGeneralResponse);
            agent.DeregisterMessageHandler(PowerMessageId.LicenseCheckResponse, HandleLicenseCheckResponse);
        }

        /// <summary>
        /// Unsubscribing before subscribing means a repeated call leaves each C# event with a
        /// single subscription of these handlers.
        /// </summary>
        void RegisterEventHandler()
        {
            DeregisterEventHandler();
            Logger.Debug("{0}.{1}", MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);

            if (agent != null)
            {
                agent.ConnectionStateChanged += HandleConnectionStateChanged;
                agent.AgentStateChanged += HandleChangeState;
            }

            if (configController != null)
            {
                configController.CustomerConfigurationChanged += HandleCustomerConfigurationChanged;
            }
        }

        void DeregisterEventHandler()
        {
            Logger.Debug("{0}.{1}", MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);

            if (agent != null)
            {
                agent.ConnectionStateChanged -= HandleConnectionStateChanged;
                agent.AgentStateChanged -= HandleChangeState;
            }

            if (configController != null)
            {
                configController.CustomerConfigurationChanged -= HandleCustomerConfigurationChanged;
            }
        }

        /// <summary>
        /// Re-reads the whole customer config, because the break rules and the flag logic read it;
        /// only flags whose value changes raise Changed.
        /// </summary>
        void HandleCustomerConfigurationChanged(object sender, EventArgs args)
        {
            customerConfigData = configController.CustomerConfig;
            RefreshAbleToPropertyValues();
        }

        /// <summary>
        /// Runs the same deregistration as Dispose when the object is collected.
        /// </summary>
        ~StateController()
        {
            Logger.Debug("{0}.{1}", MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);
            DeregisterEventHandler();
            DeregisterMessageHandler();
        }

        public void Dispose()
        {
            Logger.Debug("{0}.{1}", MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);
            DeregisterEventHandler();
            DeregisterMessageHandler();
        }

        #endregion .ctor, register to messages

        #region connection

        void HandleConnectionStateChanged(object sender, ConnectionStateChangedEventArgs eventArgs)
        {
            Logger.Debug("{0}", Logger.GetMyFullName());

            HandleConnectionStateChanged(eventArgs.CurrentState);
        }

        /// <summary>
        /// Only ConnectionState.Confirmed counts as connected in RefreshAbleToPropertyValues; any
        /// other value turns off every flag that checks the connection.
        /// </summary>
        void HandleConnectionStateChanged(ConnectionState connectionState)
        {
            this.connectionState = connectionState;
            RefreshAbleToPropertyValues();
            InvokeChanged();
        }

        #endregion connection

        #region AgentState

        void HandleChangeState(object sender, StateChangeEventArgs<ChangeState> args)
        {
            HandleChangeState(args.NewState);
        }

        /// <summary>
        /// Each check compares the incoming state with currentState, which is replaced only near
        /// the end, so every check sees the transition from the old state to the new one.
        /// </summary>
        void HandleChangeState(ChangeState newState)
        {
            Logger.Debug("#{0} {1}.{2}: {3}", 301, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, newState);
            
            // Entering Pause from a state above Break: a prebooked reason is sent to the server
            // now; without one, BreakReasonRequired is raised only when the config requires a
            // reason.
            if (newState.Value == AgentStateValue.Pause && currentState.Value > AgentStateValue.Break)
            {
                if (prebookedBreakReason != null)
                {
                    agent.Send(new SetBreakCodeRequest(agent.GetAgentId, prebookedBreakReason));
                    // When reasons are required, the reason stays unconfirmed until
                    // HandleSetBreakCodeResponse; otherwise it counts as confirmed at once.
                    CurrentBreakReasonConfirmed = !customerConfigData.BreakConfiguration.Required;
                }
                else
                {
                    if(customerConfigData.BreakConfiguration.Required) InvokeEventHandler(BreakReasonRequired, EventArgs.Empty);
                }
            }
            
            // Leaving Pause for a state above Break clears both the prebooked and the current
            // reason, so the next pause starts with none; confirmation drops to false only when
            // reasons are required.
            if (currentState.Value == AgentStateValue.Pause && newState.Value > AgentStateValue.Break)
            {
                CurrentBreakReasonConfirmed = !customerConfigData.BreakConfiguration.Required;
                prebookedBreakReason = null;
                currentBreakReason = null;
            }
            
            // CallDisconnected fires once on entering Rework, not again for a later Rework state.
            if (currentState.Value != AgentStateValue.Rework && newState.Value == AgentStateValue.Rework) InvokeEventHandler(CallDisconnected, EventArgs.Empty);

            // A state below Reserved ends the call period: the collected states are logged, the
            // list is cleared and CallReleased is raised. With currentToGoId 42, the id becomes 0,
            // so a second such state does nothing here.
            if (newState.Value < AgentStateValue.Reserved && currentToGoId != 0)
            {
                Logger.Debug("StateController.HandleChangeState terminate state period for ToGoId={0}", currentToGoId);
                foreach (ChangeState state in lastCallStates) Logger.Debug("  - Change state for ToGoId={0} to {1} at {2}", currentToGoId, state.Value, state.ReceivedTime);

                currentToGoId = 0;
                lastCallStates.Clear();
                InvokeEventHandler(CallReleased, EventArgs.Empty);
            }
            else
            {
                // Records a state only when it carries a call id and differs from the current
                // state in value or id. Current (Connected, 42) with new (Connected, 42) is
                // skipped; new (Rework, 42) is added.
                if (newState.ToGoId != 0 && (newState.Value != currentState.Value || newState.ToGoId != currentState.ToGoId))
                {
                    currentToGoId = newState.ToGoId;
                    lastCallStates.Add(newState);
                }
            }

            // For states above Break, CheckUserCallConnection hangs up the agent when the
            // softphone is registered but has no active call.
            if (newState.Value > AgentStateValue.Break)
            {
                CheckUserCallConnection();
            }

            // Every state change clears a pending out-dial. The setter recomputes the flags while
            // currentState still holds the old state, and they are computed again below with the
            // new one.
            PendingMakeOutDialNow = null;
            lastState = currentState;
            currentState = newState;
            RefreshAbleToPropertyValues();
            InvokeChanged();
            // Raised after Changed, carrying the new state, the previous state and the current
            // break reason.
            InvokeAgentStateChanged();
        }

        internal void Handle(VoiceRecordingState voiceRecordingState)
        {
            Logger.Trace("StateController.Handle VoiceRecordState {0}", voiceRecordingState);

            // AbleToRecording does not read this value; the flags are recomputed from the agent
            // state only.
            this.voiceRecordingState = voiceRecordingState;
            InvokeEventHandler(VoiceRecordingStateChanged, new VoiceRecordingStateEventArgs(voiceRecordingState));
            RefreshAbleToPropertyValues();
        }

        internal void InvokeCallReleased()
        {
            Logger.Debug("StateController.InvokeCallReleased");

            InvokeEventHandler(CallReleased, EventArgs.Empty);
        }

        internal void ResetLastCallStates()
        {
            Logger.Debug("StateController.ResetLastCallStates");

            lastCallStates.Clear();
        }

        internal List<ChangeState> LastCallStates
        {
            // Returns a copy, so callers can keep or change it without touching the collected
            // list.
            get { return new List<ChangeState>(lastCallStates); }
        }
        #endregion AgentState

        #region AgentStateEvents

        public void InvokeAgentStateChanged()
        {
            // The cached args are rebuilt on every raise, so LastAgentStateEventArgs matches the
            // last event sent.
            lastAgentStateEventArgs = new DialerAgentStateEventArgs(currentState, lastState, CurrentBreakReason);
            InvokeEventHandler(AgentStateChanged, lastAgentStateEventArgs);
        }

        internal DialerAgentStateEventArgs LastAgentStateEventArgs
        {
            get { return lastAgentStateEventArgs; }
        }

        #endregion AgentStateEvents

        #region visability properties

        /// <summary>
        /// Recomputes every flag from the connection, currentState, the pending out-dial and the
        /// break confirmation. Setters ignore unchanged values, so calling this often raises
        /// Changed only for flags that actually change.
        /// </summary>
        void RefreshAbleToPropertyValues()
        {
            bool connected = connectionState == ConnectionState.Confirmed;
            var stateValue = currentState.Value;
            bool isPause = stateValue == AgentStateValue.Pause;
            bool isOutDialError = stateValue == AgentStateValue.OutDialError;
            bool isConnected = stateValue == AgentStateValue.Connected;
            bool isRework = stateValue == AgentStateValue.Rework;
            
            // Hang-up needs a customer leg (CustomerFsm above 0) and a confirmed connection.
            AbleToHangUp = currentState.CustomerFsm > 0 && connected;
            // Out-dial needs all of: no request pending; a dial route (softphone able to connect
            // to the dialer, agent OutDial, or a TAPI/Snom agent); state Pause or OutDialError; a
            // confirmed break reason; a confirmed connection. Paused, connected and OutDial true
            // but with the reason unconfirmed gives false.
            AbleToMakeOutDial = PendingMakeOutDialNow == null && ((AbleToConnectDialerViaVoip || agent.OutDial || IsTapiOrSnomAgent) && (isPause || isOutDialError) && CurrentBreakReasonConfirmed) && connected;
            AbleToStartPause = isConnected == false && connected;
            AbleToDialNow = (stateValue == AgentStateValue.Preparation || isRework) && connected;
            AbleToSetCallStateWrongNumber = (isConnected || isRework) && connected;
            AbleToWrapUp = (isConnected || isRework) && connected;
            AbleToSetAppointment = (isConnected || isRework) && connected;
            // Fax and voice box follow the appointment flag exactly.
            AbleToSetCallStateFax = AbleToSetAppointment;
            AbleToSetCallStateVoiceBox = AbleToSetAppointment;
            // These two flags, unlike the others, ignore the connection state.
            AbleToHangUpNetAnnouncement = stateValue == AgentStateValue.Reserved;
            AbleToRecording = isConnected;
            // True only while paused with no confirmed reason and nothing prebooked, so the agent
            // still has to choose a reason.
            IsBreakReasonRequired = isPause && !CurrentBreakReasonConfirmed && prebookedBreakReason == null;
        }

        #endregion visability properties

        #region all press buttons...

        internal void DialNow(string phoneNumber)
        {
            // Ignored unless the agent is in Preparation or Rework with a confirmed connection.
            if (!AbleToDialNow) return;

            agent.Send(new DialNow(agent.GetAgentId, phoneNumber));
        }

        /// <summary>
        /// Dials through the agent's TAPI line instead of a server message; returns null when
        /// dialing is not allowed or the agent has no TAPI line.
        /// </summary>
        internal ITapiCall DialNowTapi(string phoneNumber)
        {
            if (!AbleToDialNow) return null;

            // The number is validated first, then adapted for TAPI by the agent.
            phoneNumber = PhoneNumberHelper.Validate(phoneNumber);
            phoneNumber = agent.PrepareForTapi(phoneNumber);
            return agent.AgentsTapiLine != null ? agent.AgentsTapiLine.MakeCall(phoneNumber, 0) : null;
        }

        internal void HangUp(NewCallContext context, bool wrapUpFollows)
        {
            if (!AbleToHangUp) return;
            // TAPI/Snom agents end the call locally through the context; other agents ask the
            // server, passing whether wrap-up follows and the call's ToGoId.
            if (IsTapiOrSnomAgent) context.HangUpTapiCall();
            else agent.Send(new HangUp(agent.GetAgentId, wrapUpFollows, context.ToGoId));
        }

        internal void TransferCall(int toGoId, string redirectionTargetString)
        {
            if (AbleToHangUp)
            {
                // A transfer is a HangUp message carrying a redirection target, gated by the same
                // flag as hang-up.
                agent.Send(new HangUp(agent.GetAgentId, toGoId, redirectionTargetString));
            }
        }

        /// <summary>
        /// Tries three routes in order: TAPI/Snom agents, agents with OutDial and a softphone
        /// controller, then softphone-capable agents without OutDial that first need a VoIP
        /// license. If none applies, nothing is sent.
        /// </summary>
        public void MakeOutDial()
        {
            if (AbleToMakeOutDial == false)
            {
                Logger.Warn("StateController.MakeOutDial failed, CurrentBreakReasonConfirmed={0}", CurrentBreakReasonConfirmed);
                return;
            }

            Logger.Debug("{0}.{1}", MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);

            if (IsTapiOrSnomAgent)
            {
                if (agent.CheckTapiLine())
                {
                    agent.Send(new TapiPauseStopRequest(agent.GetAgentId));
                }
                else InvokeEventHandler(TapiLineRequired, EventArgs.Empty);
                return;
            }

            if (softphoneController != null && agent.OutDial)
            {
                // Starts a registration check on a pool thread and blocks the caller 200 ms if
                // already registered, else 1500 ms, before the request is sent.
                int millisecondsTimeout = softphoneController.IsRegistered ? 200 : 1500;
                ThreadPool.QueueUserWorkItem(new WaitCallback(softphoneController.CheckRegistrationState));
                Logger.Debug("{0}.{1} thread sleep", MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);
                Thread.Sleep(millisecondsTimeout);
                Logger.Debug("{0}.{1} thread awake", MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);

                var request = new MakeOutDialNow(agent.GetAgentId, agent.CompleteNumber);
                // Set before sending, so AbleToMakeOutDial turns off at once; cleared by the
                // general response or by the next state change.
                PendingMakeOutDialNow = request;
                agent.Send(request);
                return;
            }

            if (softphoneController != null && !agent.OutDial && softphoneController.AbleToConnectDialer && softphoneController.Softphone != null)
            {
                // The answer arrives through HandleLicenseCheckResponse as
                // LicenseCheckResponseReceived; ConnectDialerViaVoip acts on such a response.
                agent.Send(new LicenseCheckRequest(agent.GetAgentId, LicenseType.Voip));
            }
        }

        public void CheckUserCallConnection()
        {
            if (softphoneController?.Softphone != null)
            {
                // A registered softphone without an active call means the agent's leg is gone, so
                // the agent is hung up.
                if (softphoneController.IsRegistered && !softphoneController.Softphone.HasActiveCall)
                {
                    HangUpAgent();
                }
            }
        }

        void HandleLicenseCheckResponse(object sender, PowerMessage message)
        {
            // Only passes the response on; the connect decision is made in ConnectDialerViaVoip.
            var licenseCheckResponse = (LicenseCheckResponse)message;
            InvokeEventHandler(LicenseCheckResponseReceived, new LicenseCheckResponseEventArgs(licenseCheckResponse));
        }

        public void ConnectDialerViaVoip(LicenseCheckResponse licenseCheckResponse)
        {
            // Responses for any license type other than VoIP are logged and ignored.
            if (licenseCheckResponse.LicenseType != LicenseType.Voip)
            {
                Logger.Warn("StateController.HandleLicenseCheckResponse LicenseType {0}, instead of VoIP received", licenseCheckResponse.LicenseType);
                return;
            }

            switch (licenseCheckResponse.LicenseAvailability)
            {
                case LicenseAvailability.LicenseFree:
                    // Connects using the customer name and the SIP proxy address from the current
                    // customer config.
                    softphoneController.ConnectDialer(agent.CustomerName, configController.CustomerConfig.SipProxyAddress);
                    break;
                case LicenseAvailability.NoLicenseFree:
                    InvokeEventHandler(NoFreeLicense, EventArgs.Empty);
                    break;
                case LicenseAvailability.Error:
                    Logger.Warn("StateController.HandleLicenseCheckResponse LicenseAvailability-Error received");
                    break;
            }
        }

        void HandleMakeOutDialNowGeneralResponse(object sender, PowerMessage message)
        {
            var generalResponse = (GeneralResponse)message;
            Logger.Debug("StateController.HandleMakeOutDialNowGeneralResponse ()", generalResponse.Code);

            // Any general response ends the pending state and re-enables out-dial; only
            // NoFreeLicenses is reported to listeners.
            PendingMakeOutDialNow = null;

            if (generalResponse.Code == ResponseCode.NoFreeLicenses) InvokeEventHandler(NoFreeLicense, EventArgs.Empty);
        }

        /// <summary>
        /// Every assignment recomputes the flags, because AbleToMakeOutDial reads this value.
        /// </summary>
        MakeOutDialNow PendingMakeOutDialNow
        {
            get { return pendingMakeOutDialNow; }
            set {
                pendingMakeOutDialNow = value;
                RefreshAbleToPropertyValues();
            }
        }

        internal void HangUpAgent()
        {
            // Does nothing while AgentFsm is 0 or less; TAPI/Snom agents start a pause request
            // instead of a server hang-up.
            if (currentState.AgentFsm <= 0) return;

            if (IsTapiOrSnomAgent) agent.Send(new TapiPauseStartRequest(agent.GetAgentId));
            else agent.Send(new HangUpAgent(agent.GetAgentId));
        }

        /// <summary>
        /// Takeover messages are sent without checking any flag; results come back as
        /// TakeoverResponseReceived.
        /// </summary>
        public void TakeoverRequest(bool cold, QuickDial quickDial)
        {
            agent.Send(new TakeoverRequest(agent.GetAgentId, cold, quickDial));
        }

        public void TakeoverCommit()
        {
            agent.Send(new TakeoverCommit(agent.GetAgentId));
        }

        public void TakeoverReconnect()
        {
            agent.Send(new TakeoverReconnect(agent.GetAgentId));
        }

        /// <summary>
        /// Raises PropertyChanged only, unlike the AbleTo properties, which also raise Changed.
        /// </summary>
        public bool IsBreakReasonRequired
        {
            get { return isBreakReasonRequired; }
            private set {
                if (isBreakReasonRequired == value) return;
                isBreakReasonRequired = value;
                InvokePropertyChanged("IsBreakReasonRequired");
            }
        }

        internal void ResumeBlending()
        {
            Logger.Debug("StateController.ResumeBlending {0}", agent);

            // Clears any pending out-dial, then pauses with the blending break reason code from
            // the config.
            PendingMakeOutDialNow = null;
            StartPause(customerConfigData.BreakConfiguration.BlendingBreakReason);
        }

        public void StartPause(string breakReasonCode)
        {
            Logger.Debug("StateController.StartPause Code={0}", breakReasonCode);

            // When the lookup in the configured break reasons yields null, a BreakReason is built
            // from the code alone.
            var breakReason = customerConfigData.BreakConfiguration.BreakReasons[breakReasonCode] ?? new BreakReason(breakReasonCode);
            // Already paused with an equal reason: nothing is sent. While currentBreakReason is
            // null, the pause is always started.
            if (CurrentBreakReason == null || CurrentBreakReason.Equals(breakReason) == false) StartPause(breakReason);
            else Logger.Debug("StateController.StartPause {0} already setted", breakReasonCode);
        }

        /// <summary>
        /// Prebooks the reason. If the agent is already paused, it is sent now; otherwise the agent
        /// is hung up and HandleChangeState sends it on entering Pause.
        /// </summary>
        public void StartPause(BreakReason breakReason)
        {
            Logger.Debug("StateController.StartPause Reason={0}", breakReason);

            prebookedBreakReason = breakReason;
            // When reasons are required, the existing confirmation is kept as it is; otherwise it
            // becomes true.
            CurrentBreakReasonConfirmed = !customerConfigData.BreakConfiguration.Required || CurrentBreakReasonConfirmed;
            if (currentState.Value == AgentStateValue.Pause) agent.Send(new SetBreakCodeRequest(agent.GetAgentId, breakReason));
            else HangUpAgent();
        }

        /// <summary>
        /// Pause without a reason: when already paused with a reason, a request without a code
        /// clears it on the server. HangUpAgent runs in either case.
        /// </summary>
        public void StartPause()
        {
            if (currentState.Value == AgentStateValue.Pause && CurrentBreakReason != null)
            {
                prebookedBreakReason = null;
                agent.Send(new SetBreakCodeRequest(agent.GetAgentId));
                CurrentBreakReasonConfirmed = !customerConfigData.BreakConfiguration.Required;
            }
            HangUpAgent();
        }

        void HandleSetBreakCodeResponse(object sender, PowerMessage message)
        {
            var result = (SetBreakCodeResponse)message;
            Logger.Debug("StateController.HandleSetBreakCodeResponse BreakReasonId={0}", result.BreakReasonId);

            // Takes whatever is prebooked, whatever id the response carries, which is only logged.
            // After a request without a code, prebooked is null, so the current reason becomes
            // null.
            currentBreakReason = prebookedBreakReason;

            // Confirms and refreshes flags, so out-dial can turn on and IsBreakReasonRequired
            // turns off.
            CurrentBreakReasonConfirmed = true;
            RefreshAbleToPropertyValues();
            InvokeEventHandler(BreakReasonSetted, new BreakReasonEventArgs(CurrentBreakReason));
            InvokeAgentStateChanged();
        }

        void HandleTakeoverCallResponse(object sender, PowerMessage message)
        {
            var takeoverCallResponse = (TakeoverResponse)message;
            // Forwarded straight to listeners, without the InvokeEventHandler wrapper.
            if (TakeoverResponseReceived != null) TakeoverResponseReceived(this, new TakeoverResponseEventArgs(takeoverCallResponse));
        }

        public void StartVoiceRecording(int themeId)
        {
            // Recording commands are sent whatever the value of AbleToRecording.
            agent.Send(new VoiceRecordingStart(agent.GetAgentId, themeId));
        }

        public void StopVoiceRecording(ThemeVoiceRecordingState theme)
        {
            agent.Send(new VoiceRecordingStop(agent.GetAgentId, theme.RecordingThemeId));
        }

        public void StoreRecordingSubject( string subject)
        {
        }

        internal void StopVoiceRecordingEmergency()
        {
            // Sent without any flag check.
            agent.Send(new VoiceRecordingEmergencyStop(agent.GetAgentId));
        }

        internal void CallUrlCentral(string urlToInvoke)
        {
            // Hands the URL to the server as a CentralHttpRequestCommand instead of calling it
            // locally.
            agent.Send(new CentralHttpRequestCommand(agent.GetAgentId, urlToInvoke));
        }

        internal void InvokeCallUrlHidden(string urlToInvoke)
        {
            // Both local URL paths write to the audit trail before notifying; the browser path
            // raises its event asynchronously.
            agent.AppendToAuditTrail(AuditTrail.AuditType.HttpRequest, urlToInvoke);
            InvokeEventHandler(CallUrlHidden, new StringEventArgs(urlToInvoke));
        }

        internal void InvokeCallUrlBrowser(string urlToInvoke)
        {
            agent.AppendToAuditTrail(AuditTrail.AuditType.HttpRequest, urlToInvoke);
            InvokeAsyncEventHandler(CallUrlBrowser, new StringEventArgs(urlToInvoke));
        }

        internal void NotifyTapiChangeState(NewCallContext context, ToGoState toGoState, AgentStateValue state, int customerFsm = 0)
        {
            // Throws for any agent that is not a TAPI/Snom agent.
            if (!IsTapiOrSnomAgent) throw new InvalidOperationException("Only for TapiAgent-LINEDISCONNECTMODE possible!");
            // Reports the state with the call's ids and the local time, then applies it locally
            // with ChangeStateSelf, keeping the current AgentFsm and using the config's
            // ErrorDuration.
            agent.Send(new TapiChangeState(agent.GetAgentId, context.ToGoId, DateTime.Now, context.CallId, state));

            agent.ChangeStateSelf(new ChangeState(state, toGoState, configController.ErrorDuration, context.ToGoId, currentState.AgentFsm, customerFsm));
        }

        #endregion all press buttons...

        #region visability properties implementation

        /// <summary>
        /// Each AbleTo setter raises PropertyChanged and Changed only when the value differs, so an
        /// unchanged recompute stays silent.
        /// </summary>
        internal bool AbleToDialNow
        {
            get { return ableToDialNow; }
            private set {
                if (ableToDialNow == value) return;
                ableToDialNow = value;
                InvokeChanged("AbleToDialNow");
            }
        }

        internal bool AbleToHangUp
        {
            get { return ableToHangUp; }
            private set {
                if (ableToHangUp == value) return;
                ableToHangUp = value;
                InvokeChanged("AbleToHangUp");
            }
        }

        internal bool AbleToWrapUp
        {
            get { return ableToWrapUp; }
            private set {
                if (ableToWrapUp == value) return;
                ableToWrapUp = value;
                InvokeChanged("AbleToWrapUp");
            }
        }

        public bool AbleToStartPause
        {
            get { return ableToStartPause; }
            private set {
                if (ableToStartPause == value) return;
                ableToStartPause = value;
                InvokeChanged("AbleToStartPause");
            }
        }

        internal bool AbleToSetAppointment
        {
            get { return ableToSetAppointment; }
            private set {
                if (ableToSetAppointment == value) return;
                ableToSetAppointment = value;
                InvokeChanged("AbleToSetAppointment");
            }
        }

        public bool AbleToMakeOutDial
        {
            get { return ableToMakeOutDial; }
            private set {
                if (ableToMakeOutDial == value) return;
                ableToMakeOutDial = value;
                InvokeChanged("AbleToMakeOutDial");
            }
        }

        internal bool AbleToSetCallStateVoiceBox
        {
            get { return ableToSetCallStateVoiceBox; }
            private set {
                if (ableToSetCallStateVoiceBox == value) return;
                ableToSetCallStateVoiceBox = value;
                InvokeChanged("AbleToSetCallStateVoiceBox");
            }
        }

        internal bool AbleToHangUpNetAnnouncement
        {
            get { return ableToHangUpNetAnnouncement; }
            private set {
                if (ableToHangUpNetAnnouncement == value) return;
                ableToHangUpNetAnnouncement = value;
                InvokeChanged("AbleToHangUpNetAnnouncement");
            }
        }

        internal bool AbleToRecording
        {
            get { return ableToRecording; }
            private set {
                if (ableToRecording == value) return;
                ableToRecording = value;
                InvokeChanged("AbleToRecording");
            }
        }

        internal bool AbleToSetCallStateFax
        {
            get { return ableToSetCallStateFax; }
            private set {
                if (ableToSetCallStateFax == value) return;
                ableToSetCallStateFax = value;
                InvokeChanged("AbleToSetCallStateFax");
            }
        }

        internal bool AbleToSetCallStateWrongNumber
        {
            get { return ableToSetCallStateWrongNumber; }
            private set {
                if (ableToSetCallStateWrongNumber == value) return;
                ableToSetCallStateWrongNumber = value;
                InvokeChanged("AbleToSetCallStateWrongNumber");
            }
        }

        public string AskForNumberExtension()
        {
            // Handlers fill StringValue on these shared args; with no subscriber, the initial
            // StringValue is returned.
            var eventArgs = new StringEventArgs();
            if (AgentNumberExtensionRequested != null) InvokeEventHandler(AgentNumberExtensionRequested, eventArgs);
            return eventArgs.StringValue;
        }

        

        #endregion visability properties implementation

        #region public and internal properties

        internal ChangeState CurrentState
        {
            get { return currentState; }
        }

        public AgentStateValue CurrentStateValue
        {
            get { return currentState.Value; }
        }

        internal bool IsCustomerConnected
        {
            // Same test as AbleToHangUp, without the connection check.
            get { return CurrentState.CustomerFsm > 0; }
        }

        /// <summary>
        /// False until a softphone controller has been assigned.
        /// </summary>
        bool AbleToConnectDialerViaVoip
        {
            get { return softphoneController != null && softphoneController.AbleToConnectDialer; }
        }

        public bool IsTapiOrSnomAgent
        {
            get { return agent.IsTapiOrSnomAgent; }
        }

        internal int AgentId
        {
            get { return agent.AgentId; }
        }

        internal BreakReason CurrentBreakReason
        {
            get { return currentBreakReason; }
        }

        internal string CurrentBreakReasonCode
        {
            // Empty string instead of null when no reason is set.
            get { return currentBreakReason != null ? currentBreakReason.Code : string.Empty; }
        }

        /// <summary>
        /// Raises PropertyChanged only; AbleToMakeOutDial and IsBreakReasonRequired read it, so
        /// callers must refresh the flags after changing it.
        /// </summary>
        internal bool CurrentBreakReasonConfirmed
        {
            get { return currentBreakReasonConfirmed; }
            private set {
                if (currentBreakReasonConfirmed == value) return;
                currentBreakReasonConfirmed = value;
                InvokePropertyChanged("CurrentBreakReasonConfirmed");
            }
        }

        /// <summary>
        /// Write-only; until it is set, the softphone routes in MakeOutDial and
        /// CheckUserCallConnection are skipped.
        /// </summary>
        internal DialerSoftphoneController SoftphoneController
        {
            set { softphoneController = value; }
        }

        public VoiceRecordingState VoiceRecordingState
        {
            get { return voiceRecordingState; }
        }

        #endregion public and internal properties

        #region private help functions

        /// <summary>
        /// Exceptions from listeners are logged here and not thrown back into the state handlers.
        /// </summary>
        void InvokeChanged(string propertyName)
        {
            try
            {
                InvokePropertyChanged(propertyName);
                // Every flag change also raises Changed, so one refresh can raise Changed several
                // times.
                InvokeChanged();
            }
            catch (Exception ex)
            {
                Logger.ErrorException(ex);
            }
            
        }

        void InvokeChanged()
        {
            try
            {
                InvokeEventHandler(Changed, EventArgs.Empty);
            }
            catch (Exception ex)
            {
                Logger.ErrorException(ex);
            }
            
        }

        #endregion private help functions

        public void Logout()
        {
            // Only raises LogoutRequested; nothing is sent to the server here.
            InvokeEventHandler(LogoutRequested, EventArgs.Empty);
        }
    }
}
