/*
 * Pairs an outbound dialer ("OM") telephony session with an inbound ACD session so that one agent
 * can work both services, switching the active one back and forth. Init takes the session the
 * agent logged in with, asks subscribers for the partner's ClientInitData through an event, logs
 * the partner agent in and links both softphone controllers. The property setters for the two
 * sessions, their state controllers and the new-call controller move event subscriptions whenever
 * a value changes, and those handlers sync breaks, pauses and agent numbers between the two sides.
 * currentSession is the active service and blendedSession is the other; SwitchToService swaps them
 * under synchronisationObject. A pipe channel reports busy or free to an outside party and starts
 * pauses or readiness when such messages come in.
 */
using System;
using System.Linq;
using System.Threading;
using System.ComponentModel;

using AgentClient.Core.Acd.ExtendedStates;
using AgentClient.Core.Acd;
using AgentClient.Core.Common;
using AgentClient.Core.Communication;
using AgentClient.Core.CustomEventArgs;
using AgentClient.Core.Dialer;
using AgentClient.Core.Dialer.AgentStates;
using AgentClient.Core.Dialer.ToGo;
using AgentClient.Core.Enums;
using AgentClient.Core.Session;
using AgentClient.CrossCutting.Helper;
using AgentClient.CrossCutting.Logger;
using StateController = AgentClient.Core.Dialer.StateController;


namespace AgentClient.Core.Blending
{
    /// <summary>
    /// Construction is internal, and a caller must run Init before any switch or sync handler has
    /// sessions to act on. Dispose is also called from the finalizer, so the isDisposed flag makes
    /// the detaching of handlers run once.
    /// </summary>
    public class BlendingController : ControllerBase, IDisposable
    {
        /// <summary>
        /// Registry value names read in HandleReadyForServiceChanged when the blended partner
        /// becomes ready. The two "Dialer" names apply to a dialer partner and the other two to an
        /// ACD partner.
        /// </summary>
        private const string AutomaticTapiLineSelection = "AutomaticTapiLineSelection";
        private const string AutomaticTapiLineSelectionDialer = "AutomaticTapiLineSelectionDialer";
        private const string AcdAgentPermanentLineId = "AcdAgentPermanentLineId";
        private const string DialerAgentPermanentLineId = "DialerAgentPermanentLineId";

        /// <summary>
        /// Session of the service the agent works in now. Init sets it to null when the partner
        /// can't be created, and SwitchToService and the pipe handlers then do nothing.
        /// </summary>
        private TelephonySession currentSession;
        /// <summary>
        /// The other session of the pair. After every swap it is recomputed as whichever of
        /// acdSession and dialerSession is not current.
        /// </summary>
        private TelephonySession blendedSession;
        /// <summary>
        /// Backing field of DialerSession. Assign through the property so that handlers move with
        /// the value.
        /// </summary>
        private DialerSession dialerSession;
        /// <summary>
        /// Kept in step with dialerSession by the DialerSession setter, which assigns it through
        /// the DialerStateController property.
        /// </summary>
        [ExtendFieldLog]
        private StateController dialerStateController;
        /// <summary>
        /// Set from dialerSession.NewCallController by the DialerSession setter; it is used to
        /// close dialer new-call contexts before a forced switch to ACD.
        /// </summary>
        private NewCallController newCallController;
        /// <summary>
        /// Backing field of AcdSession. Its setter also sets acdStateController and moves the ACD
        /// handlers.
        /// </summary>
        private AcdSession acdSession;
        [ExtendFieldLog]
        private Acd.StateController acdStateController;

        private bool isDisposed = false;
        /// <summary>
        /// Passed to every RegistryHelper.LoadRegistryValue call when the TAPI settings of the
        /// partner are loaded.
        /// </summary>
        private bool isNetworkDeployed;

        /// <summary>
        /// Lock taken by SwitchToService and the sync handlers. Monitor is reentrant, so
        /// HandleExtendedAgentStateChanged can call SwitchToService on the same thread while
        /// holding it.
        /// </summary>
        private readonly object synchronisationObject = new object();
        /// <summary>
        /// Records whether the ACD agent was Free when a busy pipe message paused it. A later free
        /// message calls SetReady only in that case. Example: the agent is Free, a busy message
        /// makes this true and starts a pause, and the next free message sets ready and clears it.
        /// An agent already paused stays paused.
        /// </summary>
        private bool lastPipeStateFree = false;
        /// <summary>
        /// Last pipe message handled. An incoming message equal to it is ignored, so repeated
        /// identical messages act only once.
        /// </summary>
        private PipeMessage lastPipeMessage;

        /// <summary>
        /// Raised synchronously by GetClientInitData; a subscriber fills args.ClientInitData, and a
        /// null result counts as "partner not available".
        /// </summary>
        public event EventHandler<ClientInitDataEventArgs> ClientInitDataRequired;
        /// <summary>
        /// Raised asynchronously, and only after a switch has gone through.
        /// </summary>
        public event EventHandler<SwitchToServiceEventArgs> ServiceSwitched;
        public event EventHandler<TelephonySessionEventArgs> BlendingPartnerReadyForService;
        public event EventHandler BlendingPartnerNotAvailable;
        public event LoginDeniedHandler BlendingPartnerLoginDenied;
        public event EventHandler<BoolEventArgs> WrapUpResult;
        /// <summary>
        /// Transaction id of the last entry sent by CreateOMEntry. HandleWrapUpReceived compares
        /// wrap-up replies against it.
        /// </summary>
        private Common.Agent.TransActionId _transActionId;

        internal BlendingController()
        {
        }

        /// <summary>
        /// Runs Dispose so that session events don't keep calling a controller that is being
        /// finalized.
        /// </summary>
        ~BlendingController()
        {
            this.Dispose();
        }

        /// <summary>
        /// Order matters: currentSession is set before the partner is created because
        /// LoginBlendingPartner copies its login data, and the session's own property is set before
        /// the partner because each Create method reads the LicenseType of the session set first.
        /// With an ACD login, AcdSession is set, the dialer partner is built with
        /// AcdSession.LicenseType, then pipe, softphone and blending links are made.
        /// </summary>
        public void Init(TelephonySession session, bool isNetworkDeployed)
        {
            this.isNetworkDeployed = isNetworkDeployed;

            // A null partner means no blending: only an update check runs and no partner is
            // created.
            BlendingPartner blendingPartner = session.TelephonyAgent.BlendingPartner;

            // Pipe and state handlers are attached to the login session before the partner exists;
            // the partner's state handler is added separately below.
            InitPipeControl(session);

            currentSession = session;

            if (blendingPartner == null)
            {
                currentSession.CheckForUpdate(null);
            }
            else if (session is DialerSession)
            {
                DialerSession dialerSession = (DialerSession) session;

                // The setter registers the SwitchToService message handler and the dialer state
                // handlers, and it must run before CreateAcdBlendingPartner, which reads
                // dialerSession.LicenseType.
                DialerSession = dialerSession;
                AcdSession = CreateAcdBlendingPartner(blendingPartner);
                if (AcdSession != null)
                {
                    // The ACD partner's state also produces pipe messages, through the same
                    // handler that InitPipeControl uses for an ACD login session.
                    AcdSession.StateController.ExtendedAgentStateChanged += stateController_ExtendedAgentStateChanged;

                    AcdSession.SetBlendingController(this);
                    blendedSession = AcdSession;

                    if (AcdSession.SoftphoneController == null)
                    {
                        AcdSession.InitSoftphoneController();
                    }
                    if (AcdSession.SoftphoneController != null)
                    {
                        // The dialer's softphone controller becomes the master of the ACD
                        // partner's controller.
                        AcdSession.SoftphoneController.MasterSoftphoneController = DialerSession.SoftphoneController;
                    }
                }
                else
                {
                    // Partner creation failed: the pair is dropped. Setting DialerSession to null
                    // detaches the handlers its setter added.
                    currentSession = null;
                    DialerSession = null;
                }
            }
            else if (session is AcdSession)
            {
                AcdSession acdSession = (AcdSession) session;

                // Set before CreateDialerBlendingPartner, which reads AcdSession.LicenseType.
                AcdSession = acdSession;
                DialerSession = CreateDialerBlendingPartner(blendingPartner);
                if (DialerSession != null)
                {
                    // The dialer partner's state changes also produce pipe messages.
                    DialerSession.StateController.AgentStateChanged += StateController_AgentStateChanged;

                    blendedSession = DialerSession;

                    DialerSession.SetBlendingController(this);

                    if (DialerSession.SoftphoneController == null)
                    {
                        DialerSession.InitSoftphoneController();
                    }
                    if (DialerSession.SoftphoneController != null)
                    {
                        DialerSession.SoftphoneController.MasterSoftphoneController = AcdSession.SoftphoneController;
                        // Besides setting the master, the ACD softphone instance itself is handed
                        // to it.
                        DialerSession.SoftphoneController.MasterSoftphoneController.Softphone = AcdSession.SoftphoneController.Softphone;
                    }
                }
                else
                {
                    // Partner creation failed, so the pair is dropped and the AcdSession setter
                    // detaches its handlers.
                    currentSession = null;
                    AcdSession = null;
                }
            }

        }

        /// <summary>
        /// Forwards a login denial from either partner agent through ThreadSafe.Invoke, and only
        /// when a subscriber exists.
        /// </summary>
        private void HandlePartnerLoginDenied(object sender, ILoginResponse response)
        {
            if (BlendingPartnerLoginDenied != null)
            {
                ThreadSafe.Invoke(BlendingPartnerLoginDenied, this, response);
            }
        }

        /// <summary>
        /// Builds the dialer partner for an ACD login. The call blocks while LoginBlendingPartner
        /// polls for the init response. A null return means no init data, and
        /// BlendingPartnerNotAvailable has already been raised.
        /// </summary>
        private DialerSession CreateDialerBlendingPartner(BlendingPartner blendingPartner)
        {
            Logger.DebugM("blendingPartner: {0}", blendingPartner);

            ClientInitData clientInitData = GetClientInitData(blendingPartner, Service.OM);
            if (clientInitData != null)
            {
                DialerAgent dialerAgent = new DialerAgent();

                dialerAgent.LoginDenied += HandlePartnerLoginDenied;
                // A login timeout doesn't stop creation: the session is still built and returned,
                // but the agent isn't logged in.
                LoginBlendingPartner(dialerAgent, clientInitData);

                DialerSession dialerSession = new DialerSession(dialerAgent, AcdSession.LicenseType);
                // Removed again in HandleReadyForServiceChanged once the session is ready, so that
                // handler acts once per partner.
                dialerSession.ReadyForServiceChanged += HandleReadyForServiceChanged;

                return dialerSession;
            }
            else
            {
                Logger.WarnM("no data available for {0}", blendingPartner);

                this.InvokeEventHandler(this.BlendingPartnerNotAvailable, EventArgs.Empty);

                return null;
            }
        }

        /// <summary>
        /// Mirror of CreateDialerBlendingPartner for a dialer login. It asks for Service.ACD init
        /// data and builds the session with dialerSession.LicenseType, so DialerSession must
        /// already be set.
        /// </summary>
        private AcdSession CreateAcdBlendingPartner(BlendingPartner blendingPartner)
        {
            Logger.DebugM("blendingPartner: {0}", blendingPartner);

            ClientInitData clientInitData = GetClientInitData(blendingPartner, Service.ACD);
            if (clientInitData != null)
            {
                AcdAgent acdAgent = new AcdAgent();

                acdAgent.LoginDenied += HandlePartnerLoginDenied;
                LoginBlendingPartner(acdAgent, clientInitData);

                AcdSession acdSession = new AcdSession(acdAgent, dialerSession.LicenseType);
                acdSession.ReadyForServiceChanged += HandleReadyForServiceChanged;

                return acdSession;
            }
            else
            {
                Logger.WarnM("no data available for {0}", blendingPartner);

                this.InvokeEventHandler(this.BlendingPartnerNotAvailable, EventArgs.Empty);

                return null;
            }
        }

        /// <summary>
        /// Packs the partner's customer id, name and download config id with the wanted service
        /// into the event args and returns whatever the synchronous handlers stored in
        /// ClientInitData.
        /// </summary>
        private ClientInitData GetClientInitData(BlendingPartner blendingPartner, Service service)
        {
            ClientInitDataEventArgs args = new ClientInitDataEventArgs(blendingPartner.CustomerId, blendingPartner.CustomerName, blendingPartner.DownloadConfigId, service);

            this.InvokeEventHandler(this.ClientInitDataRequired, args);

            return args.ClientInitData;
        }

        /// <summary>
        /// Inits the agent, then polls InitResponse every 100 ms. The check ic &gt; 600 first
        /// passes after 601 sleeps, about 60 seconds; on timeout BlendingPartnerNotAvailable is
        /// raised and the method returns without logging in.
        /// </summary>
        private void LoginBlendingPartner(Common.Agent agent, ClientInitData clientInitData)
        {
            Logger.TraceM("agent: {0}", agent);

            agent.Init(clientInitData);

            // wait for init response
            int ic = 0;
            while (agent.InitResponse == null)
            {
                if (ic > 600)
                {
                    Logger.Error("No BlendingPartner Answer");
                    this.InvokeEventHandler(this.BlendingPartnerNotAvailable, EventArgs.Empty);
                    return;
                }
                ic++;
                Thread.Sleep(100);
            }

            agent.BlendingPartnerLoggedIn = true;
            // The partner logs in with a copy of the current session's login data, with the
            // customer id taken from the partner's init data.
            agent.Login(currentSession.TelephonyAgent.LoginData.Copy(clientInitData.CustomerId), true, clientInitData);
        }

        /// <summary>
        /// Runs when a partner session reports readiness. A change to not ready is ignored, and the
        /// handler detaches itself once the session is ready.
        /// </summary>
        private void HandleReadyForServiceChanged(object sender, EventArgs args)
        {
            try
            {
                TelephonySession session = (TelephonySession)sender;
                if (!session.ReadyForService)
                    return;
                session.ReadyForServiceChanged -= HandleReadyForServiceChanged;
                // TAPI settings, blending resume and ACD login apply only to the session that is
                // blended now. The event below is raised for any ready sender.
                if (blendedSession == session)
                {
                    blendedSession.ResumeBlending();
                    if (blendedSession == this.dialerSession)
                    {
                        Logger.Debug("Set Tapi Settings for DialerBlendingPartner");
                        // Dialer partners read the ...Dialer line selection flag (default true)
                        // and DialerAgentPermanentLineId (default 0).
                        blendedSession.AutomaticTapiLineSelection = RegistryHelper.LoadRegistryValue(AutomaticTapiLineSelectionDialer,true, this.isNetworkDeployed);
                        blendedSession.PermanentLineId = RegistryHelper.LoadRegistryValue(DialerAgentPermanentLineId, 0, this.isNetworkDeployed);
                    }
                    if (blendedSession == this.acdSession)
                    {
                        Logger.Debug("Set Tapi Settings for AcdBlendingPartner");
                        blendedSession.AutomaticTapiLineSelection = RegistryHelper.LoadRegistryValue(AutomaticTapiLineSelection, true, this.isNetworkDeployed);
                        blendedSession.PermanentLineId = RegistryHelper.LoadRegistryValue(AcdAgentPermanentLineId, 0, this.isNetworkDeployed);
                    }
                    // An ACD partner logs into the ACD at once unless it needs an agent number
                    // extension; in that case HandleCompleteNumberChanged does the login once the
                    // extension is known.
                    if (blendedSession == acdSession && !acdSession.IsAgentNumberExtensionRequired)
                    {
                        acdSession.StateController.LoginAcd(true);
                    }
                }
                InvokeEventHandler(BlendingPartnerReadyForService, new TelephonySessionEventArgs(session));
            }
            catch (Exception e)
            {
                Logger.ErrorException(e, null);
            }
        }

        /// <summary>
        /// A number completion error on the ACD side hangs up the dialer agent.
        /// </summary>
        private void HandleNumberCompletionError(object sender, CustomEventArgs.NumberCompletionErrorEventArgs args)
        {
            try
            {
                Logger.DebugM("cause: {0}", args.NumberCompletionErrorCause);
                dialerStateController.HangUpAgent();
            }
            catch (Exception e)
            {
                Logger.ErrorException(e, null);
            }
        }

        /// <summary>
        /// Subscribed on both agents, but it acts only for the current session's agent and an
        /// incomplete number, and it passes the extension to the blended side. Example: the agent
        /// works in the dialer with an ACD partner, so the ACD agent number changes and the ACD
        /// login runs.
        /// </summary>
        private void HandleCompleteNumberChanged(object sender, AgentNumberEventArgs args)
        {
            try
            {
                Monitor.Enter(synchronisationObject);

                if (sender == currentSession.TelephonyAgent && args.Incomplete)
                {
                    Logger.DebugM("number: {0}", args.CompleteNumber);

                    if (blendedSession.OperatingMode == Service.ACD)
                    {
                        acdSession.ChangeAgentNumber(args.Extension);
                        acdSession.StateController.LoginAcd(true);
                    }
                    if (blendedSession.OperatingMode == Service.OM)
                    {
                        blendedSession.SetAgentNumberExtension(args.Extension);
                    }
                }
            }
            catch (Exception e)
            {
                Logger.ErrorException(e, null);
            }
            finally
            {
                Monitor.Exit(synchronisationObject);
            }
        }

        /// <summary>
        /// Both config change handlers only start an update check; the setters also call them
        /// directly after attaching.
        /// </summary>
        private void HandleCustomerDialerConfigDataChanged(object sender, EventArgs e)
        {
            CheckForUpdate(null);
        }

        private void HandleCustomerACDConfigDataChanged(object sender, CustomerConfigDataEventArgs args)
        {
            CheckForUpdate(null);
        }

        /// <summary>
        /// The update goes through the ACD session when it exists and through the dialer only
        /// without one; nothing runs while either session reports it can't update.
        /// </summary>
        public void CheckForUpdate(UpdateProgressChanged updateMethod)
        {
            if (AbleToUpdate)
            {
                if (this.AcdSession != null)
                {
                    this.AcdSession.CheckForUpdate(updateMethod);
                }
                else if (this.DialerSession != null)
                {
                    this.DialerSession.CheckForUpdate(updateMethod);
                }
            }
        }

        /// <summary>
        /// A missing session doesn't block updates; each present session must report AbleToUpdate.
        /// With no sessions the result is true.
        /// </summary>
        public bool AbleToUpdate
        {
            get
            {
                if (dialerSession != null)
                {
                    if (!dialerSession.AbleToUpdate)
                        return false;
                }
                if (acdSession != null)
                {
                    if (!acdSession.AbleToUpdate)
                        return false;
                }
                return true;
            }
        }

        /// <summary>
        /// Supplies the dialer's new-call controller with the ACD session's current call, state
        /// controller and recording controller; it does nothing without an ACD session.
        /// </summary>
        private void HandleCurrentAcdCallRequired(object sender, GetAcdCallEventArgs args)
        {
            if (acdSession == null)
                return;
            Logger.DebugM("sender: {0}", sender);

            args.AcdCall = acdSession.CallController.CurrentCall;
            args.AcdStateController = acdSession.StateController;
            args.RecordingController = acdSession.RecordingController;
        }

        /// <summary>
        /// Only logs the dialer's confirmed break reason when that property changes.
        /// </summary>
        private void HandleDialerStateControllerPropertyChanged(object sender, PropertyChangedEventArgs args)
        {
            if (args.PropertyName == "CurrentBreakReasonConfirmed")
            {
                Logger.Debug($"BlendingController CurrentBreakReasonConfirmed(Dialer)={dialerStateController.CurrentBreakReasonConfirmed}");
            }
        }

        /// <summary>
        /// Acts only while the dialer is active. Entering Pause syncs the dialer's break reason
        /// code to the ACD, and leaving Pause makes the ACD resume blending. Other changes and an
        /// unchanged pause state do nothing.
        /// </summary>
        private void HandleDialerAgentStateChanged(object sender, DialerAgentStateEventArgs args)
        {
            Monitor.Enter(synchronisationObject);

            try
            {
                ChangeState lastState = args.LastState;
                ChangeState newState = args.NewState;

                if (currentSession.OperatingMode == Service.OM) // ACD agent is blended
                {
                    if (newState.Value == AgentStateValue.Pause && lastState.Value != AgentStateValue.Pause)
                    {
                        //Start Pause here must be a break which is blendable
                        acdStateController.SyncBreak(dialerStateController.CurrentBreakReasonCode);
                    }
                    else if (newState.Value != AgentStateValue.Pause && lastState.Value == AgentStateValue.Pause)
                    {
                        //End Pause here must be a break which is blendable
                        acdSession.ResumeBlending();
                    }
                }

            }
            catch (Exception e)
            {
                Logger.ErrorException(e, null);
            }
            finally
            {
                Monitor.Exit(synchronisationObject);
            }
        }

        /// <summary>
        /// The direction of the sync comes from the sender. A dialer break goes to the ACD only in
        /// OM mode, and an ACD break goes to the dialer only in ACD mode. A break set on the
        /// blended side by this sync therefore isn't passed back while the mode stays the same.
        /// </summary>
        private void HandleBreakReasonSetted(object sender, BreakReasonEventArgs args)
        {
            Monitor.Enter(synchronisationObject);

            try
            {
                if (sender == dialerStateController)
                {
                    if (currentSession.OperatingMode == Service.OM)
                    {
                        Logger.DebugM("{0} synchronize to ACD", args.BreakReason);
                        acdStateController.SyncBreak(args.BreakReasonCode);
                    }
                }
                else if (sender == acdStateController)
                {
                    if (currentSession.OperatingMode == Service.ACD)
                    {
                        Logger.DebugM("{0} synchronize to Dialer", args.BreakReason);
                        dialerStateController.StartPause(args.BreakReasonCode);
                    }
                }
            }
            catch (Exception e)
            {
                Logger.ErrorException(e, null);
            }
            finally
            {
                Monitor.Exit(synchronisationObject);
            }
        }

        /// <summary>
        /// Bound to the ACD's unsynchronized extended state event. In ACD mode, newly entering
        /// Blending switches to the dialer, and leaving Pause resumes dialer blending. In OM mode,
        /// Blending while the dialer holds a blendable break ends that break with an outdial.
        /// </summary>
        private void HandleExtendedAgentStateChanged(object sender, StateChangeEventArgs<ExtendedState> args)
        {
            Monitor.Enter(synchronisationObject);

            ExtendedState lastState = args.LastState;
            ExtendedState newState = args.NewState;

            try
            {
                switch (currentSession.OperatingMode)
                {
                    case Service.ACD: // Agent started OM new call or accept OM new call in Background
                        if (newState.Value == ExtendedStateValues.Blending && lastState.Value != ExtendedStateValues.Blending) // OM new call or OM new call in Background
                        {
                            Logger.DebugM("Blending -> Switch to dialer.");
                            // Calls SwitchToService while holding synchronisationObject; Monitor's
                            // reentrancy lets this thread enter the lock again.
                            SwitchToService(Service.OM);
                        }
                        else if (newState.Value != ExtendedStateValues.Pause && lastState.Value == ExtendedStateValues.Pause)
                        {
                            dialerStateController.ResumeBlending();
                        }
                        break;
                    case Service.OM:
                        if (newState.Value == ExtendedStateValues.Blending && dialerStateController.CurrentBreakReason != null && dialerStateController.CurrentBreakReason.Blendable) // OM new call
                        {
                            Logger.DebugM("Stop blendable Pause and make OutDial");
                            dialerStateController.MakeOutDial();
                        }
                        break;
                }
            }
            catch (Exception e)
            {
                Logger.ErrorException(e, null);
            }
            finally
            {
                Monitor.Exit(synchronisationObject);
            }
        }

        /// <summary>
        /// Handler for the dialer agent's SwitchToService power message; the message is expected to
        /// be a SwitchToService.
        /// </summary>
        private void HandleSwitchToService(object sender, PowerMessage message)
        {
            SwitchToService switchToService = (SwitchToService)message;
            SwitchToService(switchToService.Service);
        }

        /// <summary>
        /// Handler for the ACD agent's ForceSwitchToACD message. The switch is forced, and the ACD
        /// session is told the outcome by comparing currentSession with acdSession afterwards.
        /// </summary>
        private void HandleSwitchToAcd(object sender, PowerMessage message)
        {
            try
            {
                Logger.DebugM("");

                if (currentSession is DialerSession)
                {
                    //Hochordnen eingehender Anruf, obwohl noch in Dialer gearbeitet wird
                    newCallController?.CloseAllNewCallContextDialer();
                    SwitchToService(Service.ACD, true);
                }

                // A switch that was blocked or failed leaves the dialer current.
                acdSession.HandleSwitchToAcd(currentSession == acdSession);
            }
            catch (Exception e)
            {
                Logger.ErrorException(e, null);

                // Any exception is reported to the ACD session as a failed switch.
                acdSession.HandleSwitchToAcd(false);
            }
        }

        /// <summary>
        /// Under the lock, the target becomes current, then softphone pausing moves to it and the
        /// old side resumes blending before the target stops blending. force is passed only to the
        /// target's StopBlending. Example for dialer to ACD: after the swap acd is current and
        /// dialer blended, then the softphone line is added, the dialer softphone is paused, the
        /// ACD softphone is resumed, dialer.ResumeBlending runs and acd.StopBlending follows.
        /// </summary>
        public void SwitchToService(Service service, bool force = false)
        {
            Monitor.Enter(synchronisationObject);

            try
            {
                // No session or a switch to the active service returns at once; ServiceSwitched is
                // not raised.
                if (null == currentSession || currentSession.OperatingMode == service)
                    return;

                // The current and blended sessions are swapped before the readiness checks. If the
                // target isn't ready, the ACD still needs an agent number extension or the switch
                // fails, the swap is undone before the method returns and ServiceSwitched is not
                // raised.
                currentSession = service == Service.OM ? (TelephonySession)this.dialerSession : this.acdSession;
                // blendedSession is whichever of the two sessions is not current.
                blendedSession = currentSession != this.acdSession ? this.acdSession : this.dialerSession;

                if (service == Service.ACD) // service == acd
                {
                    if (acdSession.ReadyForService)
                    {
                        Logger.DebugM("Dialer --> ACD");
                        // The ACD softphone line is added before the dialer's softphone is paused.
                        AcdSession.AddSoftphoneLine();
                        if (dialerSession.SoftphoneController != null)
                        {
                            dialerSession.SoftphoneController.Paused = true;
                        }
                        if (acdSession.SoftphoneController != null)
                        {
                            acdSession.SoftphoneController.Paused = false;
                        }
                        dialerSession.ResumeBlending();
                        try
                        {
                            acdSession.StopBlending(force);
                        }
                        catch (AgentNumberExtensionRequiredException)
                        {
                            Logger.WarnM("aborted because AgentNumberExtensionRequiredException catched");
                            // The dialer is made active again and the softphone pausing is turned
                            // back before the swap is undone.
                            this.dialerSession.StopBlending(false);
                            if (dialerSession.SoftphoneController != null)
                            {
                                dialerSession.SoftphoneController.Paused = false;
                            }
                            if (acdSession.SoftphoneController != null)
                            {
                                acdSession.SoftphoneController.Paused = true;
                            }
                            currentSession = blendedSession;
                            blendedSession = currentSession != this.acdSession ? this.acdSession : this.dialerSession;
                            return;
                        }
                    }
                    else
                    {
                        currentSession = blendedSession;
                        blendedSession = currentSession != this.acdSession ? this.acdSession : this.dialerSession;
                        Logger.WarnM("Dialer --> ACD blocked, because acdAgent isn't ready for service");
                        return;
                    }
                }

                if (service == Service.OM) // service == dialer
                {
                    if (dialerSession.ReadyForService)
                    {
                        Logger.DebugM("ACD --> Dialer");
                        // The dialer takes the ACD agent's current extension so both services use
                        // the same number.
                        dialerSession.SetAgentNumberExtension(acdSession.Agent.CurrentAgentNumber.Extension);
                        if (dialerSession.SoftphoneController != null)
                        {
                            dialerSession.SoftphoneController.Paused = false;
                        }
                        if (acdSession.SoftphoneController != null)
                        {
                            acdSession.SoftphoneController.Paused = true;
                        }
                        acdSession.ResumeBlending();
                        dialerSession.StopBlending(force);
                    }
                    else
                    {
                        currentSession = blendedSession;
                        blendedSession = currentSession != this.acdSession ? this.acdSession : this.dialerSession;
                        Logger.WarnM("ACD --> Dialer blocked, because dialerAgent isn't ready for service");
                        // The ACD session stays current, and SetReady(true) is called on its state
                        // controller.
                        acdSession.StateController.SetReady(true);
                        return;
                    }
                }

                // The dialer's CurrentService is updated only once the switch went through.
                dialerSession.CurrentService = service;

                SwitchToServiceEventArgs args = new SwitchToServiceEventArgs(service);
                // Subscribers run asynchronously, so the lock is released without waiting for
                // them.
                this.InvokeAsyncEventHandler(this.ServiceSwitched, args);
            }
            catch (Exception e)
            {
                Logger.ErrorException(e, null);
                // Recovery sets current to the opposite of the target. Example: a failed switch to
                // OM leaves the ACD current and the dialer blended.
                currentSession = service == Service.OM ? (TelephonySession)this.acdSession : this.dialerSession;
                blendedSession = currentSession != this.acdSession ? this.acdSession : this.dialerSession;
            }
            finally
            {
                Monitor.Exit(synchronisationObject);
            }
        }

        public bool IsDisposed
        {
            get { return isDisposed; }
        }

        /// <summary>
        /// Setting AcdSession and DialerSession to null runs their setters, which deregister
        /// message, number, config and state controller handlers. The subscriptions made in Init
        /// and InitPipeControl are removed here by hand.
        /// </summary>
        public void Dispose()
        {
            if (this.IsDisposed)
                return;

            if (this.AcdSession != null)
            {
                if (this.AcdSession.StateController != null)
                {
                    this.AcdSession.StateController.ExtendedAgentStateChanged -= stateController_ExtendedAgentStateChanged;
                }

                if (this.AcdSession.Agent != null)
                {
                    this.AcdSession.Agent.LoginDenied -= HandlePartnerLoginDenied;
                }

                this.AcdSession = null;
            }

            if (this.DialerSession != null)
            {
                if (this.DialerSession.StateController != null)
                {
                    this.DialerSession.StateController.AgentStateChanged -= StateController_AgentStateChanged;
                }

                if (this.DialerSession.Agent != null)
                {
                    this.DialerSession.Agent.LoginDenied -= HandlePartnerLoginDenied;
                }

                this.DialerSession = null;
            }

            if (this.currentSession != null)
            {
                // The pipe handler is removed from the current session only.
                this.currentSession.PipeMessageReceived -= HandlePipeMessage;
            }

            isDisposed = true;
        }

        /// <summary>
        /// True only while both sessions of the pair exist.
        /// </summary>
        public bool Active
        {
            get { return dialerSession != null && acdSession != null; }
        }

        /// <summary>
        /// The setter deregisters every handler from the old session before storing the new one and
        /// registers them on the new one. It also sets AcdStateController and runs an update check
        /// at once.
        /// </summary>
        public AcdSession AcdSession
        {
            get { return acdSession; }
            private set
            {
                if (acdSession != null)
                {
                    acdSession.TelephonyAgent.DeregisterMessageHandler(PowerMessageId.ForceSwitchToACD, HandleSwitchToAcd);
                    acdSession.TelephonyAgent.CompleteNumberChanged -= HandleCompleteNumberChanged;

                    acdSession.NumberCompletionError -= HandleNumberCompletionError;

                    if (acdSession.ConfigController != null)
                    {
                        acdSession.ConfigController.CustomerConfigDataChanged -= HandleCustomerACDConfigDataChanged;
                    }
                }

                acdSession = value;

                if (acdSession != null)
                {
                    acdSession.TelephonyAgent.RegisterMessageHandler(PowerMessageId.ForceSwitchToACD, HandleSwitchToAcd);
                    acdSession.TelephonyAgent.CompleteNumberChanged += HandleCompleteNumberChanged;

                    acdSession.NumberCompletionError += HandleNumberCompletionError;

                    AcdStateController = acdSession.StateController;

                    if (acdSession.ConfigController != null)
                    {
                        acdSession.ConfigController.CustomerConfigDataChanged += HandleCustomerACDConfigDataChanged;
                    }

                    // Runs the update check directly, without waiting for a config change.
                    HandleCustomerACDConfigDataChanged(null, null);
                }
                else
                {
                    AcdStateController = null;
                }
            }
        }

        /// <summary>
        /// Moves the break and extended state subscriptions, using the unsynchronized extended
        /// state event, from the old ACD state controller to the new one.
        /// </summary>
        public Acd.StateController AcdStateController
        {
            get { return acdStateController; }
            private set
            {
                if (acdStateController != null)
                {
                    acdStateController.BreakReasonSetted -= HandleBreakReasonSetted;
                    acdStateController.ExtendedAgentStateChangedUnsynchronized -= HandleExtendedAgentStateChanged;
                }

                acdStateController = value;

                if (acdStateController != null)
                {
                    acdStateController.BreakReasonSetted += HandleBreakReasonSetted;
                    acdStateController.ExtendedAgentStateChangedUnsynchronized += HandleExtendedAgentStateChanged;
                }
            }
        }

        /// <summary>
        /// Same pattern as AcdSession for the dialer: the SwitchToService handler, number and
        /// config handlers move, the state and new-call controllers follow, and an update check
        /// runs.
        /// </summary>
        public DialerSession DialerSession
        {
            get
            {
                return dialerSession;
            }
            private set
            {
                if (dialerSession != null)
                {
                    dialerSession.TelephonyAgent.DeregisterMessageHandler(PowerMessageId.SwitchToService, HandleSwitchToService);
                    dialerSession.TelephonyAgent.CompleteNumberChanged -= HandleCompleteNumberChanged;

                    if (dialerSession.ConfigController != null)
                    {
                        dialerSession.ConfigController.CustomerConfigurationChanged -= HandleCustomerDialerConfigDataChanged;
                    }
                }

                dialerSession = value;

                if (dialerSession != null)
                {
                    dialerSession.TelephonyAgent.RegisterMessageHandler(PowerMessageId.SwitchToService, HandleSwitchToService);
                    dialerSession.TelephonyAgent.CompleteNumberChanged += HandleCompleteNumberChanged;

                    DialerStateController = dialerSession.StateController;
                    NewCallController = dialerSession.NewCallController;

                    if (dialerSession.ConfigController != null)
                    {
                        dialerSession.ConfigController.CustomerConfigurationChanged += HandleCustomerDialerConfigDataChanged;
                    }

                    HandleCustomerDialerConfigDataChanged(null, null);
                }
                else
                {
                    DialerStateController = null;
                    NewCallController = null;
                }
            }
        }

        /// <summary>
        /// Moves the agent state, break reason and property change subscriptions from the old
        /// dialer state controller to the new one.
        /// </summary>
        public StateController DialerStateController
        {
            get
            {
                return dialerStateController;
            }
            private set
            {
                if (dialerStateController != null)
                {
                    dialerStateController.AgentStateChanged -= HandleDialerAgentStateChanged;
                    dialerStateController.BreakReasonSetted -= HandleBreakReasonSetted;
                    dialerStateController.PropertyChanged -= HandleDialerStateControllerPropertyChanged;
                }

                dialerStateController = value;

                if (dialerStateController != null)
                {
                    dialerStateController.AgentStateChanged += HandleDialerAgentStateChanged;
                    dialerStateController.BreakReasonSetted += HandleBreakReasonSetted;
                    dialerStateController.PropertyChanged += HandleDialerStateControllerPropertyChanged;
                }
            }
        }

        /// <summary>
        /// Moves the ACD call request and wrap-up handlers from the old new-call controller to the
        /// new one.
        /// </summary>
        public NewCallController NewCallController
        {
            get { return newCallController; }
            set
            {
                if (newCallController != null)
                {
                    newCallController.CurrentAcdCallRequired -= HandleCurrentAcdCallRequired;
                    newCallController.WrapUpReceived -= HandleWrapUpReceived;
                }

                newCallController = value;

                if (newCallController != null)
                {
                    newCallController.CurrentAcdCallRequired += HandleCurrentAcdCallRequired;
                    newCallController.WrapUpReceived += HandleWrapUpReceived;
                }
            }
        }

        /// <summary>
        /// Attaches pipe reception and the matching state handler to the login session; the partner
        /// only gets its state handler in Init.
        /// </summary>
        private void InitPipeControl(TelephonySession session)
        {
            session.PipeMessageReceived += HandlePipeMessage;

            if (session is AcdSession)
            {
                ((AcdSession)session).StateController.ExtendedAgentStateChanged += stateController_ExtendedAgentStateChanged;
            }
            if (session is DialerSession)
            {
                ((DialerSession)session).StateController.AgentStateChanged += StateController_AgentStateChanged;
            }
        }

        /// <summary>
        /// Dialer state to pipe: Busy or Pause sends busy, and any other state sends free. The ids
        /// come from the current session, and the message goes through its pipe or, without one,
        /// through the ACD session's pipe.
        /// </summary>
        private void StateController_AgentStateChanged(object sender, DialerAgentStateEventArgs e)
        {
            try
            {
                if (currentSession == null)
                    return;

                if (currentSession.HasPipe)
                {
                    PipeMessage pipeMessage = new PipeMessage(currentSession.Agent.CustomerId, currentSession.Agent.AgentId, getCurrentService(), e.NewState.Value == AgentStateValue.Busy || e.NewState.Value == AgentStateValue.Pause ? ActiveState.busy : ActiveState.free);
                    currentSession.SendPipeMessage(pipeMessage);
                }
                else if (acdSession != null && acdSession.HasPipe)
                {
                    PipeMessage pipeMessage = new PipeMessage(currentSession.Agent.CustomerId, currentSession.Agent.AgentId, getCurrentService(), e.NewState.Value == AgentStateValue.Busy || e.NewState.Value == AgentStateValue.Pause ? ActiveState.busy : ActiveState.free);
                    acdSession.SendPipeMessage(pipeMessage);
                }
            }
            catch (Exception ex)
            {
                Logger.ErrorException(ex, null);
            }
        }
        /// <summary>
        /// ACD state to pipe: no call and a state other than either WrapUp value sends busy, while
        /// a call or wrap-up sends free. Without a pipe on the current session it uses the dialer's
        /// pipe and the dialer agent's ids.
        /// </summary>
        private void stateController_ExtendedAgentStateChanged(object sender, ExtendedStateEventArgs e)
        {
            try
            {
                if (currentSession == null)
                    return;

                if (currentSession != null && currentSession.HasPipe)
                {
                    PipeMessage pipeMessage = new PipeMessage(currentSession.Agent.CustomerId, currentSession.Agent.AgentId, getCurrentService(), !e.AcdSimplifiedAgentState.HasCall && e.AcdSimplifiedAgentState.ExtendedStateValue != ExtendedStateValues.WrapUp && e.AcdSimplifiedAgentState.ExtendedStateValue != ExtendedStateValues.WrapUpForcedCallReason ? ActiveState.busy : ActiveState.free);
                    currentSession.SendPipeMessage(pipeMessage);
                }
                else if (dialerSession != null && dialerSession.HasPipe)
                {
                    PipeMessage pipeMessage = new PipeMessage(dialerSession.Agent.CustomerId, dialerSession.Agent.AgentId, getCurrentService(), !e.AcdSimplifiedAgentState.HasCall && e.AcdSimplifiedAgentState.ExtendedStateValue != ExtendedStateValues.WrapUp && e.AcdSimplifiedAgentState.ExtendedStateValue != ExtendedStateValues.WrapUpForcedCallReason ? ActiveState.busy : ActiveState.free);
                    dialerSession.SendPipeMessage(pipeMessage);
                }
            }
            catch (Exception ex)
            {
                Logger.ErrorException(ex, null);
            }
        }

        /// <summary>
        /// Maps the runtime type of currentSession to the service reported in pipe messages; a null
        /// session gives unknown.
        /// </summary>
        private ActiveService getCurrentService()
        {
            if (currentSession is AcdSession)
            {
                return ActiveService.acd;
            }
            else if (currentSession is DialerSession)
            {
                return ActiveService.dialer;
            }
            return ActiveService.unknown;
        }

        /// <summary>
        /// Invalid messages and repeats of the last one are ignored. A dialer service or a busy
        /// state pauses the current session, with the break reason whose ItemId equals the
        /// session's PipeCode or uncoded when none matches. A free state only readies an ACD agent
        /// that was Free before.
        /// </summary>
        private void HandlePipeMessage(object sender, StringEventArgs args)
        {
            PipeMessage pipeMessage = new PipeMessage(args.StringValue);
            if (pipeMessage.IsValid && !pipeMessage.Equals(lastPipeMessage))
            {
                if (pipeMessage.CurrentService == ActiveService.dialer || pipeMessage.CurrentState == ActiveState.busy)
                {
                    // server declares a new state: set pause
                    if (currentSession is AcdSession)
                    {
                        AcdSession session = (AcdSession)currentSession;
                        // Read before the pause starts, so it holds the agent's state from before
                        // the pipe message.
                        lastPipeStateFree = ((AcdSession)currentSession).StateController.GetCurrentState() is Free;
                        BreakReason breakReason = null;
                        if (((AcdSession)currentSession).ConfigController != null && ((AcdSession)currentSession).ConfigController.SelectAbleBreakReasons != null)
                        {
                            // Break reasons are only looked up when the config controller and its
                            // selectable list both exist.
                            breakReason = ((AcdSession)currentSession).ConfigController.SelectAbleBreakReasons.FirstOrDefault(br => br.ItemId == session.PipeCode);
                        }
                        if (breakReason != null)
                        {
                            ((AcdSession)currentSession).StateController.SetCodedPause(breakReason, true);
                        }
                        else
                        {
                            ((AcdSession)currentSession).StateController.StartUncodedPause(true);
                        }
                    }
                    if (currentSession is DialerSession currentDialerSession)
                    {
                        // Dialer pauses look up break reasons in the ACD session's config. A dialer
                        // logged in without blending partner has none and takes an uncoded pause.
                        BreakReason breakReason = AcdSession?.ConfigController.SelectAbleBreakReasons.FirstOrDefault(br => br.ItemId == currentDialerSession.PipeCode);
                        if (breakReason != null)
                        {
                            currentDialerSession.StateController.StartPause(breakReason);
                        }
                        else
                        {
                            currentDialerSession.StateController.StartPause();
                        }
                    }
                }
                else if (pipeMessage.CurrentState == ActiveState.free)
                {
                    // A dialer session isn't readied by a free message; the flag is cleared either
                    // way.
                    if (currentSession is AcdSession && lastPipeStateFree)
                    {
                        ((AcdSession)currentSession).StateController.SetReady(true);
                    }
                    lastPipeStateFree = false;
                }

                // Stored only after a valid, new message has been handled.
                lastPipeMessage = pipeMessage;
            }
        }




        /// <summary>
        /// Checks the phone number and sends a WrapUpToGoBlending transaction through the dialer
        /// agent. true means it was sent, and the server's answer comes later through WrapUpResult.
        /// A failed format check or an exception returns false.
        /// </summary>
        public bool CreateOMEntry(string phoneNumber, string remark, string callerName, int campaingId)
        {
            bool result = false;
            try
            {
                Validator validatorPhoneNrRegex = TextStringFormatValidator.Create(TextStringFormat.PhoneNumber, ".*");

                if (validatorPhoneNrRegex.CheckValue(phoneNumber))
                {
                    WrapUpToGoBlending trans = new WrapUpToGoBlending(dialerSession.GetAgentId, campaingId, remark, phoneNumber, callerName);

                    // Only the latest id is kept, so a reply to an earlier send is compared with
                    // the newer id.
                    _transActionId = dialerSession.Agent.Send(trans);

                    result = true;
                }
                else
                {
                    AgentClient.CrossCutting.Logger.Logger.InfoM("Telefonnummer hat das falsche format: " + phoneNumber);
                }
            }
            catch (Exception e)
            {
                AgentClient.CrossCutting.Logger.Logger.ErrorException(e, null);
            }

            return result;
        }

        /// <summary>
        /// Compares the wrap-up's integer value with the stored transaction id and raises
        /// WrapUpResult with the outcome. Before any CreateOMEntry call, wrap-ups are ignored.
        /// Example: the stored id yields 7 and a reply carries 7, so the result is true.
        /// </summary>
        private void HandleWrapUpReceived(object sender, EventArgs eventArgs)
        {
            IntegerEventArgs args = (IntegerEventArgs)eventArgs;

            if (_transActionId != null)
            {
                bool success = (args.IntegerValue == _transActionId.Invoke());
                BoolEventArgs newArgs = new BoolEventArgs(success);
                if(this.WrapUpResult != null)
                {
                    this.WrapUpResult.Invoke(this, newArgs);
                }
            }
        }
    }
}
