/*
 * Forms the common base of every agent and supervisor session. It wraps one Agent, re-raises that
 * agent's events as its own and exposes the agent's state through read-only proxy properties.
 * CreateSession picks the concrete session class from the runtime type of the agent. A softphone
 * and a softphone controller can each be set once, in either order, and whichever arrives second
 * is linked to the first. Headset events flow from the softphone into abstract handlers that
 * derived sessions implement, while the derived sessions' HeadsetAction…Invoked events flow back
 * to the softphone.
 */
using System;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using AgentClient.Core.CustomEventArgs;
using AgentClient.Core.Common;
using AgentClient.CrossCutting.SoftphoneInterface;
using AgentClient.CrossCutting.Logger;
using AgentClient.Core.Communication;
using AgentClient.Core.Enums;
using AgentClient.Core.Softphone;
using AgentClient.CrossCutting;
using AgentClient.Core.Common.ClientCache;

namespace AgentClient.Core.Session
{
    public abstract class Session : ControllerBase, IDisposable, IRamsesWhisper
    {
        #region Properties & Fields

        public event EventHandler<AgentNumberEventArgs> CompleteNumberChanged;
        public event EventHandler ReadyForServiceChanged;
        public event EventHandler<ControllerInitializationFailedEventArgs> InitializationFailed;
        public event EventHandler<NumberCompletionErrorEventArgs> NumberCompletionError;
        public event EventHandler SessionFinished;
        public event EventHandler<AgentOnlineStatesEventArgs> AgentOnlineStateChanged;
        public event EventHandler ClientStop;
        public event EventHandler ClientRestart;
        public event EventHandler<ClientVoIPCommandEventArgs> ClientVoIPCommand;

        private readonly Agent agent;
        private bool readyForService;
        private bool isDisposed;

        [ExtendFieldLog]
        private ISoftphone softphone;
        [ExtendFieldLog]
        private SoftphoneController softphoneController;

        protected readonly LicenseType licenseType;

        #endregion

        protected Session(Agent agent, LicenseType licenseType)
        {
            // Captured from the thread that constructs the session; derived sessions pass it on to
            // the controllers they create.
            SynchronizationContext = SynchronizationContext.Current;
            this.agent = agent;
            // Each agent event is re-raised, with the same arguments, as the session event of the
            // same name.
            agent.NumberCompletionError += (sender, args) => InvokeEventHandler(NumberCompletionError, args);
            agent.SessionFinished += (sender, args) => InvokeEventHandler(SessionFinished, args);
            agent.CompleteNumberChanged += (sender, args) => InvokeEventHandler(CompleteNumberChanged, args);
            agent.ClientStop += (sender, args) => InvokeEventHandler(ClientStop, args);
            agent.ClientRestart += (sender, args) => InvokeEventHandler(ClientRestart, args);
            agent.ClientVoIPCommand += (sender, args) => InvokeEventHandler(ClientVoIPCommand, args);
            this.licenseType = licenseType;

            // Whenever the logger saves, the session logs its own state through ObjectLogger;
            // Dispose removes this handler.
            Logger.SavingLog += LogSelf;
        }

        public LicenseType LicenseType { get { return licenseType; } }

        public void RegisterForAgentOnlineStateChanged()
        {
            Logger.Debug("{0}.{1}", MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);
            // Removing before adding keeps exactly one subscription however often this is called,
            // since removing a handler that is not attached does nothing.
            if (agent != null)
                agent.AgentOnlineStateChanged -= OnAgentOnlineStateChanged;

            if (agent != null)
                agent.AgentOnlineStateChanged += OnAgentOnlineStateChanged;
        }

        private void OnAgentOnlineStateChanged(object sender, AgentOnlineStatesEventArgs args)
        {
            Logger.Debug("{0}.{1} Agent:{2}", MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, agent.Service);
            InvokeEventHandler(AgentOnlineStateChanged, args);
        }

        public static Session CreateSession(Agent agent, LicenseType licenseType)
        {
            // The first successful cast wins, so the order of these tests decides for a type that
            // matches more than one; a null agent or any other type falls through to the
            // ArgumentException.
            var dialerAgent = agent as Dialer.DialerAgent;
            if (dialerAgent != null)
                return new DialerSession(dialerAgent, licenseType);

            var acdAgent = agent as Acd.AcdAgent;
            if (acdAgent != null)
                return new AcdSession(acdAgent, licenseType);

            var dialerSupervisor = agent as Supervisor.DialerSupervisor;
            if (dialerSupervisor != null)
                return new DialerSupervisorSession(dialerSupervisor, licenseType);

            var acdSupervisor = agent as Supervisor.AcdSupervisor;
            if (acdSupervisor != null)
                return new AcdSupervisorSession(acdSupervisor, licenseType);

            var dialerDemo = agent as DialerDemo.DialerDemoAgent;
            if (dialerDemo != null)
                return new DialerDemoSession(dialerDemo, licenseType);

            throw new ArgumentException("Can't find Session class for this type of agent!");
        }

        /// <summary>
        /// Raised by derived sessions; InjectSoftphone connects each one to the matching handler on
        /// the softphone.
        /// </summary>
        internal abstract event EventHandler HeadsetActionPauseInvoked;
        internal abstract event EventHandler HeadsetActionReadyInvoked;
        internal abstract event EventHandler HeadsetActionLogoutInvoked;
        internal abstract event EventHandler HeadsetActionLoginInvoked;

        protected abstract void HandleHeadsetActionStartCall(object sender, EventArgs e);
        protected abstract void HandleHeadsetActionPause(object sender, BreakCodeIdEventArgs e);
        protected abstract void HandleHeadsetActionReady(object sender, EventArgs e);
        protected abstract void HandleHeadsetActionLogin(object sender, EventArgs e);
        protected abstract void HandleHeadsetActionLogoff(object sender, EventArgs e);
        protected abstract void HandleHeadsetActionDisregardCall(object sender, EventArgs e);

        public void InjectSoftphone(ISoftphone softphone)
        {
            // A second non-null softphone is rejected, but injecting null leaves the field empty,
            // so a real softphone can still be injected afterwards.
            if (null != this.softphone)
                throw new InvalidOperationException("Softphone is already setted!");

            this.softphone = softphone;

            if (null != softphone)
            {
                // Headset actions on the softphone drive the abstract handlers, which each session
                // type implements.
                softphone.StartCall += HandleHeadsetActionStartCall;
                softphone.DisregardCall += HandleHeadsetActionDisregardCall;
                softphone.HeadsetActionLogin += HandleHeadsetActionLogin;
                softphone.HeadsetActionLogoff += HandleHeadsetActionLogoff;
                softphone.HeadsetActionPause += HandleHeadsetActionPause;
                softphone.HeadsetActionReady += HandleHeadsetActionReady;

                HeadsetActionReadyInvoked += softphone.HandleHeadsetActionReadyInvoked;
                HeadsetActionPauseInvoked += softphone.HandleHeadsetActionPauseInvoked;
                HeadsetActionLogoutInvoked += softphone.HandleHeadsetActionLogoutInvoked;
                HeadsetActionLoginInvoked += softphone.HandleHeadsetActionLoginInvoked;

                if (null != agent)
                {
                    // Each confirmed login resets the softphone through HandleAgentLoginConfirmed.
                    agent.LoginConfirmed += HandleAgentLoginConfirmed;
                }
            }

            // If the controller was set first, it receives the softphone now; otherwise the
            // SoftphoneController setter passes the softphone along later.
            if (null != softphoneController)
            {
                softphoneController.Softphone = softphone;
            }
        }

        private void HandleAgentLoginConfirmed(object sender, EventArgs e)
        {
            softphone?.ResetSoftphone(null);
        }

        /// <summary>
        /// Does nothing by default; derived sessions override it to react when the controller's
        /// ability to answer a call changes.
        /// </summary>
        protected virtual void HandleAbleToAnswerVoIpCallChanged(object sender, EventArgs e)
        {
        }

        public SoftphoneController SoftphoneController
        {
            get => softphoneController;
            internal set
            {
                // The controller is set once: assigning while one is present throws, while
                // assigning null when none is present is allowed and changes nothing.
                if (null != softphoneController)
                {
                    throw new InvalidOperationException("SoftphoneController is already setted!");
                }

                softphoneController = value;

                if (null != softphoneController)
                {
                    softphoneController.AbleToAnswerCallChanged += HandleAbleToAnswerVoIpCallChanged;
                    // Passes the softphone injected so far, or null if none has been injected yet.
                    softphoneController.Softphone = softphone;
                }
            }
        }

        public abstract bool AbleToExitClient { get; }

        #region IRamsesWhisper

        public void SendRamsesReport(string description)
        {
            agent.SendErrorReport(description, true);
        }
        #endregion // IRamsesWhisper


        #region Properties

        public bool ReadyForService
        {
            get { return readyForService; }
            protected set
            {
                // Returning early means ReadyForServiceChanged fires only on a real change, such
                // as false to true, and never for true to true.
                if (readyForService == value)
                    return;

                readyForService = value;

                if (null != ReadyForServiceChanged)
                    InvokeEventHandler(ReadyForServiceChanged, EventArgs.Empty);
            }
        }

        #endregion Properties

        #region ReadyToServe

        protected void InvokeInitializationFailed(ControllerInitializationFailedEventArgs args)
        {
            InvokeEventHandler(InitializationFailed, args);
        }

        #endregion ReadyToServe

        #region Communication

        protected Agent.TransActionId Send(OutgoingMessage message)
        {
            return agent.Send(message);
        }

        #endregion Communication

        #region Proxies

        public AgentNumber CurrentAgentNumber { get { return agent.CurrentAgentNumber; } }

        public bool OutDial { get { return agent.OutDial; } }

        public string CompleteNumber { get { return agent.CompleteNumber; } }

        public bool NumberIncomplete { get { return agent.NumberIncomplete; } }

        public bool IsLoggedIn { get { return agent.IsLoggedIn; } }

        public AgentOnlineStates AgentOnlineState { get { return agent.AgentOnlineState; } }

        public ConnectionState ConnectionState {get{return agent.ConnectionState;}}

        public bool IsClientExitReady { get { return agent.IsClientExitReady; } }

        public GetId GetAgentId { get{return agent.GetAgentId;} }

        public IAgentInfo AgentInfo { get { return agent; } }

        public Agent Agent { get { return agent; } }

        public string AgentPin
        {
            // Returns an empty string instead of failing when the agent has no login data yet.
            get { return (agent.LoginData != null) ? agent.LoginData.Pin : string.Empty; }
        }

        public bool IsAgentNumberExtensionRequired
        {
            get
            {
                return agent.IsAgentNumberExtensionRequired;
            }
        }

        public ClientCache ClientCache { get { return agent.ClientCache; } }

        public Enums.Service OperatingMode
        {
            get
            {
                return agent.Service;
            }
        }

        public string CustomerName { get { return agent.CustomerName; } }

        public int CustomerId { get { return agent.CustomerId; } }

        public ConnectionStateEventArgs GetConnectionState()
        {
            return agent.GetConnectionState();
        }

        public void SetAgentNumberExtension(string extension)
        {
            agent.SetAgentNumberExtension(extension);
        }

        public void StartClientExitProcedure()
        {
            // The agent starts its exit procedure first; the softphone follows only when one was
            // injected.
            agent.StartClientExitProcedure();
            if (softphone != null)
                softphone.StartClientExitProcedure();
        }

        #endregion Proxies

        private void LogSelf(object sender, EventArgs args)
        {
            ObjectLogger.Log(this);
        }

        public bool IsDisposed { get { return isDisposed; } }

        /// <summary>
        /// Runs once: detaches the softphone, which outlives the session, and disposes the agent
        /// with its connections. Derived sessions release their controllers first.
        /// </summary>
        public virtual void Dispose()
        {
            // Only the first call detaches handlers and disposes the agent; later calls return
            // here, although overrides still run their own steps first.
            if (isDisposed)
                return;
            isDisposed = true;
            Logger.SavingLog -= LogSelf;

            if (null != softphone)
            {
                // Undoes the wiring from InjectSoftphone so the softphone no longer calls into
                // this session.
                softphone.StartCall -= HandleHeadsetActionStartCall;
                softphone.DisregardCall -= HandleHeadsetActionDisregardCall;
                softphone.HeadsetActionLogin -= HandleHeadsetActionLogin;
                softphone.HeadsetActionLogoff -= HandleHeadsetActionLogoff;
                softphone.HeadsetActionPause -= HandleHeadsetActionPause;
                softphone.HeadsetActionReady -= HandleHeadsetActionReady;
                HeadsetActionReadyInvoked -= softphone.HandleHeadsetActionReadyInvoked;
                HeadsetActionPauseInvoked -= softphone.HandleHeadsetActionPauseInvoked;
                HeadsetActionLogoutInvoked -= softphone.HandleHeadsetActionLogoutInvoked;
                HeadsetActionLoginInvoked -= softphone.HandleHeadsetActionLoginInvoked;
            }

            if (null != softphoneController)
                softphoneController.AbleToAnswerCallChanged -= HandleAbleToAnswerVoIpCallChanged;

            // Removed unconditionally, since removing a handler that was never attached does
            // nothing.
            agent.LoginConfirmed -= HandleAgentLoginConfirmed;
            agent.Dispose();
        }

        public override string ToString()
        {
            // Combines the operating mode with the agent's own ToString, as in "<mode>-Session
            // (<agent>)".
            return string.Format("{0}-Session ({1})", OperatingMode, agent);
        }
    }
}
