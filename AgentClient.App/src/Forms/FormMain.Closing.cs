/*
 * Controls shutdown of the main form and holds assorted UI handlers of the same partial class. The
 * closing handler vetoes a close while a session still has exit work: it handles the dialer
 * session first, then the ACD session, and cancels the close after starting each session's exit
 * steps. The close only goes through once no check cancels it, for example when both sessions are
 * null, disposed or report IsClientExitReady. The other members bring the window to the front,
 * open chat windows, navigate the hidden browser, set the dock edge, reset view profiles, build
 * the certificate tooltip, filter one window message and release the dock panel and components.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using AgentClient.Core.CustomEventArgs;
using AgentClient.Core.Enums;
using AgentClient.Core.Resources;
using AgentClient.Core.Session;
using AgentClient.Core.Supervisor;
using AgentClient.CrossCutting;
using AgentClient.CrossCutting.DllImports;
using AgentClient.CrossCutting.Helper;
using AgentClient.CrossCutting.Logger;
using DevExpress.Utils;
using DevExpress.XtraEditors;

namespace AgentClient.App.Forms
{
    internal partial class FormMain : Form4Com
    {
        #region Events

        /// <summary>
        /// Any branch that sets Cancel keeps the form open, so the handler runs again in full on
        /// the next close attempt.
        /// </summary>
        private void HandleFormMain_Closing(object sender, CancelEventArgs args)
        {
            try
            {
                // The parameter is typed as CancelEventArgs, so the close reason is read only when
                // a FormClosingEventArgs is passed; otherwise the Task Manager check is skipped.
                var closingArgs = args as FormClosingEventArgs;

                if (closingArgs != null && closingArgs.CloseReason == CloseReason.TaskManagerClosing)
                {
                    // A close requested from Task Manager is refused before any session logic
                    // runs.
                    args.Cancel = true;
                    return;
                }

                // In mini view the mini form can also veto the close, in addition to this form's
                // own AbleToClose check below.
                if (miniView)
                    if (!miniAcdForm.AbleToClose)
                    {
                        args.Cancel = true;
                        return;
                    }

                if (!AbleToClose)
                {
                    args.Cancel = true;
                    return;
                }

                Logger.Trace("OnFormMain_Closing");

                //1. DialerSession -> always ExitProcedure
                if (dialerSession != null && !dialerSession.IsClientExitReady && !dialerSession.IsDisposed)
                {
                    // The buttons are disabled and the client cache is cleared before the dialer
                    // exit begins.
                    dialerCommonToolStrip?.DisableButtons();
                    CleanClientCache();

                    // The view profile is saved only once per logout, and only for the active
                    // confirmed (logged-in) session. Otherwise the exit procedure starts directly.
                    if (dialerSession.ConnectionState == ConnectionState.Confirmed && currentSession == dialerSession && !dialerSession.ViewProfileBeforeLogoutSetted)
                    {
                        Logger.Debug("Update Dialer ViewProfile");
                        // In this branch the exit procedure is not started here;
                        // UpdateViewProfiles receives the handshake callback instead.
                        UpdateViewProfiles(HandleUpdateViewProfilesDialerHandshaked);
                    }
                    else
                    {
                        dialerSession.StartClientExitProcedure();
                    }

                    Logger.Debug("HandleFormMain_Closing stopped because Dialer-User waiting for ClientExit confirmation.");
                    // The close stays cancelled in both branches. A later attempt skips this block
                    // only once the session is exit-ready or disposed.
                    args.Cancel = true;
                    // The embedded browser is disposed here, even though the form stays open for
                    // now.
                    webBrowser?.Dispose();
                    return;
                }

                // Reached only when the dialer session is null, disposed or exit-ready. The tray
                // icon is hidden before disposal and the field is cleared, so a later pass skips
                // this step.
                if (dialerNotifyIcon != null)
                {
                    dialerNotifyIcon.Visible = false;
                    dialerNotifyIcon.Dispose();
                    dialerNotifyIcon = null;
                }

                //2. AcdSession -> Without open connection (MC) => ask (in StateController.LogoutAcd)
                if (AcdSession != null && !AcdSession.IsClientExitReady && !AcdSession.IsDisposed)
                {
                    //if Session not ready (Layout) and exit of Application ... hÃ"ngt er...
                    if (currentSession == AcdSession && !(AcdSession.ConnectionState == ConnectionState.Confirmed))
                    {
                        // A current ACD session that is not confirmed cannot save settings, so the
                        // user decides: Yes disposes the session and lets the form close, while No
                        // or Cancel keep it open.
                        DialogResult result = ShowMessageBoxWithReturnValue(Captions.Wenn_Sie_den_Client_jetzt_beenden_können_keine_Einstellungen_gespeichert_werden, Captions.Beenden, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);

                        if (result == DialogResult.Yes)
                        {
                            // Returning without setting Cancel lets the close proceed with the
                            // session already disposed.
                            AcdSession.Dispose();
                            return;
                        }
                        if (result == DialogResult.No || result == DialogResult.Cancel)
                        {
                            args.Cancel = true;
                        }
                        return;
                    }

                    // For a logged-in agent the result decides the ACD login: Yes keeps it, No
                    // logs out and Cancel aborts closing.
                    if (AcdSession.IsAcdLoggedIn)
                    {
                        DialogResult result;

                        //blending-mode
                        if (blendingController.Active)
                        {
                            // In blending mode the agent is logged out without being asked.
                            result = DialogResult.No;
                        }
                        //standard
                        else
                        {
                            // Example: the Logout behaviour yields No and so leads to
                            // LogoutAcd(true). Any behaviour other than QueryAgent or Logout
                            // yields Yes and leaves the agent logged in.
                            switch (AcdSession.ClosingBehavior)
                            {
                                case ClientClosingBehavior.QueryAgent:
                                    result = ShowMessageBoxWithReturnValue(Captions.Möchten_Sie_an_der_Virtual_ACD_angemeldet_bleiben, Captions.Beenden, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                                    break;
                                case ClientClosingBehavior.Logout:
                                    result = DialogResult.No;
                                    break;
                                default:
                                    result = DialogResult.Yes;
                                    break;
                            }
                        }

                        if (result == DialogResult.Cancel)
                        {
                            args.Cancel = true;
                            return;
                        }

                        if (result == DialogResult.No)
                        {
                            AcdSession.StateController.LogoutAcd(true);
                        }
                    }

                    if (currentSession == AcdSession)
                    {
                        // This only applies when the ACD session is the current one.
                        AcdDataControllerPaused = true;
                    }

                    // The profile rule matches the dialer branch: it is saved once for the
                    // confirmed current session; otherwise the exit procedure starts directly.
                    if (AcdSession.ConnectionState == ConnectionState.Confirmed && currentSession == AcdSession && !AcdSession.ViewProfileBeforeLogoutSetted)
                    {
                        Logger.Debug("Update ACD ViewProfile");
                        UpdateViewProfiles(HandleUpdateViewProfilesAcdHandshaked);
                    }
                    else
                    {
                        AcdSession.StartClientExitProcedure();
                    }

                    Logger.Debug("HandleFormMain_Closing stopped because ACD-User waiting for ClientExit confirmation.");
                    // As in the dialer branch, the close stays cancelled until a later attempt
                    // finds the session exit-ready.
                    args.Cancel = true;
                }
            }
            catch (Exception ex)
            {
                // Exceptions are logged and swallowed. Cancel keeps whatever value it had at that
                // moment, so an exception before any cancel lets the form close.
                Logger.ErrorException(ex);
            }
        }

        private void OpenNewChatWindow(object sender, C2CChatEventArgs args)
        {
            // Only senders derived from AgentMonitoringControllerBase produce a chat window; for
            // any other sender the method returns without showing anything.
            var controller = sender as AgentMonitoringControllerBase;
            FormChat chatForm = null;

            if (controller != null)
            {
                var chatController = controller.CreateChatController(args);
                chatForm = new FormChat(chatController, args);
            }

            if (chatForm == null) return;

            // Owning the chat form ties it to the main form's lifetime and z-order.
            chatForm.Owner = this;
            chatForm.Show();
        }

        private void PopUp()
        {
            // Called from other threads, it re-invokes itself on the UI thread before touching any
            // window state.
            if (InvokeRequired)
            {
                Invoke(new Action(PopUp));
            }
            else
            {
                try
                {
                    if (miniView)
                    {
                        if (miniAcdForm.WindowState == FormWindowState.Minimized)
                        {
                            miniAcdForm.WindowState = FormWindowState.Normal;
                        }
                       
                        // In mini view only the mini form is restored and activated; the main form
                        // is left as it is.
                        miniAcdForm.Activate();
                    }
                    else
                    {
                        if (WindowState == FormWindowState.Minimized)
                        {
                            // Restoring lastFormWindowState rather than Normal brings back the
                            // state held before minimizing.
                            WindowState = lastFormWindowState;
                        }
                        // Switching TopMost on and off again lifts the window above others without
                        // leaving it pinned on top. SetForegroundWindow then asks Windows to give
                        // it the foreground.
                        TopMost = true;
                        TopMost = false;
                        BringToFront();
                        Activate();
                        DllImportUser32.SetForegroundWindow(Handle);
                    }
                }
                catch (Exception ex)
                {
                    Logger.ErrorException(ex);
                }
            }
        }

        private void SaveSnomSettings()
        {
            try
            {
                // The tapi Snom info is stored under the "SnomSetting" registry value; failures
                // are only logged.
                RegistryHelper.SaveRegistryValue("SnomSetting", tapi.SnomInfo, true);
            }
            catch (Exception ex)
            {
                Logger.ErrorException(ex);
            }
        }

        private void CallUrlHidden(object state, StringEventArgs stringEventArgs)
        {
            if (InvokeRequired)
            {
                // The WebBrowser control is used from the UI thread, so calls from other threads
                // are marshalled first.
                Invoke(new StandardAction<StringEventArgs>(CallUrlHidden), state, stringEventArgs);
            }
            else webBrowser.Navigate(stringEventArgs.StringValue);
        }

        private static void OnBrowserDocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs a)
        {
            Logger.Debug("StateController.OnBrowserOnDocumentCompleted Cookie was set");
        }

        #endregion

        public DialerSession DialerSession
        {
            get { return dialerSession; }
        }

        private DialogResult ShowMessageBoxWithReturnValue(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            // The dialog is owned by whichever form is in use, so in mini view it appears over the
            // mini form.
            IWin32Window owner = !MiniView ? (IWin32Window)this : miniAcdForm;
            return XtraMessageBox.Show(owner, text, caption, buttons, icon);
        }

        private void dockRightToolStripMenuItem_Click(object sender, EventArgs e)
        {
            var item = sender as ToolStripMenuItem;

            if (item == null) return;
            Logger.TraceUserPressed(this, item);
            // The menu item name selects the edge. An unmatched name leaves dockEdge unchanged,
            // but HandleDockBarViewClick still runs.
            switch (item.Name)
            {
                case "dockBottomToolStripMenuItem":
                    dockEdge = DockEdges.Bottom;
                    break;
                case "dockTopToolStripMenuItem":
                    dockEdge = DockEdges.Top;
                    break;
                case "dockLeftToolStripMenuItem":
                    dockEdge = DockEdges.Left;
                    break;
                case "dockRightToolStripMenuItem":
                    dockEdge = DockEdges.Right;
                    break;
            }

            HandleDockBarViewClick();
        }

        protected override ConnectionState CurrentConnectionState
        {
            get
            {
                // Without a current session, the base class supplies the state.
                return currentSession != null ? currentSession.ConnectionState : base.CurrentConnectionState;
            }
        }

        private void HandleActivateOnUmsItemClick(object sender, EventArgs e)
        {
            ActivateOnUms = !ActivateOnUms;
            
        }

        private void HandleResetViewClick(object sender, EventArgs e)
        {
            // The layout resets to the server default profile for the current session type; with
            // no controller, or a session of another type, nothing happens.
            if (currentViewProfileController != null)
            {
                if (currentSession is DialerSession)
                {
                    RealizeViewProfile(currentViewProfileController.DefaultDialerServerViewProfile, false);
                }
                else if (currentSession is AcdSession)
                {
                    RealizeViewProfile(currentViewProfileController.DefaultACDServerViewProfile, false);
                }
            }
        }

        private void OpenAttachmentsInClientWindowToolStripMenuItemClick(object sender, EventArgs e)
        {
            OpenAttachmentsInClientWindow = !OpenAttachmentsInClientWindow;
        }

        private void SendFormAlwaysOnTopToolStripMenuItemClick(object sender, EventArgs e)
        {
            SendFormAlwaysOnTop = !SendFormAlwaysOnTop;
        }

        private SuperToolTip CreateToolTipForTls()
        {
            var superToolTip = new SuperToolTip();
            var toolTipTitleItem = new ToolTipTitleItem();
            var toolTipItem = new ToolTipItem();

            // The title is fixed text, and the indented body shows the softphone controller's
            // certificate info.
            toolTipTitleItem.Text = "Certificate";

            toolTipItem.LeftIndent = 6;
            toolTipItem.Text = softphoneController.CertificateInfo;

            superToolTip.Items.Add(toolTipTitleItem);
            superToolTip.Items.Add(toolTipItem);

            return superToolTip;
        }

        [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.LinkDemand, Flags = System.Security.Permissions.SecurityPermissionFlag.UnmanagedCode)]
        protected override void WndProc(ref Message m)
        {
            // Messages with this number are dropped and never reach the base handling; every other
            // message passes through.
            if (m.Msg != 8218)
            {
                base.WndProc(ref m);
            }
        }


        protected override void OnClosed(EventArgs e)
        {
            // The dock panel is released after the base close logic and then set to null, so a
            // repeated close does not dispose it twice.
            base.OnClosed(e);

            if (dockPanel != null)
            {
                dockPanel.Dispose();
                dockPanel = null;
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Components are disposed only on an explicit dispose, not from a finalizer path.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
