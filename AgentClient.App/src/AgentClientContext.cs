/*
 * Runs the client's whole lifetime as a WinForms application context. At startup it builds the
 * server configuration from ClickOnce activation data, a local text file or the registry, asking
 * the user when none of them yields any entries, and then shows the login form. A successful login
 * creates a session, and that session's events decide which window follows: the main form for ACD
 * and dialer sessions, a supervisor form, or a campaign list for demo sessions. Closing any of
 * those windows disposes the session and returns to a fresh login form. Closing the login form
 * itself tears down telephony and ends the message loop, so each internal replacement of the login
 * form detaches its handlers first.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Deployment.Application;
using System.Drawing;
using System.IO;
using System.Net;
using System.Threading;
using System.Windows.Forms;
using AgentClient.App.Forms;
using AgentClient.Core.Acd.GroupBlocking;
using AgentClient.Core.Acd.GroupData;
using AgentClient.Core.Audio;
using AgentClient.CrossCutting.Helper;
using AgentClient.Core.Communication;
using AgentClient.Core.Common;
using AgentClient.Core.CustomEventArgs;
using AgentClient.Core.Enums;
using AgentClient.Core.Session;
using AgentClient.Core.Snom;
using AgentClient.Core.TapiCore;
using AgentClient.CrossCutting.Logger;
using AgentClient.CrossCutting.SoftphoneInterface;
using DevExpress.XtraEditors;
using DevExpress.XtraSplashScreen;
using static AgentClient.Core.Resources.Captions;
using static AgentClient.CrossCutting.Logger.Logger;

namespace AgentClient.App
{
    /// <summary>
    /// Application context for the AgentClient
    /// </summary>
    public sealed class AgentClientContext : ApplicationContext
    {
        #region Constants

        /// <summary>
        /// Registry value names. The line-selection and permanent-line values are read when a
        /// session becomes ready for service and written back when the main form closes;
        /// LastLoggedInAgent is preloaded into the login form.
        /// </summary>
        private const string AutomaticTapiLineSelection = "AutomaticTapiLineSelection";
        private const string AutomaticTapiLineSelectionDialer = "AutomaticTapiLineSelectionDialer";
        private const string AcdAgentPermanentLineId = "AcdAgentPermanentLineId";
        private const string DialerAgentPermanentLineId = "DialerAgentPermanentLineId";
        private const string LastLoggedInAgent = "LastLoggedInAgent";
        /// <summary>
        /// Client cache keys for main form options. CreateMainForm reads them with its defaults,
        /// and HandleClientCacheClosing writes them back; the mini and dock bar view keys are read
        /// in HandleAgentReadyForServiceChanged instead.
        /// </summary>
        private const string FormMainActivateOnCall = "FormMain_ActivateOnCall";
        private const string FormMainDisableClipBoard = "FormMain_DisableClipBoard";
        private const string FormMainActivateOnUms = "FormMain_ActivateOnUms";
        private const string FormMainToolbarVisible = "FormMain_ToolbarVisible";
        private const string FormMainDisableTapi = "FormMain_DisableTapi";
        private const string FormMainInternalPhoneNumberLength = "FormMain_InternalPhoneNumberLength";
        private const string FormMainMiniView = "FormMain_MiniView";
        private const string FormMainDockBarView = "FormMain_DockBarView";
        private const string FormMainOpenAttachmentsInClient = "FormMain_OpenAttachmentsInClient";
        private const string FormMainSendFormAlwaysOnTop = "FormMain_SendFormAlwaysOnTop";

        #endregion

        /// <summary>
        /// Set by GetNetworkDeployment each time the login dialog is built, and passed to every
        /// RegistryHelper call in this class.
        /// </summary>
        public static bool IsNetworkDeployed { get; set; }

        #region Private member

        #region Forms

        // Form member
        private FormMain mainForm;
        /// <summary>
        /// At most one instance of each window is kept; the start methods return early while their
        /// field is non-null, and the close handlers reset them to null.
        /// </summary>
        private FormLogin loginForm;
        private FormSupervisor supervisorForm;
        private FormCampaignList campaignListForm;

        #endregion

        // Core member
        private readonly Tapi tapi;
        private readonly ISoftphone softphone;
        /// <summary>
        /// Replaced on every successful login; the close handlers dispose the current value before
        /// a new login can assign another.
        /// </summary>
        private Session session;

        /// <summary>
        /// Kept across login dialogs, so it is only rebuilt while it is null or has no entries;
        /// later changes come from the login form's ServerConfigurationChanged event.
        /// </summary>
        private AgentServerConfiguration agentServerConfiguration;

        private readonly AgentClientApplicationInfo applicationInfo;
        private readonly LicenseType licenseType;
        #endregion

        #region Configfile member

        /// <summary>
        /// A relative file name, so FileInfo resolves it against the process's current working
        /// directory.
        /// </summary>
        private const string Configfilename = "LocalAgentClientConfig.txt";
        /// <summary>
        /// Every key:value line read from the config file, so that SaveConfigToFile can write the
        /// other keys back unchanged next to the updated RegKey entry.
        /// </summary>
        private Dictionary<string, string> fileConfig;
        /// <summary>
        /// Key whose value in the file is the base64 text of the serialized server configuration.
        /// </summary>
        private const string Fileconfigkey = "RegKey";

        #endregion

        #region Ringtone
        private AudioPlayer ringtonePlayer;
        #endregion

        #region Constructor
        /// <summary>
        /// Context for the Agent-Client
        /// </summary>
        public AgentClientContext(AgentClientApplicationInfo applicationInfo) : this(applicationInfo, null) { }

        /// <summary>
        /// Created anew each time the login dialog is shown and handed to the main form when it is
        /// built.
        /// </summary>
        private AcdFormManager acdFormManager = null;

        public AgentClientContext(AgentClientApplicationInfo applicationInfo, ISoftphone softphone)
        {
            // Raises the number of concurrent HTTP connections per endpoint to 20, and stops
            // requests with a body from sending an Expect: 100-continue header and waiting for the
            // interim reply.
            ServicePointManager.DefaultConnectionLimit = 20;
            ServicePointManager.Expect100Continue = false;

            // The license type depends only on whether a softphone was supplied; the
            // single-argument constructor passes null.
            licenseType = softphone != null ? LicenseType.Citrix : LicenseType.Datanorm;
            this.applicationInfo = applicationInfo;

            Trace("AgentClientContext.ctor ({0} Version {1})", applicationInfo.Title, applicationInfo.Version);
            tapi = new Tapi(applicationInfo.Title, -1, null);
            this.softphone = softphone;
            
            // If no server configuration with entries can be established, for example because the
            // connection dialog was cancelled, the process ends here before any message loop
            // starts.
            if (!ShowLoginDialog(licenseType))
            {
                Error("Application stopped by missing agentServerConfiguration!");
                Environment.Exit(Environment.ExitCode);
            }
        }

        /// <summary>
        /// Called at startup and again whenever a session ends, a login fails or the language
        /// changes. It returns false and shows nothing when the configuration still has no entries.
        /// Otherwise it replaces any previous login form with a new one wired to this context's
        /// handlers.
        /// </summary>
        private bool ShowLoginDialog(LicenseType licenseType)
        {
            GetNetworkDeployment();
            // A null configuration or an empty entry list both trigger a rebuild; an existing
            // non-empty configuration is reused as is.
            if (agentServerConfiguration == null || !(agentServerConfiguration.ClientInitDataList.Count > 0))
            {
                agentServerConfiguration = EstablishAgentServerConfiguration();
            }

            // With a null configuration, the null-conditional comparison yields null > 0, which is
            // false.
            var proceed = agentServerConfiguration?.ClientInitDataList.Count > 0;
            if (proceed)
            {
                Info("#{0} -- AgentServerConfiguration---------------------------------------------------------------------------------------------------", LogfileCodes.FileConfig);
                foreach (var item in agentServerConfiguration.ClientInitDataList)
                {
                    Info("#{0} {1}", LogfileCodes.FileConfig, item.ToString());
                }
                Info("#{0} ------------------------------------------------------------------------------------------------------------------------------", LogfileCodes.FileConfig);
                
                var lastLoggedInUser = RegistryHelper.LoadRegistryValue<string>(LastLoggedInAgent, string.Empty, IsNetworkDeployed);
                // The splash screen covers the construction of AcdFormManager; it is opened only
                // if it is not already visible and is closed right afterwards.
                if(SplashScreenManager.Default == null || !SplashScreenManager.Default.IsSplashFormVisible)
                {
                    SplashScreenManager.ShowForm(typeof(StartScreen));
                }
                acdFormManager = new AcdFormManager();

                if (SplashScreenManager.Default != null && SplashScreenManager.Default.IsSplashFormVisible)
                {
                    SplashScreenManager.CloseForm();
                }

                // The old form's handlers are removed before it closes, so its Closed event cannot
                // reach HandleLoginFormClosed and end the application.
                DisposeUndercover(loginForm);
                loginForm = new FormLogin(agentServerConfiguration, applicationInfo, licenseType);
                loginForm.AgentLoggedIn += HandleLoginFormAgentLoggedIn;
                loginForm.ClientLanguageChanged += HandleLoginFormClientLanguageChanged;
                loginForm.Closed += HandleLoginFormClosed;
                loginForm.ServerConfigurationChanged += HandleLoginFormServerConfigurationChanged;
                if (!string.IsNullOrEmpty(lastLoggedInUser))
                {
                    loginForm.LastLoggedInUser = lastLoggedInUser;
                }
                loginForm.Show();
            }
            
            return proceed;
        }

        /// <summary>
        /// Initializes the logger with the version before anything else logs. It then records the
        /// application directory and builds the info object from the ClickOnce deployment flag and
        /// the detected session type.
        /// </summary>
        public static AgentClientApplicationInfo CreateAgentClientApplicationInfo(string name, Version version, StartUpInfo info)
        {
            Logger.Initialize(version.ToString());
            // A debug file given with -d gets every entry, as the log dialog's file does.
            if (info != null && info.HasDebugFile) Logger.SetLogFile(info.DebugFile.FullName);
            LogApplicationDir();
            return new AgentClientApplicationInfo(
                name: name,
                version: version,
                isNetworkDeployed: ApplicationDeployment.IsNetworkDeployed,
                systemType: GetSystemType(),
                info: info);
        }

        /// <summary>
        /// Classifies the session by the first three letters of SESSIONNAME, upper-cased. For
        /// example, "Console" gives "CON" and Desktop, and "RDP-Tcp#1" gives RDP. Names of three
        /// characters or fewer, unset values and other prefixes give Unknown.
        /// </summary>
        private static SystemType GetSystemType()
        {
            string sessionname = Environment.GetEnvironmentVariable("SESSIONNAME");
            if (!string.IsNullOrEmpty(sessionname) && sessionname.Length > 3)
            {
                switch (sessionname.ToUpper().Substring(0, 3))
                {
                    case "ICA":
                        Info("Running from Citrix");
                        return SystemType.Citrix;
                    case "RDP":
                        Info("Running from Terminal Server/Remote Desktop");
                        return SystemType.RDP;
                    case "CON":
                        return SystemType.Desktop;
                    default:
                        break;
                }
            }
            return SystemType.Unknown;
        }

        /// <summary>
        /// Reading ApplicationDeployment.IsNetworkDeployed can throw InvalidDeploymentException;
        /// that case is treated the same as a non-ClickOnce install.
        /// </summary>
        private static void GetNetworkDeployment()
        {
            try
            {
                IsNetworkDeployed = ApplicationDeployment.IsNetworkDeployed;
                if (IsNetworkDeployed)
                    Info("{0} Professional Client is ClickOnce-Version", LogfileCodes.Version);
                else
                    Info("{0} Professional Client is MSI- or Zip-Version", LogfileCodes.Version);
            }
            catch (InvalidDeploymentException)
            {
                IsNetworkDeployed = false;
                Info("{0} Professional Client is MSI- or Zip-Version", LogfileCodes.Version);
            }
        }

        /// <summary>
        /// The login form is rebuilt rather than updated. Setting both the thread's UI culture and
        /// the static UiCulture before ShowLoginDialog makes the new form load its resources in the
        /// chosen language.
        /// </summary>
        private void HandleLoginFormClientLanguageChanged(object sender, ClientLanguageEventArgs args)
        {
            Trace("AgentClientContext.HandleLoginForm_ClientLanguageChanged");

            DisposeUndercover(loginForm);
            Thread.CurrentThread.CurrentUICulture = args.CultureInfo;
            AgentClientApplicationInfo.UiCulture = args.CultureInfo;
            ShowLoginDialog(licenseType);
        }
        /// <summary>
        /// Only reached when the user closes a login form whose handlers are still attached.
        /// Telephony, the softphone and any session are released, then ExitThread ends the message
        /// loop; any exception is only logged.
        /// </summary>
        private void HandleLoginFormClosed(object sender, EventArgs args)
        {
            try
            {
                Trace("AgentClientContext.ExitThread");
                if (tapi != null)
                {
                    // When the first line is of the SnomLine type, only that line is disposed and
                    // the Tapi object is left undisposed; in every other case the Tapi object
                    // itself is disposed.
                    if (tapi.Lines.Count > 0)
                    {
                        SnomLine line = tapi.Lines[0] as SnomLine;
                        if (line != null)
                        {
                            line.Dispose();
                        }
                        else
                        {
                            tapi.Dispose();
                        }
                    }
                    else
                    {
                        tapi.Dispose();
                    }
                }

                if (softphone != null)
                {
                    softphone.Dispose();
                }

                if (session != null)
                {
                    session.Dispose();
                }

                ExitThread();
            }
            catch (Exception e)
            {
                ErrorException(e);
            }
        }

        /// <summary>
        /// A form that is already disposed, or whose handle was never created, is left untouched,
        /// including its subscriptions.
        /// </summary>
        private void DisposeUndercover(FormLogin form)
        {
            // dispose loginForm as good as possible, without closing the application
            if (form != null)
            {
                Trace("AgentClientContext.DisposeUndercover");
                if (form.IsDisposed || !form.Created) return;

                // Detaching before Close matters most for Closed: otherwise closing the form would
                // run HandleLoginFormClosed and shut the application down.
                form.AgentLoggedIn -= HandleLoginFormAgentLoggedIn;
                form.ServerConfigurationChanged -= HandleLoginFormServerConfigurationChanged;
                form.ClientLanguageChanged -= HandleLoginFormClientLanguageChanged;
                form.Closed -= HandleLoginFormClosed;
                
                form.Close();
                form.Dispose();
            }
        }

        /// <summary>
        /// Detaching Closed before Dispose keeps disposal from re-entering HandleMainFormClosed.
        /// Clearing the field lets CreateMainForm build a new form later.
        /// </summary>
        private void DisposeMainForm()
        {
            if(mainForm != null)
            {
                TraceM("");
                if (!mainForm.IsDisposed)
                {
                    mainForm.Closed -= HandleMainFormClosed;

                    try
                    {
                        mainForm.Dispose();
                    }
                    catch (Exception e)
                    {
                        ErrorException(e);
                    }

                    mainForm = null;
                }
            }
        }

        #endregion

        #region Handle LoginForm Events

        /// <summary>
        /// Handler if an agent was logged in successfully by the login form
        /// </summary>
        /// <param name="sender">Sender of the event</param>
        /// <param name="args">Arguments of the event</param>
        private void HandleLoginFormAgentLoggedIn(object sender, AgentEventArgs args)
        {
            var agent = args.Agent;
            agent.ApplicationVersion = applicationInfo.Version.ToString();

            // Only ACD agents carry the protocol message taken from the start-up info.
            if (agent is Core.Acd.AcdAgent)
            {
                ((Core.Acd.AcdAgent)agent).ProtocolMessage = applicationInfo.StartInfo.ProtocolMessage;
            }

            ringtonePlayer = new AudioPlayer();
            session = Session.CreateSession(agent, licenseType);
            
            // Removing before adding keeps each handler attached at most once to the session.
            session.InitializationFailed -= HandleInitializationFailed;
            session.ReadyForServiceChanged -= HandleAgentReadyForServiceChanged;
            session.ClientCache.Closing -= HandleClientCacheClosing;

            session.InitializationFailed += HandleInitializationFailed;
            session.ReadyForServiceChanged += HandleAgentReadyForServiceChanged;
            session.ClientCache.Closing += HandleClientCacheClosing;

            // The configuration in use is stored in the registry (writeToFile is false), so a
            // login that got this far persists it.
            SaveLocalAgentServerConfig(agentServerConfiguration, false);
        }

        /// <summary>
        /// Order matters here. Handlers are detached before the session is disposed so disposal
        /// raises nothing back into this context. The new login dialog is shown before the modal
        /// error box, so the user returns to it after confirming.
        /// </summary>
        private void HandleInitializationFailed(object sender, ControllerInitializationFailedEventArgs args)
        {
            Warn("HandleInitializationFailed");
            DisposeUndercover(loginForm);
            session.StartClientExitProcedure();

            session.InitializationFailed -= HandleInitializationFailed;
            session.ReadyForServiceChanged -= HandleAgentReadyForServiceChanged;
            session.ClientCache.Closing -= HandleClientCacheClosing;

            session.Dispose();
            DisposeMainForm();

            ShowLoginDialog(licenseType);

            Warn(args.Message);
            XtraMessageBox.Show(Ihre_Kundenkonfiguration_ist_fehlerhaft_Kontaktieren_Sie_Ihren_Ansprechpartner, Login_nicht_möglich, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        #endregion

        #region Handle Events and Open Forms 

        /// <summary>
        /// Reacts to the session becoming ready, or not ready. When ready, it hides the login form
        /// and detaches itself so later changes cannot open a second window. It then opens the
        /// window that matches the session's runtime type, checked in the order ACD, dialer,
        /// supervisor, demo. Any exception is shown to the user in a message box.
        /// </summary>
        private void HandleAgentReadyForServiceChanged(object sender, EventArgs args)
        {
            try
            {
                Debug("HandleAgent_ReadyForServiceChanged");
                if (session.ReadyForService)
                {
                    loginForm.Hide();
                    session.ReadyForServiceChanged -= HandleAgentReadyForServiceChanged;
                    // Only the constructor path with a supplied softphone yields this license
                    // type, so softphone is non-null here.
                    if (licenseType == LicenseType.Citrix)
                    {
                        softphone.SetComboboxTexts();
                        session.InjectSoftphone(softphone);
                    }

                    // open MainForm after login
                    var acdSession = session as AcdSession;
                    if (acdSession != null)
                    {
                        acdSession.InjectRingtonePlayer(ringtonePlayer);
                        // Registry defaults apply on first use: automatic line selection on,
                        // permanent line id 0.
                        acdSession.AutomaticTapiLineSelection = RegistryHelper.LoadRegistryValue<bool>(AutomaticTapiLineSelection, true, IsNetworkDeployed);
                        acdSession.PermanentLineId = RegistryHelper.LoadRegistryValue<int>(AcdAgentPermanentLineId, 0, IsNetworkDeployed);
                        CreateMainForm();

                        // The group selection dialog blocks this handler until it closes, so
                        // blocked groups are changed before the ACD login below.
                        if (acdSession.GroupBlockController.GroupSelectMode == AcdGroupSelectMode.Manually)
                        {
                            ShowAcdGroupBlockingSelection(acdSession.GroupBlockController);
                        }

                        // The ACD login is requested only when the agent number is complete and
                        // the agent is not already logged in to the ACD.
                        if (!acdSession.NumberIncomplete && !acdSession.IsAcdLoggedIn)
                        {
                            ((AcdSession)session).StateController.LoginAcd();
                        }

                        bool miniView = session.ClientCache.GetBool(FormMainMiniView, false);
                        bool dockBarView = session.ClientCache.GetBool(FormMainDockBarView, false);

                        // With a blending partner, the form is first shown in full view and then
                        // shown again with the stored mini and dock bar preferences.
                        if (acdSession.BlendingPartnerAvailable)
                        {
                            mainForm.ShowForm(mini: false, dockBar: false);
                        }

                        mainForm.ShowForm(mini: miniView, dockBar: dockBarView);
                        
                        // This second login request is skipped whenever a blending partner is
                        // available.
                        if (!acdSession.CurrentAgentNumber.Incomplete && !acdSession.BlendingPartnerAvailable)
                        {
                            ((AcdSession)session).StateController.LoginAcd();
                        }

                        return;
                    }

                    var dialerSession = session as DialerSession;
                    if (dialerSession != null)
                    {
                        dialerSession.AutomaticTapiLineSelection = RegistryHelper.LoadRegistryValue<bool>(AutomaticTapiLineSelectionDialer, true, IsNetworkDeployed);
                        dialerSession.PermanentLineId = RegistryHelper.LoadRegistryValue<int>(DialerAgentPermanentLineId, 0, IsNetworkDeployed);
                        CreateMainForm();
                        mainForm.ShowForm(mini: false, dockBar: false);
                        return;
                    }

                    var supervisorSession = session as SupervisorSession;
                    if (supervisorSession != null)
                    {
                        // Invoke marshals creation of the supervisor window onto the login form's
                        // UI thread, since this event may be raised on another thread.
                        loginForm.Invoke(new Action(StartSupervisorForm));
                        return;
                    }

                    var demoSession = session as DialerDemoSession;
                    if (demoSession != null)
                    {
                        loginForm.Invoke(new Action(StartDemoDialer));
                    }
                }
                else
                {
                    // The session reported not ready; the login form is discarded without ending
                    // the application.
                    DisposeUndercover(loginForm);
                }
            }
            catch (Exception exception)
            {
                XtraMessageBox.Show(exception.ToString());
            }
        }

        private void StartSupervisorForm()
        {
            // Guards against a second supervisor window when the ready event fires again.
            if (supervisorForm != null) return;

            Trace("Program.ShowSupervisorForm");
            supervisorForm = new FormSupervisor((SupervisorSession)session, applicationInfo);
            supervisorForm.Closed += HandleSupervisorFormClosed;

            SetFormSupervisorSettings();
            supervisorForm.Show();
        }

        /// <summary>
        /// Stored geometry is applied only when the saved rectangle is on a screen; otherwise the
        /// form keeps its default placement and the move is only logged.
        /// </summary>
        private void SetFormSupervisorSettings()
        {
            var setting = session.ClientCache.Get<WindowSetting>("FormSupervisor");
            if (FormHelper.IsFormOnScreen(new Rectangle(setting.Location, setting.Size)))
            {
                setting.ApplySettings(supervisorForm);
            }
            else
            {
                InfoM("Form moved from offscreen to primary screen: FormSupervisor");
            }
        }

        /// <summary>
        /// The session is disposed even when no supervisor form is recorded; the login dialog is
        /// reopened only when one was.
        /// </summary>
        private void HandleSupervisorFormClosed(object sender, EventArgs args)
        {
            Trace("Program.HandleSupervisorForm_Closed");
            session?.Dispose();

            if (supervisorForm == null) return;

            supervisorForm.Hide();
            supervisorForm = null;
            ShowLoginDialog(licenseType);
        }

        private void StartDemoDialer()
        {
            if (campaignListForm != null) return;

            Trace("AgentClientContext.StartDemoDialer");

            var demoSession = (DialerDemoSession)session;
            campaignListForm = new FormCampaignList(demoSession.CampaignBlockingController, applicationInfo);
            campaignListForm.DialerDemoSession = demoSession;
            campaignListForm.Closed += HandleCampaignListFormClosed;

            campaignListForm.Show();
        }

        /// <summary>
        /// The session is captured in a local variable so that the deferred Dispose, run when the
        /// agent raises ClientExitReady, hits the closing session and not one created by the next
        /// login.
        /// </summary>
        private void HandleCampaignListFormClosed(object sender, EventArgs args)
        {
            Trace("AgentClientContext.HandleCampaignListForm_Closed");
            var closingSession = session;
            closingSession.Agent.ClientExitReady += (a, c) => closingSession.Dispose();
            closingSession.StartClientExitProcedure();
            campaignListForm = null;
            ShowLoginDialog(licenseType);
        }

        /// <summary>
        /// Runs the group selection dialog on its own thread with the caller's UI culture. The
        /// caller polls every 150 ms until that thread ends, so the caller does not continue until
        /// the dialog closes. Blocked groups change only on OK, using the ids the dialog reports as
        /// selected and deselected.
        /// </summary>
        private static void ShowAcdGroupBlockingSelection(GroupBlockController blockController)
        {
            var thread = new Thread(() =>
            {
                Trace("AgentClientContext.ShowAcdGroupBlockingSelection");
                var gbs = new FormAcdGroupSelection
                {
                    Groups = new List<AcdGroup>(blockController.AllGroups),
                    SelectedGroups = blockController.SelectedGroups,
                    MinSelectedGroups = blockController.MinSelectedGroups,
                    MaxSelectedGroups = blockController.MaxSelectedGroups
                };

                if (gbs.ShowDialog() == DialogResult.OK)
                {
                    blockController.ChangeBlockedGroups(gbs.SelectedGroupIds, gbs.DeselectedGroupIds);
                }
            });

            thread.CurrentUICulture = Thread.CurrentThread.CurrentUICulture;
            thread.Start();

            while (thread.IsAlive)
            {
                Thread.Sleep(150);
            }
        }

        /// <summary>
        /// Builds the main form once per session and loads its options from the session's client
        /// cache. Without cached values the defaults apply, for example an internal number length
        /// of 3, and both ActivateOnCall and ToolbarVisible on. A failure while reading is logged,
        /// and the form keeps whatever was set before it.
        /// </summary>
        private void CreateMainForm()
        {
            if (mainForm != null)
            {
                Warn("FormMain already exists");
                return;
            }
            Trace("AgentClientContext.CreateMainForm");

            DisposeMainForm();

            // Only ACD and dialer sessions reach this point, and both are used as TelephonySession
            // here.
            mainForm = new FormMain((TelephonySession)session, tapi, agentServerConfiguration, applicationInfo, IsNetworkDeployed, acdFormManager);
            mainForm.Closed += HandleMainFormClosed;

            try
            {
                //read form settings
                mainForm.ActivateOnCall = session.ClientCache.GetBool(FormMainActivateOnCall, true);
                mainForm.ActivateOnUms = session.ClientCache.GetBool(FormMainActivateOnUms, true);
                mainForm.ToolbarVisible = session.ClientCache.GetBool(FormMainToolbarVisible, true);
                mainForm.DisableTapi = session.ClientCache.GetBool(FormMainDisableTapi, false);
                mainForm.InternalPhoneNumberLength = session.ClientCache.GetInt(FormMainInternalPhoneNumberLength, 3);
                mainForm.OpenAttachmentsInClientWindow = session.ClientCache.GetBool(FormMainOpenAttachmentsInClient, false);
                mainForm.SendFormAlwaysOnTop = session.ClientCache.GetBool(FormMainSendFormAlwaysOnTop, true);
                mainForm.DisableClipBoard = session.ClientCache.GetBool(FormMainDisableClipBoard, false);

                // The same on-screen check as for the supervisor form: off-screen geometry is not
                // applied.
                var setting = session.ClientCache.Get<WindowSetting>("FormMain");
                if(FormHelper.IsFormOnScreen(new Rectangle(setting.Location, setting.Size)))
                {
                    setting.ApplySettings(mainForm);
                }
                else
                {
                    InfoM("Form moved from offscreen to primary screen: FormMain");
                }
            }
            catch (Exception e)
            {
                ErrorException(e);
            }
        }

        /// <summary>
        /// Persists per-user line settings to the registry, and the user name when the session's
        /// configuration allows it. It then disposes the session, returns to the login dialog and
        /// releases the form. The mainForm null check drops a second call after the form has been
        /// released.
        /// </summary>
        private void HandleMainFormClosed(object sender, EventArgs args)
        {
            Trace("AgentClientContext.HandleMainForm_Closed");
            
            if (mainForm == null) return;

            var acdSession = mainForm.AcdSession;
            if (acdSession != null)
            {
                RegistryHelper.SaveRegistryValue(AcdAgentPermanentLineId, acdSession.PermanentLineId, IsNetworkDeployed);
                RegistryHelper.SaveRegistryValue(AutomaticTapiLineSelection,
                    acdSession.AutomaticTapiLineSelection, IsNetworkDeployed);
                if(acdSession.ConfigController.SaveLastLoggedInAgent) RegistryHelper.SaveRegistryValue(LastLoggedInAgent, acdSession.Agent.AgentUserName, IsNetworkDeployed);
                acdSession.Dispose();
            }

            var dialerSession = mainForm.DialerSession;
            if (dialerSession != null)
            {
                RegistryHelper.SaveRegistryValue(DialerAgentPermanentLineId, dialerSession.PermanentLineId, IsNetworkDeployed);
                RegistryHelper.SaveRegistryValue(AutomaticTapiLineSelectionDialer,
                    dialerSession.AutomaticTapiLineSelection, IsNetworkDeployed);

                if (dialerSession.CustomerConfig.SaveUserName_InRegistry) RegistryHelper.SaveRegistryValue(LastLoggedInAgent, dialerSession.Agent.AgentUserName, IsNetworkDeployed);
                dialerSession.Dispose();
            }

            // The login dialog is created before DisposeMainForm, which also detaches this handler
            // from the form.
            mainForm.Hide();
            ShowLoginDialog(licenseType);
            DisposeMainForm();
        }

        /// <summary>
        /// Raised by the session's client cache while it closes. It writes back the main form
        /// options read in CreateMainForm, plus the mini and dock bar views and the window geometry
        /// of whichever windows exist. Errors are only logged so closing can go on.
        /// </summary>
        private void HandleClientCacheClosing(object sender, EventArgs args)
        {
            try
            {
                Debug("Program.OnClientCache_Closing");

                if (mainForm != null)
                {
                    session.ClientCache.Save(FormMainActivateOnCall, mainForm.ActivateOnCall);
                    session.ClientCache.Save(FormMainActivateOnUms, mainForm.ActivateOnUms);
                    session.ClientCache.Save(FormMainToolbarVisible, mainForm.ToolbarVisible);
                    session.ClientCache.Save(FormMainDisableTapi, mainForm.DisableTapi);
                    session.ClientCache.Save(FormMainInternalPhoneNumberLength, mainForm.InternalPhoneNumberLength);
                    session.ClientCache.Save(FormMainMiniView, mainForm.GetMiniView(session));
                    session.ClientCache.Save(FormMainDockBarView, mainForm.GetDockBarView(session));
                    session.ClientCache.Save(FormMainOpenAttachmentsInClient, mainForm.OpenAttachmentsInClientWindow);
                    session.ClientCache.Save(FormMainSendFormAlwaysOnTop, mainForm.SendFormAlwaysOnTop);
                    session.ClientCache.Save(FormMainDisableClipBoard, mainForm.DisableClipBoard);
                    session.ClientCache.Save("FormMain", new WindowSetting(mainForm));
                }

                if (supervisorForm != null)
                {
                    session.ClientCache.Save("FormSupervisor", new WindowSetting(supervisorForm));
                }
            }
            catch (Exception e)
            {
                ErrorException(e);
            }
        }
        #endregion

        #region Dynamic AgentServerConfiguration
        /// <summary>
        /// Combines the local and ClickOnce configurations with the configuration type's +
        /// operator. If the result is null or has no entries, the user is asked for one in the
        /// connection dialog, and on OK the dialog's configuration is added and saved to the file
        /// or the registry. A cancelled dialog returns the combined value unchanged.
        /// </summary>
        private AgentServerConfiguration EstablishAgentServerConfiguration()
        {
            AgentServerConfiguration networkDeployedAgentServerConfiguration = GetNetworkDeployedAgentServerConfiguration();
            AgentServerConfiguration localAgentServerConfiguration = LoadLocalAgentServerConfig();
            var estbalishedAgentServerConfiguration = localAgentServerConfiguration + networkDeployedAgentServerConfiguration;
            if (estbalishedAgentServerConfiguration == null || estbalishedAgentServerConfiguration.ClientInitDataList.Count < 1)
            {
                Debug("Show FormConnectionConfiguration");
                var formCc = new FormConnectionConfiguration();
                var dialogResult = formCc.ShowDialog();
                if (dialogResult == DialogResult.OK)
                {
                    estbalishedAgentServerConfiguration += formCc.AgentServerConfiguration;
                    SaveLocalAgentServerConfig(estbalishedAgentServerConfiguration, formCc.WriteToFile);
                }
            }
            else
            {
                // When ClickOnce supplied entries, the first one's download config id becomes the
                // last used id.
                if (networkDeployedAgentServerConfiguration?.ClientInitDataList.Count > 0)
                {
                    estbalishedAgentServerConfiguration.LastUsedConfigId = networkDeployedAgentServerConfiguration.ClientInitDataList[0].ClientDownloadConfigId;
                }
            }

            return estbalishedAgentServerConfiguration;
        }

        /// <summary>
        /// ReplaceConfigs chooses between replacing the configuration and combining it with the
        /// current one. The result is saved, to the file or the registry as the event asks, and
        /// pushed back into the open login form.
        /// </summary>
        private void HandleLoginFormServerConfigurationChanged(object sender, AgentServerConfigurationEventArgs args)
        {
            Trace("AgentClientContext.HandleLoginForm_ServerConfigurationChanged");
            if (args.ReplaceConfigs)
            {
                agentServerConfiguration = args.Configuration;
            }
            else
            {
                agentServerConfiguration = agentServerConfiguration + args.Configuration;
            }

            SaveLocalAgentServerConfig(agentServerConfiguration, args.WriteToFile);
            loginForm.ChangeAgentServerConfiguration(agentServerConfiguration);
        }

        /// <summary>
        /// Stores the configuration as base64 text of its serialized form, either in the config
        /// file or as the AgentServerConfig registry value. If no registry key is returned, nothing
        /// is written; exceptions, including those from SaveConfigToFile, are logged and not
        /// rethrown.
        /// </summary>
        private void SaveLocalAgentServerConfig(AgentServerConfiguration config, bool writeToFile)
        {
            try
            {
                Debug("Save LocalAgentServerConfig");
                if (writeToFile)
                {
                    SaveConfigToFile(config);
                }
                else
                {
                    var rKey = RegistryHelper.GetAgentClientRegistryKey(IsNetworkDeployed, true);
                    rKey?.SetValue("AgentServerConfig", StringHelper.EncodeBase64(config.Serialize()));
                }
            }
            catch (Exception e)
            {
                ErrorException(e);
            }
        }

        /// <summary>
        /// The config file takes precedence. Otherwise the AgentServerConfig value of the client's
        /// registry key is used, falling back to the Wow6432 key when that value is missing or
        /// empty. A missing client key yields null, and any exception is logged and also yields
        /// null.
        /// </summary>
        private AgentServerConfiguration LoadLocalAgentServerConfig()
        {
            var lac = LoadConfigFromFile();
            if (lac != null)
                return lac;

            try
            {
                var rKey = RegistryHelper.GetAgentClientRegistryKey(IsNetworkDeployed, false);
                if (rKey == null) return null;
                var filter64 = rKey.GetValue("AgentServerConfig") as string;
                if (string.IsNullOrEmpty(filter64))
                {
                    rKey = RegistryHelper.GetAgentClientRegistryWow6432Key();
                    Debug("RegKey from {0} read", rKey);
                    filter64 = rKey.GetValue("AgentServerConfig") as string;
                }
                lac = new AgentServerConfiguration(filter64, true);
                return lac;
            }
            catch (Exception e)
            {
                ErrorException(e);
                return null;
            }
        }

        /// <summary>
        /// Reads "key:value" lines split on "\n"; Trim removes any trailing "\r". Lines that do not
        /// split into exactly two parts are skipped, so a value containing a colon is dropped, and
        /// the first occurrence of a key wins. For example, "RegKey : abc" gives key "RegKey" and
        /// value "abc". A missing RegKey entry throws, which the catch turns into null, while
        /// fileConfig keeps the other keys.
        /// </summary>
        private AgentServerConfiguration LoadConfigFromFile()
        {
            StreamReader sr = null;
            try
            {
                var fii = new FileInfo(Configfilename);
                if (fii.Exists)
                {
                    Debug("{0} reading from:{1}", GetMyFullName(), fii.FullName);
                    sr = new StreamReader(fii.OpenRead());
                    var cnfg = sr.ReadToEnd();
                    fileConfig = new Dictionary<string, string>();
                    foreach (var str in cnfg.Split(new[] { "\n" }, StringSplitOptions.None))
                    {
                        var keyvalue = str.Split(new[] { ":" }, StringSplitOptions.None);
                        if (keyvalue.Length != 2)
                        {
                            continue;
                        }
                        if (!fileConfig.ContainsKey(keyvalue[0].Trim()))
                            fileConfig.Add(keyvalue[0].Trim(), keyvalue[1].Trim());
                    }
                    return new AgentServerConfiguration(fileConfig[Fileconfigkey], true);
                }
            }
            catch
            {
                Info("Die Konfigdatei kann nicht gelesen werden.");
            }
            finally
            {
                if (sr != null)
                {
                    sr.Close();
                }
            }
            return null;
        }

        /// <summary>
        /// Deletes any existing file, clearing its read-only flag first, then writes every
        /// fileConfig entry with the freshly encoded RegKey value and marks the file read-only
        /// again. When no file was read before, RegKey is the only line written. Exceptions
        /// propagate to the caller.
        /// </summary>
        private void SaveConfigToFile(AgentServerConfiguration config)
        {
            StreamWriter sw = null;
            try
            {
                FileInfo fii = new FileInfo(Configfilename);
                if (fii.Exists)
                {
                    fii.IsReadOnly = false;
                    fii.Delete();
                }

                if (fileConfig == null)
                    fileConfig = new Dictionary<string, string>();
                fileConfig[Fileconfigkey] = StringHelper.EncodeBase64(config.Serialize());

                sw = new StreamWriter(fii.OpenWrite());
                foreach (KeyValuePair<string, string> entry in fileConfig)
                {
                    sw.WriteLine(entry.Key + ":" + entry.Value);
                }
                fii.IsReadOnly = true;
            }
            finally
            {
                if (sw != null)
                {
                    sw.Close();
                }
            }
        }

        /// <summary>
        /// Only used for ClickOnce installs. The first activation argument is parsed as a URI and
        /// its query, without the leading '?', is read as an encoded configuration; a query of
        /// "?abc" gives "abc". Without activation data, an empty query or zero entries, the result
        /// is null, as it is when any exception is logged.
        /// </summary>
        private static AgentServerConfiguration GetNetworkDeployedAgentServerConfiguration()
        {
            try
            {
                string queryString = string.Empty;
                if (IsNetworkDeployed)
                {
                    if (AppDomain.CurrentDomain.SetupInformation.ActivationArguments.ActivationData != null)
                    {
                        var ad = AppDomain.CurrentDomain.SetupInformation.ActivationArguments.ActivationData;
                        string queryPath = ad[0];
                        var queryUri = new Uri(queryPath);
                        var value = queryUri.Query;
                        Debug("GetQueryString queryString={0}", value);
                        queryString = value.Length > 1 ? value.Substring(1) : string.Empty;
                    }
                    else
                    {
                        return null;
                    }
                }

                if (queryString == string.Empty) return null;

                var deployedConfiguration = new AgentServerConfiguration(queryString, true);

                if (!(deployedConfiguration.ClientInitDataList.Count > 0)) return null;
                // One fresh GUID in "N" format (32 hex digits, no hyphens) is written as the
                // download hash of both of the first two entries.
                var hash = Guid.NewGuid();

                if (deployedConfiguration.ClientInitDataList.Count < 2) return deployedConfiguration; //this should never happen

                //replace download hash with a new one
                deployedConfiguration.ClientInitDataList[0].DownloadHash = hash.ToString("N");
                deployedConfiguration.ClientInitDataList[1].DownloadHash = hash.ToString("N");

                return deployedConfiguration;
            }
            catch (Exception e)
            {
                ErrorException(e);
                return null;
            }
        }
        #endregion // Dynamic AgentServerConfiguration
    }
}
