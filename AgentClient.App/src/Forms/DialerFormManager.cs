/*
 * Creates, shows and withdraws the dialer's dockable windows for one DialerSession, building on
 * ServiceFormManager's docking and view-profile handling. Each window type has a cached instance
 * and a permission flag. Its Get… builder refuses to run without a session or without permission,
 * and turning a flag off disposes the open window. Flags come from the customer configuration when
 * a session is assigned and whenever that configuration changes; with a fixed individual layout
 * they come from the view profile through SetPermission and ResetPermission instead. The online
 * time sums are written to the client cache when it closes and read back when that window is first
 * built.
 */
using System;
using WeifenLuo.WinFormsUI.Docking;
using DevExpress.XtraEditors;
using AgentClient.Core.Common;
using AgentClient.Core.Common.ClientCache;
using AgentClient.Core.CustomEventArgs;
using AgentClient.Core.Dialer.ConfigData;
using AgentClient.Core.Enums;
using AgentClient.Core.Session;
using AgentClient.CrossCutting.Logger;

namespace AgentClient.App.Forms
{
    

    /// <summary>
    /// Summary description for FormManager.
    /// </summary>
    internal class DialerFormManager : ServiceFormManager
    {
        /// <summary>
        /// Used only when the campaign list window is built.
        /// </summary>
        private readonly AgentClientApplicationInfo applicationInfo;
        /// <summary>
        /// Supplies every controller the windows are built from; replaced only through the Session
        /// setter, which keeps the configuration-change subscription on the current session.
        /// </summary>
        private DialerSession session;
        /// <summary>
        /// Cached window instances, one per type. Each Get… method rebuilds its instance when it is
        /// null or disposed, and reuses it while it is merely hidden.
        /// </summary>
        private FormCallPreview callPreviewForm;
        private FormCampaignList campaignListForm;
        private FormAgentsAppointments agentsAppointmentsForm;
        private FormAppointmentReminder appointmentReminderForm;
        private FormToGoSearch toGoSearchForm;
        private FormDialerStatistic dialerStatisticForm;
        private FormDialerCalls dialerLastCallsForm;
        private FormDialerOnlineTimeStatistic dialerOnlineTimeStatisticForm;
        private FormAcdClientWebBrowser clientWebBrowserForm;

        /// <summary>
        /// Permission flags, one per window, written only through the matching properties further
        /// down, so that revoking one raises PropertyChanged and disposes its window.
        /// </summary>
        private bool callPreviewFormPermitted;
        private bool campaignListFormPermitted;
        private bool agentsAppointmentsFormPermitted;
        private bool appointmentReminderFormPermitted;
        private bool toGoSearchFormPermitted;
        private bool dialerStatisticFormPermitted;
        private bool dialerLastCallsFormPermitted;
        private bool dialerOnlineTimeStatisticFormPermitted;
        private bool dialerBrowserCallFormPermitted;

        /// <summary>
        /// Set once the cached online time sums have been loaded into a newly built online time
        /// window, so a later rebuild of that window does not load them again.
        /// </summary>
        private bool firstOpenFormDialerOnlineTimeStatistic;
        /// <summary>
        /// Copied from the customer configuration and exposed to callers; nothing inside this class
        /// reads it.
        /// </summary>
        private bool closeFormMainAndFormCallSeparately;

        /// <summary>
        /// Only stores the docking surface and owner through the base class; no window can be built
        /// until Session is assigned.
        /// </summary>
        internal DialerFormManager(DockPanel dockPanel, XtraForm ownerForm, AgentClientApplicationInfo applicationInfo)
            : base(dockPanel, ownerForm)
        {
            this.applicationInfo = applicationInfo;
            // Nothing has been loaded from the client cache yet.
            firstOpenFormDialerOnlineTimeStatistic = false;
        }

        /// <summary>
        /// Write-only: assigning a session also rebinds the client cache, moves the
        /// configuration-change subscription and recomputes the permissions.
        /// </summary>
        internal DialerSession Session
        {
            set
            {
                // Detaches from the previous session first, so its configuration changes no longer
                // update this manager's flags.
                if (session != null)
                {
                    session.ConfigController.CustomerConfigurationChanged -= HandleCustomerConfigurationChanged;
                }

                // A null session is refused, because every builder depends on it.
                if (value == null) throw new ArgumentNullException();

                session = value;
                // The base setter moves the Closing subscription to this cache, which is what
                // later triggers HandleClientCacheClosing.
                ClientCache = session.ClientCache;

                session.ConfigController.CustomerConfigurationChanged += HandleCustomerConfigurationChanged;

                //ao iniciar sessão qdo getConfig ele vai setar todas as permissões
                AssumePermittedFeatures(session.ConfigController.CustomerConfig);

                // This runs after AssumePermittedFeatures, so that call still sees the earlier
                // IsFixLayoutIndividual value. On the first session that value is false, so the
                // configuration grants the features.
                IsFixLayoutIndividual = session.ConfigController.AgentConfig.IsFixLayoutIndividual;
            }
        }
        
        
        /// <summary>
        /// Methode um den Content für ein Fenster zu holen.
        /// </summary>
        /// <param name="persistString">Der com dem Content gespeiche wird.</param>
        /// <returns>Gibt ein IDockContent Element zurück.</returns>
        internal virtual IDockContent GetContentFromPersistString(string persistString, string dataGridViewSettings, string dataUserViewSettings)
        {
            // Compares the persisted name with each window's full type name, for example
            // typeof(FormCallPreview).ToString(), and returns the cached or newly built window
            // with the saved grid layout passed on; the browser window takes no layout.
            try
            {
                //CallPreviewForm
                if (persistString == typeof(FormCallPreview).ToString()) return GetCallPreviewForm(dataGridViewSettings);
                //CampaignListForm
                if (persistString == typeof(FormCampaignList).ToString()) return GetCampaignListForm(dataGridViewSettings);
                //AppointmentForm
                if (persistString == typeof(FormAgentsAppointments).ToString()) return GetAgentsAppointmentsForm(dataGridViewSettings);
                //AppointmentReminderForm
                if (persistString == typeof(FormAppointmentReminder).ToString()) return GetAppointmentReminderForm(dataGridViewSettings);
                //ToGoSearchForm
                if (persistString == typeof(FormToGoSearch).ToString()) return GetToGoSearchForm(dataGridViewSettings);
                //DialerStatisticForm
                if (persistString == typeof(FormDialerStatistic).ToString()) return GetDialerStatisticForm(dataGridViewSettings);
                //FormDialerLastCalls
                if (persistString == typeof(FormDialerCalls).ToString()) return GetDialerLastCallsForm(dataGridViewSettings);
                //FormDialerOnlineTimeStatistic
                if (persistString == typeof(FormDialerOnlineTimeStatistic).ToString()) return GetDialerOnlineTimeStatisticForm(dataGridViewSettings);
                //FormAcdBrowserPhone
                if (persistString == typeof(FormAcdClientWebBrowser).ToString()) return GetClientWebBrowserForm();

                // Reached only when no window type matches the name.
                throw new ArgumentException("No IDocuContent type mapped for '{0}'", persistString);
            }
            catch (Exception ex)
            {
                // Every failure in the mapping ends here and yields null instead of propagating,
                // including a missing session or a revoked permission thrown by a builder.
                Logger.ErrorException(ex);
                return null;
            }
        }

        protected override void HandleClientCacheClosing(object sender, EventArgs args)
        {
            // Saves only once the online time window has been built. The key matches the one
            // GetDialerOnlineTimeStatisticForm reads, so the sums can be restored when that window
            // is first built.
            if (dialerOnlineTimeStatisticForm != null)
            {
                ClientCache.Save(nameof(FormDialerOnlineTimeStatistic) + "_TimeStatistic",
                    dialerOnlineTimeStatisticForm.GetStatusTimesSums());
            }
            
        }

        private void HandleCustomerConfigurationChanged(object sender, EventArgs args)
        {
            // Re-applies the flags from the updated customer configuration;
            // AssumePermittedFeatures ignores this under a fixed individual layout.
            AssumePermittedFeatures(session.ConfigController.CustomerConfig);
        }

        private void AssumePermittedFeatures(CustomerConfigData config)
        {
            // With a fixed individual layout, only the view profile decides the flags, through
            // SetPermission and ResetPermission.
            if (IsFixLayoutIndividual) return;

            // Each assignment goes through a property setter, so any flag that turns false closes
            // and disposes its open window.
            CallPreviewFormPermitted = true;
            CampaignListFormPermitted = true;
            AgentsAppointmentsFormPermitted = true;
            // Example: with AppointmentReminderAllowed false, the setter disposes an open reminder
            // window and stops the session's reminder list.
            AppointmentReminderFormPermitted = config.AppointmentReminderAllowed;
            ToGoSearchFormPermitted = true;
            // Two lines below, this flag is set again from StatisticAllowed, and that is the value
            // it keeps. Example: with StatisticAllowed false, both the last calls window and the
            // statistic window end up forbidden and are disposed if open.
            DialerLastCallsFormPermitted = true;
            DialerOnlineTimeStatisticFormPermitted = true;
            DialerLastCallsFormPermitted = config.StatisticAllowed;
            DialerStatisticFormPermitted = config.StatisticAllowed;
            DialerBrowserCallFormPermitted = true;
        
            // A plain copy, with no change notification.
            CloseFormMainAndFormCallSeparately = config.CloseFormMainAndFormCallSeparately;
        }



        /// <summary>
        /// Each TryShow… method builds or reuses its window and shows it. If the session is missing
        /// or the window is not permitted, the builder throws; the exception is only logged and no
        /// window appears.
        /// </summary>
        internal void TryShowCallPreviewForm()
        {
            try
            {
                // An empty settings string leaves a newly built window's grid layout at its
                // default.
                Show(GetCallPreviewForm(string.Empty));
            }
            catch (Exception ex)
            {
                Logger.ErrorException(ex);
            }
        }

        internal void TryShowCampaignListForm()
        {
            try
            {
                // Same pattern as the call preview window.
                Show(GetCampaignListForm(string.Empty));
            }
            catch (Exception ex)
            {
                Logger.ErrorException(ex);
            }
        }

        internal void TryShowAppointmentsForm()
        {
            try
            {
                // Same pattern; a newly built appointments window gets its own appointment
                // controller.
                Show(GetAgentsAppointmentsForm(string.Empty));
            }
            catch (Exception ex)
            {
                Logger.ErrorException(ex);
            }
        }

        internal void TryShowNextAppointmentsForm()
        {
            try
            {
                // Shows the appointment reminder window; building it anew also starts the
                // session's reminder list.
                Show(GetAppointmentReminderForm(string.Empty));
            }
            catch (Exception ex)
            {
                Logger.ErrorException(ex);
            }
        }

        internal void TryShowToGoSearchForm()
        {
            try
            {
                // Same pattern as the call preview window.
                Show(GetToGoSearchForm(string.Empty));
            }
            catch (Exception ex)
            {
                Logger.ErrorException(ex);
            }
        }
        
        internal void TryShowDialerStatisticForm()
        {
            try
            {
                // Same pattern; fails while StatisticAllowed is false.
                Show(GetDialerStatisticForm(string.Empty));
            }
            catch (Exception ex)
            {
                Logger.ErrorException(ex);
            }
        }

        internal void TryShowDialerLastCallsForm()
        {
            try
            {
                // Same pattern; fails while StatisticAllowed is false.
                Show(GetDialerLastCallsForm(string.Empty));
            }
            catch (Exception ex)
            {
                Logger.ErrorException(ex);
            }
        }

        internal void TryShowDialerOnlineTimeStatisticForm()
        {
            try
            {
                // Same pattern; the first build may restore the cached online times.
                Show(GetDialerOnlineTimeStatisticForm(string.Empty));
            }
            catch (Exception ex)
            {
                Logger.ErrorException(ex);
            }
        }
        
        

        internal void TryShowClientWebBrowserForm()
        {
            try
            {
                // Same pattern; the browser window takes no grid layout.
                Show(GetClientWebBrowserForm());
            }
            catch (Exception ex)
            {
                Logger.ErrorException(ex);
            }
        }

        /// <summary>
        /// Methode um CallPreviewForm-Element zu holen.
        /// </summary>
        /// <returns>Gibt ein CallPreviewForm-Element zurück.</returns>
        private FormCallPreview GetCallPreviewForm(string dataGridViewSettings)
        {
            // A session is needed because the window is built from its controllers.
            if (session == null) throw new InvalidOperationException("No user object setted");
                
            // A revoked or never-granted permission stops here, before any window is built.
            if (!CallPreviewFormPermitted)
                throw new InvalidStateOrNotPermittedException("");

            // Rebuilt only when never built or already disposed. Otherwise the same instance is
            // returned, and the settings argument is not applied again.
            if (callPreviewForm == null || callPreviewForm.IsDisposed)
            {
                callPreviewForm = new FormCallPreview(session.CallPreviewController, session.ConfigController);
                if (!string.IsNullOrEmpty(dataGridViewSettings))
                    callPreviewForm.DataGridViewUserSettings = dataGridViewSettings;

                // Column selection is allowed only when the layout is neither frozen nor a fixed
                // individual layout. For example, Frozen false with IsFixLayoutIndividual true
                // gives false.
                callPreviewForm.ColumnSelectionPermitted = Frozen == false && !IsFixLayoutIndividual;
                callPreviewForm.Frozen = Frozen;
            }
            // Set on every call, reused window included. True makes closing hide the window, so
            // this same instance comes back; false lets closing dispose it, so the next call
            // builds a new one.
            callPreviewForm.DockHandler.HideOnClose = IsFixLayoutIndividual;

            return callPreviewForm;
        }

        /// <summary>
        /// Methode um CampaignListForm-Element zu holen.
        /// </summary>
        /// <returns>Gibt ein CampaignListForm-Element zurück.</returns>
        private FormCampaignList GetCampaignListForm(string dataGridViewSettings)
        {
            if (session == null) throw new InvalidOperationException("No user object setted");
                
            if (!CampaignListFormPermitted)
                throw new InvalidStateOrNotPermittedException("");

            if (campaignListForm == null || campaignListForm.IsDisposed)
            {
                campaignListForm = new FormCampaignList(session.CampaignBlockingController,applicationInfo);
                if (!string.IsNullOrEmpty(dataGridViewSettings))
                    campaignListForm.DataGridViewUserSettings = dataGridViewSettings;

                // A window built here never gets a demo session.
                campaignListForm.DialerDemoSession = null;
                campaignListForm.ColumnSelectionPermitted = Frozen == false && !IsFixLayoutIndividual;
                campaignListForm.Frozen = Frozen;
            }
            campaignListForm.DockHandler.HideOnClose = IsFixLayoutIndividual;
            return campaignListForm;
        }

        /// <summary>
        /// Methode um AppotimentForm-Element zu holen.
        /// </summary>
        /// <returns>Gibt ein AppotimentForm-Element zurück.</returns>
        private FormAgentsAppointments GetAgentsAppointmentsForm(string dataGridViewSettings)
        {
            if (session == null) throw new InvalidOperationException("No user object setted");

            if (!AgentsAppointmentsFormPermitted)
                throw new InvalidStateOrNotPermittedException("");

            if (agentsAppointmentsForm == null || agentsAppointmentsForm.IsDisposed)
            {
                // A new appointment controller is created each time this window is built.
                agentsAppointmentsForm = new FormAgentsAppointments(session.CreateAppointmentController(), session.NewCallController);
                if (!string.IsNullOrEmpty(dataGridViewSettings))
                    agentsAppointmentsForm.DataGridViewUserSettings = dataGridViewSettings;

                agentsAppointmentsForm.ColumnSelectionPermitted = Frozen == false && !IsFixLayoutIndividual;
                agentsAppointmentsForm.Frozen = Frozen;
            }
            agentsAppointmentsForm.DockHandler.HideOnClose = IsFixLayoutIndividual;

            return agentsAppointmentsForm;
        }

        internal bool GetAppointmentReminderFormIsOpen()
        {
            // True while an instance exists and has not been disposed, including while it is only
            // hidden.
            return appointmentReminderForm != null && !appointmentReminderForm.IsDisposed;
        }

        /// <summary>
        /// Methode um AppotimentReminderForm-Element zu holen.
        /// </summary>
        /// <returns>Gibt ein AppotimentReminderForm-Element zurück.</returns>
        private FormAppointmentReminder GetAppointmentReminderForm(string dataGridViewSettings)
        {
            if (session == null) throw new InvalidOperationException("No user object setted");

            if (!AppointmentReminderFormPermitted)
                throw new InvalidStateOrNotPermittedException("");

            if (appointmentReminderForm == null || appointmentReminderForm.IsDisposed)
            {
                // Gets its own appointment controller, separate from the one the appointments
                // window uses.
                appointmentReminderForm = new FormAppointmentReminder(session.CreateAppointmentController(), session.NewCallController);
                if (!string.IsNullOrEmpty(dataGridViewSettings))
                    appointmentReminderForm.DataGridViewUserSettings = dataGridViewSettings;

                //This must only be called when the form is constructed because data must then be visible first. And there can only exit one form at the same time.
                session.StartAppointmentReminderList();

                appointmentReminderForm.ColumnSelectionPermitted = Frozen == false && !IsFixLayoutIndividual;
                appointmentReminderForm.Frozen = Frozen;

                // The Disposed handler stops the reminder list and detaches AppointmentIsUp. A
                // rebuilt window therefore starts a new list, and only the current instance
                // forwards due appointments.
                appointmentReminderForm.Disposed += HandleAppointmentFormDisposed;
                appointmentReminderForm.AppointmentIsUp += HandleAppointmentIsUp;
            }
            appointmentReminderForm.DockHandler.HideOnClose = IsFixLayoutIndividual;

            return appointmentReminderForm;
        }

        /// <summary>
        /// Methode um ToGoSearchForm-Element zu holen.
        /// </summary>
        /// <returns>Gibt ein ToGoSearchForm-Element zurück.</returns>
        private FormToGoSearch GetToGoSearchForm(string dataGridViewSettings)
        {
            if (session == null) throw new InvalidOperationException("No user object setted");

            if (!ToGoSearchFormPermitted)
                throw new InvalidStateOrNotPermittedException("");

            if (toGoSearchForm == null || toGoSearchForm.IsDisposed)
            {
                // Built with the session's new call controller and the dialer service value.
                toGoSearchForm = new FormToGoSearch(session.NewCallController, Service.AsDialer);
                if (!string.IsNullOrEmpty(dataGridViewSettings))
                    toGoSearchForm.DataGridViewUserSettings = dataGridViewSettings;

                toGoSearchForm.ColumnSelectionPermitted = Frozen == false && !IsFixLayoutIndividual;
                toGoSearchForm.Frozen = Frozen;
            }
            toGoSearchForm.DockHandler.HideOnClose = IsFixLayoutIndividual;

            return toGoSearchForm;
        }

        /// <summary>
        /// Methode um DialerStatisticForm-Element zu holen.
        /// </summary>
        /// <returns>Gibt ein DialerStatisticForm-Element zurück.</returns>
        private FormDialerStatistic GetDialerStatisticForm(string dataGridViewSettings)
        {
            if (session == null) throw new InvalidOperationException("No user object setted");

            if (!DialerStatisticFormPermitted)
                throw new InvalidStateOrNotPermittedException("");

            if (dialerStatisticForm == null || dialerStatisticForm.IsDisposed)
            {
                // Reads its data from the session's statistic controller.
                dialerStatisticForm = new FormDialerStatistic(session.StatisticController);
                if (!string.IsNullOrEmpty(dataGridViewSettings))
                    dialerStatisticForm.DataGridViewUserSettings = dataGridViewSettings;

                dialerStatisticForm.ColumnSelectionPermitted = Frozen == false && !IsFixLayoutIndividual;
                dialerStatisticForm.Frozen = Frozen;
            }
            dialerStatisticForm.DockHandler.HideOnClose = IsFixLayoutIndividual;

            return dialerStatisticForm;
        }

        /// <summary>
        /// Methode um DialerLastCallsForm-Element zu holen.
        /// </summary>
        /// <returns>Gibt ein DialerLastCallsForm-Element zurück.</returns>
        private FormDialerCalls GetDialerLastCallsForm(string dataGridViewSettings)
        {
            if (session == null) throw new InvalidOperationException("No user object setted");

            if (!DialerLastCallsFormPermitted)
                throw new InvalidStateOrNotPermittedException("");

            if (dialerLastCallsForm == null || dialerLastCallsForm.IsDisposed)
            {
                // Uses both the statistic controller and the new call controller of the session.
                dialerLastCallsForm = new FormDialerCalls(session.StatisticController, session.NewCallController);
                if (!string.IsNullOrEmpty(dataGridViewSettings))
                    dialerLastCallsForm.DataGridViewUserSettings = dataGridViewSettings;

                dialerLastCallsForm.ColumnSelectionPermitted = Frozen == false && !IsFixLayoutIndividual;
                dialerLastCallsForm.Frozen = Frozen;
            }
            dialerLastCallsForm.DockHandler.HideOnClose = IsFixLayoutIndividual;

            return dialerLastCallsForm;
        }

        /// <summary>
        /// Methode um DialerOnlineTimeStatisticForm-Element zu holen.
        /// </summary>
        /// <returns>Gibt ein DialerOnlineTimeStatisticForm-Element zurück.</returns>
        private FormDialerOnlineTimeStatistic GetDialerOnlineTimeStatisticForm(string dataGridViewSettings)
        {
            if (session == null) throw new InvalidOperationException("No user object setted");

            if (!DialerOnlineTimeStatisticFormPermitted)
                throw new InvalidStateOrNotPermittedException("");

            if (dialerOnlineTimeStatisticForm == null || dialerOnlineTimeStatisticForm.IsDisposed)
            {
                dialerOnlineTimeStatisticForm = new FormDialerOnlineTimeStatistic(session.OnlineTimeStatisticController);
                if (!string.IsNullOrEmpty(dataGridViewSettings))
                    dialerOnlineTimeStatisticForm.DataGridViewUserSettings = dataGridViewSettings;

                dialerOnlineTimeStatisticForm.ColumnSelectionPermitted = Frozen == false && !IsFixLayoutIndividual;
                dialerOnlineTimeStatisticForm.Frozen = Frozen;

                // Loads the cached sums only on the first build in this manager's lifetime, and
                // only once a client cache is set; if nothing is cached, the window gets an empty
                // dictionary. If no cache exists at the first build, the flag stays false, so a
                // later build can still load the sums.
                if (ClientCache != null && firstOpenFormDialerOnlineTimeStatistic == false)
                {
                    dialerOnlineTimeStatisticForm.AgentOnlineTimes =
                        ClientCache.GetAgentOnlineTimeDictionary(nameof(FormDialerOnlineTimeStatistic) + "_TimeStatistic",
                            new System.Collections.Generic.Dictionary<AgentStateValue, TimeSpan>());
                    firstOpenFormDialerOnlineTimeStatistic = true;
                }
            }
            dialerOnlineTimeStatisticForm.DockHandler.HideOnClose = IsFixLayoutIndividual;
            
            return dialerOnlineTimeStatisticForm;
        }

        /// <summary>
        /// Methode um ClientWebBrowserForm-Element zu holen.
        /// </summary>
        /// <returns>Gibt ein ClientWebBrowserForm-Element zurück.</returns>
        private FormAcdClientWebBrowser GetClientWebBrowserForm()
        {
            if (session == null) throw new InvalidOperationException("No user object setted");

            if (!DialerBrowserCallFormPermitted)
                throw new InvalidStateOrNotPermittedException("");

            // Built from the whole session. Only Frozen is copied, since this window has no grid
            // settings or column selection.
            if (clientWebBrowserForm == null || clientWebBrowserForm.IsDisposed)
            {
                clientWebBrowserForm = new FormAcdClientWebBrowser(session);
                clientWebBrowserForm.Frozen = Frozen;
            }
            clientWebBrowserForm.DockHandler.HideOnClose = IsFixLayoutIndividual;

            return clientWebBrowserForm;
        }

        /// <summary>
        /// Every permission property below ignores an unchanged value, raises PropertyChanged on a
        /// change and disposes its window when permission is revoked.
        /// </summary>
        internal bool CallPreviewFormPermitted
        {
            get { return callPreviewFormPermitted; }
            private set
            {
                if (callPreviewFormPermitted == value) return;
                callPreviewFormPermitted = value;
                NotifyPropertyChanged("CallPreviewFormPermitted");
                
                if (!value) DisposeForm(callPreviewForm);
            }
        }

        internal bool CampaignListFormPermitted
        {
            get { return campaignListFormPermitted; }
            private set
            {
                if (campaignListFormPermitted == value) return;
                campaignListFormPermitted = value;
                NotifyPropertyChanged("CampaignListFormPermitted");

                if (!value) DisposeForm(campaignListForm);
            }
        }

        internal bool ToGoSearchFormPermitted
        {
            get { return toGoSearchFormPermitted; }
            private set
            {
                if (toGoSearchFormPermitted == value) return;
                toGoSearchFormPermitted = value;
                NotifyPropertyChanged("ToGoSearchFormPermitted");

                if (!value) DisposeForm(toGoSearchForm);
            }
        }

        internal bool AgentsAppointmentsFormPermitted
        {
            get { return agentsAppointmentsFormPermitted; }
            private set
            {
                if (agentsAppointmentsFormPermitted == value) return;
                agentsAppointmentsFormPermitted = value;
                NotifyPropertyChanged("AgentsAppointmentsFormPermitted");

                if (!value) DisposeForm(agentsAppointmentsForm);
            }
        }

        internal bool AppointmentReminderFormPermitted
        {
            get { return appointmentReminderFormPermitted; }
            private set
            {
                if (appointmentReminderFormPermitted == value) return;
                appointmentReminderFormPermitted = value;
                // Raised under the name NextAppointmentsFormPermitted rather than this property's
                // name, so listeners must match that string.
                NotifyPropertyChanged("NextAppointmentsFormPermitted");

                // Granting needs nothing more; the reminder list starts only when the window is
                // built.
                if (value) return;

                DisposeForm(appointmentReminderForm);
                // Also stops the list when no window was open, a case in which no Disposed handler
                // would run.
                session.StopAppointmentReminderList();
            }
        }

        internal bool DialerStatisticFormPermitted
        {
            get { return dialerStatisticFormPermitted; }
            private set
            {
                if (dialerStatisticFormPermitted == value) return;
                dialerStatisticFormPermitted = value;
                NotifyPropertyChanged("DialerStatisticFormPermitted");

                if (!value) DisposeForm(dialerStatisticForm);
            }
        }

        internal bool DialerLastCallsFormPermitted
        {
            get { return dialerLastCallsFormPermitted; }
            private set
            {
                if (dialerLastCallsFormPermitted == value) return;
                dialerLastCallsFormPermitted = value;
                NotifyPropertyChanged("DialerLastCallsFormPermitted");

                if (!value) DisposeForm(dialerLastCallsForm);
            }
        }

        internal bool DialerOnlineTimeStatisticFormPermitted
        {
            get { return dialerOnlineTimeStatisticFormPermitted; }
            private set
            {
                if (dialerOnlineTimeStatisticFormPermitted == value) return;
                dialerOnlineTimeStatisticFormPermitted = value;
                NotifyPropertyChanged("DialerOnlineTimeStatisticFormPermitted");

                if (!value) DisposeForm(dialerOnlineTimeStatisticForm);
            }
        }

        internal bool DialerBrowserCallFormPermitted
        {
            get { return dialerBrowserCallFormPermitted; }
            private set
            {
                if (dialerBrowserCallFormPermitted == value) return;
                dialerBrowserCallFormPermitted = value;
                NotifyPropertyChanged("DialerBrowserCallFormPermitted");

                if (!value) DisposeForm(clientWebBrowserForm);
            }
        }
        /// <summary>
        /// Read-only outside this class; AssumePermittedFeatures sets it from the customer
        /// configuration.
        /// </summary>
        internal bool CloseFormMainAndFormCallSeparately 
        {
            get { return closeFormMainAndFormCallSeparately; }
            private set { closeFormMainAndFormCallSeparately = value; }
        }

        protected override void SetPermission(Type type)
        {
            // Grants only the window whose type matches. A null or unknown type changes nothing,
            // and ServiceFormManager.SetViewProfile calls this once per profile entry after
            // ResetPermission.
            if (type == typeof(FormCallPreview)) CallPreviewFormPermitted = true;
            if (type == typeof(FormCampaignList)) CampaignListFormPermitted = true;
            if (type == typeof(FormToGoSearch)) ToGoSearchFormPermitted = true;
            if (type == typeof(FormAgentsAppointments)) AgentsAppointmentsFormPermitted = true;
            if (type == typeof(FormAppointmentReminder)) AppointmentReminderFormPermitted = true;
            if (type == typeof(FormDialerStatistic)) DialerStatisticFormPermitted = true;
            if (type == typeof(FormDialerCalls)) DialerLastCallsFormPermitted = true;
            if (type == typeof(FormDialerOnlineTimeStatistic)) DialerOnlineTimeStatisticFormPermitted = true;
            if (type == typeof(FormAcdClientWebBrowser)) DialerBrowserCallFormPermitted = true;
            
        }

        protected override void ResetPermission()
        {
            // Revoking every flag disposes each open dialer window and stops the reminder list;
            // SetPermission then re-grants only the windows named in the profile.
            CallPreviewFormPermitted = false;
            CampaignListFormPermitted = false;
            ToGoSearchFormPermitted = false;
            AgentsAppointmentsFormPermitted = false;
            AppointmentReminderFormPermitted = false;
            DialerStatisticFormPermitted = false;
            DialerLastCallsFormPermitted = false;
            DialerOnlineTimeStatisticFormPermitted = false;
            DialerBrowserCallFormPermitted = false;
        }

        private void HandleAppointmentFormDisposed(object sender, EventArgs e)
        {
            // Runs when the reminder window is disposed, for example after its permission was
            // revoked or after it was closed outside a fixed layout; the field still refers to
            // that disposed instance here.
            appointmentReminderForm.AppointmentIsUp -= HandleAppointmentIsUp;
            session.StopAppointmentReminderList();
        }

        /// <summary>
        /// Raised with this manager as the sender whenever the current reminder window reports a
        /// due appointment.
        /// </summary>
        public event EventHandler<ClientInTaskbarBlinkingEventArgs> AppointmentIsUp;

        private void HandleAppointmentIsUp(object sender, ClientInTaskbarBlinkingEventArgs args)
        {
            // Forwards the reminder window's arguments unchanged.
            if (AppointmentIsUp != null) AppointmentIsUp(this, args);
        }
    }
}
