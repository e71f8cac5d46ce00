/*
 * Reflects the ACD and dialer connection states in status LEDs, menus and the dock panel, and
 * switches the main window between three views: a mini form, a dock bar form and the full main
 * window. ShowForm picks the view: entering the mini or dock bar view hides the main window
 * through HideFormMain, which detaches the form's event subscriptions, and returning to the full
 * view reattaches them through ShowFormMain. RegisterEventHandler runs DeregisterEventHandler
 * first, so repeated register calls do not stack handlers. If the mini or dock bar form closes
 * while its view flag is still set, the main window closes too.
 */
using DevExpress.XtraBars;
using AgentClient.Core;
using AgentClient.Core.CustomEventArgs;
using AgentClient.Core.Enums;
using AgentClient.Core.Resources;
using AgentClient.CrossCutting.Logger;
using Microsoft.Win32;
using System;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;

namespace AgentClient.App.Forms
{
    internal partial class FormMain : Form4Com
    {
        #region private methods

        /// <summary>
        /// Maps the dialer connection state to the LED colour: Closed, Connected and
        /// AutoConfirmation give yellow, Confirmed gives green, and any other state gives red. Only
        /// Confirmed counts as online, and the menus and the connection error label follow that
        /// flag. Exceptions are logged and not rethrown.
        /// </summary>
        private void ShowDialerAgentOnlineState()
        {
            try
            {
                if (InvokeRequired)
                {
                    // Invoke blocks until the call has run again on the UI thread; the return
                    // keeps the body from also running on the calling thread.
                    Invoke(new Action(ShowDialerAgentOnlineState));
                    return;
                }

                var state = dialerSession.GetConnectionState();
                var isOnline = false;

                switch (state.CurrentState)
                {
                    case ConnectionState.Closed:
                    case ConnectionState.Connected:
                    case ConnectionState.AutoConfirmation:
                        statusLedDialerAgent.Glyph = Properties.Resources.Led_Yellow_Embedded_17;
                        break;
                    case ConnectionState.Confirmed:
                        statusLedDialerAgent.Glyph = Properties.Resources.Led_Green_Embedded_17;
                        isOnline = true;

                        // Runs each time this method sees Confirmed, so every dialer online-state
                        // event in that state restarts the appointment reminder list while its
                        // form is open.
                        if (dialerFormManager.GetAppointmentReminderFormIsOpen())
                            dialerSession.StartAppointmentReminderList();

                        break;
                    default:
                        statusLedDialerAgent.Glyph = Properties.Resources.Led_Red_Embedded_17;
                        break;
                }

                statusLedDialerAgent.Caption = Captions.Dialer_Verbindung;

                // The ACD method writes this same label, so the last state change shown decides
                // it. For example, a confirmed dialer hides the label even while the ACD LED is
                // yellow.
                statusLabelConnectionError.Visibility = isOnline ? BarItemVisibility.Never : BarItemVisibility.Always;

                dialerToolStripMenuItem.Enabled = isOnline;
                dialerCommonToolStrip.Enabled = isOnline;


                // Without a current session the LEDs and menus are still updated, but the dock
                // panel is left as it is.
                if (currentSession == null)
                    return;

                // The dialer state gates the dock panel only in Service.OM mode;
                // ShowAcdAgentOnlineState does the same for Service.ACD mode.
                if (currentSession.OperatingMode == Service.OM)
                {
                    dockPanel.Enabled = isOnline;
                }
            }
            catch (Exception e)
            { Logger.ErrorException(e); }
        }

        /// <summary>
        /// Both sessions raise their online-state events into this handler. The sender is compared
        /// by reference to pick the session to redraw, any other sender is ignored, and the event
        /// arguments are not read.
        /// </summary>
        private void HandleAgentOnlineStateChanged(object sender, AgentOnlineStatesEventArgs args)
        {
            Logger.Debug(Logger.GetMyFullName());
            if (sender == AcdSession)
            {
                ShowAcdAgentOnlineState();
            }
            else if (sender == dialerSession)
            {
                ShowDialerAgentOnlineState();
            }
        }
        /// <summary>
        /// Uses the same state-to-colour mapping as the dialer method, but with no reminder step.
        /// Only the ACD menu item follows the online flag.
        /// </summary>
        private void ShowAcdAgentOnlineState()
        {
            try
            {
                if (InvokeRequired)
                {
                    Invoke(new Action(ShowAcdAgentOnlineState));
                    return;
                }
                var state = AcdSession.GetConnectionState();

                bool isOnline;
                switch (state.CurrentState)
                {
                    case ConnectionState.Closed:
                    case ConnectionState.Connected:
                    case ConnectionState.AutoConfirmation:
                        statusLedAcdAgent.Glyph = Properties.Resources.Led_Yellow_Embedded_17;
                        isOnline = false;
                        break;
                    case ConnectionState.Confirmed:
                        statusLedAcdAgent.Glyph = Properties.Resources.Led_Green_Embedded_17;
                        isOnline = true;
                        break;
                    default:
                        statusLedAcdAgent.Glyph = Properties.Resources.Led_Red_Embedded_17;
                        isOnline = false;
                        break;
                }

                statusLedAcdAgent.Caption = Captions.ACD_Verbindung;


                statusLabelConnectionError.Visibility = isOnline ? BarItemVisibility.Never : BarItemVisibility.Always;

                acdToolStripMenuItem.Enabled = isOnline;

                if (currentSession != null)
                {
                    if (currentSession.OperatingMode == Service.ACD)
                    {
                        dockPanel.Enabled = isOnline;
                    }
                }

            }
            catch (Exception e)
            { Logger.ErrorException(e); }
        }
        #region Show/Hide Forms

        /// <summary>
        /// Mini takes precedence over dockBar, and with both false the full main window is shown.
        /// Each branch sets the view flags on the form manager and in the local fields first, then
        /// builds or reuses the side form, and on failure logs the error and falls back to the main
        /// window.
        /// </summary>
        public void ShowForm(bool mini, bool dockBar)
        {
            if (InvokeRequired)
            {
                Invoke(new Action<bool, bool>(ShowForm),
                    mini, dockBar);
                return;
            }

            Logger.InfoM("miniView={0}, dockBarView={1}", mini, dockBar);

            if (mini)
            {
                try
                {
                    currentFormManager.MiniView = true;
                    miniView = true;
                    currentFormManager.DockBarView = false;
                    dockBarView = false;

                    // An existing mini form is reused unless it is null or disposed; handlers are
                    // attached only when it is created, so reuse does not attach them twice.
                    if (miniAcdForm == null || miniAcdForm.IsDisposed)
                    {
                        miniAcdForm = acdFormManager.GetAcdMiniForm();
                        //Do NOT create handle for hidden control BY design, it would result in strange behaviour
                        miniAcdForm.Closing += HandleFormMain_Closing;
                        miniAcdForm.Closed += OnMiniAcdFormOnClosed;

                        // Sets MiniView false, which OnMiniAcdFormOnClosed checks before it closes
                        // the main window.
                        miniAcdForm.MiniViewClosed += (a, c) =>
                        {
                            MiniView = false;
                        };
                        miniAcdForm.KeyDown += HandleKeyDown;
                        miniAcdForm.ResetBindings();
                    }

                    // Leaving the dock bar view: CheckClosing is detached before Close, so closing
                    // the dock bar does not run the main form's closing check. Its settings are
                    // then stored in the current view profile, and the field is cleared so a later
                    // dock view builds a new form. OnAcdDockBarFormOnClosed stays attached and
                    // closes the main window only while DockBarView is true.
                    if (acdDockBarForm != null)
                    {
                        acdDockBarForm.CheckClosing -= HandleFormMain_Closing;
                        acdDockBarForm.DeregisterEventHandler();
                        acdDockBarForm.Close();

                        currentViewProfileController.Current.DockBarSettings = acdDockBarForm.DockBarSetting;

                        acdDockBarForm = null;
                    }

                    miniAcdForm.RegisterEventHandler();

                    miniAcdForm.Show();

                    // Control.Created is true once the main window exists. Then it is hidden,
                    // which also detaches handlers; otherwise only the handlers are detached.
                    if (Created)
                        HideFormMain();
                    else
                        DeregisterEventHandler();

                    if (acdFormManager != null)
                    {
                        // HideFormMain and DeregisterEventHandler have just removed this
                        // subscription; removing before adding restores exactly one, so search
                        // requests are still handled in the mini view.
                        acdFormManager.SearchToGoFormRequired -= HandleAcdFormManager_SearchToGoFormRequired;
                        acdFormManager.SearchToGoFormRequired += HandleAcdFormManager_SearchToGoFormRequired;
                    }
                }
                catch (Exception e)
                {
                    Logger.ErrorException(e);

                    // Undoes the mini form's subscriptions and closes it before falling back to
                    // the full window. The field keeps the closed form, and the next mini view
                    // replaces it only if it is disposed.
                    if (miniAcdForm != null)
                    {
                        miniAcdForm.Closing -= HandleFormMain_Closing;
                        miniAcdForm.Closed -= OnMiniAcdFormOnClosed;
                        miniAcdForm.DeregisterEventHandler();
                        miniAcdForm.Close();
                    }
                    ShowFormMain();
                    miniView = false;
                }
            }
            else if (dockBar)
            {
                try
                {
                    currentFormManager.MiniView = false;
                    miniView = false;
                    currentFormManager.DockBarView = true;
                    dockBarView = true;

                    // Reuses the dock bar form unless it is null or disposed. A new form takes the
                    // stored dockEdge only when that is set, and it is made non-topmost.
                    if (acdDockBarForm == null || acdDockBarForm.IsDisposed)
                    {
                        acdDockBarForm = acdFormManager.GetAcdDockBarForm();

                        if (dockEdge != DockEdges.NotSet)
                            acdDockBarForm.AppDockEdge = dockEdge;

                        acdDockBarForm.CheckClosing += HandleFormMain_Closing;
                        acdDockBarForm.Closed += OnAcdDockBarFormOnClosed;
                        acdDockBarForm.DockViewClosed += OnAcdDockViewClosed;
                        acdDockBarForm.DockBarKeyDown += HandleKeyDown;
                        acdDockBarForm.ResetBindings();
                        acdDockBarForm.TopMost = false;
                    }

                    acdDockBarForm.RegisterEventHandler();
                    // The dock bar settings move from the view profile into the form here and back
                    // into the profile whenever the form is dropped in the mini or full view
                    // branches.
                    acdDockBarForm.DockBarSetting = currentViewProfileController.Current.DockBarSettings;

                    // A form with no window handle yet is shown and hidden once, so its handle
                    // exists before the docking Show overload below runs.
                    if (!acdDockBarForm.IsHandleCreated)
                    {
                        acdDockBarForm.Show();
                        acdDockBarForm.Hide();
                    }

                    Logger.Debug("{0} Start Show DockView", Logger.GetMyFullName());

                    // The form's own AppDockEdge wins unless it is NotSet; then the main form's
                    // dockEdge is used. A new form already carries dockEdge when that is set, so
                    // the fallback matters for forms whose edge was never set.
                    acdDockBarForm.Show(
                        acdDockBarForm.AppDockEdge == DockEdges.NotSet ?
                            dockEdge
                            : acdDockBarForm.AppDockEdge,
                        this, false);

                    if (Created)
                        HideFormMain();
                    else
                        DeregisterEventHandler();

                    // The mini form is kept but stops receiving events while the dock bar is
                    // active.
                    if (miniAcdForm != null)
                        miniAcdForm.DeregisterEventHandler();
                }
                catch (Exception e)
                {
                    Logger.ErrorException(e);
                    // Detaches all four handlers attached at creation before closing, so the
                    // closing form cannot run the main form's closing logic or close the
                    // application.
                    if (acdDockBarForm != null)
                    {
                        acdDockBarForm.CheckClosing -= HandleFormMain_Closing;
                        acdDockBarForm.Closed -= OnAcdDockBarFormOnClosed;
                        acdDockBarForm.DockViewClosed -= OnAcdDockViewClosed;
                        acdDockBarForm.DockBarKeyDown -= HandleKeyDown;
                        acdDockBarForm.DeregisterEventHandler();
                        acdDockBarForm.Close();
                    }
                    ShowFormMain();
                    dockBarView = false;
                }
            }
            else
            {
                // Full view: both side forms are closed and dropped, the dock bar settings are
                // saved into the view profile, and the main window is shown.
                currentFormManager.DockBarView = false;
                dockBarView = false;
                currentFormManager.MiniView = false;
                miniView = false;


                if (miniAcdForm != null)
                {
                    // Closing is detached before Close so closing the mini form does not run the
                    // main form's closing check.
                    miniAcdForm.Closing -= HandleFormMain_Closing;
                    miniAcdForm.DeregisterEventHandler();
                    miniAcdForm.Close();
                    miniAcdForm = null;
                }

                if (acdDockBarForm != null)
                {
                    acdDockBarForm.CheckClosing -= HandleFormMain_Closing;

                    acdDockBarForm.DeregisterEventHandler();
                    acdDockBarForm.Close();

                    currentViewProfileController.Current.DockBarSettings = acdDockBarForm.DockBarSetting;

                    acdDockBarForm = null;
                }


                if (acdFormManager != null)
                {
                    try
                    {
                        // Each form is reset only when it is both permitted and already created,
                        // so a reset never creates a form just to clear it. A failure is logged
                        // and does not stop the main window from showing.
                        if (acdFormManager.PhoneBookFormPermitted && acdFormManager.PhoneBookFormCreated)
                            ((FormPhoneBook)acdFormManager.GetPhoneBookForm(string.Empty)).ResetPhonebookEntries();

                        if (acdFormManager.CallReasonFormPermitted && acdFormManager.CallReasonFormCreated)
                            ((FormCallReason)acdFormManager.GetCallReasonForm()).ResetPhonebookEntries();
                    }
                    catch (Exception e)
                    {
                        Logger.ErrorException(e);
                    }
                }

                ShowFormMain();
            }
        }

        /// <summary>
        /// Detaches the form manager's handlers and then the form's own before hiding. Dock
        /// contents that float (non-null FloatPane) are hidden one by one.
        /// </summary>
        private void HideFormMain()
        {
            if (acdFormManager != null)
            {
                acdFormManager.DeregisterEventHandler();
            }
            DeregisterEventHandler();
            Hide();
            foreach (DockContent dockContent in dockPanel.Contents)
            {
                if (dockContent.FloatPane != null)
                {
                    dockContent.Hide();
                }
            }
        }

        /// <summary>
        /// Reverses HideFormMain: handlers are attached again, the window and its floating dock
        /// contents are shown, and state-dependent UI is refreshed.
        /// </summary>
        private void ShowFormMain()
        {
            if (InvokeRequired)
            {
                Invoke(new Action(ShowFormMain));
                return;
            }

            if (acdFormManager != null)
            {
                acdFormManager.RegisterEventHandler();
            }

            RegisterEventHandler();

            Show();

            if (dockPanel != null)
            {
                foreach (DockContent dockContent in dockPanel.Contents)
                {
                    if (dockContent.FloatPane != null)
                    {
                        dockContent.Activate();
                    }
                }
            }

            // Feeds the current state to HandleExtendedAgentStateChanged as both arguments, so the
            // UI shows the state controller's present values after the window was hidden.
            if (AcdSession != null && AcdSession.StateController != null)
                HandleExtendedAgentStateChanged(this, new ExtendedStateEventArgs(AcdSession.StateController.GetSimplifiedAgentState(), AcdSession.StateController.GetCurrentState(), AcdSession.StateController.GetCurrentState()));

            // The resources monitor is created once, on the first time the main window is shown,
            // and kept across later view switches.
            if (resourcesMonitor == null)
            {
                resourcesMonitor = new ResourcesMonitor();
            }
        }

        #endregion

        #region Register/Deregister

        /// <summary>
        ///     Registers the event handler.(Deregister registered event handler)
        /// </summary>
        private void RegisterEventHandler()
        {
            try
            {


                // Removing everything first means a second register call leaves each handler
                // attached once, since each += below has a matching -= in DeregisterEventHandler.
                DeregisterEventHandler();

                if (agentMessageController != null)
                {
                    agentMessageController.AgentMessageForNewFormReceivedEventHandler +=
                        InfoMessageForNewFormReceived;
                }

                if (currentViewProfileController != null)
                {
                    currentViewProfileController.Changed += HandleViewProfileControllerChanged;
                }

                if (webBrowser != null)
                {
                    webBrowser.DocumentCompleted += OnBrowserDocumentCompleted;
                }

                KeyDown += HandleFormMain_KeyDown;

                // The dock panel's ContentRemoved handler is only attached here.
                // DeregisterEventHandler does not detach it, so it is removed right before being
                // added to keep exactly one subscription.
                if (dockPanel != null)
                {
                    dockPanel.ContentRemoved -= HandleDockPanel_ContentRemoved;
                    dockPanel.ContentRemoved += HandleDockPanel_ContentRemoved;
                }

                // SystemEvents.SessionSwitch is a static event, so the subscription keeps this
                // form referenced until DeregisterEventHandler removes it.
                SystemEvents.SessionSwitch += HandleSessionSwitch;

                if (AcdSession != null)
                {
                    // StateController, CallController, AgentMonitoringController and
                    // TelephonyAgent are used without null checks; if one throws, the error is
                    // logged and the remaining subscriptions, base registration included, are
                    // skipped.
                    AcdSession.StateController.AbleToLogoutChanged += HandleAbleToLogoutChanged;
                    AcdSession.StateController.CallUrlHidden += CallUrlHidden;

                    AcdSession.NumberCompletionError += HandleNumberCompletionError;

                    AcdSession.CallController.CallerHangUp += HandleCallerHangUp;
                    AcdSession.CallController.InboundCall += HandleAcdAgent_InboundCall;
                    AcdSession.CallController.OutboundCall += HandleAcdAgent_OutboundCall;
                    AcdSession.CallController.ExecScript += HandleAcdAgent_ExecScript;

                    AcdSession.TapiLineChanged += HandleAgent_TapiLineChanged;
                    AcdSession.TapiControllerActiveChanged += HandleTapiControllerActiveChanged;

                    AcdSession.AgentMonitoringController.OpenNewChatWindow += OpenNewChatWindow;
                    AcdSession.AgentMonitoringController.MonitoringRequest += OpenMonitoringRequest;

                    AcdSession.LoginDenied += OnLoginDenied;

                    AcdSession.AgentOnlineStateChanged += HandleAgentOnlineStateChanged;

                    AcdSession.TelephonyAgent.ClientExitReady += HandleClientExitReady;

                    if (AcdSession.EmsController != null)
                    {
                        AcdSession.EmsController.TransactionReceived += HandleTransactionReceived;
                        AcdSession.EmsController.ChangeViewtab += HandleChangeViewtab;
                        AcdSession.EmsController.InboundMessage += HandleInboundMessage;
                    }

                }

                if (DialerSession != null)
                {
                    DialerSession.AgentOnlineStateChanged += HandleAgentOnlineStateChanged;

                    DialerSession.TapiLineChanged += HandleAgent_TapiLineChanged;
                    DialerSession.TapiControllerActiveChanged += HandleTapiControllerActiveChanged;

                    DialerSession.TelephonyAgent.ClientExitReady += HandleClientExitReady;
                    DialerSession.LoginDenied += OnLoginDenied;

                    // Unlike the ACD session, the dialer's monitoring controller may be null and
                    // is checked first.
                    if (DialerSession.AgentMonitoringController != null)
                    {
                        DialerSession.AgentMonitoringController.OpenNewChatWindow += OpenNewChatWindow;
                        DialerSession.AgentMonitoringController.MonitoringRequest += OpenMonitoringRequest;
                    }
                }

                if (acdFormManager != null)
                {
                    acdFormManager.SearchToGoFormRequired += HandleAcdFormManager_SearchToGoFormRequired;
                    acdFormManager.VoiceThemeIsUp += StartClientBlinkingInTaskbar;
                }

                // Base class handlers are attached last, after all of this form's own.
                base.RegisterEventHandler();
            }
            catch (Exception e)
            {
                Logger.ErrorException(e);
            }
        }

        /// <summary>
        ///     Deregisters the event handler.
        /// </summary>
        private void DeregisterEventHandler()
        {
            // For standard events, removing a delegate that is not attached has no effect, so this
            // can run any number of times. An exception stops the remaining removals, and
            // base.DeregisterEventHandler is then skipped.
            try
            {
                if (agentMessageController != null)
                {
                    agentMessageController.AgentMessageForNewFormReceivedEventHandler -=
                        InfoMessageForNewFormReceived;
                }

                if (currentViewProfileController != null)
                {
                    currentViewProfileController.Changed -= HandleViewProfileControllerChanged;
                }

                if (webBrowser != null)
                {
                    webBrowser.DocumentCompleted -= OnBrowserDocumentCompleted;
                }

                KeyDown -= HandleFormMain_KeyDown;


                // Detaches the static session-switch handler while the main window is hidden.
                SystemEvents.SessionSwitch -= HandleSessionSwitch;


                if (AcdSession != null)
                {
                    AcdSession.StateController.AbleToLogoutChanged -= HandleAbleToLogoutChanged;
                    AcdSession.StateController.CallUrlHidden -= CallUrlHidden;

                    AcdSession.NumberCompletionError -= HandleNumberCompletionError;

                    AcdSession.CallController.CallerHangUp -= HandleCallerHangUp;
                    AcdSession.CallController.InboundCall -= HandleAcdAgent_InboundCall;
                    AcdSession.CallController.OutboundCall -= HandleAcdAgent_OutboundCall;
                    AcdSession.CallController.ExecScript -= HandleAcdAgent_ExecScript;

                    AcdSession.TapiLineChanged -= HandleAgent_TapiLineChanged;
                    AcdSession.TapiControllerActiveChanged -= HandleTapiControllerActiveChanged;

                    AcdSession.AgentMonitoringController.OpenNewChatWindow -= OpenNewChatWindow;
                    AcdSession.AgentMonitoringController.MonitoringRequest -= OpenMonitoringRequest;

                    AcdSession.LoginDenied -= OnLoginDenied;
                    AcdSession.AgentOnlineStateChanged -= HandleAgentOnlineStateChanged;
                    AcdSession.TelephonyAgent.ClientExitReady -= HandleClientExitReady;
                    if (AcdSession.EmsController != null)
                    {
                        AcdSession.EmsController.TransactionReceived -= HandleTransactionReceived;
                        AcdSession.EmsController.ChangeViewtab -= HandleChangeViewtab;
                        AcdSession.EmsController.InboundMessage -= HandleInboundMessage;
                    }
                }

                if (DialerSession != null)
                {
                    DialerSession.AgentOnlineStateChanged -= HandleAgentOnlineStateChanged;
                    DialerSession.TapiLineChanged -= HandleAgent_TapiLineChanged;
                    DialerSession.TapiControllerActiveChanged -= HandleTapiControllerActiveChanged;

                    DialerSession.TelephonyAgent.ClientExitReady -= HandleClientExitReady;
                    DialerSession.LoginDenied -= OnLoginDenied;

                    if (DialerSession.AgentMonitoringController != null)
                    {
                        DialerSession.AgentMonitoringController.OpenNewChatWindow -= OpenNewChatWindow;
                        DialerSession.AgentMonitoringController.MonitoringRequest -= OpenMonitoringRequest;
                    }
                }

                if (acdFormManager != null)
                {
                    acdFormManager.SearchToGoFormRequired -= HandleAcdFormManager_SearchToGoFormRequired;
                    acdFormManager.VoiceThemeIsUp -= StartClientBlinkingInTaskbar;
                }

                base.DeregisterEventHandler();
            }
            catch (Exception e)
            {
                Logger.ErrorException(e);
            }
        }

        #endregion

        #region Event handling

        /// <summary>
        /// Forwards the hot key overview request to the ACD form manager; the next three handlers
        /// do the same for the pick list, phone book and call history.
        /// </summary>
        private void OnAcdKeyControllerOnShowKeyOverview(object sender, EventArgs args)
        {
            acdFormManager.TryShowHotKeyList();
        }

        private void OnAcdKeyControllerOnShowPickList(object sender, EventArgs args)
        {
            acdFormManager.TryShowCallPickList();
        }

        private void OnAcdKeyControllerOnShowPhonebook(object sender, EventArgs args)
        {
            acdFormManager.TryShowPhoneBook();
        }

        private void OnAcdKeyControllerOnShowCallList(object sender, EventArgs args)
        {
            acdFormManager.TryShowAgentCallHistory();
        }

        #endregion

        /// <summary>
        /// Closing the dock bar while DockBarView is still set ends the application window:
        /// OnClosed is raised first, then the main form closes. Off the UI thread it re-enters
        /// through Invoke; the else branch keeps the body from running twice.
        /// </summary>
        private void OnAcdDockBarFormOnClosed(object sender, EventArgs e)
        {
            if (InvokeRequired)
            {
                Invoke(new Action<object, EventArgs>(OnAcdDockBarFormOnClosed), sender, e);
            }
            else
            {
                if (DockBarView)
                {
                    OnClosed(EventArgs.Empty);
                    Close();
                }
            }
        }

        /// <summary>
        /// Clears DockBarView when the user leaves the dock view, so a following Closed event from
        /// the dock bar does not close the main window.
        /// </summary>
        private void OnAcdDockViewClosed(object sender, EventArgs e)
        {
            if (InvokeRequired)
            {
                Invoke(new Action<object, EventArgs>(OnAcdDockViewClosed), sender, e);
            }
            else
                DockBarView = false;
        }

        /// <summary>
        /// Same rule as the dock bar: the main window closes only while MiniView is still true.
        /// There is no thread check here, so it runs on whichever thread raises Closed.
        /// </summary>
        private void OnMiniAcdFormOnClosed(object sender, EventArgs e)
        {
            if (MiniView)
            {
                OnClosed(EventArgs.Empty);
                Close();
            }
        }

        #endregion
    }
}
