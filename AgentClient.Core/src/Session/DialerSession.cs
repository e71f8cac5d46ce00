/*
 * Runs a dialer agent session on top of TelephonySession. The constructor builds the controllers,
 * registers power-message handlers, and subscribes to heartbeat, connection-state and client-cache
 * events. ReadyForService needs customer config, agent config, an initialized view profile and an
 * initialized client cache. It is rechecked on config, view-profile and cache changes, and on
 * heartbeats until it first succeeds. The softphone controller is created the first time the
 * customer configuration changes. Headset actions map to pause and out-dial on the state
 * controller, and to dial and hang-up on the new-call controller.
 */
using System;
using System.Diagnostics;
using AgentClient.Core.Common;
using AgentClient.Core.Communication;
using AgentClient.Core.CustomEventArgs;
using AgentClient.Core.Dialer;
using AgentClient.Core.Dialer.ConfigData;
using AgentClient.Core.Dialer.ToGo;
using AgentClient.Core.Dialer.Statistic;
using AgentClient.Core.Dialer.CallPreview;
using AgentClient.Core.Dialer.CampaignBlocking;
using AgentClient.Core.Dialer.ToGoDataCheck;
using AgentClient.Core.Enums;
using AgentClient.Core.ScreenRecording;
using AgentClient.Core.Softphone;
using AgentClient.Core.Supervisor;
using AgentClient.Core.ViewProfiles;
using AgentClient.Core.VoiceRecording;
using AgentClient.CrossCutting;
using AgentClient.CrossCutting.Logger;
using AgentClient.Core.Dialer.Appointment;
using AgentClient.CrossCutting.SoftphoneInterface;

namespace AgentClient.Core.Session
{
    public class DialerSession : TelephonySession
    {
        /// <summary>
        /// Null until the CallPreviewController getter first runs, which creates it.
        /// </summary>
        [ExtendFieldLog]
        private CallPreviewController callPreviewController;
        [ExtendFieldLog]
        private ConfigController configController;
        [ExtendFieldLog]
        private StateController stateController;
        /// <summary>
        /// Set in InitController; the getter also recreates it if it is ever null.
        /// </summary>
        [ExtendFieldLog]
        private CampaignBlockingController campaignBlockingController;
        [ExtendFieldLog]
        private NewCallController newCallController;
        [ExtendFieldLog]
        private DialerStatisticController statisticController;
        [ExtendFieldLog]
        private OnlineTimeStatisticController onlineTimeStatisticController;
        [ExtendFieldLog]
        private ScreenRecordingController screenRecordingController;
        [ExtendFieldLog]
        private DialerAgentMonitoringController agentMonitoringController;
        [ExtendFieldLog]
        private readonly DialerAgent agent;
        /// <summary>
        /// Created on the first CreateAppointmentController call and disposed in Dispose.
        /// </summary>
        [ExtendFieldLog]
        private AppointmentController appointmentController;

        internal override event EventHandler HeadsetActionPauseInvoked = delegate { };
        internal override event EventHandler HeadsetActionReadyInvoked = delegate { };
        internal override event EventHandler HeadsetActionLogoutInvoked = delegate { };
        internal override event EventHandler HeadsetActionLoginInvoked = delegate { };

        /// <summary>
        /// InitController must run before RegisterMessageHandler, because the VoiceRecStatus
        /// handler forwards to stateController. The closing CheckReadyForService covers components
        /// that are already available.
        /// </summary>
        internal DialerSession(DialerAgent agent, LicenseType licenseType)
            : base(agent, licenseType)
        {
            this.agent = agent;
            InitController();
            RegisterMessageHandler();
            this.agent.HeartBeat += HandleAgentHeartBeat;
            this.agent.ConnectionStateChanged += HandleConnectionStateChanged;
            ClientCache.Changed += (a, e) => CheckReadyForService();
            CheckReadyForService();
        }

        /// <summary>
        /// Reads CustomerConfig and stateController, so both must already exist;
        /// HandleCustomerConfigurationChanged checks stateController for that reason. Every call
        /// adds new subscriptions on stateController and the agent, which is why the caller only
        /// calls it while SoftphoneController is null. Agent state changes are forwarded to the
        /// softphone, and the user is unregistered when the agent raises ClientExitReady.
        /// </summary>
        internal void InitSoftphoneController()
        {
            DialerSoftphoneController dialerSoftphoneController = new DialerSoftphoneController(agent, AgentPin,
                                                                            CustomerConfig.SoftphoneSecurtiySetting, licenseType);
            SoftphoneController = dialerSoftphoneController;
            stateController.SoftphoneController = dialerSoftphoneController;
            stateController.AgentStateChanged += (sender, args) => dialerSoftphoneController.HandleAgentState(args);
            agent.ClientExitReady += (sender, args) => dialerSoftphoneController.UnregisterUser();
        }

        /// <summary>
        /// Order matters. configController feeds stateController, and both stateController and
        /// campaignBlockingController feed the NewCallProxy. campaignBlockingController is assigned
        /// before CheckDialerConfigData because HandleConfigControllerChanged uses it without a
        /// null check. The monitoring controller and the view profile are created after that
        /// request, so the Changed handler and CheckReadyForService null-check them.
        /// </summary>
        private void InitController()
        {
            this.onlineTimeStatisticController = new OnlineTimeStatisticController(agent);
            this.configController = new ConfigController(new DialerConfigProxy(agent));
            this.configController.Changed += HandleConfigControllerChanged;
            this.configController.CustomerConfigurationChanged += HandleCustomerConfigurationChanged;
            this.stateController = new StateController(agent, configController);
            this.stateController.InvokeAgentStateChanged();
            this.campaignBlockingController = new CampaignBlockingController(new AgentsCampaignsProxy(agent), configController.PersonalAppointmentsOnly);
            this.newCallController = new NewCallController(new NewCallProxy(agent, stateController, configController,
                                                                            campaignBlockingController));
            this.statisticController = new DialerStatisticController(new DialerStatisticProxy(agent, configController));
            statisticController.SynchronizationContext = SynchronizationContext;
            this.screenRecordingController = new ScreenRecordingController(agent, stateController,
                                                                        this.configController.ScreenRecordingSettings);
            this.configController.CheckDialerConfigData(agent.ObjectBirthday);
            this.agentMonitoringController =
                new DialerAgentMonitoringController(this.configController.SupervisorMonitoringSetting, agent,
                                                    this.stateController, this.newCallController);
            agentMonitoringController.SynchronizationContext = SynchronizationContext;
            this.ViewProfileController =
                new ViewProfileController(new ViewProfileProxy(agent, configController),
                                          DefaultProfile.CreateDefaultDialerProfile(agent.Name));
            this.ViewProfileController.Changed += (a, e) =>
            {
                this.CheckReadyForService();
            };
        }

        /// <summary>
        /// The ReanimateToGoResponse handler is registered with an empty body, so those messages
        /// are accepted and have no effect.
        /// </summary>
        private void RegisterMessageHandler()
        {
            Logger.Debug("RegisterMessageHandler");
            this.agent.RegisterMessageHandler(PowerMessageId.VoiceRecStatus, (sender, message) => this.stateController.Handle((VoiceRecordingState)message));
            this.agent.RegisterMessageHandler(PowerMessageId.ReanimateToGoResponse, HandleReanimateToGoResponse);

        }

        /// <summary>
        /// Returns the result so the heartbeat handler can stop listening once it is true. Example:
        /// both configs available and the view profile initialized but ClientCache not initialized
        /// gives false.
        /// </summary>
        private bool CheckReadyForService()
        {
            ReadyForService = configController.IsCustomerConfigAvailable && 
                              configController.IsAgentConfigAvailable &&
                              ViewProfileController != null && ViewProfileController.Initialized && 
                              ClientCache.IsInitialized;
            return ReadyForService;
        }

        /// <summary>
        /// Re-requests only what is missing. A single config refresh covers customer config, agent
        /// config and the view profile, while the client cache is inquired separately.
        /// ViewProfileController is dereferenced directly because InitController always sets it.
        /// </summary>
        private void RequestComponents()
        {
            Logger.WarnM("customerConfig:{0}, agentConfig:{1}, viewProfileController:{2}, ClientCache:{3}", configController.IsCustomerConfigAvailable, configController.IsAgentConfigAvailable, ViewProfileController.Initialized, ClientCache.IsInitialized);
            if (!configController.IsCustomerConfigAvailable || !configController.IsAgentConfigAvailable || !ViewProfileController.Initialized)
            {
                configController.Refresh();
            }

            if (!ClientCache.IsInitialized)
            {
                agent?.InquiryClientCache();
            }
        }

        /// <summary>
        /// Fires only on the transition into AutoConfirmation. An event whose last and current
        /// states are both AutoConfirmation does not request components again.
        /// </summary>
        internal void HandleConnectionStateChanged(object sender, ConnectionStateChangedEventArgs args)
        {
            if (args.LastState != ConnectionState.AutoConfirmation &&
                args.CurrentState == ConnectionState.AutoConfirmation)
            {
                this.RequestComponents();
            }
        }

        /// <summary>
        /// Skipped while logged out or while a blending partner is available. Once readiness
        /// succeeds the handler removes itself, so later heartbeats stop rechecking and it is never
        /// re-added here.
        /// </summary>
        private void HandleAgentHeartBeat(object sender, EventArgs e)
        {
            if (!IsLoggedIn || BlendingPartnerAvailable) return;
            if (CheckReadyForService()) this.agent.HeartBeat -= this.HandleAgentHeartBeat;
        }

        /// <summary>
        /// Creates the softphone controller at most once, on the first customer-configuration
        /// change after stateController exists.
        /// </summary>
        private void HandleCustomerConfigurationChanged(object sender, EventArgs e)
        {
            if (this.SoftphoneController == null)
            {
                if (this.stateController != null)
                {
                    this.InitSoftphoneController();
                }
            }
        }

        /// <summary>
        /// Exceptions are logged and not passed back to the controller raising Changed. PipeState
        /// must lie strictly between 0 and 10. For example, 5 copies PipeCode and creates the ACP
        /// pipe if no blending partner exists, while 0 or 10 leave PipeCode unchanged.
        /// </summary>
        private void HandleConfigControllerChanged(object sender, System.EventArgs args)
        {
            try
            {
                CheckReadyForService();
                if (agentMonitoringController != null)
                    this.agentMonitoringController.SupervisorMonitoringSetting =
                        this.configController.SupervisorMonitoringSetting;
                if (screenRecordingController != null)
                    this.screenRecordingController.Settings = this.configController.ScreenRecordingSettings;

                campaignBlockingController.OnlyAppointmentsSupported = configController.PersonalAppointmentsOnly;

                if (this.CustomerConfig.PipeState > 0 && this.CustomerConfig.PipeState < 10)
                {
                    this.PipeCode = this.CustomerConfig.PipeCode;
                    if (this.TelephonyAgent.BlendingPartner == null)
                    {
                        this.CreateAcpPipe();
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.ErrorException(ex);
            }
        }

        /// <summary>
        /// Takes the first break reason whose ItemId equals the headset's BreakCodeId. With no
        /// match, the pause starts without a reason. The lookup runs before the AbleToStartPause
        /// check, and nothing happens when pausing is not allowed.
        /// </summary>
        protected override void HandleHeadsetActionPause(object sender, BreakCodeIdEventArgs e)
        {
            BreakReason breakReason = null;
            foreach (BreakReason reason in configController.BreakReasons)
            {
                if (reason.ItemId != e.BreakCodeId)
                {
                    continue;
                }
                breakReason = reason;
                break;
            }
            if (!stateController.AbleToStartPause) return;
            Logger.Debug(Logger.GetMyFullName());
            if (breakReason == null)
                stateController.StartPause();
            else
                stateController.StartPause(breakReason);
        }

        /// <summary>
        /// A headset "ready" becomes an out-dial, only when the state controller allows it.
        /// </summary>
        protected override void HandleHeadsetActionReady(object sender, EventArgs e)
        {
            if (stateController.AbleToMakeOutDial)
                stateController.MakeOutDial();
        }

        /// <summary>
        /// Blocks only when customer config is loaded and forbids updates. With no config loaded,
        /// it falls through to the base check, even though AbleToUpdate reports false in that case.
        /// </summary>
        public override void CheckForUpdate(UpdateProgressChanged updateMethod)
        {
            if (ConfigController != null &&
                ConfigController.CustomerConfig != null)
            {
                if (!ConfigController.CustomerConfig.UpdatePossible)
                {
                    Logger.Debug("Update not allow");
                    return;
                }
            }

            base.CheckForUpdate(updateMethod);
        }

        public override bool AbleToUpdate
        {
            get
            {
                return ConfigController != null &&
                       ConfigController.CustomerConfig != null && ConfigController.CustomerConfig.UpdatePossible;
            }
        }

        private void HandleReanimateToGoResponse(object sender, PowerMessage message)
        {
        }

        protected override void HandleHeadsetActionLogin(object sender, EventArgs e)
        {
        }

        protected override void HandleHeadsetActionLogoff(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Dials only when the state allows it and the new-call controller exists.
        /// </summary>
        protected override void HandleHeadsetActionStartCall(object sender, EventArgs e)
        {
            if (this.stateController.AbleToDialNow && this.newCallController != null)
                this.newCallController.DialNow();
        }

        /// <summary>
        /// The headset "disregard" action maps to a hang-up under the same two conditions.
        /// </summary>
        protected override void HandleHeadsetActionDisregardCall(object sender, EventArgs e)
        {
            if (this.stateController.AbleToHangUp && this.newCallController != null)
                this.newCallController.HangUp();
        }
   
        internal override void ResumeBlending()
        {
            Logger.Trace("DialerAgent.ResumeBlending");
            this.stateController.ResumeBlending();
        }

        /// <summary>
        /// Without force, starts a pause with the preparation break reason and then requests an
        /// out-dial. With force set, neither call is made.
        /// </summary>
        internal void StopBlending(bool force = false)
        {
            Logger.Trace("DialerAgent.StopBlending");
            if (!force)
            {
                this.stateController.StartPause(configController.BreakConfiguration.PreparationBreakReason);
                this.stateController.MakeOutDial();
            }
        }

        /// <summary>
        /// Start and stop differ only in the monitor status value sent.
        /// </summary>
        public void StartAppointmentReminderList()
        {
            Logger.Trace("DialerSession.StartAppointmentReminderList");
            this.ChangeUniversalMonitorStates(MonitorStatusValues.StartData);
        }
        public void StopAppointmentReminderList()
        {
            Logger.Trace("DialerSession.StopAppointmentReminderList");
            this.ChangeUniversalMonitorStates(MonitorStatusValues.StopData);
        }
        /// <summary>
        /// Builds a DialerChangeUniversalMonitorStates message for this agent's id and sends it
        /// through the session.
        /// </summary>
        private void ChangeUniversalMonitorStates(MonitorStatusValues nextAppointmentsStatusValue)
        {
            Logger.Trace("DialerAgent.ChangeUniversalMonitorStates");
            this.Send(new DialerChangeUniversalMonitorStates(this.GetAgentId, nextAppointmentsStatusValue));
        }

        /// <summary>
        /// Exiting is allowed only while the new-call controller holds zero contexts.
        /// </summary>
        public override bool AbleToExitClient
        {
            get { return newCallController.ContextCount == 0; }
        }

        public CustomerConfigData CustomerConfig
        {
            get { return this.configController.CustomerConfig; }
        }


        /// <summary>
        /// Set only in HandleConfigControllerChanged, when PipeState lies between 1 and 9.
        /// </summary>
        public int PipeCode { get; private set; }

        
        /// <summary>
        /// Acts only when the TAPI instance exists and has exactly one line, and that line is a
        /// SnomLine. Otherwise it returns without changes.
        /// </summary>
        public void SetSnomLine()
        {
            if (agent.TapiInstance == null || agent.TapiInstance.Lines.Count != 1) return;
            if (!(agent.TapiInstance.Lines[0] is Snom.SnomLine)) return;
            Snom.SnomLine snomLine = (Snom.SnomLine) agent.TapiInstance.Lines[0];
            snomLine.SetSnomUse(agent.IsSnomAgent);
        }

        public OnlineTimeStatisticController OnlineTimeStatisticController
        {
            get { return this.onlineTimeStatisticController; }
        }

        public ConfigController ConfigController
        {
            get { return this.configController; }
        }

        public CallPreviewController CallPreviewController
        {
            // Created on the first read over a CallPreviewProxy and reused afterwards.
            get { return this.callPreviewController ?? (this.callPreviewController = new CallPreviewController(new CallPreviewProxy(agent))); }
        }

        public CampaignBlockingController CampaignBlockingController
        {
            // Normally returns the instance built in InitController, the same one the NewCallProxy
            // received.
            get { return this.campaignBlockingController ?? (this.campaignBlockingController = new CampaignBlockingController(new AgentsCampaignsProxy(agent), configController.PersonalAppointmentsOnly)); }
        }

        public NewCallController NewCallController
        {
            get { return this.newCallController; }
        }

        public StateController StateController
        {
            get { return this.stateController; }
        }

        public DialerStatisticController StatisticController
        {
            get { return this.statisticController; }
        }

        public DialerAgentMonitoringController AgentMonitoringController
        {
            get { return this.agentMonitoringController; }
        }

        public Enums.Service CurrentService
        {
            set
            {
                // Ignored until controllers exist. Any value other than ACD maps to OM.
                if (this.stateController == null)
                {
                    return;
                }
                this.configController.CurrentService = (value == Enums.Service.ACD)
                    ? Enums.Service.ACD
                    : Enums.Service.OM;
            }
        }

        /// <summary>
        /// Not cached: each call returns a new controller over a new DataCheckProxy.
        /// </summary>
        public DataCheckController CreateDataCheckController()
        {
            return new DataCheckController(new DataCheckProxy(agent));
        }

        /// <summary>
        /// Cached after the first call. The reminder blink time is read from CustomerConfig only
        /// then, so later config changes do not reach the cached controller.
        /// </summary>
        public AppointmentController CreateAppointmentController()
        {
            return appointmentController ??
                   (appointmentController =
                    new AppointmentController(new AppointmentProxy(agent), this.CustomerConfig.AppointmentReminderBlinkTime));
        }

        /// <summary>
        /// Removes the config and connection-state handlers this class added and disposes the
        /// appointment controller before the base cleanup.
        /// </summary>
        public override void Dispose()
        {
            appointmentController?.Dispose();
            if (configController != null)
            {
                configController.Changed -= HandleConfigControllerChanged;
                configController.CustomerConfigurationChanged -= HandleCustomerConfigurationChanged;
            }

            if (agent != null)
            {
                agent.ConnectionStateChanged -= HandleConnectionStateChanged;

            }
            base.Dispose();      
        }

        public bool ViewProfileBeforeLogoutSetted;
    }
}
