/*
 * Opens and tracks the supervisor's docked windows, an agent monitor and a video monitoring view,
 * inside the main DockPanel. SupervisorSession must be assigned first, because it supplies the
 * client cache and the controller and grants both permission flags. Until then every Get and Show
 * path throws, while the Try methods and the persist-string restore log the error instead. Each
 * window is created once and reused until it is disposed. The agent monitor's focus events are
 * re-raised with this manager as sender, and on cache closing its list settings and the
 * auto-answer flag are written back to the cache.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using AgentClient.Core.Common;
using AgentClient.Core.CustomEventArgs;
using AgentClient.Core.Session;
using AgentClient.App.Properties;
using DevExpress.XtraEditors;
using AgentClient.CrossCutting.Logger;
using WeifenLuo.WinFormsUI.Docking;

namespace AgentClient.App.Forms
{


    internal class SupervisorFormManager : ServiceFormManager, INotifyPropertyChanged
    {
        //events
        public event EventHandler<MonitorItemEventArgs> FocusedItemChangedEventhandler;
        /// <summary>
        /// Both events are raised only through the relay handlers further down, with the manager as
        /// sender.
        /// </summary>
        public event EventHandler<MonitorItemEventArgs> FocusedItemDoubleClickEventhandler;


        //private 
        private readonly DockPanel dockPanel;
        /// <summary>
        /// Null until the SupervisorSession setter runs; the Get methods check this field before
        /// building any form.
        /// </summary>
        private SupervisorSession supervisorSession;

        //forms
        private FormSupervisorAgentMonitor supervisorAgentMonitorForm;
        private FormSupervisorVideoMonitoring supervisorVideoMonitoringForm;

        //permissions

        private bool supervisorVideoMonitoringFormPermitted;
        private bool agentMonitorFormPermitted;

        internal SupervisorFormManager(DockPanel dockPanel, XtraForm ownerForm) : base(dockPanel, ownerForm)
        {
            this.dockPanel = dockPanel;
        }

        #region properties
        internal SupervisorSession SupervisorSession
        {
            private get { return supervisorSession; }
            // Rejects null, then wires the cache and permissions from the session, so it must run
            // before any window is requested.
            set
            {
                if (value == null)
                    throw new ArgumentNullException();

                supervisorSession = value;
                ClientCache = supervisorSession.ClientCache;

                // The permission setters raise PropertyChanged only on a real change, for example
                // on this first switch from false to true.
                AgentMonitorFormPermitted = true;
                SupervisorVideoMonitoringFormPermitted = true;  

                // Restores the auto-answer choice saved on closing and defaults to off when
                // nothing is cached.
                supervisorSession.VoIpAutoCallAnswer = ClientCache.GetBool("FormSupervisor_AutoAnswerEnabled", false);
            }
        }

        protected override void HandleClientCacheClosing(object sender, EventArgs args)
        {
            if (supervisorAgentMonitorForm != null)
            {
                // Saved only when the monitor has been created; the key is the same one that
                // GetAgentMonitorForm reads.
                ClientCache.Save("FormSupervisorAgentMonitor_AgentListViewSettings", supervisorAgentMonitorForm.AgentListViewSettings);
            }

            ClientCache.Save("FormSupervisor_AutoAnswerEnabled", supervisorSession.VoIpAutoCallAnswer);

            base.HandleClientCacheClosing(sender, args);
        }
        #endregion
        #region methods

        internal virtual IDockContent GetContentFromPersistString(
            string persistString,
            string dataGridViewSettings,
            string dataUserViewSettings)
        {
            try
            {
                // The persist string is the full type name of the saved window. An unmatched name,
                // a missing session or a withheld permission is logged, and null is returned.
                if (persistString == typeof(FormSupervisorAgentMonitor).ToString())
                    return GetAgentMonitorForm();

                if (persistString == typeof(FormSupervisorVideoMonitoring).ToString())
                    return GetVideoMonitoringForm();

                throw new ArgumentException("No IDocuContent type mapped for '{0}'", persistString);
            }
            catch (Exception error)
            {
                Logger.ErrorException(error);
            }

            return null;
        }

        internal void TryShowAgentMonitor()
        {
            try
            {
                ShowAgentMonitor();
            }
            catch (Exception error)
            {
                Logger.ErrorException(error);
            }
        }

        private void ShowAgentMonitor()
        {
            GetAgentMonitorForm().Show(dockPanel);
        }

        internal void TryShowVideoMonitoring()
        {
            try
            {
                ShowVideoMonitoring();
            }
            catch (Exception error)
            {
                Logger.ErrorException(error);
            }
        }

        private void ShowVideoMonitoring()
        {
            GetVideoMonitoringForm().Show(dockPanel);
        }

        private FormSupervisorAgentMonitor GetAgentMonitorForm()
        {
            if (supervisorSession == null)
                throw new InvalidOperationException("No user object setted");

            if (!AgentMonitorFormPermitted)
                throw new InvalidStateOrNotPermittedException("");

            // Reusing the live window means settings are loaded and events subscribed once per
            // instance; a disposed window is replaced.
            if (supervisorAgentMonitorForm != null && !supervisorAgentMonitorForm.IsDisposed)
                return supervisorAgentMonitorForm;

            supervisorAgentMonitorForm = new FormSupervisorAgentMonitor(supervisorSession.SupervisorController);

            //AgentViewSettings laden
            supervisorAgentMonitorForm.AgentListViewSettings = ClientCache.Get<AgentListViewSettings>("FormSupervisorAgentMonitor_AgentListViewSettings");

            // Subscribed only on a fresh instance, so each focus change reaches the manager's
            // subscribers once.
            supervisorAgentMonitorForm.FocusedItemChanged += FocusedItemChanged;
            supervisorAgentMonitorForm.FocusedItemDoubleClick += HandleFocusedItemDoubleClick;

            return supervisorAgentMonitorForm;
        }

        private FormSupervisorVideoMonitoring GetVideoMonitoringForm()
        {
            if (supervisorSession == null)
                throw new InvalidOperationException("No agent object setted");

            if (!SupervisorVideoMonitoringFormPermitted)
                throw new InvalidStateOrNotPermittedException("");

            // Unlike the agent monitor, this window loads no cached settings and relays no events.
            if (supervisorVideoMonitoringForm == null || supervisorVideoMonitoringForm.IsDisposed)
            {
                supervisorVideoMonitoringForm = new FormSupervisorVideoMonitoring(SupervisorSession.SupervisorController);
            }

            return supervisorVideoMonitoringForm;
        }


        private void FocusedItemChanged(object sender, MonitorItemEventArgs e)
        {
            // The form is replaced as sender by this manager before the event is passed on.
            if (FocusedItemChangedEventhandler != null)
                FocusedItemChangedEventhandler(this,e);

        }

        private void HandleFocusedItemDoubleClick(object sender, MonitorItemEventArgs e)
        {
            if(FocusedItemDoubleClickEventhandler != null)
                FocusedItemDoubleClickEventhandler(this,e);
        }

        internal void PictureScaleScroll(object sender, EventArgs e)
        {
            try
            {
                // Does nothing until the video window exists; if the forwarded call throws, the
                // sending TrackBar is reset to 100.
                if (supervisorVideoMonitoringForm != null)
                   supervisorVideoMonitoringForm.PictureScaleScroll(sender,e);
            }
            catch 
            {
                    var trackBar = sender as TrackBar;
                    if (trackBar != null) trackBar.Value = 100;
            }
            
        }

        #endregion

        #region permissions

        private bool AgentMonitorFormPermitted
        {
            get { return agentMonitorFormPermitted; }

            set
            {
                // An unchanged value returns early, so repeated assignments raise no event and
                // dispose nothing.
                if (agentMonitorFormPermitted == value)
                    return;

                agentMonitorFormPermitted = value;
                NotifyPropertyChanged();

                // Revoking permission hands the existing window to DisposeForm, and the next Get
                // call for it then throws.
                if (!value)
                    DisposeForm(supervisorAgentMonitorForm);
            }
        }
        private bool SupervisorVideoMonitoringFormPermitted
        {
            get { return supervisorVideoMonitoringFormPermitted; }

            set
            {
                if (supervisorVideoMonitoringFormPermitted == value)
                    return;

                supervisorVideoMonitoringFormPermitted = value;
                NotifyPropertyChanged();

                if (!value)
                    DisposeForm(supervisorVideoMonitoringForm);
            }
        }

        /// <summary>
        /// Both overrides do nothing, so within this class the flags change only through the
        /// SupervisorSession setter.
        /// </summary>
        protected override void SetPermission(Type type)
        {
            return;
        }

        protected override void ResetPermission()
        {
            return;
        }
        #endregion
    
    }
}
