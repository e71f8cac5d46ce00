/*
 * Routes the main form's keyboard shortcuts, view-profile menu and layouts, dial-from-clipboard,
 * agent state display and the ACD and dialer menu commands. Keys go from KeyDown to the ACD key
 * controller, whose events call back into handlers here. For view profiles, RefreshViewMenu builds
 * one menu item per profile of the active controller. RealizeViewProfile stores the displayed dock
 * layout, closes every document and loads the chosen profile's XML through the ACD or dialer form
 * manager. Shared fields tie these steps together: currentViewProfile is what is displayed, and
 * miniView and dockBarView hold the form mode that ShowForm applies.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using WeifenLuo.WinFormsUI.Docking;
using AgentClient.App.Properties;
using AgentClient.Core;
using AgentClient.Core.Acd;
using AgentClient.Core.Acd.CallControl;
using AgentClient.Core.Acd.GroupBlocking;
using AgentClient.Core.Acd.GroupData;
using AgentClient.Core.Common;
using AgentClient.Core.CustomEventArgs;
using AgentClient.Core.Resources;
using AgentClient.Core.Session;
using AgentClient.Core.Supervisor;
using AgentClient.Core.ViewProfiles;
using AgentClient.CrossCutting;
using AgentClient.CrossCutting.DllImports;
using AgentClient.CrossCutting.Logger;

namespace AgentClient.App.Forms
{
    using Resources = AgentClient.App.Properties.Resources;

    internal partial class FormMain : Form4Com
    {
        /// <summary>
        /// Builds a new key controller over the ACD session's configuration and state controllers
        /// and connects its requests to the handlers here. The key controller raises events for
        /// dialing, popping up the window, showing lists and switching the mini view, and the form
        /// reacts to them.
        /// </summary>
        private void InitAcdKeyController()
        {
            Logger.Debug("FormMain.InitAcdKeyController");
            this.acdKeyController = new AcdKeyPressedController(this.AcdSession.ConfigController, this.AcdSession.StateController);

            this.acdKeyController.DialMarkedText -= this.AcdKeyController_DialMarkedText;
            this.acdKeyController.PopUpClient -= this.HandlePopUpClient;
            this.acdKeyController.ShowCallList -= this.OnAcdKeyControllerOnShowCallList;
            this.acdKeyController.ShowPhonebook -= this.OnAcdKeyControllerOnShowPhonebook;
            this.acdKeyController.ShowPickList -= this.OnAcdKeyControllerOnShowPickList;
            this.acdKeyController.ShowRedialList -= this.OnAcdKeyControllerOnShowCallList;
            this.acdKeyController.ShowKeyOverview -= this.OnAcdKeyControllerOnShowKeyOverview;
            this.acdKeyController.MiniMaxiViewSwitch -= this.HandleMiniMaxiViewSwitch;

            // Detaching before attaching keeps HandleKeyDown on the form's KeyDown only once, even
            // when this method runs again for a later session.
            this.KeyDown -= this.HandleKeyDown;

            this.acdKeyController.DialMarkedText += this.AcdKeyController_DialMarkedText;
            this.acdKeyController.PopUpClient += this.HandlePopUpClient;
            this.acdKeyController.ShowCallList += this.OnAcdKeyControllerOnShowCallList;
            this.acdKeyController.ShowPhonebook += this.OnAcdKeyControllerOnShowPhonebook;
            this.acdKeyController.ShowPickList += this.OnAcdKeyControllerOnShowPickList;
            // A redial request opens the same call list handler as ShowCallList.
            this.acdKeyController.ShowRedialList += this.OnAcdKeyControllerOnShowCallList;
            this.acdKeyController.ShowKeyOverview += this.OnAcdKeyControllerOnShowKeyOverview;
            this.acdKeyController.MiniMaxiViewSwitch += this.HandleMiniMaxiViewSwitch;

            this.KeyDown += this.HandleKeyDown;
        }

        /// <summary>
        /// Keys reach the controller only while the current session is an ACD session; the
        /// null-conditional covers a form whose key controller has not been built yet.
        /// </summary>
        private void HandleKeyDown(object sender, KeyEventArgs e)
        {
            if (this.currentSession is AcdSession)
            {
                this.acdKeyController?.HandleKeyEvent(sender, e);
            }
            return;
        }

        /// <summary>
        /// Acts as a toggle for the pop-up key. If this form is already the foreground window, it
        /// hands the focus to the window beneath it; otherwise PopUp brings it forward. Failures
        /// are logged, not rethrown.
        /// </summary>
        private void HandlePopUpClient(object sender, EventArgs e)
        {
            try
            {
                if (this.Handle.ToInt32() == DllImportUser32.GetForegroundWindow())
                {
                    this.ChangeWindowOrder();
                }
                else
                {
                    this.PopUp();
                }
            }
            catch (Exception ex)
            {
                Logger.ErrorException(ex);
            }

        }
        private void HandleMiniMaxiViewSwitch(object sender, EventArgs e)
        {
            try
            {
                // Reads and writes the MiniView property, so the toggle goes through its setter
                // and does nothing without an ACD session.
                MiniView = !MiniView;
            }
            catch (Exception ex)
            {
                Logger.ErrorException(ex);
            }
        }
        /// <summary>
        /// Walks the top-level windows from the top of the z-order and keeps the visible,
        /// non-minimized ones. It sends this form to the back and activates the window that
        /// followed it. Example: collected list [A, this, B] gives index 1, so B is activated. If
        /// this form is not in the list, IndexOf gives -1 and the first collected window is
        /// activated.
        /// </summary>
        private void ChangeWindowOrder()
        {
            List<IntPtr> windowHandleList = new List<IntPtr>();
            IntPtr thisWindowHandle = this.Handle;
            // A zero parent handle starts the walk at the topmost window of the desktop.
            IntPtr nextWindowHandle = DllImportUser32.GetTopWindow(IntPtr.Zero);

            while (nextWindowHandle != IntPtr.Zero)
            {
                if (IsVisible(nextWindowHandle))
                    if (DllImportUser32.IsIconic(nextWindowHandle) == 0)
                        windowHandleList.Add(nextWindowHandle);

                // GW_HWNDNEXT steps to the next window below in z-order; the loop ends when that
                // returns zero.
                nextWindowHandle = DllImportUser32.GetWindow(nextWindowHandle, DllImportUser32.GW_HWNDNEXT);
            }

            int thisWindowIndex = windowHandleList.IndexOf(thisWindowHandle);

            this.SendToBack();

            DllImportUser32.SetForegroundWindow(windowHandleList[thisWindowIndex + 1]);
        }
        /// <summary>
        /// Queries the window's info and tests one fixed bit of its style flags. cbSize must hold
        /// the marshalled size of the struct before the call, as GetWindowInfo requires.
        /// </summary>
        static bool IsVisible(IntPtr hWnd)
        {
            Windowinfo info = new Windowinfo();
            info.cbSize = (uint)Marshal.SizeOf(info);
            DllImportUser32.GetWindowInfo(hWnd, ref info);

            return (info.dwStyle & 0x10000000) == 0x10000000;
        }

        /// <summary>
        /// Switches the form to another view profile controller, such as when the active session
        /// changes. It detaches the Changed handler from the old controller. It then redraws only
        /// when the new controller is initialized and its current profile differs from the one on
        /// screen.
        /// </summary>
        private void UseViewProfileController(ViewProfileController controller)
        {
            Logger.Trace("UseViewProfileController controller={0}", controller);

            // Same controller: nothing to switch.
            if (controller == currentViewProfileController)
                return;

            if (currentViewProfileController != null)
                this.currentViewProfileController.Changed -= this.HandleViewProfileControllerChanged;

            this.currentViewProfileController = controller;

            // The new controller's profile is already displayed, so the menu and layout stay as
            // they are.
            if (this.currentViewProfile == this.currentViewProfileController.Current)
                return;

            // An uninitialized controller has no usable profiles yet;
            // HandleViewProfileControllerChanged can load the first one once they arrive.
            if (!this.currentViewProfileController.Initialized)
                return;

            this.RefreshViewMenu();
            // Passing false skips saving. currentViewProfileController already points at the new
            // controller, so a save here could write the displayed layout into that controller's
            // current profile.
            this.RealizeViewProfile(this.currentViewProfileController.Current,false);
            this.SetTabButtons(null);

            return;
        }

        /// <summary>
        /// Reacts to a controller's profile list changing. Before the form exists the event is
        /// ignored, and calls from other threads are replayed on the UI thread. The menu is rebuilt
        /// for any sender. A layout is loaded only for the first profile of the active controller,
        /// when nothing is displayed yet.
        /// </summary>
        private void HandleViewProfileControllerChanged(object sender, EventArgs args)
        {
            try
            {
                if (!this.Created)
                    return;

                if (this.InvokeRequired)
                {
                    this.Invoke(new EventHandler(this.HandleViewProfileControllerChanged), new object[] { sender, args });
                    return;
                }

                Logger.Debug("HandleCurrentViewProfileControllerChanged");
                this.RefreshViewMenu();

                if (sender == this.currentViewProfileController)
                {
                    if (this.currentViewProfile == null && this.currentViewProfileController.Initialized)
                    {
                        // The default saveProfile is true here, but SaveCurrentViewProfile returns
                        // at once because currentViewProfile is still null.
                        this.RealizeViewProfile(this.currentViewProfileController.Current);
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.ErrorException(ex);
            }
        }

        /// <summary>
        /// Initialisiert diese Form anhand eines Profils.
        /// </summary>
        private void RealizeViewProfile(ViewProfile viewProfile, bool saveProfile = true)
        {
            // Without a created window, Invoke and the dock panel cannot be used, so the request
            // is dropped.
            if (!this.Created)
                return;

            if (this.InvokeRequired)
            {
                // Re-enters on the UI thread with the same profile and save flag, then returns so
                // the body runs only once.
                this.Invoke(new Action<ViewProfile, bool>(this.RealizeViewProfile), new object[] { viewProfile, saveProfile });
                return;
            }

            try
            {
                Logger.Debug("FormMain.RealizeViewProfile {0}", viewProfile.Name);
                // Layout stays suspended while documents close and the new layout loads; the
                // finally block resumes it on every path, including errors.
                this.dockPanel.SuspendLayout(true);
                if (saveProfile)
                {
                    // Saving happens before currentViewProfile is replaced, so the layout on
                    // screen goes into the outgoing profile.
                    this.SaveCurrentViewProfile();
                }

                if (!viewProfile.IsTempTab)
                {
                    if (viewProfile.IsTabView)
                    {
                        // A tab view is replaced by the profile it currently shows. Unless that
                        // profile is the controller's DefaultACDServerViewProfile, it takes the
                        // name of the profile displayed so far.
                        viewProfile = viewProfile.CurrentProfile;
                        if (this.currentViewProfileController.DefaultACDServerViewProfile != viewProfile)
                        {
                            if (this.currentViewProfile != null)
                            {
                                viewProfile.Name = this.currentViewProfile.Name;
                            }
                        }
                    }
                    else
                    {
                        // A plain profile becomes the controller's current one. Temp tabs skip
                        // this block and leave the controller unchanged, which
                        // EnableViewProfileMenuItem relies on.
                        this.currentViewProfileController.Current = viewProfile;
                    }
                }

                // From here on currentViewProfile is the profile actually shown, not a tab
                // container.
                this.currentViewProfile = viewProfile;
                
                // Loading starts from an empty panel, so no window of the previous profile stays
                // open next to the loaded ones.
                this.CloseAllDocuments(this.dockPanel);

                // Both fields are set from the current form manager before the MiniView setter
                // runs, because its ShowForm call reads dockBarView as well.
                this.miniView = this.currentFormManager.MiniView;
                this.dockBarView = this.currentFormManager.DockBarView;

                MiniView = this.currentFormManager.MiniView;
                
                // Temp tabs are unwrapped to their current profile only here, and the tab buttons
                // are refreshed for any tab view.
                if (viewProfile.IsTabView)
                {
                    viewProfile = viewProfile.CurrentProfile;
                    this.SetTabButtons(null);
                }

                if (this.acdFormManager != null)
                {
                    // Both form managers get the profile's layout string, whichever one loads the
                    // panel below.
                    this.acdFormManager.SetViewProfile(viewProfile.Data);
                }
                if (this.dialerFormManager != null)
                {
                    this.dialerFormManager.SetViewProfile(viewProfile.Data);
                }
                // Uses the same shared encoding that SaveCurrentViewProfile writes with, so a
                // stored layout reads back unchanged.
                MemoryStream memoryStream = new MemoryStream(GlobalConstantValues.Encoding.GetBytes(viewProfile.Data));
                
                // The ACD manager builds the content only when the ACD controller is active;
                // otherwise the dialer manager does, if one exists. With neither, no layout is
                // loaded.
                if (this.currentViewProfileController == this.acdViewProfileController && this.acdFormManager != null)
                {
                    Logger.InfoM("Call DockPanel.LoadFromXml() for acdFormManager with profile: {0}",viewProfile.Data);
                    // The callback maps each saved persist string to a form that the ACD form
                    // manager supplies.
                    this.dockPanel.LoadFromXml(memoryStream, persistString => this.acdFormManager.GetContentFromPersistString(persistString, null, null), true);
                }
                else if (this.dialerFormManager != null)
                {
                    Logger.InfoM("Call DockPanel.LoadFromXml() for dialerFormManager with profile: {0}", viewProfile.Data);
                    this.dockPanel.LoadFromXml(memoryStream, persistString => this.dialerFormManager.GetContentFromPersistString(persistString, null, null), true);
                }

                // Icons and enabled states are updated once the new profile is in place.
                this.MarkCurrentViewProfile();
            }
            catch (Exception ex)
            {
                Logger.ErrorException(ex);
            }
            finally
            {
                Logger.Debug("FormMain DockPanel.ResumeLayout");
                // Resumes the layout suspended above and performs it.
                this.dockPanel.ResumeLayout(true, true);
            }
        }
        /// <summary>
        /// Serializes the dock panel layout to XML and stores it as the profile's Data string. For
        /// a tab view it goes into the controller's current profile, the tab container, rather than
        /// into the unwrapped profile being shown. With nothing displayed, nothing is saved. Errors
        /// are logged.
        /// </summary>
        private void SaveCurrentViewProfile()
        {
            try
            {
                if (this.currentViewProfile == null)
                    return;
                    
                Logger.Debug(Logger.GetMyFullName());

                MemoryStream stream = new MemoryStream();
                this.dockPanel.SaveAsXml(stream, GlobalConstantValues.Encoding, true);
                // SaveAsXml leaves the position at the end; without rewinding, ReadToEnd would
                // return an empty string.
                stream.Position = 0;
                if (this.currentViewProfileController.Current.IsTabView)
                {
                    this.currentViewProfileController.Current.Data = new StreamReader(stream).ReadToEnd();
                }
                else
                {
                    this.currentViewProfile.Data = new StreamReader(stream).ReadToEnd();
                }
                stream.Close();
            }
            catch (Exception ex)
            {
                Logger.ErrorException(ex);
            }
        }

        private void RefreshViewMenu()
        {
            try
            {
                if (this.InvokeRequired)
                {
                    this.Invoke(new System.Action(this.RefreshViewMenu));
                    return;
                }

                // Iterates a copy because items are removed from the live collection inside the
                // loop. Only items tagged with a ViewProfile are removed, so the fixed menu
                // entries stay.
                foreach (ToolStripItem m in new ArrayList(this.viewToolStripMenuItem.DropDownItems))
                {
                    ViewProfile viewProfile = m.Tag as ViewProfile;
                    if (viewProfile != null)
                        this.viewToolStripMenuItem.DropDownItems.Remove(m);
                }
                
                // Adds one item per profile, in the controller's order. Each click goes to
                // HandleViewProfileMenuItem_Click, and the item's look is set by
                // EnableViewProfileMenuItem.
                foreach (ViewProfile viewProfile in this.currentViewProfileController.ViewProfiles)
                {
                    ToolStripMenuItem menuItem = new ToolStripMenuItem(viewProfile.Name);
                    menuItem.Tag = viewProfile;
                    menuItem.Click += this.HandleViewProfileMenuItem_Click;
                    this.EnableViewProfileMenuItem(menuItem);
                    this.viewToolStripMenuItem.DropDownItems.Add(menuItem);
                }

                // Saving and managing profiles follow the controller: possible once its profiles
                // are there, unless the layout is frozen.
                this.safeViewToolStripMenuItem.Enabled = this.manageViewsToolStripMenuItem.Enabled =
                    this.currentViewProfileController.Initialized && !this.currentViewProfileController.Frozen;
            }
            catch (Exception exception)
            {
                Logger.ErrorException(exception);
            }
        }
        private void MarkCurrentViewProfile()
        {
            Logger.Debug(Logger.GetMyFullName());

            // Re-checks every item; entries without a profile tag are left alone by
            // EnableViewProfileMenuItem.
            foreach (ToolStripItem m in new ArrayList(this.viewToolStripMenuItem.DropDownItems))
            {
                this.EnableViewProfileMenuItem(m);
            }
        }
        /// <summary>
        /// Marks the menu item of the profile in use with the favorite icon and disables it, so it
        /// cannot be chosen again. Example: profiles A and B, temp tab T shown, controller current
        /// A. A is marked and disabled and B stays enabled, because a temp tab never becomes the
        /// controller's Current.
        /// </summary>
        private void EnableViewProfileMenuItem(ToolStripItem item)
        {
            ViewProfile viewProfile = item.Tag as ViewProfile;
            if (viewProfile == null)
                return;

            if (viewProfile == this.currentViewProfile)
            {
                item.Image = Resources.ViewFavorite;
                item.Enabled = false;
            }
            else if ((this.currentViewProfile?.IsTempTab ?? false) && viewProfile == this.currentViewProfileController.Current)
            {
                item.Image = Resources.ViewFavorite;
                item.Enabled = false;
            }
            else
            {
                item.Image = Resources.View;
                item.Enabled = true;
            }
        }

        /// <summary>
        /// Switches to the clicked profile. Clicking the profile already shown does nothing.
        /// </summary>
        private void HandleViewProfileMenuItem_Click(object sender, EventArgs args)
        {
            try
            {
                ToolStripMenuItem menuItem = sender as ToolStripMenuItem;

                Logger.TraceUserPressed(this, menuItem);

                if (menuItem != null)
                {
                    ViewProfile viewProfile = menuItem.Tag as ViewProfile;

                    if (viewProfile != null && viewProfile != this.currentViewProfile)
                    {
                        // The outgoing layout is saved here, which is why RealizeViewProfile is
                        // called with false and does not save a second time.
                        this.SaveCurrentViewProfile();
                        this.currentViewProfileController.Current = viewProfile;
                        this.RealizeViewProfile(viewProfile,false);
                        this.SetTabButtons(null);
                    }
                }
            }
            catch (Exception exception)
            {
                Logger.ErrorException(exception);
            }
        }

        private void HandleSafeViewClick(object sender, EventArgs args)
        {
            // UpdateViewProfiles saves again itself; it is passed no completion callback here.
            this.SaveCurrentViewProfile();
            this.UpdateViewProfiles(null);
        }

        private void HandleManageViewsToolStripMenuItemClick(object sender, EventArgs args)
        {
            // Opens a non-modal management window on the active controller, with the displayed
            // profile passed along.
            FormViewProfiles form = new FormViewProfiles(this.currentViewProfileController, this.currentViewProfile);
            form.Show();
        }
        /// <summary>
        /// Saves the layout and hands the profile to the controller for updating, with the callback
        /// passed through. A tab view sends the controller's current tab container, which received
        /// the saved data; otherwise the displayed profile is sent.
        /// </summary>
        private void UpdateViewProfiles(AsyncCallback handleUpdateViewProfilesHandshaked)
        {
            Logger.Debug("FormMain.UpdateViewProfiles");
            this.SaveCurrentViewProfile();
            if (this.currentViewProfileController.Current.IsTabView)
            {
                this.currentViewProfileController.UpdateViewProfiles(this.currentViewProfileController.Current, handleUpdateViewProfilesHandshaked);
            }
            else
            {
                this.currentViewProfileController.UpdateViewProfiles(this.currentViewProfile, handleUpdateViewProfilesHandshaked);
            }
        }

        /// <summary>
        /// Arms a one-shot clipboard watch: the number is dialed only when the clipboard next
        /// changes, in HandleClipboardChanged. Any earlier monitor is detached and disposed first,
        /// so only one is ever live and a repeated key press restarts the wait.
        /// </summary>
        private void AcdKeyController_DialMarkedText(object sender, EventArgs args)
        {

            try
            {
                if (this.clipboardMonitor != null)
                {
                    this.clipboardMonitor.ClipboardChanged -= this.HandleClipboardChanged;
                    this.clipboardMonitor.Dispose();
                    Logger.Debug("FormMain.AcdKeyController_DialMarkedText clipboardMonitor not null");
                }

                this.clipboardMonitor = new ClipboardMonitor();
                this.clipboardMonitor.ClipboardChanged += this.HandleClipboardChanged;

                Logger.Debug("FormMain.AcdKeyController_DialMarkedText wait for clipboard monitor...");
                this.clipboardMonitor.StartClipboard();
            }
            catch (Exception ex)
            {
                Logger.ErrorException(ex);
            }
        }

        private void HandleClipboardChanged(object sender, ClipboardChangedEventArgs args)
        {
            try
            {
                // A null monitor means the change was already handled, so later notifications are
                // ignored.
                if (this.clipboardMonitor == null)
                    return;

                // Disposing and clearing the monitor before reading makes this a single dial per
                // key press.
                this.clipboardMonitor.Dispose();
                this.clipboardMonitor = null;
                
                string clipboardText;
                // Unicode text from the data object is preferred; Clipboard.GetText is the
                // fallback when none is present.
                IDataObject dataObject = ClipboardHelper.GetDataObject(25, 100);
                if (dataObject != null && dataObject.GetDataPresent(DataFormats.UnicodeText))
                {
                    clipboardText = (string)dataObject.GetData(DataFormats.UnicodeText);
                }
                else
                {
                    clipboardText = Clipboard.GetText();
                }
                Logger.Debug("FormMain.HandleClipboardChanged text from clipboard={0}", clipboardText);

                PhoneNumber phoneNumber = new PhoneNumber(clipboardText);
                // The raw clipboard text goes into a PhoneNumber and a call is started on the ACD
                // state controller. Any exception, including from the number, is logged rather
                // than shown.
                this.AcdSession.StateController.MakeCall(new CallSetupInformation(phoneNumber, ""), true);
            }
            catch (Exception exception)
            {
                Logger.ErrorException(exception);
            }
        }

        // only for ACD
        protected override void HandleExtendedAgentStateChanged(object sender, ExtendedStateEventArgs args)
        {
            try
            {
                // The base handling runs first; then the status bar shows the simplified state and
                // the close button is re-evaluated, since the agent state can change whether
                // closing is allowed.
                base.HandleExtendedAgentStateChanged(sender,args);
                this.ShowAcdSimplifiedAgentState(this.AcdSession.GetSimplifiedAgentState());
                this.VerifyCloseButtonEnabledStatus();
            }
            catch (Exception exception)
            {
                Logger.ErrorException(exception);
            }
        }

        private void HandleAbleToLogoutChanged(object sender, EventArgs args)
        {
            // Only the close button depends on this change.
            this.VerifyCloseButtonEnabledStatus();
        }

        private void ShowAcdSimplifiedAgentState(SimplifiedAgentState state)
        {
            try
            {
                // Caption and a 23x20 glyph come from the same simplified state; on any failure
                // both are cleared so no stale state stays visible.
                barStaticItemAcdAgentState.Caption = AcdAgentStateView.GetDescription(state, true);
                barStaticItemAcdAgentState.Glyph = SimplifiedAgentStateViewHelper.GetStateImage(state, StateSymbolSize.Size23X20);
            }
            catch (Exception ex)
            {
                Logger.ErrorException(ex);
                barStaticItemAcdAgentState.Caption = string.Empty;
                barStaticItemAcdAgentState.Glyph = null;
            }
        }

        /// <summary>
        /// Schliesst alle sich aktuell im Panel befindlichen Documents.
        /// </summary>
        private void CloseAllDocuments(DockPanel panel)
        {
            Logger.Debug(Logger.GetMyFullName());

            // With SystemMdi the documents are MDI children of this form and close as forms.
            if (panel.DocumentStyle == DocumentStyle.SystemMdi)
            {
                foreach (Form frm in this.MdiChildren)
                {
                    frm.Close();
                }
            }
            else
            {
                // Walks backward because each close removes its entry from Contents. With 3
                // entries it closes index 2, then 1, then 0, and no remaining index shifts.
                for (int idx = panel.Contents.Count - 1; idx >= 0; idx--)
                {
                    if (panel.Contents[idx] == null)
                        continue;

                    IDockContent content = panel.Contents[idx];
                    content.DockHandler.Close();
                }
            }

            // Owned windows close too, except dock bar forms and already disposed ones. Each has
            // its own try block, so one failure does not stop the rest.
            foreach (Form form in this.OwnedForms)
            {
                try
                {
                    if (!form.IsDisposed)
                    {
                        if (form.GetType() != typeof(FormAcdDockBar))
                        {
                            form.Close();
                        }
                    }
                }
                catch (Exception exception)
                {
                    Logger.ErrorException(exception);
                }
            }
        }

        private void OpenMonitoringRequest(object sender, BoolEventArgs args)
        {
            AgentMonitoringControllerBase monitoringController = sender as AgentMonitoringControllerBase;
            // A true value opens the video window and false the audio window. Each is kept in its
            // own field and is only created when none is alive. Ownership by this form lets
            // CloseAllDocuments close it on a profile change.
            if (args.BoolValue)
            {
                if (this.formSupervisorInfoVideo == null || this.formSupervisorInfoVideo.IsDisposed)
                {
                    this.formSupervisorInfoVideo = new FormSupervisorInfo(monitoringController, true);
                    this.formSupervisorInfoVideo.Owner = this;
                    this.formSupervisorInfoVideo.Show();
                }
            }
            else if (this.formSupervisorInfoAudio == null || this.formSupervisorInfoAudio.IsDisposed)
            {
                this.formSupervisorInfoAudio = new FormSupervisorInfo(monitoringController, false);
                this.formSupervisorInfoAudio.Owner = this;
                this.formSupervisorInfoAudio.Show();
            }
        }

        private void InfoMessageForNewFormReceived(object sender, EventArgs args)
        {
            // Every notification opens a new, topmost message window owned by this form.
            FormAgentMessage form = new FormAgentMessage(this.currentSession.MessagesForAgent, this.agentMessageController);
            form.Owner = this;
            form.TopMost = true;
            form.Show();
        }

        private void HandleStartUpdate(object sender, EventArgs e)
        {
            Logger.TraceUserPressed(this, this.updateStartMenuItem);
            // The update check runs only after the user confirms.
            if (XtraMessageBox.Show((IWin32Window)this, Captions.Neues_Update_suchen, Captions.Manuelles_Update, MessageBoxButtons.YesNo, MessageBoxIcon.Question)==DialogResult.Yes)
            {
                // With a blending partner the blending controller checks; otherwise the current
                // session does.
                if (this.currentSession.TelephonyAgent.BlendingPartner != null)
                    this.blendingController.CheckForUpdate(null);
                else
                    this.currentSession.CheckForUpdate(null);
            }
        }

        private void HandleLogoutClick(object sender, EventArgs args)
        {
            try
            {
                Logger.TraceUserPressed(this, this.logoutToolStripMenuItem);
                // Logging out is done by closing the main form.
                this.Close();
            }
            catch (Exception ex)
            {
                Logger.ErrorException(ex);
            }
        }

        private void HandleAcdMenuItemClick(object sender, EventArgs args)
        {
            try
            {
                Logger.TraceUserPressed(this, sender as ToolStripMenuItem);

                // Picks the action by comparing the sender with each menu item; most forward to a
                // TryShow method of the ACD form manager. A sender matching no item does nothing.
                if (sender == this.toolStripMenuItemCallReason)
                    this.acdFormManager.TryShowCallReason();
                else if (sender == this.toolStripMenuItemShowAcdCallControl)
                    this.acdFormManager.TryShowCallControl();
                else if (sender == this.toolStripMenuItemShowGroupMonitor)
                    this.acdFormManager.TryShowGroupMonitor();
				else if (sender == this.toolStripMenuItemCallHistory)
					this.acdFormManager.TryShowCallHistory();
                else if (sender == this.toolStripMenuItemAgentMonitor)
                    this.acdFormManager.TryShowAgentMonitor();
                else if (sender == this.toolStripMenuItemGroupMonitorFilter)
                {
                    // Shown modally; the filter changes only when the dialog ends with OK.
                    FormGroupMonitorFilter form = new FormGroupMonitorFilter(this.acdFormManager.GroupMonitorFilter, this.AcdSession.ConfigController);
                    if (form.ShowDialog(this) == DialogResult.OK)
                    {
                        this.acdFormManager.GroupMonitorFilter = form.GetFilter();
                    }
                }
                else if (sender == this.toolStripMenuItemAcdGroupBlocking)
                    this.ShowAcdGroupBlockingSelection();
                else if (sender == this.toolStripMenuItemPhoneBook)
                    this.acdFormManager.TryShowPhoneBook();
				else if (sender == this.toolStripMenuItemAgentCallHistory)
					this.acdFormManager.TryShowAgentCallHistory();
				else if (sender == this.toolStripMenuItemCallPicking)
                    this.acdFormManager.TryShowCallPickList();
                else if (sender == this.toolStripMenuItemWorkFlow)
                    this.acdFormManager.TryShowGuidline();
                else if (sender == this.toolStripMenuItemStandingData)
                    this.acdFormManager.TryShowStandingData();
                else if (sender == this.toolStripMenuItemAcdShortCuts)
                    this.acdFormManager.TryShowHotKeyList();
                else if (sender == this.toolStripMenuItemEmailQualifying)
                    this.acdFormManager.TryShowEmailQualifying();
                else if (sender == this.toolStripMenuItemAcdAgentStatistic)
                    this.acdFormManager.TryShowAgentStatistic();
				else if (sender == this.toolStripMenuItemMessenger)
					this.acdFormManager.TryShowMessenger();
                else if (sender == this.toolStripMenuItemDataSetImport)
                    this.acdFormManager.TryShowDataSetImport();
                else if (sender == this.toolStripMenuItemQuickDialRegister)
                    this.acdFormManager.TryShowQuickDialRegister();
                else if (sender == this.toolStripMenuItemBrowser)
                    this.acdFormManager.TryShowClientWebBrowserForm("");
                else if (sender == this.toolStripMenuItemChatBrowser)
                    this.acdFormManager.TryShowClientChatBrowserForm("");
                else if (sender == this.toolStripMenuItemCallInfoText)
                    this.acdFormManager.TryShowAcdInfoTextForm();
                else if (sender == this.toolStripMenuItemTextModules)
                    this.acdFormManager.TryShowTextModulesForm();
                else if (this.toolStripMenuItemWorkitem == sender)
                    this.acdFormManager.TryShowWorkitemForm();
                else if (this.toolStripMenuItemCustomerFeedback == sender)
                    this.AcdSession.CallCustomerFeedbackLocal();
                else if (this.toolStripMenuItemVBScript == sender)
                    this.acdFormManager.TryShowVBScriptForm();
                else if (this.toolStripMenuItemCallInfo == sender)
                    this.acdFormManager.TryShowUserCallInfoForm();
            }
            catch (Exception exception)
            {
                Logger.ErrorException(exception);
            }
        }

        private void ShowAcdGroupBlockingSelection()
        {
            Logger.TraceM("Hole aktuelle Group-Block-List");

            // Asks for fresh blocking data and waits for Changed, where the selection dialog
            // opens. Detaching before attaching keeps one subscription even after repeated clicks.
            GroupBlockController blockController = this.AcdSession.GroupBlockController;
            blockController.RefreshBlockingInfo();
            blockController.Changed -= this.HandleGroupBlockControllerChanged;
            blockController.Changed += this.HandleGroupBlockControllerChanged;
        }
        private void HandleGroupBlockControllerChanged(object sender, EventArgs eventArgs)
        {
            Logger.TraceM("Group-Block-List angekommen.");

            GroupBlockController blockController = this.AcdSession.GroupBlockController;
            // Unsubscribing at once makes the dialog appear only once per request.
            blockController.Changed -= this.HandleGroupBlockControllerChanged;

            // The topmost form is running in another thread in order to avoid unauthorized Cross-Thread-Calls
            // into this thread


            var thread = new Thread(() =>
            {
                Logger.TraceM("Öffne Fenster...");
                FormAcdGroupSelection form = new FormAcdGroupSelection();
                // The dialog gets its own copy of the group list.
                form.Groups = new List<AcdGroup>(blockController.AllGroups);
                form.SelectedGroups = blockController.SelectedGroups;
                form.MinSelectedGroups = blockController.MinSelectedGroups;
                form.MaxSelectedGroups = blockController.MaxSelectedGroups;

                // ShowDialog runs its own message loop on this new thread, so the form never has
                // to be reached from the main UI thread.
                if (form.ShowDialog() == DialogResult.OK)
                {
                    // Only the group ids that changed are sent, and only after OK.
                    blockController.ChangeBlockedGroups(form.SelectedGroupIds, form.DeselectedGroupIds);
                }
            });

            // Gives the thread the application's UI culture, so the dialog's texts match the rest
            // of the client.
            thread.CurrentUICulture = AgentClientApplicationInfo.UiCulture;
            thread.Start();
        }

        private void HandleDialerMenuItemClick(object sender, EventArgs args)
        {
            try
            {
                Logger.TraceUserPressed(this, sender as ToolStripMenuItem);

                // Same sender dispatch as the ACD menu, forwarding to the dialer form manager.
                if (this.toolStripMenuItemCallPreview == sender)
                    this.dialerFormManager.TryShowCallPreviewForm();
                else if (this.toolStripMenuItemCampaignList == sender)
                    this.dialerFormManager.TryShowCampaignListForm();
                else if (this.toolStripMenuItemAgentsAppointments == sender)
                    this.dialerFormManager.TryShowAppointmentsForm();
                else if (this.toolStripMenuItemAppointmentReminder == sender)
                    this.dialerFormManager.TryShowNextAppointmentsForm();
                else if (this.toolStripMenuItemToGoSearch == sender)
                    this.dialerFormManager.TryShowToGoSearchForm();
                else if (this.toolStripMenuItemResultStatistic == sender)
                    this.dialerFormManager.TryShowDialerStatisticForm();
                else if (this.toolStripMenuItemDialerLastCalls == sender)
                    this.dialerFormManager.TryShowDialerLastCallsForm();
                else if (this.toolStripMenuItemDialerOnlineTimeStatistic == sender)
                    this.dialerFormManager.TryShowDialerOnlineTimeStatisticForm();
                else if (this.toolStripMenuItemBrowserCall == sender)
                    this.dialerFormManager.TryShowClientWebBrowserForm();
            }
            catch (Exception exception)
            {
                Logger.ErrorException(exception);
            }
        }

        /// <summary> Handles the Click event of the toolStripMenuItemRefresh. </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="args">The  <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void HandleToolStripMenuItemRefreshClick(object sender, EventArgs args)
        {
            try
            {
                // Each session present is refreshed on its own; with neither session nothing
                // happens.
                if (this.AcdSession != null)
                {
                    this.AcdSession.ConfigController.Refresh(false);
                    this.AcdSession.RefreshAgentMonitorController();
                    this.AcdSession.EmsController.Refresh();
                }
                if (this.dialerSession != null)
                {
                    this.dialerSession.ConfigController.Refresh();
                }
            }
            catch (Exception exception)
            {
                Logger.ErrorException(exception);
            }
        }

        private void HandleMiniViewClick(object sender, EventArgs args)
        {
            Logger.TraceUserPressed(this, this.miniViewToolStripMenuItem);
            // Goes through the MiniView setter, so the form layout and monitor pausing follow.
            this.MiniView = true;
        }

        private void HandleMiniViewPropChanged(object sender, EventArgs args)
        {
            this.AssumeAcdFormManagerPermissions(this.acdFormManager); // ACW-Recs kommen auch im MiniView
        }

        private void HandleDockBarViewClick()
        {
            // Setter: stores the flag in the form manager and redraws through ShowForm.
            this.DockBarView = true;
        }

        /// <summary>
        /// Weist der MiniView Property die übergebenen Werte zu
        /// und schaltet die Anzeige um.
        /// </summary>
        private bool MiniView
        {
            get
            {
                return this.miniView;
            }
            set
            {
                // Without an ACD session the setter does nothing, so the stored flag stays
                // unchanged.
                if (this.AcdSession == null)
                    return;

                // Stored in the current form manager too, which is where RealizeViewProfile reads
                // it back on the next profile load.
                this.currentFormManager.MiniView = value;

                this.miniView = value;
                // Both flags are passed, so the dock bar state is kept when switching the mini
                // view.
                this.ShowForm(this.miniView, this.dockBarView);

                // Monitors are paused while the mini view is shown and run again when it is left.
                this.AcdDataControllerPaused = this.miniView;
            }
        }
        /// <summary>
        /// Weist der MiniView Property den associierten Werte zu
        /// </summary>
        /// <param name="session">an dene der MiniView associiert ist (Acd oder Dialer)</param>
        public bool GetMiniView(AgentClient.Core.Session.Session session)
        { 
            // Reads the flag kept by that session's form manager; any other session type gives
            // false.
            if (session is AcdSession)
            {
                return this.acdFormManager.MiniView;
            }
            else if (session is DialerSession)
            {
                return this.dialerFormManager.MiniView;
            }
            return false;
        }

        /// <summary>
        /// Weist der DockBarView Property die übergebenen Werte zu
        /// und schaltet die Anzeige um.
        /// </summary>
        private bool DockBarView
        {
            get
            {
                return this.dockBarView;
            }
            set
            {
                // As with MiniView, nothing happens without an ACD session.
                if (this.AcdSession == null)
                    return;

                this.currentFormManager.DockBarView = value;

                this.dockBarView = value;
                this.ShowForm(this.miniView, this.dockBarView);
            }
        }

        /// <summary>
        /// Weist der DockBarView Property den übergebenen Werte zu
        /// </summary>
        /// <param name="session">an dene der MiniView associiert ist (Acd oder Dialer)</param>
        public bool GetDockBarView(AgentClient.Core.Session.Session session)
        {
            // Reads the flag kept by that session's form manager; any other session type gives
            // false.
            if (session is AcdSession)
            {
                return this.acdFormManager.DockBarView;
            }
            else if (session is DialerSession)
            {
                return this.dialerFormManager.DockBarView;
            }
            return false;
        }

        private bool AcdDataControllerPaused
        {
            set
            {
                // Setter only. The value is combined with miniView, so monitors stay paused in the
                // mini view. Example: miniView true and value false give pause true.
                bool pause = value || this.miniView;

                // The agent and group monitors always share the same paused state.
                this.AcdSession.AgentMonitorController.Paused = pause;
                this.AcdSession.GroupMonitorController.Paused = pause;
            }
        }
    }
}
