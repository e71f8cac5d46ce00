/*
 * Builds and wires the controllers of an ACD agent session on top of TelephonySession, then routes
 * traffic between the agent connection, the state controller and the server. The constructor runs
 * Init. Init creates the two timers and then the controllers in dependency order, with
 * configuration first and the state controller before everything that depends on it, and then
 * registers the message handlers. State controller events become commands sent to the server. In
 * the other direction, server messages, socket API requests, headset actions and protocol pipe
 * text are turned into state controller calls. Readiness is recomputed from four components
 * whenever one of them reports a change, and Dispose detaches the handlers and disposes the
 * controllers this session created.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using AgentClient.Core.Acd;
using AgentClient.Core.Acd.AgentCallHistory;
using AgentClient.Core.Acd.AgentMonitor;
using AgentClient.Core.Acd.CallControl;
using AgentClient.Core.Acd.Commands;
using AgentClient.Core.Acd.ConfigData;
using AgentClient.Core.Acd.ContactPicking;
using AgentClient.Core.Acd.EmailQualifying;
using AgentClient.Core.Acd.ExtendedStates;
using AgentClient.Core.Acd.GroupBlocking;
using AgentClient.Core.Acd.GroupMonitor;
using AgentClient.Core.Acd.PhoneBook;
using AgentClient.Core.API;
using AgentClient.Core.API.Messages;
using AgentClient.Core.Audio;
using AgentClient.Core.Common;
using AgentClient.Core.Common.MuteStates;
using AgentClient.Core.Communication;
using AgentClient.Core.CustomEventArgs;
using AgentClient.Core.Enums;
using AgentClient.Core.Guideline;
using AgentClient.Core.OpenCTI;
using AgentClient.Core.Softphone;
using AgentClient.Core.ScreenRecording;
using AgentClient.Core.Supervisor;
using AgentClient.Core.TextModules;
using AgentClient.Core.Ums;
using AgentClient.Core.VoiceRecording;
using AgentClient.CrossCutting;
using AgentClient.CrossCutting.Logger;
using Newtonsoft.Json.Linq;
using AgentClient.Core.ViewProfiles;
using AgentClient.Core.Acd.Statistic;
using AgentClient.Core.Blending;
using AgentClient.Core.Lync;
using AgentClient.Core.Ums.XSD;
using AgentClient.CrossCutting.SoftphoneInterface;

namespace AgentClient.Core.Session
{
    /// <summary>
    /// The session keeps one instance of each controller for its lifetime, apart from the lazily
    /// built controllers and the statistic controller, which is rebuilt when disposed. Most
    /// controllers share the same agent, ConfigController and StateController objects created
    /// during construction.
    /// </summary>
    public class AcdSession : TelephonySession
    {
        /// <summary>
        /// The agent is handed to nearly every controller created here. It is also used directly
        /// for API responses, handler registration, shell calls and the deferred protocol message.
        /// </summary>
        [ExtendFieldLog]
        private readonly AcdAgent agent;
        /// <summary>
        /// The state controller is created in InitStateController and is null before that step.
        /// Handlers that can run during InitController therefore check it for null.
        /// </summary>
        [ExtendFieldLog]
        private StateController stateController;
        [ExtendFieldLog]
        private ConfigController configController;
        /// <summary>
        /// The call controller is also exposed as CallDispatcher. The socket API hooks its
        /// EvaluatedXPathDataChanged and OutboundCall events while that API is enabled.
        /// </summary>
        [ExtendFieldLog]
        private AcdCallController callController;
        /// <summary>
        /// The EMS controller receives the UMS duration timer and the text module controller. Its
        /// release, chat and ringtone events are handled by this session.
        /// </summary>
        [ExtendFieldLog]
        private EmsController emsController;
        /// <summary>
        /// This controller and the contact picking, phone book, UMS, guideline, recording, text
        /// module and call history controllers stay null until first requested through their
        /// properties.
        /// </summary>
        private AgentMonitorController agentMonitorController;
        private ContactPickingController contactPickingController;
        private GroupMonitorController groupMonitorController;
        private EmailQualifyingController emailQualifyingController;
        private PhoneBookController phoneBookController;
        [ExtendFieldLog]
        private UmsController umsController;
        private GuidelineController guidelineController;
        [ExtendFieldLog]
        private ScreenRecordingController screenRecordingController;
        [ExtendFieldLog]
        private ClientBrowserController clientBrowserController;
        [ExtendFieldLog]
        private GroupBlockController groupBlockController;
        /// <summary>
        /// The agent monitoring controller receives a new supervisor monitoring setting each time
        /// agent or customer configuration changes.
        /// </summary>
        private AcdAgentMonitoringController agentMonitoringController;
        [ExtendFieldLog]
        private VoiceRecordingController recordingController;
        private TextModuleController textModuleController;
        private AcdAgentStatisticController acdAgentStatisticController;
        private AgentCallHistoryController agentCallHistoryController;

        /// <summary>
        /// This backing field is always set through the WrapUpTime property, which keeps the
        /// add-time handler on the current instance only.
        /// </summary>
        [ExtendFieldLog]
        private WrapUpTime wrapUpTime;
        /// <summary>
        /// A second WrapUpTime instance is used to time UMS messages. It is handed to the EMS
        /// controller and shares the same add-time handler as the wrap-up timer.
        /// </summary>
        [ExtendFieldLog]
        private WrapUpTime umsDurationTime;

        //ViewProfiles
        private TapiInboundCallObserver tapiInboundCallObserver;
        /// <summary>
        /// Both TAPI observers are created in InitTapiObserver, retargeted whenever the TAPI line
        /// changes and disposed in Dispose.
        /// </summary>
        private TapiCallsCountObserver tapiCallsCountObserver;
        public bool ViewProfileBeforeLogoutSetted = false;

        /// <summary>
        /// The four headset events are raised only after the matching state controller action has
        /// been started. They are not raised when the action is skipped.
        /// </summary>
        internal override event EventHandler HeadsetActionPauseInvoked;

        internal override event EventHandler HeadsetActionReadyInvoked;

        internal override event EventHandler HeadsetActionLogoutInvoked;

        internal override event EventHandler HeadsetActionLoginInvoked;
        /// <summary>
        /// The connected icon event is raised when an API client starts communication. The
        /// disconnected icon event is raised on a stop request or when the API client disconnects.
        /// </summary>
        public event EventHandler ShowNotifyIconConnected;
        public event EventHandler ShowNotifyIconDisconnected;
        /// <summary>
        /// These C2C events are raised asynchronously from HandleC2CMessageResponse, and the
        /// message id in the header decides which of them fires.
        /// </summary>
        public event EventHandler<C2CCallbackRequestEventArgs> C2CCallbackRequestReceived;
        public event EventHandler<C2CCallbackRequestEventArgs> C2CCallbackResponseReceived;
        public event EventHandler<C2CUserStateRequestEventArgs> C2CUserStateRequestReceived;
        public event EventHandler<C2CUserStateRequestEventArgs> C2CUserStateReceived;
        /// <summary>
        /// The OpenCTI server exists only while configuration enables OpenCTI. InitOpenCtiServer
        /// creates and drops it on customer config changes.
        /// </summary>
        OpenCtiServer openCtiServer;
        [ExtendFieldLog]
        private ContactHistoryController contactHistoryController;
        /// <summary>
        /// This integration object is created in the constructor after Init. It is switched on or
        /// off on each customer config change that follows.
        /// </summary>
        private LyncIntegration lyncIntegration;
        /// <summary>
        /// The protocol pipe server stays null when a pipe of the same name was already open, so
        /// every use of it is null-conditional.
        /// </summary>
        private PipeServer protocolPipeServer;
        /// <summary>
        /// Both zones are static and so are shared by every session. The user zone starts as the
        /// machine's local zone until a time zone response names another.
        /// </summary>
        private static TimeZoneInfo UserTimeZone = TimeZoneInfo.Local;
        /// <summary>
        /// The server zone starts from the base class default id and is replaced by the id in the
        /// time zone response when that id can be found.
        /// </summary>
        private static TimeZoneInfo ServerTimeZone = TimeZoneInfo.FindSystemTimeZoneById(TelephonySession.DefaultServerTimeZone);
        [ExtendFieldLog]
        private AudioPlayer ringtonePlayer = null;

        /// <summary>
        /// Der Konstruktor erzeugt alle notwendigen Objekte, um die Session aufbauen zu können.
        /// </summary>
        /// <param name="agent">Stellt die Instanz des Agenten dar.</param>
        internal AcdSession(AcdAgent agent, LicenseType licenseType)
            : base(agent, licenseType)
        {
            // The field must be set before Init, because the config proxy and every controller in
            // InitController are built from it.
            this.agent = agent;
            Logger.Trace("AcdSession created ({0})", agent);
            Init();
            agent.ConnectionStateChanged += HandleConnectionStateChanged;
            // The initial connection state is pushed only after the handler is attached, so a
            // change that arrives between the two steps still reaches the state controller.
            stateController.Handle(GetConnectionState().CurrentState);
            // A number completion error puts the agent into a preparation break.
            agent.NumberCompletionError += (sender, args) => stateController.SetPreparationBreak();
            // Every extended state change of the agent is forwarded to the state controller.
            agent.ExtendStateChanged += (sender, args) => stateController.Handle(args);
            // This handler runs after the extended state change has been applied and deals with
            // the deferred protocol message.
            agent.AfterExtendStateChanged += HandleAfterExtendedExtStateChange;
            // The heartbeat handler removes itself once the session is ready for service.
            agent.HeartBeat += HandleAgentHeartBeat;
            emsController.OpenChatInternally += HandleOpenChatInternally;

            // It is created only now, after Init. The manual customer config call made during Init
            // therefore finds the field null and skips the integration, and the first activation
            // waits for a later config change.
            lyncIntegration = new LyncIntegration(agent, configController, stateController);
            // The pipe server is started last, so incoming pipe text can rely on a fully built
            // state controller.
            StartProtocolPipeServer();
        }

        /// <summary>
        /// This is called only when a state controller exists and no softphone controller has been
        /// assigned yet.
        /// </summary>
        internal AcdSoftphoneController InitSoftphoneController()
        {
            // The softphone gets the current state at the moment of creation and the softphone
            // security setting from configuration.
            var acdSoftphoneController = new AcdSoftphoneController(agent, AgentPin, stateController.GetCurrentState(), configController.SoftphoneSecurtiySetting, licenseType);
            // Assigning the base property makes later customer config changes see a softphone and
            // stop creating another one.
            SoftphoneController = acdSoftphoneController;

            // When the client is ready to exit, the softphone unregisters its user.
            agent.ClientExitReady += (sender, args) => acdSoftphoneController.UnregisterUser();
            // The softphone receives the same extended state changes as the state controller,
            // through a second subscription.
            agent.ExtendStateChanged += acdSoftphoneController.HandleExtendedState;

            return acdSoftphoneController;
        }

        /// <summary>
        /// This runs on every customer config change, including the first call made during
        /// InitController.
        /// </summary>
        private void InitOpenCtiServer()
        {
            Logger.Info("OpenCtiFlag http set {0}, https set{1}", configController.OpenCtiEnabled, configController.OpenCtiHttpsEnabled);
            // Disabling OpenCTI drops the server reference. Enabling it again creates a new
            // server.
            if (ConfigController.OpenCtiEnabled)
            {
                // When the server already exists, it is re-linked to the session's call
                // controller, which is still null during the first call from InitController.
                if (openCtiServer == null)
                {
                    Logger.Debug("{0}.{1}", MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);
                    openCtiServer = new OpenCtiServer(this, 8080, configController.OpenCtiHttpsEnabled);
                }
                else if (CallController != null)
                {
                    // The existing server instance is kept and only re-linked.
                    openCtiServer.InitCallController(this);
                }
            }
            else
            {
                // Disposing before clearing the field means a later re-enable starts from a fresh
                // server object.
                openCtiServer?.Dispose();
                openCtiServer = null;
            }
        }
        private void Init()
        {
            // Both timers must exist before InitController, which passes them into the EMS and
            // state controllers. Assigning through the properties also attaches the add-time
            // handler.
            WrapUpTime = new WrapUpTime(SynchronizationContext);
            UmsDurationTime = new WrapUpTime(SynchronizationContext);
            InitController(WrapUpTime, UmsDurationTime);

            // The power message handlers are registered after InitController, so the handlers that
            // call into the state controller always find it set.
            RegisterMessageHandler();

            // API handlers registered here depend on the configuration at construction time. An
            // agent config change can register them again later.
            if (configController.EnableSocketApi)
            {
                RegisterApiMessageHandler();
            }

            // The configuration is checked once after the controllers and handlers exist.
            configController.CheckConfig();
            // A change in the client cache can complete readiness, so the check runs again.
            ClientCache.Changed += (a, e) =>
            {
                CheckReadyForService();
            };
            // The initial check covers components that were already initialised before the change
            // handlers were attached.
            CheckReadyForService();
            // The server's reply sets the static server and user time zones used by the time
            // conversion methods.
            Send(new TimeZoneRequest(1));

        }

        /// <summary>
        /// After injection, the EMS controller's non-voice ringing requests start and stop this
        /// player.
        /// </summary>
        public void InjectRingtonePlayer(AudioPlayer ringtonePlayer)
        {
            this.ringtonePlayer = ringtonePlayer;
            // The handlers are attached here rather than in InitController, because the player
            // they use only exists from this point.
            emsController.PlayNonVoiceRingtone += HandlePlayRingtone;
            emsController.StopNonVoiceRingtone += HandleStopRingtone;
        }

        /// <summary>
        /// This returns null until InjectRingtonePlayer has been called.
        /// </summary>
        public AudioPlayer GetRingtonePlayer()
        {
            return ringtonePlayer;
        }

        private void InitController(WrapUpTime wrapUpTime, WrapUpTime umsDurationTime)
        {
            // The config controller is built first, because every later controller receives it.
            configController = new ConfigController(new ConfigDataProxy(agent), SynchronizationContext);
            // Configuration initialisation failures are passed on to the base class through
            // InvokeInitializationFailed.
            configController.InitializationFailed += HandleInitializationFailed;
            configController.AgentConfigDataChanged += HandleAgentConfigDataChanged;
            configController.CustomerConfigDataChanged += HandleCustomerConfigDataChanged;
            // This is called by hand because the controller may already hold customer data before
            // anyone subscribed. At this point stateController is still null, so the softphone
            // controller is not created here. A later CustomerConfigDataChanged creates it.
            HandleCustomerConfigDataChanged(this, new CustomerConfigDataEventArgs(configController.GetCustomerConfigData()));

            // The email qualifying and group monitor controllers only need the agent and
            // configuration, so they are built before the state controller.
            emailQualifyingController = new EmailQualifyingController(agent, configController);
            groupMonitorController = new GroupMonitorController(agent, configController);
            // UmsController and TextModuleController are properties that create their controllers
            // on first access, so these arguments are never null.
            emsController = new EmsController(UmsController, agent, umsDurationTime, configController, TextModuleController, SynchronizationContext);
            // Releasing a UMS message resets the recording controller's states.
            emsController.ReleaseMessage += HandleReleaseMessage;

            // The state controller has to exist before the TAPI observers, group blocking, the
            // call controller and agent monitoring, because all of them take it as a dependency.
            InitStateController(wrapUpTime, configController, emsController);
            InitTapiObserver(stateController);
            // Group blocking and view profile changes below re-run the readiness check, like the
            // client cache handler in Init.
            groupBlockController = new GroupBlockController(agent, configController, stateController);
            // The call controller uses the state controller and configuration created above.
            callController = new AcdCallController(agent, stateController, configController, SynchronizationContext);
            // The controller is set through the private property setter, which disposes any
            // previous instance before storing the new one.
            ContactHistoryController = new ContactHistoryController(agent, configController, callController, emsController);
            // Screen recording starts with empty settings. The real settings are applied by the
            // agent and customer config change handlers.
            screenRecordingController = new ScreenRecordingController(agent, CallController, ScreenRecordingSettings.Empty);
            groupBlockController.Changed += (a, e) =>
            {
                CheckReadyForService();
            };

            // The client browser controller opens chat URLs for the EMS controller's
            // OpenChatInternally event.
            clientBrowserController = new ClientBrowserController(agent, callController);
            agentMonitoringController = new AcdAgentMonitoringController(configController.SupervisorMonitoringSetting, agent, stateController, CallController);
            // The synchronization context is assigned after construction rather than passed to the
            // constructor.
            agentMonitoringController.SynchronizationContext = SynchronizationContext;

            // If no stored profile is loaded, a default ACD agent profile built from the agent's
            // name serves as the fallback.
            ViewProfileController = new ViewProfileController(new ViewProfileProxy(agent, configController), DefaultProfile.CreateDefaultAcdProfile(agent.Name, ProfileTypes.Agent));
            ViewProfileController.Changed += (a, e) =>
            {
                CheckReadyForService();
            };

            // RecordingController creates the recording controller with stateController, so this
            // line must stay after InitStateController.
            recordingController = RecordingController;
            if (GlobalConstantValues.IsAsSupportingNewStammdata)
            {
                // The EMS controller gets the call controller as its dispatcher only when the new
                // master data flag is set.
                emsController.InitCallDispatcher(callController);
            }
        }

        /// <summary>
        /// Initialisierung des AcdInboundCallObservers (und die weiterführende Initialisierung der VP: AutomaticCallAnswering, WrapUp, CallWaitingTimer)
        /// </summary>
        /// <param name="stateController"></param>
        public void InitTapiObserver(StateController stateController)
        {
            // The inbound observer starts on the agent's current TAPI line. HandleTapiLineChanged
            // retargets it later.
            tapiInboundCallObserver = new TapiInboundCallObserver(stateController) { ObservedTapiLine = AgentsTapiLine };
            tapiCallsCountObserver = new TapiCallsCountObserver(agent);
            // Each change in the TAPI call count is passed to the state controller as an integer.
            tapiCallsCountObserver.TapiCallsCountChanged += (sender, args) => stateController.ChangeTapiCallsCount(args.IntegerValue);
            tapiCallsCountObserver.CallsCount = agent.StartTapiCallsCount; //TapiCallsCount unmittelbar setzen und nicht auf die asynchrone (möglicherweise z.B. durch Telefonie.Log fehlende) Rückmeldung vom ACDService warten
            // The line is assigned after the call count, so the observer starts from the agent's
            // starting count.
            tapiCallsCountObserver.ObservedTapiLine = AgentsTapiLine;
            // The TAPI observer is registered as an inbound call observer. A softphone controller
            // is registered the same way when it is created.
            stateController.AddInboundCallObserver(tapiInboundCallObserver);
        }

        /// <summary>
        /// Both observers are moved to the new line before the base class handles the change.
        /// </summary>
        protected override void HandleTapiLineChanged(object sender, TapiLineEventArgs args)
        {
            Logger.TraceM("TapiLine: {0}", AgentsTapiLine);
            tapiInboundCallObserver.ObservedTapiLine = args.TapiLine;
            tapiCallsCountObserver.ObservedTapiLine = args.TapiLine;
            base.HandleTapiLineChanged(sender, args);
        }

        public override void CheckForUpdate(UpdateProgressChanged updateMethod)
        {
            // An update is blocked only when configuration is present and forbids it.
            // AbleToUpdate, on the other hand, reports false while configuration is missing.
            if (ConfigController != null && !ConfigController.UpdatePossible)
            {
                Logger.Debug("Update not allow");
                return;
            }
            base.CheckForUpdate(updateMethod);
        }

        /// <summary>
        /// This is false while no config controller exists, and otherwise it follows
        /// UpdatePossible.
        /// </summary>
        public override bool AbleToUpdate
        {
            get
            {
                return ConfigController != null ? ConfigController.UpdatePossible : false;
            }
        }

        private void InitStateController(
            WrapUpTime wrapUpTime,
            ConfigController configController,
            EmsController emsController)
        {
            Logger.Debug("InitAgentController");
            // The state controller receives the wrap-up timer and the EMS controller, so both must
            // already exist.
            stateController = new StateController(agent, wrapUpTime, configController, emsController, SynchronizationContext);
            // Each subscription below turns a state controller request into a server command or
            // into a local action.
            stateController.MarkAsJunkInvoked += OnStateController_MarkAsJunkInvoked;
            stateController.SetCallReasonsInvoked += OnStateController_SetCallReasonsInvoked;
            stateController.SetTimeDependantCallReasonsInvoked += OnStateController_SetTimeDependantCallReasonsInvoked;
            stateController.SetNonVoiceContactReasons += HandleSetNonVoiceContactReasons;
            stateController.SetTimeDependantNonVoiceContactReason += HandleSetTimeDependantNonVoiceContactReasons;
            // A pause request is sent to the server as a break command carrying the chosen break
            // reason.
            stateController.SetPauseInvoked += (sender, args) => Send(new CommandBreak(GetAgentId, args.BreakReason));
            stateController.StartRecordingInvoked += OnStateController_StartRecordingInvoked;
            stateController.StopRecordingInvoked += OnStateController_StopRecordingInvoked;
            stateController.LogoutAcdInvoked += OnStateController_LogoutAcdInvoked;
            stateController.MakeOutboundCallInvoked += OnStateController_MakeOutboundInvoked;
            stateController.StopRecodingEvaluation += (a, e) =>
            {
                StopRecordingEvaluation();
            };
            // C2C messages produced by the state controller are sent to the server unchanged.
            stateController.SendC2CInvoked += HandleSendC2CInvoked;

        }

        private void HandleAgentHeartBeat(object sender, EventArgs e)
        {
            // The heartbeat keeps nudging the readiness check until the session is ready. After
            // that the handler removes itself, so later heartbeats cost nothing. It does nothing
            // while not logged in or while a blending partner is available.
            if (!IsLoggedIn || BlendingPartnerAvailable)
                return;
            CheckReadyForService();
            if (ReadyForService)
            {
                agent.HeartBeat -= HandleAgentHeartBeat;
            }
        }

        private void CheckReadyForService()
        {
            // The session is ready only when all four parts are initialised: configuration, group
            // blocking, view profiles and the client cache. Each of their change events re-runs
            // this check.
            ReadyForService = configController.Ready && groupBlockController.Initialized && ViewProfileController.Initialized && ClientCache.IsInitialized;
        }

        /// <summary>
        /// Only the components that are not yet initialised are requested. Their change events then
        /// lead back to CheckReadyForService.
        /// </summary>
        private void RequestComponents()
        {
            // The readiness of all four components is logged as a warning before anything is
            // requested.
            Logger.WarnM("configController:{0}, viewProfileController:{1}, groupBlockController:{2}, ClientCache:{3}", configController.Ready, ViewProfileController.Initialized, groupBlockController.Initialized, ClientCache.IsInitialized);
            // A configuration refresh also covers missing view profiles, which is why both
            // conditions lead to the same call.
            if (!configController.Ready || !ViewProfileController.Initialized)
            {
                configController.Refresh(true);
            }
            if (!groupBlockController.Initialized)
            {
                // Missing group blocking information is requested again from the group block
                // controller.
                groupBlockController.RefreshBlockingInfo();
            }
            if (!ClientCache.IsInitialized)
            {
                // A missing client cache is requested from the agent. The client cache change
                // handler attached in Init then re-runs the readiness check.
                agent?.InquiryClientCache();
            }
        }

        internal void HandleConnectionStateChanged(object sender, ConnectionStateChangedEventArgs args)
        {
            // Components are requested only on the transition into AutoConfirmation. A repeated
            // AutoConfirmation, and every other state, goes to the state controller instead.
            if (args.LastState != ConnectionState.AutoConfirmation &&
                args.CurrentState == ConnectionState.AutoConfirmation)
            {
                // On this transition the state controller never sees the AutoConfirmation state
                // itself. For example, going from another state to AutoConfirmation only requests
                // components, while AutoConfirmation followed by AutoConfirmation is forwarded.
                RequestComponents();
            }
            else
            {
                stateController.Handle(args.CurrentState);
            }
        }

        private void HandleAfterExtendedExtStateChange(object sender, StateChangeEventArgs<ExtendedState> args)
        {
            // A protocol message that arrives while the agent is offline is kept on the agent. It
            // is resolved once, on the first change out of IdleOffline, and then cleared so it
            // cannot run twice.
            if (agent.ProtocolMessage != null && args.LastState.Value == ExtendedStateValues.IdleOffline)
            {
                ResolveSimpleMessage(agent.ProtocolMessage);
                agent.ProtocolMessage = null;
            }
        }

        /// <summary>
        /// Only pipe and deferred protocol messages reach this method. The number is wrapped in a
        /// PhoneNumber and handed to the state controller with an empty second setup argument.
        /// </summary>
        private void MakeCall(string phonenumber)
        {
            Logger.InfoM("Dialing: {0}", phonenumber);
            PhoneNumber callingTarget = new PhoneNumber(phonenumber);
            StateController.MakeCall(new CallSetupInformation(callingTarget, ""), true);
        }

        /// <summary>
        /// Configuration initialisation failures are forwarded unchanged to the base class event.
        /// </summary>
        private void HandleInitializationFailed(object sender, ControllerInitializationFailedEventArgs args)
        {
            InvokeInitializationFailed(args);
        }

        /// <summary>
        /// Nothing happens unless the softphone is an AcdSoftphoneController. Only then is it
        /// registered as an inbound call observer.
        /// </summary>
        internal void AddSoftphoneLine()
        {
            if (SoftphoneController is AcdSoftphoneController)
            {
                stateController.AddInboundCallObserver((SoftphoneController as AcdSoftphoneController));
            }
        }

        /// <summary>
        /// The first call comes by hand from InitController, when most controllers are still null.
        /// That is why every controller below is null-checked before it is used.
        /// </summary>
        private void HandleCustomerConfigDataChanged(object sender, CustomerConfigDataEventArgs args)
        {
            // Customer configuration is one of the readiness inputs, so the check runs first.
            CheckReadyForService();
            // OpenCTI is created, re-linked or dropped according to the new configuration.
            InitOpenCtiServer();
            if (stateController != null && SoftphoneController == null)
            {
                // The new softphone is created and registered as an inbound call observer in one
                // step.
                stateController.AddInboundCallObserver(InitSoftphoneController());
            }
            if (agentMonitoringController != null)
            {
                // The monitoring setting is refreshed from configuration, just as on agent config
                // changes.
                agentMonitoringController.SupervisorMonitoringSetting = configController.SupervisorMonitoringSetting;
            }
            if (screenRecordingController != null)
            {
                screenRecordingController.Settings = configController.ScreenRecordingSettings;
            }
            if(contactPickingController != null)
            {
                // This applies only when the contact picking controller has already been created.
                // If it is created later, its constructor reads the configuration itself.
                contactPickingController.UmsInboundPickingFeatured = configController.UmsInboundPickingFeatured;
            }
            // The pipe is created only when extended settings exist and PipeState is positive. A
            // null block or a PipeState of zero or less leaves PipeCode unchanged.
            if (args.ConfigData.CustomerExtendedSettings != null && args.ConfigData.CustomerExtendedSettings.PipeState > 0)
            {
                // PipeCode is updated before CreateAcpPipe runs.
                PipeCode = args.ConfigData.CustomerExtendedSettings.PipeCode;
                CreateAcpPipe();
            }

            if (lyncIntegration != null)
            {
                // Missing extended settings count as false and switch the Lync integration off.
                if (args.ConfigData.CustomerExtendedSettings?.UseLyncIntegration ?? false)
                {
                    // The integration is activated or deactivated on every customer config change,
                    // even when the setting has not changed.
                    lyncIntegration.Activate();
                }
                else
                {
                    lyncIntegration.Deactivate();
                }
            }

            // The API channel is opened again on every customer config change while the socket API
            // is enabled.
            if(configController.EnableSocketApi)
            {
                // The API channel is opened here, while the handlers are registered in Init and on
                // agent config changes.
                agent.OpenApiChannel();
            }
        }

        /// <summary>
        /// Every step here is wrapped, so a failure is logged and does not reach the config
        /// controller that raised the event.
        /// </summary>
        private void HandleAgentConfigDataChanged(object sender, EventArgs e)
        {
            try
            {
                // Agent configuration is one of the readiness inputs.
                CheckReadyForService();
                if (agentMonitoringController != null)
                {
                    agentMonitoringController.SupervisorMonitoringSetting =
                    configController.SupervisorMonitoringSetting;
                }
                if (screenRecordingController != null)
                {
                    screenRecordingController.Settings = configController.ScreenRecordingSettings;
                }
                if (configController.AgentConfig != null)
                {
                    // The setter pushes the mode to the TAPI observer and the softphone, and
                    // raises a property change notification.
                    AutomaticCallAnswering = configController.AgentConfig.AutomaticCallAnswering;
                }

                // This runs on every agent config change. Registration clears the earlier handlers
                // first, so repeated calls do not stack subscriptions.
                if (configController.EnableSocketApi)
                {
                    RegisterApiMessageHandler();
                }
            }
            catch(Exception ex)
            {
                Logger.ErrorException(ex);
            }
        }

        /// <summary>
        /// Each server message id is mapped to a handler. Most handlers cast the message to the
        /// expected type and pass it to the state controller, so a message of another type throws
        /// inside that handler.
        /// </summary>
        private void RegisterMessageHandler()
        {
            Logger.DebugM("");
            agent.RegisterMessageHandler(PowerMessageId.VoiceRecStatus, (sender, message) => stateController.Handle((VoiceRecordingState)message));
            // The mute state message is unwrapped, and only its State value is handed on.
            agent.RegisterMessageHandler(PowerMessageId.AcdTransitMuteState, (sender, message) => stateController.Handle(((Core.Acd.StateChangingMessages.ChangeMuteState)message).State));
            agent.RegisterMessageHandler(PowerMessageId.AcdTransitRecordingEvaluationActiveInfo, (sender, message) => stateController.Handle((RecordingEvaluationActiveInfo)message));
            // The emergency stop response carries nothing that is used here. Its arrival alone is
            // reported to the state controller.
            agent.RegisterMessageHandler(PowerMessageId.AcdTransitRecodingEvaluationEmergencyStopResponse, (sender, message) => stateController.HandleRecordingEvaluationStopResponse());
            agent.RegisterMessageHandler(PowerMessageId.AcdTransitShellExecute, HandleAcdTransitShellExecute);
            agent.RegisterMessageHandler(PowerMessageId.AcdTransitChangeBreakReason, (sender, message) => stateController.Handle((Core.Acd.StateChangingMessages.ChangeBreakReason)message));
            agent.RegisterMessageHandler(PowerMessageId.AcdPhantomCallState, (sender, message) => stateController.Handle((AcdPhantomCallState)message));
            agent.RegisterMessageHandler(PowerMessageId.GetAdditonalInquiryInformation, (sender, message) => stateController.Handle((GetAdditonalConsultInformation)message));
            // This handler is registered before Init sends the TimeZoneRequest, so the reply is
            // never missed.
            agent.RegisterMessageHandler(PowerMessageId.TimeZoneResponse, HandleTimeZoneResponse);
            agent.RegisterMessageHandler(PowerMessageId.C2CMessageResponse, HandleC2CMessageResponse);
        }

        private void RegisterApiMessageHandler()
        {
            try
            {
                // Deregistering first keeps registration idempotent. Init and each agent config
                // change can both call this, and without it every call event would add another
                // handler.
                DeregisterApiMessageHandler();
                Logger.DebugM("");
                agent.RegisterApiMessageHandler(ApiMessageId.StartApiCommunicationRequest, HandleStartApiCommunicationRequest);
                agent.RegisterApiMessageHandler(ApiMessageId.StopApiCommunicationRequest, HandleStopApiCommunicationRequest);
                agent.RegisterApiMessageHandler(ApiMessageId.ApiMakeCallRequest, HandleApiMakeCallRequest);
                agent.RegisterApiMessageHandler(ApiMessageId.ApiAnswerCallRequest, HandleApiAnswerCallRequest);
                agent.RegisterApiMessageHandler(ApiMessageId.ApiDisconnectCallRequest, HandleApiDisconnectCallRequest);
                agent.RegisterApiMessageHandler(ApiMessageId.ApiMakeInquiryRequest, HandleApiMakeInquiryRequest);
                agent.RegisterApiMessageHandler(ApiMessageId.ApiBackRequest, HandleApiBackRequest);
                agent.RegisterApiMessageHandler(ApiMessageId.ApiTransferCallRequest, HandleApiTransferCallRequest);
                agent.RegisterApiMessageHandler(ApiMessageId.ApiConferenceCallRequest, HandleApiConferenceCallRequest);
                agent.RegisterApiMessageHandler(ApiMessageId.ApiBlindTransferRequest, HandleApiBlindTransferRequest);
                agent.RegisterApiMessageHandler(ApiMessageId.ApiPutOnHoldRequest, HandleApiOnHoldRequest);
                agent.RegisterApiMessageHandler(ApiMessageId.ApiLoginAcdRequest, HandleApiLoginAcdRequest);
                agent.RegisterApiMessageHandler(ApiMessageId.ApiLogoutAcdRequest, HandleApiLogoutAcdRequest);
                agent.RegisterApiMessageHandler(ApiMessageId.ApiReadyRequest, HandleApiReadyRequest);
                agent.RegisterApiMessageHandler(ApiMessageId.ApiPauseRequest, HandleApiPauseRequest);
                agent.RegisterApiMessageHandler(ApiMessageId.ApiProductivePauseRequest, HandleApiProductivePauseRequest);
                // The call controller events and the client-disconnect event are hooked only here,
                // so API clients receive call information only while the socket API is enabled.
                callController.EvaluatedXPathDataChanged += HandleEvaluatedXPathDataChanged;
                callController.OutboundCall += HandleOutboundCall;
                agent.ApiClientDisconnected += HandleStopApiCommunicationRequest;
            }
            catch (Exception ex)
            {
                Logger.ErrorException(ex);
            }
        }

        /// <summary>
        /// Chat URLs from the EMS controller are opened through the client browser controller.
        /// </summary>
        private void HandleOpenChatInternally(object sender, ExecuteCallEventArgs eventArgs)
        {
            ClientBrowserController.CallChatUrl(eventArgs.CallValue);
        }

        /// <summary>
        /// This mirrors RegisterApiMessageHandler entry by entry. Removing an event handler that is
        /// not attached has no effect in C#.
        /// </summary>
        private void DeregisterApiMessageHandler()
        {
            try
            {
                Logger.DebugM("");
                agent.DeregisterApiMessageHandler(ApiMessageId.StartApiCommunicationRequest, HandleStartApiCommunicationRequest);
                agent.DeregisterApiMessageHandler(ApiMessageId.StopApiCommunicationRequest, HandleStopApiCommunicationRequest);
                agent.DeregisterApiMessageHandler(ApiMessageId.ApiMakeCallRequest, HandleApiMakeCallRequest);
                agent.DeregisterApiMessageHandler(ApiMessageId.ApiAnswerCallRequest, HandleApiAnswerCallRequest);
                agent.DeregisterApiMessageHandler(ApiMessageId.ApiDisconnectCallRequest, HandleApiDisconnectCallRequest);
                agent.DeregisterApiMessageHandler(ApiMessageId.ApiMakeInquiryRequest, HandleApiMakeInquiryRequest);
                agent.DeregisterApiMessageHandler(ApiMessageId.ApiBackRequest, HandleApiBackRequest);
                agent.DeregisterApiMessageHandler(ApiMessageId.ApiTransferCallRequest, HandleApiTransferCallRequest);
                agent.DeregisterApiMessageHandler(ApiMessageId.ApiConferenceCallRequest, HandleApiConferenceCallRequest);
                agent.DeregisterApiMessageHandler(ApiMessageId.ApiBlindTransferRequest, HandleApiBlindTransferRequest);
                agent.DeregisterApiMessageHandler(ApiMessageId.ApiPutOnHoldRequest, HandleApiOnHoldRequest);
                agent.DeregisterApiMessageHandler(ApiMessageId.ApiLoginAcdRequest, HandleApiLoginAcdRequest);
                agent.DeregisterApiMessageHandler(ApiMessageId.ApiLogoutAcdRequest, HandleApiLogoutAcdRequest);
                agent.DeregisterApiMessageHandler(ApiMessageId.ApiReadyRequest, HandleApiReadyRequest);
                agent.DeregisterApiMessageHandler(ApiMessageId.ApiPauseRequest, HandleApiPauseRequest);
                agent.DeregisterApiMessageHandler(ApiMessageId.ApiProductivePauseRequest, HandleApiProductivePauseRequest);
                callController.EvaluatedXPathDataChanged -= HandleEvaluatedXPathDataChanged;
                callController.OutboundCall -= HandleOutboundCall;
                agent.ApiClientDisconnected -= HandleStopApiCommunicationRequest;
            }
            catch (Exception ex)
            {
                Logger.ErrorException(ex);
            }
        }

        /// <summary>
        /// A permanent mark and a transitory mark use different commands. Both carry the call and
        /// the agent's comment.
        /// </summary>
        private void OnStateController_MarkAsJunkInvoked(object sender, JunkCallEventArgs args)
        {
            if (args.Permanent)
            {
                Send(new CommandJunkCallPermanent(GetAgentId, args.Call, args.Comment));
            }
            else
            {
                Send(new CommandJunkCallTransitory(GetAgentId, args.Call, args.Comment));
            }
        }

        private void OnStateController_StartRecordingInvoked(object sender, IntegerEventArgs args)
        {
            // A non-zero value selects the targeted start/stop message, with the current UMS
            // message id attached when one exists. Zero falls back to the plain start command.
            if (args.IntegerValue != 0)
            {
                // For example, IntegerValue 5 with a current message whose UmsMessageId is 42
                // sends StopOrStartRecording with 5, Recording, 42 and false. If there is no
                // current message, or its id is 0, the id is left out.
                if (emsController.CurrentMessage != null && emsController.CurrentMessage.UmsMessageId != 0)
                {
                    Send(new StopOrStartRecording(GetAgentId, args.IntegerValue, RecodingState.Recording, emsController.CurrentMessage.UmsMessageId, false));
                }
                else
                {
                    Send(new StopOrStartRecording(GetAgentId, args.IntegerValue, RecodingState.Recording, false));
                }
            }
            else
            {
                Send(new CommandStartRecording(GetAgentId));
            }
        }

        private void OnStateController_StopRecordingInvoked(object sender, IntegerBooleanEventArgs args)
        {
            // This follows the same rule as starting. BooleanValue is passed through only on the
            // targeted path.
            if (args.IntegerValue != 0)
            {
                if (emsController.CurrentMessage != null && emsController.CurrentMessage.UmsMessageId != 0)
                {
                    // The same values with an IntegerValue of 5 and a UmsMessageId of 42 send 5,
                    // Ready, 42 and the event's BooleanValue.
                    Send(new StopOrStartRecording(GetAgentId, args.IntegerValue, RecodingState.Ready,
                        emsController.CurrentMessage.UmsMessageId, args.BooleanValue));
                }
                else
                {
                    Send(new StopOrStartRecording(GetAgentId, args.IntegerValue, RecodingState.Ready, args.BooleanValue));
                }
            }
            else
            {
                Send(new CommandStopRecording(GetAgentId));
            }
        }

        /// <summary>
        /// Call reasons and their comment are sent for the call named in the event.
        /// </summary>
        private void OnStateController_SetCallReasonsInvoked(object sender, CallReasonEventArgs args)
        {
            Logger.TraceM("Concerned call id={0}", args.Call.CallId);
            Send(new CommandSetCallResult(GetAgentId, args.Call, args.CallReasons, args.Comment));
        }

        private void OnStateController_SetTimeDependantCallReasonsInvoked(object sender, CallReasonEventArgs args)
        {
            Logger.TraceM("Concerned call id={0}", args.Call.Id);
            // Time-dependant reasons are sent without a comment.
            Send(new CommandSetTimeDependantCallResult(GetAgentId, args.Call, args.TimeDependantCallReasons));
        }

        private void HandleSetNonVoiceContactReasons(object sender, UmsReasonCommandEventArgs args)
        {
            Logger.TraceM("Concerned message id={0}", args.Message.Id);
            // Non-voice contact reasons go to the server with the message, the chosen reasons and
            // the comment.
            Send(new NonVoiceContactReasonRequest(GetAgentId, args.Message, args.ContactReasons, args.Comment));
        }

        private void HandleSetTimeDependantNonVoiceContactReasons(object sender, UmsReasonCommandEventArgs args)
        {
            Logger.TraceM("Concerned ums message id={0}", args.Message.UmsMessageId);
            // Time-dependant non-voice reasons are sent without a comment.
            Send(new TimeDependantNonVoiceContactReasonRequest(GetAgentId, args.Message, args.TimeDependantCallReasons));
        }

        private void OnStateController_LogoutAcdInvoked(object sender, EventArgs args)
        {
            // An ACD logout request from the state controller becomes a logout command for this
            // agent.
            Send(new CommandAcdLogout(GetAgentId));
        }

        private void HandleSendC2CInvoked(object sender, C2CMessageSendEventArgs e)
        {
            Send(e.C2CMessage);
        }

        private void OnStateController_MakeOutboundInvoked(object sender, CallSetupInformationEventArgs args)
        {
            try
            {
                CallSetupInformation callSetupInformation = args.CallSetupInformation;
                // The cost center from configuration always overwrites whatever the caller set. An
                // invalid setup is logged and rethrown to the invoker.
                callSetupInformation.CostCenter = ConfigController.CurrentCostCenter;
                if (callSetupInformation.Valid)
                {
                    Logger.DebugM("CallSetupInformation:{0}", callSetupInformation);
                    // The call mode is decided from the target alone. See EstablishCallMode.
                    AcdOutboundCallMode mode = EstablishCallMode(callSetupInformation.Target);
                    Send(new CommandMakeCall(GetAgentId, callSetupInformation, mode));
                }
                else
                {
                    throw new Exception("Invalid CallSetupInformation");
                }
            }
            catch (Exception ex)
            {
                Logger.ErrorException(ex);
                // The exception is rethrown, so the state controller's caller sees the failure
                // after it has been logged.
                throw;
            }
        }

        private void HandleReleaseMessage(object sender, UmsInboundHandlerEventArgs args)
        {
            // Releasing a UMS message resets the recording controller.
            recordingController?.ResetStates();
        }

        private AcdOutboundCallMode EstablishCallMode(ICallingTarget target)
        {
            // TAPI is used only when the agent has a TAPI line, TAPI is not disabled and the agent
            // is a TAPI agent. Internal numbers then force TAPI, and other targets merely allow
            // it. Without TAPI the call is virtual.
            if (agent.AgentsTapiLine != null &&
                !agent.DisableTapi &&
                agent.IsTapiAgent)
            {
                // A target that is not a PhoneNumber makes the cast yield null and so gives
                // TapiPossible. For example, an internal PhoneNumber on a TAPI agent gives
                // TapiForced, and any target on an agent without a TAPI line gives Virtual.
                PhoneNumber phoneNumber = target as PhoneNumber;
                if (phoneNumber != null && phoneNumber.InternFlag)
                {
                    return AcdOutboundCallMode.TapiForced;
                }
                return AcdOutboundCallMode.TapiPossible;
            }
            return AcdOutboundCallMode.Virtual;
        }

        protected override void HandleHeadsetActionPause(object sender, BreakCodeIdEventArgs args)
        {
            BreakReason breakId = null;
            // The headset sends a break code id. If no selectable break reason matches it, an
            // uncoded pause starts instead of failing.
            foreach (BreakReason targetBreakReason in configController.SelectAbleBreakReasons)
            {
                if (targetBreakReason.ItemId != args.BreakCodeId)
                    continue;
                breakId = targetBreakReason;
                break;
            }
            if (breakId == null)
            {
                // The true argument is passed on every headset-driven state change here, while the
                // socket API handlers pass false.
                stateController.StartUncodedPause(true);
            }
            else
            {
                stateController.SetCodedPause(breakId, true);
            }
            // The pause event is raised in both cases, coded or uncoded.
            InvokeEventHandler(HeadsetActionPauseInvoked, EventArgs.Empty);
        }

        protected override void HandleHeadsetActionReady(object sender, EventArgs e)
        {
            // The ready action first logs in if the agent is offline. It then sets ready only if
            // the state allows it, and raises the event only in that case.
            HandleHeadsetActionLogin(sender, e);
            if (!stateController.AbleToSetReady)
                return;
            // This runs only after the login attempt above and only when the state controller
            // allows it.
            stateController.SetReady(true);
            InvokeEventHandler(HeadsetActionReadyInvoked, EventArgs.Empty);
        }

        protected override void HandleHeadsetActionLogin(object sender, EventArgs e)
        {
            // Login is ignored unless the agent is offline. Logoff below is ignored when the agent
            // already is offline.
            if (!stateController.GetSimplifiedAgentState().IsOffline)
                return;
            // The headset path passes true, just as the pause path does.
            stateController.LoginAcd(true);
            InvokeEventHandler(HeadsetActionLoginInvoked, EventArgs.Empty);
        }

        protected override void HandleHeadsetActionLogoff(object sender, EventArgs e)
        {
            if (stateController.GetSimplifiedAgentState().IsOffline)
                return;
            // Logout goes through the state controller, which raises LogoutAcdInvoked, and that
            // sends the logout command.
            stateController.LogoutAcd(true);
            InvokeEventHandler(HeadsetActionLogoutInvoked, EventArgs.Empty);
        }

        protected override void HandleHeadsetActionStartCall(object sender, EventArgs e)
        {
        }

        protected override void HandleHeadsetActionDisregardCall(object sender, EventArgs e)
        {
            // A hang-up is attempted only when the state controller allows it. Unlike the other
            // headset actions, no event is raised.
            if (stateController.AbleToHangUp)
            {
                stateController.HangUp(true);
            }
        }

        protected override void HandleAbleToAnswerVoIpCallChanged(object sender, EventArgs e)
        {
            // The change is passed straight to the state controller.
            stateController.AbleToAnswerVoIpCallChanged();
        }

        protected virtual AutomaticCallAnswering AutomaticCallAnswering
        {
            get
            {
                // The getter reads the mode from the TAPI observer only. That observer is created
                // in InitController, so it must not be read before construction ends.
                return tapiInboundCallObserver.AutoAnswer;
            }
            set
            {
                // The auto-answer mode is kept in step on both the TAPI observer and the
                // softphone, if there is one.
                tapiInboundCallObserver.AutoAnswer = value;

                if (SoftphoneController != null)
                {
                    SoftphoneController.AutoAnswer = value;
                }

                // The change notification is raised under the name AgentAutoCallAnswerMode.
                InvokePropertyChanged("AgentAutoCallAnswerMode");
            }
        }

        private void StopRecordingEvaluation()
        {
            Call call = CallController.CurrentCall;
            if (call == null)
            {
                // A recording evaluation can only be stopped for a current call.
                throw new InvalidStateOrNotPermittedException("");
            }
            Logger.TraceM("CallId={0}", call.CallId);
            // The stop request names the call by its call id.
            Send(new RecordingEvaluationStopRequest(GetAgentId, call.CallId));
        }

        internal override void ResumeBlending()
        {
            Logger.TraceM("");
            // Blending is resumed by sending a start request for this agent.
            Send(new StartBlendingRequest(GetAgentId));
        }

        internal void StopBlending(bool force = false)
        {
            Logger.Trace("force {0}", force);
            // Stopping blending is refused while the agent still needs a number extension. With
            // force set, the agent is not put back to ready.
            if (agent.IsAgentNumberExtensionRequired)
            {
                throw new AgentNumberExtensionRequiredException();
            }
            if (!force)
            {
                // Without force, the agent is put back to ready through the call controller. No
                // server request is sent from this method.
                CallController.SetReady();
            }
        }

        /// <summary>
        /// This is created lazily on first access. It takes a copy of the group list as it is at
        /// that moment.
        /// </summary>
        public AgentMonitorController AgentMonitorController => agentMonitorController ?? (agentMonitorController = new AgentMonitorController(agent, configController.AllGroups.Select(x => x).ToList()));

        /// <summary>
        /// The controller is created once, on first access. Customer config changes update its UMS
        /// inbound picking flag only after it exists.
        /// </summary>
        public ContactPickingController ContactPickingController => contactPickingController ?? (contactPickingController = new ContactPickingController(agent, configController));

        public StateController StateController
        {
            get { return stateController; }
        }

        public ConfigController ConfigController
        {
            get { return configController; }
        }

        public EmailQualifyingController EmailQualifyingController
        {
            get { return emailQualifyingController; }
        }

        /// <summary>
        /// InitController reads this property before the EMS controller is created, so the UMS
        /// controller is always built during construction.
        /// </summary>
        public UmsController UmsController => umsController ?? (umsController = new UmsController(new UmsProxy(agent)));

        /// <summary>
        /// The phone book controller receives the contact history controller that exists when it is
        /// first accessed.
        /// </summary>
        public PhoneBookController PhoneBookController => phoneBookController ?? (phoneBookController = new PhoneBookController(agent, configController, contactHistoryController));

        public GroupBlockController GroupBlockController
        {
            get { return groupBlockController; }
        }

        public GuidelineController GuidelineController
        {
            get
            {
                if (guidelineController != null)
                {
                    return guidelineController;
                }
                // The guideline proxy is built from the agent and the current configuration.
                guidelineController = new GuidelineController(new GuidelineProxy(agent, configController));
                // The guideline controller is created on first access and linked to the state
                // controller at that point, so the link is made only once.
                guidelineController.GuidelineSaved += stateController.HandleGuidelineSaved;
                return guidelineController;
            }
        }

        public ClientBrowserController ClientBrowserController
        {
            get { return clientBrowserController; }
        }

        public AcdAgentStatisticController GetAgentStatisticController()
        {
            // A disposed statistic controller is replaced by a new one rather than handed out
            // again.
            return acdAgentStatisticController = acdAgentStatisticController == null || acdAgentStatisticController.IsDisposed
                ? new AcdAgentStatisticController(agent) : acdAgentStatisticController;
        }

        public AgentCallHistoryController CreateAgentCallHistoryController()
        {
            // Despite its name, this hands back the same instance on each call once it has been
            // created, until Dispose clears it.
            return agentCallHistoryController ?? (
                       agentCallHistoryController = new AgentCallHistoryController(agent, configController,
                           PhoneBookController));
        }

        public GroupMonitorController GroupMonitorController
        {
            get { return groupMonitorController; }
        }

        public AcdAgentMonitoringController AgentMonitoringController
        {
            get { return agentMonitoringController; }
        }

        public AcdCallController CallController
        {
            get { return callController; }
        }

        public ContactHistoryController ContactHistoryController
        {
            get { return contactHistoryController; }
            private set
            {
                // Replacing the controller disposes the previous instance, which the session owns.
                contactHistoryController?.Dispose();
                contactHistoryController = value;
            }
        }

        public EmsController EmsController
        {
            get { return emsController; }
        }

        /// <summary>
        /// InitController reads this once after the state controller exists, so the recording
        /// controller is built with a non-null state controller.
        /// </summary>
        public VoiceRecordingController RecordingController => recordingController ?? (recordingController = new VoiceRecordingController(agent, stateController));

        /// <summary>
        /// The text module controller is built on first access, which InitController triggers
        /// before it creates the EMS controller.
        /// </summary>
        public TextModuleController TextModuleController => textModuleController ?? (textModuleController = new TextModuleController(agent));

        /// <summary>
        /// converts server time to user time
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        public static DateTime GetUserTime(DateTime dt)
        {
            // The zones are static, so every session shares them, and the last time zone response
            // wins. For example, if the user zone is one hour ahead of the server zone, 09:00
            // server time becomes 10:00 user time.
            return ConvertTimeZone(dt, ServerTimeZone, UserTimeZone);
        }

        /// <summary>
        /// converts local time to user time; same as local time if no user timeZone is set
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        public static DateTime GetUserTimeFromLocalTime(DateTime dt)
        {
            // Until a user zone arrives, UserTimeZone is Local, so the result equals the input.
            return ConvertTimeZone(dt, TimeZoneInfo.Local, UserTimeZone);
        }

        /// <summary>
        /// converts user time to server time
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        public static DateTime GetServerTime(DateTime dt)
        {
            // This is the inverse of GetUserTime. In the same setup, 10:00 user time becomes 09:00
            // server time.
            return ConvertTimeZone(dt, UserTimeZone, ServerTimeZone);
        }

        public AcdSimplifiedAgentState GetSimplifiedAgentState()
        {
            // This goes through the StateController property and needs the state controller to
            // exist.
            return StateController.GetSimplifiedAgentState();
        }

        public bool IsAcdLoggedIn
        {
            get
            {
                // The value comes straight from the agent.
                return agent.IsAcdLoggedIn;
            }
        }

        public override bool AbleToExitClient
        {
            get
            {
                // The client may exit when it is not logged in to the ACD, or when the state
                // controller allows a logout.
                return !IsAcdLoggedIn || stateController.AbleToLogout;
            }
        }

        private void HandleAcdTransitShellExecute(object sender, PowerMessage message)
        {
            try
            {
                var shellExecuteRequest = message as ShellExecuteRequest;
                // Requests that are not shell-execute messages, or that disable direct API
                // delegation, are ignored. So are browser-open requests.
                if (shellExecuteRequest == null || shellExecuteRequest.ShellExecuteCall.DisableDirectApiDelegation)
                {
                    return;
                }
                // Requests to open the agent client browser return here without being executed or
                // audited.
                if (shellExecuteRequest.ShellExecuteCall.Operation == ShellExecuteOperation.OpenAgentClientBrowser)
                {
                    return;
                }

                // The call is written to the audit trail before it runs, so it is recorded even if
                // execution throws.
                agent.AppendToAuditTrail(shellExecuteRequest.ShellExecuteCall);

                // The result is traced in hexadecimal. A non-zero result is only logged, and no
                // error is raised.
                long ret = agent.ExecuteShellCall(shellExecuteRequest.ShellExecuteCall);
                Logger.TraceM("{0} result={1}", shellExecuteRequest.ShellExecuteCall, ret.ToString("x"));
            }
            catch (Exception ex)
            {
                Logger.ErrorException(ex);
            }
        }
        private void HandleTimeZoneResponse(object sender, PowerMessage message)
        {
            // Each zone is looked up in its own try block, so an unknown server zone id does not
            // stop the user zone update.
            TimeZoneResponse tzr = message as TimeZoneResponse;
            try
            {
                // If the id is not found, the previous server zone stays in effect.
                ServerTimeZone = TimeZoneInfo.FindSystemTimeZoneById(tzr.ServerTimeZoneString);
            }
            catch
            {
                Logger.Warn("ServerTimezone {0} not found", tzr.ServerTimeZoneString);
            }
            try
            {
                // An empty user zone string keeps the current user zone, which is Local until set.
                if (!string.IsNullOrEmpty(tzr.UserTimeZoneString))
                {
                    UserTimeZone = TimeZoneInfo.FindSystemTimeZoneById(tzr.UserTimeZoneString);
                }
            }
            catch
            {
                Logger.Warn("UserTimeZone {0} not found", tzr.UserTimeZoneString);
            }
            // The log shows the zones now in effect, whether they were updated or not.
            Logger.Info("Agent TimeZone={0} ServerTimeZone={1}", UserTimeZone.DisplayName, ServerTimeZone.DisplayName);
        }

        private void HandleC2CMessageResponse(object sender, PowerMessage message)
        {
            Logger.DebugM("");
            C2CMessageRecv response = message as C2CMessageRecv;
            // A message that is not a C2CMessageRecv is ignored.
            if (response != null)
            {
                // The header id selects the handler. Unknown ids are only logged.
                C2CMessageHeaderMessageId C2CMessageId = (C2CMessageHeaderMessageId)response.MessageHeader.MessageId;
                switch (C2CMessageId)
                {
                    case C2CMessageHeaderMessageId.QueryUserStateRequest:
                        HandleC2CUserStateRequest(response);
                        break;
                    case C2CMessageHeaderMessageId.QueryUserStateResponse:
                        HandleC2CUserStateResponse(response);
                        break;
                    case C2CMessageHeaderMessageId.SendCallbackResponse:
                        HandleC2CCallbackResponse(response);
                        break;
                    case C2CMessageHeaderMessageId.SendCallbackRequest:
                        HandleC2CCallbackRequest(response);
                        break;
                    default:
                        Logger.InfoM("Unbekannte C2C-Message ID: " + C2CMessageId);
                        break;
                }
            }
        }
        private void HandleC2CUserStateResponse(C2CMessageRecv msg)
        {
            // The payload is parsed as dynamic XML, and Status.CallbackPossible must read true or
            // false to count.
            dynamic dynamicDataXml = DynamicXml.Parse(msg.Payload);
            bool callbackRequest = false;
            try
            {
                // A missing or unparsable CallbackPossible value is treated as false, and the
                // event is still raised.
                callbackRequest = bool.Parse(dynamicDataXml.Status.CallbackPossible);
            }
            catch (Exception ex)
            {
                Logger.ErrorException(ex);
            }

            // The id of the answering agent goes into the event together with the callback flag.
            var eventArgs = new C2CUserStateRequestEventArgs(msg.MessageHeader.AgentId, callbackRequest);
            // The event is raised with the sender's agent id and the parsed flag, even when
            // parsing failed.
            InvokeAsyncEventHandler(C2CUserStateReceived, eventArgs);
        }
        private void HandleC2CUserStateRequest(C2CMessageRecv msg)
        {
            try
            {
                // The asking agent's id comes from the header, not from the payload.
                int SendingAgentId = msg.MessageHeader.AgentId;
                dynamic dynamicDataXml = DynamicXml.Parse(msg.Payload);
                int CallbackCampaignId = 0;
                // A missing or non-numeric campaign id becomes 0.
                int.TryParse(dynamicDataXml.StatusQuery.CampaignId, out CallbackCampaignId);
                var eventArgs = new C2CUserStateRequestEventArgs(SendingAgentId, CallbackCampaignId, false);
                // The event is raised only when there are subscribers.
                if (C2CUserStateRequestReceived != null)
                {
                    InvokeAsyncEventHandler(C2CUserStateRequestReceived, eventArgs);
                }
            }
            catch (Exception ex)
            {
                Logger.ErrorException(ex);
            }
        }

        /// <summary>
        /// Any missing element in the request payload throws. The error is logged and no event is
        /// raised.
        /// </summary>
        private void HandleC2CCallbackRequest(C2CMessageRecv response)
        {
            try
            {
                dynamic dynamicDataXml = DynamicXml.Parse(response.Payload);
                // The arguments are, in order: the request id, the sender's agent id from the
                // header, the campaign id, the timeout, the caller's name, the caller's number,
                // the remark and the sending user name.
                var eventArgs = new C2CCallbackRequestEventArgs(
                int.Parse(dynamicDataXml.CallbackRequest.Id),
                response.MessageHeader.AgentId,
                dynamicDataXml.CallbackRequest.Config.CampaignId.Value.ToString(),
                dynamicDataXml.CallbackRequest.Config.Timeout.Value.ToString(),
                dynamicDataXml.CallbackRequest.Caller.Name.Value.ToString(),
                dynamicDataXml.CallbackRequest.Caller.Number.Value.ToString(),
                dynamicDataXml.CallbackRequest.Remark.Value.ToString(),
                dynamicDataXml.SendingUserName);

                InvokeAsyncEventHandler(C2CCallbackRequestReceived, eventArgs);
            }
            catch (Exception ex)
            {
                Logger.ErrorException(ex);
            }
        }

        private void HandleC2CCallbackResponse(C2CMessageRecv msg)
        {
            try
            {
                // The request id and the accept state must parse as integers. Otherwise the catch
                // below logs the error and no event is raised.
                dynamic dynamicDataXml = DynamicXml.Parse(msg.Payload);
                // A response carries only the request id, the decline reason and the accept state.
                // The other fields are left empty or set to zero.
                var eventArgs = new C2CCallbackRequestEventArgs(
                int.Parse(dynamicDataXml.CallbackResponse.Id),
                0,
                "",
                "",
                "",
                "",
                dynamicDataXml.CallbackResponse.DeclineReason.Value.ToString(),
                "",
                int.Parse(dynamicDataXml.CallbackResponse.AcceptState));

                InvokeAsyncEventHandler(C2CCallbackResponseReceived, eventArgs);
            }

            catch (Exception ex)
            {
                Logger.ErrorException(ex);
            }
        }
        internal void ChangeAgentNumber(string extension)
        {
            // The agent number change is passed straight to the agent.
            agent.ChangeAgentNumber(extension);
        }

        public void CallCustomerFeedbackLocal()
        {
            // The customer feedback link from configuration is opened locally through the state
            // controller.
            stateController.CallUrlLocal(configController.LinkCustomerFeedback);
        }

        public void StartProtocolPipeServer()
        {
            // The pipe name is fixed, so all sessions on the machine compete for the same pipe.
            string pipeName = "4C_PCW_PP";

            Logger.DebugM("check for Pipe={0}", pipeName);
            // Only one protocol pipe server may exist. If this session already has one, or the
            // pipe is open elsewhere, nothing is started.
            if (protocolPipeServer != null || PipeServer.PipeIsOpen(pipeName))
            {
                Logger.WarnM("ProtocolPipe already exist!");
                return;
            }

            protocolPipeServer = new PipeServer(pipeName);
            // Text arriving on the pipe is parsed and resolved like the deferred protocol message.
            protocolPipeServer.MessageReceived += HandleMessageReceived;
            Logger.DebugM("ProtocolPipeServer started.");
        }

        private void HandleMessageReceived(object sender, StringEventArgs args)
        {
            // Text from the pipe and the deferred protocol message go through the same resolver.
            var pipeSimpleMessage = new PipeSimpleMessage(args.StringValue);
            ResolveSimpleMessage(pipeSimpleMessage);
        }

        private void ResolveSimpleMessage(PipeSimpleMessage message)
        {
            // Null or invalid messages are ignored. A makeCall is carried out only when an
            // outbound call is currently allowed, otherwise it is dropped silently.
            if (message != null && message.IsValid)
            {
                switch (message.Type)
                {
                    case PipeSimpleMessage.MessageType.makeCall:
                    {
                        // For example, a valid makeCall message while the agent cannot place an
                        // outbound call does nothing and is not logged.
                        if (StateController.AbleToMakeOutboundCall)
                        {
                            MakeCall(message.Message);
                        }
                        break;
                    }
                    default:
                    {
                        // Any other valid message type is logged and dropped.
                        Logger.WarnM("Unknown PipeSimplMessageType:{0}", message.Type);
                        break;
                    }
                }
            }
        }

        public override void Dispose()
        {
            // Dispose runs its cleanup once. Base disposal is reached on every call.
            if (!IsDisposed)
            {
                Logger.TraceM("{0}", this);

                // The TAPI observers are disposed first, which stops further call count and
                // inbound call updates.
                tapiInboundCallObserver?.Dispose();
                tapiCallsCountObserver?.Dispose();

                // Setting the timers to null through the properties detaches the add-time handler.
                WrapUpTime = null;
                UmsDurationTime = null;

                // The client-exit handshake is signalled before the controllers and handlers below
                // are torn down.
                agent?.InvokeClientExitHandshakeCallBack();

                openCtiServer?.Dispose();

                // Each lazily created controller is disposed and its field cleared.
                if (agentCallHistoryController != null)
                {
                    agentCallHistoryController.Dispose();
                    agentCallHistoryController = null;
                }

                if (agentMonitorController != null)
                {
                    agentMonitorController.Dispose();
                    agentMonitorController = null;
                }

                if (agent != null)
                {
                    // Only these two agent subscriptions are removed. They are the ones that route
                    // into the state and readiness logic.
                    agent.AfterExtendStateChanged -= HandleAfterExtendedExtStateChange;
                    agent.ConnectionStateChanged -= HandleConnectionStateChanged;
                }

                if (emsController != null)
                {
                    // The ringtone handlers are removed even if InjectRingtonePlayer was never
                    // called. Removing an unattached handler does nothing.
                    emsController.OpenChatInternally -= HandleOpenChatInternally;
                    emsController.PlayNonVoiceRingtone -= HandlePlayRingtone;
                    emsController.ReleaseMessage -= HandleReleaseMessage;
                    emsController.StopNonVoiceRingtone -= HandleStopRingtone;
                    emsController.Dispose();
                }

                // Removing the config subscriptions stops readiness checks and controller
                // refreshes during teardown.
                if (configController != null)
                {
                    configController.AgentConfigDataChanged -= HandleAgentConfigDataChanged;
                    configController.CustomerConfigDataChanged -= HandleCustomerConfigDataChanged;
                    configController.InitializationFailed -= HandleInitializationFailed;
                }

                if (stateController != null)
                {
                    stateController.SendC2CInvoked -= HandleSendC2CInvoked;
                    stateController.SetNonVoiceContactReasons -= HandleSetNonVoiceContactReasons;
                    stateController.SetTimeDependantNonVoiceContactReason -= HandleSetTimeDependantNonVoiceContactReasons;
                    stateController.MarkAsJunkInvoked -= OnStateController_MarkAsJunkInvoked;
                    stateController.SetCallReasonsInvoked -= OnStateController_SetCallReasonsInvoked;
                    stateController.SetTimeDependantCallReasonsInvoked -= OnStateController_SetTimeDependantCallReasonsInvoked;
                    stateController.StartRecordingInvoked -= OnStateController_StartRecordingInvoked;
                    stateController.StopRecordingInvoked -= OnStateController_StopRecordingInvoked;
                    stateController.LogoutAcdInvoked -= OnStateController_LogoutAcdInvoked;
                    stateController.MakeOutboundCallInvoked -= OnStateController_MakeOutboundInvoked;
                    stateController.StopRecodingEvaluation -= (a, e) =>
                    {
                        StopRecordingEvaluation();
                    };
                    stateController.SetPauseInvoked -= (sender, args) => Send(new CommandBreak(GetAgentId, args.BreakReason));
                }

                // Any ringtone that is still playing is stopped before the remaining controllers
                // are disposed.
                ringtonePlayer?.StopPlaying();
                lyncIntegration?.Dispose();
                // The pipe is closed only when this session started it.
                protocolPipeServer?.Close();

                callController?.Dispose();
                groupBlockController?.Dispose();
                guidelineController?.Dispose();
                ViewProfileController?.Dispose();
                // The contact history controller is disposed here because the session created it.
                contactHistoryController?.Dispose();

            }
            // The base class is disposed on every call, whether or not this class's own cleanup
            // has already run.
            base.Dispose();
        }

        public IAcdCallDispatcher CallDispatcher
        {
            get
            {
                // The call controller is returned through its dispatcher interface, so callers see
                // the same object as CallController.
                return callController;
            }
        }

        private WrapUpTime WrapUpTime
        {
            get
            {
                return wrapUpTime;
            }
            // The handler is moved from the old timer to the new one, so at most one timer per
            // property raises add-time requests here.
            set
            {
                if (wrapUpTime != null)
                {
                    wrapUpTime.AddTimeRequested -= HandleWrapUpTimeAddTimeRequested;
                }
                wrapUpTime = value;
                if (wrapUpTime != null)
                {
                    wrapUpTime.AddTimeRequested += HandleWrapUpTimeAddTimeRequested;
                }
            }
        }

        private WrapUpTime UmsDurationTime
        {
            get
            {
                return umsDurationTime;
            }
            // This uses the same handler as WrapUpTime, so an add-time request from either timer
            // sends CommandAddWrapUpTime.
            set
            {
                if (umsDurationTime != null)
                {
                    umsDurationTime.AddTimeRequested -= HandleWrapUpTimeAddTimeRequested;
                }
                umsDurationTime = value;
                if (umsDurationTime != null)
                {
                    umsDurationTime.AddTimeRequested += HandleWrapUpTimeAddTimeRequested;
                }
            }
        }

        public ClientClosingBehavior ClosingBehavior
        {
            get
            {
                if (SoftphoneController != null)
                {
                    // A registered softphone always forces a logout on close. Otherwise the
                    // configured behaviour applies.
                    return SoftphoneController.IsRegistered ? ClientClosingBehavior.Logout : configController.ClosingBehavior;
                }
                else
                {
                    // For example, with no softphone, or with an unregistered one, the configured
                    // closing behaviour is returned.
                    return configController.ClosingBehavior;
                }
            }
        }

        public bool OpenAttachmentsInClientWindow
        {
            set
            {
                // This write-only property sets the value on the config controller.
                ConfigController.OpenAttachmentsInClientWindow = value;
            }
        }

        private void HandleWrapUpTimeAddTimeRequested(object sender, IntegerEventArgs args)
        {
            Logger.DebugM("ConcernedId={0}", args.IntegerValue);
            // The requested integer is passed unchanged to the add-wrap-up-time command.
            Send(new CommandAddWrapUpTime(GetAgentId, args.IntegerValue));
        }

        private void HandleStartApiCommunicationRequest(object sender, ApiMessage message)
        {
            try
            {
                Logger.DebugM("");
                // The flag is set before the response and the status push, so the status goes out
                // with the API marked as active.
                agent.ApiCommunicationStartet = true;
                agent.Send(new StartApiCommunicationResponse(agent.AgentId,
                                                     ApiErrorCode.NoError));
                // The current status is pushed right after the start response, with false as its
                // argument.
                stateController.ApiSendCurrentStatus(false);
                InvokeEventHandler(ShowNotifyIconConnected, EventArgs.Empty);
            }
            catch(Exception ex)
            {
                Logger.ErrorException(ex);
            }
        }

        /// <summary>
        /// A client disconnect uses this overload and sends no response. It only clears the flag
        /// and the icon.
        /// </summary>
        private void HandleStopApiCommunicationRequest(object sender, EventArgs e)
        {
            HandleStopApiCommunicationRequest();
        }

        private void HandleStopApiCommunicationRequest(object sender, ApiMessage message)
        {
            try
            {
                // The stop response is sent before the flag is cleared.
                agent.Send(new StopApiCommunicationResponse(agent.AgentId,
                                                            ApiErrorCode.NoError));
                // The flag and the icon are cleared through the shared parameterless overload.
                HandleStopApiCommunicationRequest();
            }
            catch (Exception ex)
            {
                Logger.ErrorException(ex);
            }
        }

        /// <summary>
        /// This is shared by the API stop request and the client-disconnect overload. It sends
        /// nothing to the server.
        /// </summary>
        private void HandleStopApiCommunicationRequest()
        {
            try
            {
                Logger.DebugM("");
                agent.ApiCommunicationStartet = false;
                InvokeEventHandler(ShowNotifyIconDisconnected, EventArgs.Empty);
            }
            catch (Exception ex)
            {
                Logger.ErrorException(ex);
            }
        }

        /// <summary>
        /// For all API handlers below, NoError is sent only when the state controller call returns
        /// normally. Any exception is logged and answered with GeneralError.
        /// </summary>
        private void HandleApiMakeCallRequest(object sender, ApiMessage message)
        {
            try
            {
                Logger.DebugM("");
                var messageContent = message as ApiMakeCallRequest;
                // A message of another type makes the cast yield null, and reading Number then
                // throws, which the catch below answers with GeneralError.
                var callSetupInformation = new CallSetupInformation(new PhoneNumber(messageContent.Number), ""
                );
                // A number that does not yield a valid call setup is refused with GeneralError,
                // and nothing is dialled.
                if (callSetupInformation.Valid && stateController != null)
                {
                    // The API path passes false, whereas the headset paths pass true.
                    stateController.MakeCall(callSetupInformation, false);
                    agent.Send(new ApiMakeCallResponse(agent.AgentId, ApiErrorCode.NoError));
                }
                else
                {
                    Logger.Warn("MakeCall aborted because invalid callSetupInformation");
                    agent.Send(new ApiMakeCallResponse(agent.AgentId, ApiErrorCode.GeneralError));
                }
            }
            catch (Exception ex)
            {
                Logger.ErrorException(ex);
                agent.Send(new ApiMakeCallResponse(agent.AgentId, ApiErrorCode.GeneralError));
            }
        }

        /// <summary>
        /// This follows the make call handler: the target number is validated first, and a blind
        /// transfer is started only for a valid setup.
        /// </summary>
        private void HandleApiBlindTransferRequest(object sender, ApiMessage message)
        {
            try
            {
                Logger.DebugM("");
                var messageContent = message as ApiBlindTransferRequest;
                var callSetupInformation = new CallSetupInformation(new PhoneNumber(messageContent.Number), ""
                );
                if (callSetupInformation.Valid && stateController != null)
                {
                    stateController.TransferBlind(callSetupInformation, false);
                    agent.Send(new ApiBlindTransferResponse(agent.AgentId, ApiErrorCode.NoError));
                }
                else
                {
                    Logger.Warn("MakeCall aborted because invalid callSetupInformation");
                    agent.Send(new ApiBlindTransferResponse(agent.AgentId, ApiErrorCode.GeneralError));
                }
            }
            catch (Exception ex)
            {
                Logger.ErrorException(ex);
                agent.Send(new ApiBlindTransferResponse(agent.AgentId, ApiErrorCode.GeneralError));
            }
        }

        /// <summary>
        /// Unlike the dial requests, this and the following handlers do no checks of their own and
        /// leave every refusal to the state controller.
        /// </summary>
        private void HandleApiOnHoldRequest(object sender, ApiMessage message)
        {
            try
            {
                Logger.DebugM("");
                stateController.PutOnHold(false);
                agent.Send(new ApiPutOnHoldResponse(agent.AgentId, ApiErrorCode.NoError));
            }
            catch (Exception ex)
            {
                Logger.ErrorException(ex);
                agent.Send(new ApiPutOnHoldResponse(agent.AgentId, ApiErrorCode.GeneralError));
            }
        }

        private void HandleApiLoginAcdRequest(object sender, ApiMessage message)
        {
            try
            {
                Logger.DebugM("");
                // Login is requested with false. If the state controller throws, the client gets
                // GeneralError.
                stateController.LoginAcd(false);
                agent.Send(new ApiLoginAcdResponse(agent.AgentId, ApiErrorCode.NoError));
            }
            catch (Exception ex)
            {
                Logger.ErrorException(ex);
                agent.Send(new ApiLoginAcdResponse(agent.AgentId, ApiErrorCode.GeneralError));
            }
        }

        private void HandleApiLogoutAcdRequest(object sender, ApiMessage message)
        {
            try
            {
                Logger.DebugM("");
                // The logout goes through the state controller, which then raises LogoutAcdInvoked
                // to send the ACD logout command.
                stateController.LogoutAcd(false);
                agent.Send(new ApiLogoutAcdResponse(agent.AgentId, ApiErrorCode.NoError));
            }
            catch (Exception ex)
            {
                Logger.ErrorException(ex);
                agent.Send(new ApiLogoutAcdResponse(agent.AgentId, ApiErrorCode.GeneralError));
            }
        }

        private void HandleApiReadyRequest(object sender, ApiMessage message)
        {
            try
            {
                Logger.DebugM("");
                // Ready is requested with false. This handler does not check AbleToSetReady,
                // unlike the headset path.
                stateController.SetReady(false);
                agent.Send(new ApiReadyResponse(agent.AgentId, ApiErrorCode.NoError));
            }
            catch (Exception ex)
            {
                Logger.ErrorException(ex);
                agent.Send(new ApiReadyResponse(agent.AgentId, ApiErrorCode.GeneralError));
            }
        }

        private void HandleApiPauseRequest(object sender, ApiMessage message)
        {
            try
            {
                Logger.DebugM("");
                // An API pause is always uncoded. No break reason is chosen here, unlike the
                // headset pause.
                stateController.StartUncodedPause(false);
                agent.Send(new ApiPauseResponse(agent.AgentId, ApiErrorCode.NoError));
            }
            catch (Exception ex)
            {
                Logger.ErrorException(ex);
                agent.Send(new ApiPauseResponse(agent.AgentId, ApiErrorCode.GeneralError));
            }
        }

        private void HandleApiProductivePauseRequest(object sender, ApiMessage message)
        {
            try
            {
                Logger.DebugM("");
                // A productive pause is requested with false.
                stateController.StartProductivePause(false);
                agent.Send(new ApiProductivePauseResponse(agent.AgentId, ApiErrorCode.NoError));
            }
            catch (Exception ex)
            {
                Logger.ErrorException(ex);
                agent.Send(new ApiProductivePauseResponse(agent.AgentId, ApiErrorCode.GeneralError));
            }
        }

        /// <summary>
        /// Inbound call data is pushed to the API client together with the name of the call's
        /// group.
        /// </summary>
        private void HandleEvaluatedXPathDataChanged(object sender, CallHandlerEventArgs args)
        {
            try
            {
                Logger.DebugM("");
                agent.Send(new ApiInboundCallResponse(args.Call, args.Group.Name));
            }
            catch (Exception ex)
            {
                Logger.ErrorException(ex);
            }
        }

        private void HandleOutboundCall(object sender, CallHandlerEventArgs args)
        {
            try
            {
                Logger.DebugM("");
                // Outbound call information is sent to the API client with the agent's complete
                // number.
                agent.Send(new ApiOutboundCallResponse(args.Call, agent.CompleteNumber));
            }
            catch (Exception ex)
            {
                Logger.ErrorException(ex);
            }
        }

        private void HandleApiMakeInquiryRequest(object sender, ApiMessage message)
        {
            try
            {
                Logger.DebugM("");
                var messageContent = message as ApiMakeInquiryRequest;
                var callSetupInformation = new CallSetupInformation(new PhoneNumber(messageContent.Number), "");
                if (callSetupInformation.Valid && stateController != null)
                {
                    // An inquiry call is started only when the number yields a valid call setup.
                    stateController.MakeInquiryCall(callSetupInformation, false);
                    agent.Send(new ApiMakeInquiryResponse(agent.AgentId, ApiErrorCode.NoError));
                }
                else
                {
                    Logger.Warn("MakeInquiry aborted because invalid callSetupInformation");
                    agent.Send(new ApiMakeInquiryResponse(agent.AgentId, ApiErrorCode.GeneralError));
                }
            }
            catch (Exception ex)
            {
                Logger.ErrorException(ex);
                agent.Send(new ApiMakeInquiryResponse(agent.AgentId, ApiErrorCode.GeneralError));
            }
        }

        private void HandleApiAnswerCallRequest(object sender, ApiMessage message)
        {
            try
            {
                Logger.DebugM("");
                // The answer is attempted without arguments. Any failure becomes GeneralError.
                stateController.AnswerCall();
                agent.Send(new ApiAnswerCallResponse(agent.AgentId, ApiErrorCode.NoError));
            }
            catch (Exception ex)
            {
                Logger.ErrorException(ex);
                agent.Send(new ApiAnswerCallResponse(agent.AgentId, ApiErrorCode.GeneralError));
            }
        }

        private void HandleApiDisconnectCallRequest(object sender, ApiMessage message)
        {
            try
            {
                Logger.DebugM("");
                // A hang-up through the API passes false and does not check AbleToHangUp.
                stateController.HangUp(false);
                agent.Send(new ApiDisconnectCallResponse(agent.AgentId, ApiErrorCode.NoError));
            }
            catch (Exception ex)
            {
                Logger.ErrorException(ex);
                agent.Send(new ApiDisconnectCallResponse(agent.AgentId, ApiErrorCode.GeneralError));
            }
        }

        private void HandleApiBackRequest(object sender, ApiMessage message)
        {
            try
            {
                Logger.DebugM("");
                // Back is requested through the state controller with false.
                stateController.Back(false);
                agent.Send(new ApiBackResponse(agent.AgentId, ApiErrorCode.NoError));
            }
            catch (Exception ex)
            {
                Logger.ErrorException(ex);
                agent.Send(new ApiBackResponse(agent.AgentId, ApiErrorCode.GeneralError));
            }
        }

        private void HandleApiTransferCallRequest(object sender, ApiMessage message)
        {
            try
            {
                Logger.DebugM("");
                // The transfer uses whatever call the state controller is holding.
                stateController.Transfer(false);
                agent.Send(new ApiTransferCallResponse(agent.AgentId, ApiErrorCode.NoError));
            }
            catch (Exception ex)
            {
                Logger.ErrorException(ex);
                agent.Send(new ApiTransferCallResponse(agent.AgentId, ApiErrorCode.GeneralError));
            }
        }

        private void HandleApiConferenceCallRequest(object sender, ApiMessage message)
        {
            try
            {
                Logger.DebugM("");
                // The conference is created from the calls the state controller is holding.
                stateController.CreateConference(false);
                agent.Send(new ApiConferenceCallResponse(agent.AgentId, ApiErrorCode.NoError));
            }
            catch (Exception ex)
            {
                Logger.ErrorException(ex);
                agent.Send(new ApiConferenceCallResponse(agent.AgentId, ApiErrorCode.GeneralError));
            }
        }

        public void RefreshAgentMonitorController()
        {
            // Accessing the property creates the controller if it does not exist yet, and then its
            // configuration is requested.
            AgentMonitorController.AskForAgentMonitorConfig();
        }

        /// <summary>
        /// This value is only stored and read through this property.
        /// </summary>
        public string ScriptSession { get; set; }

        public bool DisableClipBoard
        {
            get
            {
                // The flag is stored on the call controller, not on the session.
                return callController.DisableClipBoard;
            }
            set
            {
                callController.DisableClipBoard = value;
            }
        }

        public bool EnableDockBarStyleOption
        {
            get
            {
                // This is false while no config controller exists.
                return configController != null && configController.EnableDockBarStyleOption;
            }
        }

        public bool EnableDockBarWaitingField
        {
            get
            {
                // Like the dock bar style option, this is false without configuration.
                return configController != null && configController.EnableDockBarWaitingField;
            }
        }

        /// <summary>
        /// PipeCode stays 0 until a customer config change arrives with a PipeState above zero. It
        /// is then set just before CreateAcpPipe runs.
        /// </summary>
        public int PipeCode { get; private set; } = 0;

        internal void HandleSwitchToAcd(bool success)
        {
            // The switch-to-ACD result is reported to the server together with this agent's id.
            agent.Send(new ForceSwitchToACDReceived(GetAgentId, success));
        }
        private void HandlePlayRingtone(object sender, NonVoiceRingingEventArgs args)
        {
            // The player is set only by InjectRingtonePlayer, which is also the only place these
            // handlers are attached.
            ringtonePlayer.PlaySound(args.ShouldRepeat);
        }

        private void HandleStopRingtone(object sender, EventArgs args)
        {
            // Like HandlePlayRingtone, this is reached only after InjectRingtonePlayer has set the
            // player.
            ringtonePlayer.StopPlaying();
        }
    }
}
