/*
 * Handles the main window's telephony events: at load it restores the view profile and trims the
 * skin menu, and on inbound, outbound, released and messaging-state events it raises the window
 * and shows helper forms. Menu clicks and a hidden key combination open the TAPI, audio and phone
 * settings dialogs. Permission flags from the ACD and dialer form managers decide which menu items
 * appear, and the update menu entry is re-evaluated after them. Handlers that may run off the UI
 * thread re-enter themselves through Invoke before touching controls. On close it unhooks event
 * handlers and disposes the key controller and resource monitor.
 */
using System;
using System.ComponentModel;
using System.Deployment.Application;
using System.Diagnostics;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using AgentClient.Core.ViewProfiles;
using AgentClient.CrossCutting;
using AgentClient.CrossCutting.Helper;
using AgentClient.CrossCutting.SoftphoneInterface;
using DevExpress.XtraEditors;
using WeifenLuo.WinFormsUI.Docking;
using AgentClient.Core;
using AgentClient.Core.Acd.CallControl;
using AgentClient.Core.Acd.Ums.UmsStates;
using AgentClient.Core.CustomEventArgs;
using AgentClient.Core.Enums;
using AgentClient.Core.Session;
using DevExpress.XtraBars;
using ScreenRecording;
using AgentClient.Core.Resources;
using AgentClient.CrossCutting.Logger;
using AgentClient.Core.Dialer;

namespace AgentClient.App.Forms
{
    internal partial class FormMain : Form4Com
    {
        #region EventHandler

        private void HandleFormMain_Load(object sender, EventArgs e)
        {
            // Any failure while loading is only logged, so the window still opens with whatever
            // steps finished before the exception.
            try
            {
                Logger.Debug("FormMain_Load");
                RefreshViewMenu();

                // A profile is applied only when none is active yet and the controller is ready,
                // so a profile realized earlier is not applied a second time.
                if (currentViewProfile == null && currentViewProfileController.Initialized)
                {
                    RealizeViewProfile(currentViewProfileController.Current, true);
                }

                // Sets the close button's state right away from the current session, before any
                // session event updates it.
                VerifyCloseButtonEnabledStatus();

                #region toolStripMenuItemSkin => entfernen nicht benötigter Skins

                // Walks the links from the last index down, so RemoveAt only shifts entries that
                // were already checked; with five links, removing index 3 leaves indices 0 to 2 as
                // they were.
                for (var i = skinBarSubItem.ItemLinks.Count - 1; i >= 0; i--)
                {
                    if (skinBarSubItem.ItemLinks[i].Caption.Contains("DevExpress"))
                    {
                        skinBarSubItem.ItemLinks.RemoveAt(i);
                    }
                    else if (skinBarSubItem.ItemLinks[i].Caption.Contains("Visual Studio"))
                    {
                        skinBarSubItem.ItemLinks.RemoveAt(i);
                    }
                    else if (skinBarSubItem.ItemLinks[i] is BarSubItemLink)
                    {
                        var link = skinBarSubItem.ItemLinks[i] as BarSubItemLink;
                        for (var j = link.Item.ItemLinks.Count - 1; j >= 0; j--)
                        {
                            if (link.Item.ItemLinks[j].Caption.Contains("Office 2007"))
                            {
                                link.Item.ItemLinks.RemoveAt(j);
                            }
                            else if (link.Item.ItemLinks[j].Caption.Contains("AgentClient"))
                            {
                                link.Item.ItemLinks[j].Caption = "Professional Client";
                                // UserCaption is set as well as Caption so that both show the new
                                // text.
                                link.Item.ItemLinks[j].UserCaption = "Professional Client";
                            }
                        }
                    }
                }

                #endregion
            }
            catch (Exception ex)
            {
                Logger.ErrorException(ex);
            }
        }

        private void HandleFormMain_KeyDown(object sender, KeyEventArgs args)
        {
            try
            {
                // The comparison is exact, so the shortcuts below fire only when Shift, Control
                // and Alt are all held and no other modifier is.
                var key = args.Modifiers;
                if (key != (Keys.Shift | Keys.Control | Keys.Alt))
                    return;

                switch (args.KeyCode)
                {
                    case Keys.R:
                        // Restores the window and moves it to the screen origin, which brings back
                        // a window that has ended up out of view.
                        Logger.Trace("HandleFormMain_KeyDown reset position (handle={0})", Handle);
                        WindowState = FormWindowState.Normal;
                        Top = 0;
                        Left = 0;
                        break;
                    case Keys.I:
                        // Snom-Optionen anzeigen
                        var snomForm = new FormSnomSettings(this.tapi.SnomInfo);
                        // The dialog works on the current phone settings; nothing changes unless
                        // the user confirms with OK.
                        var snomResult = snomForm.ShowDialog();
                        if (snomResult == DialogResult.OK)
                        {
                            // After the new settings are stored and saved, the TAPI line is reset
                            // and, for an ACD session, the TAPI observer is built again on the
                            // session's state controller, so the line runs with the new values.
                            tapi.SnomInfo = snomForm.SnomInfo;
                            SaveSnomSettings();
                            this.currentSession.ResetTapiLine();
                            if (this.currentSession is AcdSession ses)
                                ses.InitTapiObserver(ses.StateController);
                        }
                        break;
                }
            }

            catch (Exception ex)
            {
                Logger.ErrorException(ex);
            }
        }

        protected override void MakeDtmfSignal(DualToneMultiFrequencyTones tone)
        {
            // Sends the DTMF tone through the softphone controller; nothing else in this form
            // plays it.
            softphoneController.StartDtmfSignal(tone);
        }

        /// <summary>
        /// HandleFormMain closed  => zumal Dispose für alle Fenster ausgeführt wird
        /// </summary>
        private void HandleFormMain_Closed(object sender, EventArgs args)
        {
            // Guards against running the cleanup on a form that is already disposed.
            if (IsDisposed) return;

            Logger.Trace("HandleFormMain_Closed (handle={0})", Handle);

            // Unsubscribing runs in one try block; an exception is logged and the remaining steps
            // after the block still run.
            try
            {
                DeregisterEventHandler();

                if (AcdSession != null)
                {
                    if (acdKeyController != null)
                    {
                        acdKeyController.DialMarkedText -= AcdKeyController_DialMarkedText;
                        acdKeyController.PopUpClient -= HandlePopUpClient;
                        acdKeyController.ShowCallList -= OnAcdKeyControllerOnShowCallList;
                        acdKeyController.ShowPhonebook -= OnAcdKeyControllerOnShowPhonebook;
                        acdKeyController.ShowPickList -= OnAcdKeyControllerOnShowPickList;
                        acdKeyController.ShowRedialList -= OnAcdKeyControllerOnShowCallList;
                        acdKeyController.ShowKeyOverview -= OnAcdKeyControllerOnShowKeyOverview;
                        acdKeyController.MiniMaxiViewSwitch -= HandleMiniMaxiViewSwitch;
                        // The form's own KeyDown hookup for the key controller is removed together
                        // with the controller's events, just before the controller is disposed.
                        KeyDown -= HandleKeyDown;

                        acdKeyController.Dispose();
                    }
                }
                if (DialerNewCallController != null)
                {
                    DialerNewCallController.NewCallAnnounced -= HandleDialerNewCallAnnounced;
                }

                if (acdFormManager != null)
                {
                    acdFormManager.PropertyChanged -= HandleMiniViewPropChanged;
                    acdFormManager.ForceShowMiniView -= HandleMiniViewClick;
                    // The manager reference is dropped after its events are detached, so later
                    // handlers on this form find it null.
                    acdFormManager = null;
                }

                if (blendingController != null)
                {
                    blendingController.ClientInitDataRequired -= HandleClientInitDataRequired;
                    blendingController.BlendingPartnerNotAvailable -= HandleBlendingPartnerNotAvailable;
                    blendingController.BlendingPartnerLoginDenied -= HandleBlendingPartnerLoginDenied;
                    blendingController.ServiceSwitched -= HandleServiceSwitched;
                    blendingController.BlendingPartnerReadyForService -= HandleBlendingPartnerReadyForService;
                }

                if (searchToGo4AcdForm != null)
                {
                    searchToGo4AcdForm.Closing -= HandleSearchToGo4AcdForm_Closing;
                }
            }
            catch (Exception ex)
            {
                Logger.ErrorException(ex);
            }

            // The resource monitor is disposed outside the try block, so this happens even when
            // unhooking above threw.
            if (resourcesMonitor != null)
            {
                resourcesMonitor.Dispose();
                resourcesMonitor = null;
            }

            // The form's own lifecycle handlers are detached last, so none of them run again for
            // this instance.
            Closed -= HandleFormMain_Closed;
            Closing -= HandleFormMain_Closing;
            Load -= HandleFormMain_Load;
        }

        private void HandleAcdAgent_OutboundCall(object sender, CallHandlerEventArgs args)
        {
            // Opens the guideline form only when the call has guideline information; the form
            // manager call is named to skip it when a guideline form already exists.
            if (args.Call.AvailableGuidlineInfos.Count > 0)
            {
                acdFormManager.TryShowIfNotExistGuidline();
            }
        }

        private void HandleAcdAgent_InboundCall(object sender, CallHandlerEventArgs args)
        {
            try
            {
                var call = args.Call;

                // A dialer callback arriving as an inbound ACD call opens the search form for that
                // call's service and caller numbers.
                if (args.Call.IsDialerCallBack)
                {
                    Logger.Debug("FormMain.HandleAcdAgent_InboundCall {0}", call.CallInformation.ServicePhonenumber);
                    ShowSearchToGoForm(call);
                }

                // The guideline check runs for every inbound call, callback or not.
                if (args.Call.AvailableGuidlineInfos.Count > 0)
                {
                    acdFormManager.TryShowIfNotExistGuidline();
                }
            }
            catch (Exception ex)
            {
                Logger.ErrorException(ex);
            }
        }

        public void InvokeHandleUmsStateChanged(object sender, StateChangeEventArgs<UnifiedMessagingServiceState> args)
        {
            // Public entry point that forwards to the protected handler, so code outside this
            // class can raise the same reaction.
            HandleUmsStateChanged(sender, args);
        }

        protected override void HandleUmsStateChanged(object sender, StateChangeEventArgs<UnifiedMessagingServiceState> args)
        {
            // wenn der MA bereit zur Annahme von UMS-Anrufen ist und ein offener UMS-Anruf zugestellt wird 
            // und einen anstehenden Anruf ( AcdSession.CallController.CurrentCall == null ),
            // dann wird das ClientWindow in den Vordergrund gehoben
            if (args.NewState.UmsStateValue == UmsStateValues.Connected &&
                (!(AcdSession != null && AcdSession.CallController != null)  || AcdSession.CallController.CurrentCall == null ))
            {
                if (ActivateOnUms)
                {
                    PopUp();
                }
            }
        }

        public void InvokeHandleInboundCall(object sender, CallHandlerEventArgs args)
        {
            // Public entry point that forwards to the protected inbound call handler.
            HandleInboundCall(sender, args);
        }

        /// <summary>
        /// neuer Anruf => ClientWindow in den Vordergrund falls ActivateOnCall = true
        /// </summary>
        protected override void HandleInboundCall(object sender, CallHandlerEventArgs args)
        {
            // With ActivateOnCall off, the method returns here, so the softphone registration
            // check below is also skipped.
            if (!ActivateOnCall) return;
            PopUp();
            ChangeTabTo(ViewEventTypes.call);
            // The warning appears only when a softphone exists but is not registered and the agent
            // number contains an '@'.
            if (this.softphoneController != null && this.softphoneController.Softphone != null && !this.softphoneController.IsRegistered)
            {
                if (this.currentSession.Agent.CurrentAgentNumber.Number.Contains("@"))
                {
                    // The message box is shown on its own thread with the application's UI
                    // culture, so the handler returns without waiting for the user to close it.
                    var th = new Thread(() => XtraMessageBox.Show(Captions.CallAbortNoSipRegistration, Captions.Fehler, MessageBoxButtons.OK, MessageBoxIcon.Error));
                    th.CurrentUICulture = AgentClientApplicationInfo.UiCulture;
                    th.Start();
                }
            }
        }

        /// <summary>
        /// HandleCallReleased 
        /// </summary>
        protected override void HandleCallReleased(object sender, CallHandlerEventArgs args)
        {
            // Base handling runs first; the steps below add this form's follow-up work on top of
            // it.
            base.HandleCallReleased(sender, args);

            //stornierte Anrufe => kennen ohne erfolgte Anzeige keinen Gespraechsbeginn und werden in der Ablage nicht angezeigt
            acdFormManager.TryRefreshAgentCallHistory();

            //wenn Dialer-Rückruf wird SearchToGoForm geschlossen
            if (searchToGo4AcdForm != null && !searchToGo4AcdForm.IsDisposed)
            {
                // The search form is hidden rather than closed, so ShowSearchToGoForm can reuse
                // the same instance for the next callback.
                searchToGo4AcdForm.Visible = false;
            }
        }

        private void HandleAcdAgent_ExecScript(object sender, WorkflowExtensionScriptArgs args)
        {
            // Called from a non-UI thread, the handler re-enters itself through Invoke and so
            // starts the script on the UI thread.
            if (InvokeRequired)
            {
                Invoke(new StandardAction<WorkflowExtensionScriptArgs>(HandleAcdAgent_ExecScript),
                       sender, args);
            }
            else
            {
                acdFormManager.StartScript(args.Code);
            }
        }

        private void HandleAcdFormManager_SearchToGoFormRequired(object sender, EventArgs args)
        {
            try
            {
                // Uses the call controller's current call; an exception here, for example when no
                // call exists, is only logged.
                ShowSearchToGoForm(AcdSession.CallController.CurrentCall);
            }
            catch (Exception ex)
            {
                Logger.ErrorException(ex);
            }
        }

        private void ShowSearchToGoForm(Call call)
        {
            // Without a dialer session there is no call controller for the search form, so only a
            // warning is logged.
            if (dialerSession != null)
            {
                // The form is built lazily and rebuilt only when none exists or the old one was
                // disposed; a hidden form is kept and reused.
                if (searchToGo4AcdForm == null || searchToGo4AcdForm.IsDisposed)
                {
                    searchToGo4AcdForm = new FormToGoSearch(dialerSession.NewCallController, Service.ComputerTelephonyIntegration);

                    var savedSettings = AcdSession.ClientCache.Get<WindowSetting>("FormToGoSearch");
                    // Saved size and position are applied only when that rectangle is on a screen;
                    // otherwise the form keeps its default placement and this is logged.
                    if (FormHelper.IsFormOnScreen(new Rectangle(savedSettings.Location, savedSettings.Size)))
                    {
                        savedSettings.ApplySettings(searchToGo4AcdForm);
                    }
                    else
                    {
                        Logger.InfoM("Form moved from offscreen to primary screen: FormToGoSearch");
                    }

                    searchToGo4AcdForm.Closing += HandleSearchToGo4AcdForm_Closing;
                }

                // Clearing before setting the numbers keeps results of a previous call out of the
                // new search.
                searchToGo4AcdForm.Clear();

                searchToGo4AcdForm.AcdEntranceNumber = call.CallInformation.ServicePhonenumber;
                searchToGo4AcdForm.PhoneNumber = call.CallPartyInformation.Phonenumber;

                searchToGo4AcdForm.Owner = this;
                searchToGo4AcdForm.Show();

                // The search starts only after the form has its numbers, its owner and is shown.
                searchToGo4AcdForm.SearchToGo(false, false);
            }
            else
            {
                Logger.Warn("FormMain.ShowSearchToGoForm dialerAgent is null!");
            }
        }

        private void HandleSearchToGo4AcdForm_Closing(object sender, CancelEventArgs args)
        {
            try
            {
                // Saves the window's position and size under the same cache key that
                // ShowSearchToGoForm reads back.
                AcdSession.ClientCache.Save("FormToGoSearch", new WindowSetting(searchToGo4AcdForm));
            }
            catch (Exception ex)
            {
                Logger.ErrorException(ex);
            }
        }

        private void HandleAutoClipBoardToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Logger.TraceUserPressed(this, menuItemAutoClipBoard);

            // Without an ACD session the click only gets logged and the check mark stays as it is.
            if (AcdSession == null) return;

            menuItemAutoClipBoard.Checked = !menuItemAutoClipBoard.Checked;
            // The DisableClipBoard setting follows the item's new check mark; checking it sets
            // DisableClipBoard to true.
            DisableClipBoard = menuItemAutoClipBoard.Checked;
        }

        private void HandleAudioSettingsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Logger.TraceUserPressed(this, menuItemAudioSettings);

            // The check uses the acdSession field, while the softphone branch reads user data
            // through the AcdSession property.
            if (acdSession == null) return;
            // With a softphone given under the licence, its settings open as a non-modal window.
            // Otherwise the plain audio settings open as a modal dialog.
            if (softphoneController != null && softphoneController.Available && softphoneController.Softphone != null)
            {
                // The settings window receives the user data, the selectable break reasons and the
                // session's ringtone player.
                SoftphoneUserData userData = CollectUserDataForAcdSoftphone(AcdSession);

                var form = new FormSoftphoneSettings(softphoneController.Softphone, true,
                    acdSession.ConfigController.SelectAbleBreakReasons,
                    userData, acdSession.GetRingtonePlayer());
                form.Show();
            }
            else
            {
                var formAudioSettings = new FormAudioSettings(acdSession.GetRingtonePlayer(), true);
                formAudioSettings.ShowDialog();
            }
        }

        private void HandleDisableTapiToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Logger.TraceUserPressed(this, disableTapiToolStripMenuItem);

            // Without an ACD session the click does nothing beyond logging.
            if (AcdSession == null) return;

            disableTapiToolStripMenuItem.Checked = !disableTapiToolStripMenuItem.Checked;
            // The session's DisableTapi follows the new check mark, so checking the item turns
            // TAPI off.
            AcdSession.DisableTapi = disableTapiToolStripMenuItem.Checked;
        }

        private void HandleResetTapiLineClick(object sender, EventArgs args)
        {
            Logger.TraceUserPressed(this, resetTapiLineToolStripMenuItem);

            if (AcdSession != null)
            {
                // Only an ACD session has its line reset from this menu item.
                AcdSession.ResetTapiLine();
            }
        }

        private void HandleAgent_TapiLineChanged(object sender, TapiLineEventArgs args)
        {
            // Updates the TAPI menu state first, then shows the current line in the status strip.
            CheckAcdAgentTapiLine();
            RefreshStatusStrip(CurrentTapiLine);
        }

        private void HandleTapiControllerActiveChanged(object sender, BoolEventArgs args)
        {
            try
            {
                if (InvokeRequired)
                {
                    // Events from the TAPI controller can arrive off the UI thread, so the handler
                    // re-enters itself through Invoke and returns.
                    Logger.Debug("{0} InvokeRequired", Logger.GetMyFullName(null));
                    Invoke(new StandardAction<BoolEventArgs>(HandleTapiControllerActiveChanged), sender, args);
                    return;
                }

                if (args.BoolValue)
                {
                    // An active controller gets the status label caption; an inactive one hides
                    // the label.
                    toolStripStatusLabelTapiController.Caption = Captions.Tapi_Controller;
                }
                else
                {
                    toolStripStatusLabelTapiController.Visibility = BarItemVisibility.Never;
                }
            }
            catch (Exception ex)
            {
                Logger.ErrorException(ex);
            }
        }

        private void HandleTapiConfigToolStripMenuItemClick(object sender, EventArgs args)
        {
            try
            {
                // Errors while opening the dialog are logged and do not reach the menu.
                Logger.TraceUserPressed(this, tapiConfigToolStripMenuItem);

                ShowTapiConfiguration();
            }
            catch (Exception ex)
            {
                Logger.ErrorException(ex);
            }
        }

        private void ShowTapiConfiguration()
        {
            // The dialog is filled from the current session before it opens, so it shows the
            // values now in effect.
            FormTapiSettings form = new FormTapiSettings(tapi);
            form.AutomaticTapiLineSelection = currentSession.AutomaticTapiLineSelection;
            form.PermanentLineId = currentSession.PermanentLineId;
            form.DisableTapi = currentSession.DisableTapi;
            form.InternalPhoneNumberLength = currentSession.InternalPhoneNumberLength;
            // Changing the disable-TAPI flag is allowed only in CTI mode and only for a TAPI
            // agent.
            form.AllowChangeDisableTapiValue = currentSession.OperatingMode == Service.ComputerTelephonyIntegration && currentSession.IsTapiAgent;
            // Changing settings is allowed in VoIP mode, or in other modes when the ACD form
            // manager permits it.
            form.ChangeTapiSettingsPermitted = currentSession.OperatingMode == Service.VoiceOverIp || (acdFormManager != null && acdFormManager.ChangeTapiSettingsPermitted);
            DialogResult result = form.ShowDialog(this);

            // Cancel or any other result leaves every session value as it was.
            if (result != DialogResult.OK) return;

            currentSession.AutomaticTapiLineSelection = form.AutomaticTapiLineSelection;
            currentSession.PermanentLineId = form.PermanentLineId;
            currentSession.InternalPhoneNumberLength = form.InternalPhoneNumberLength;

            // The disable-TAPI flag is written back only for an ACD session, through this form's
            // DisableTapi property; the three values above are written for any session.
            if (currentSession is AcdSession)
            {
                DisableTapi = form.DisableTapi;
            }
        }

        private void CheckAcdAgentTapiLine()
        {
            // The TAPI menu is usable as soon as either an ACD or a dialer session exists.
            tapiToolStripMenuItem.Enabled = AcdSession != null || dialerSession != null ;
        }

        private void SetAgentSnomLine()
        {
            if (dialerSession != null)
            {
                // The phone line is set only through a dialer session; without one this does
                // nothing.
                dialerSession.SetSnomLine();
            }
        }

        private void VerifyCloseButtonEnabledStatus()
        {
            try
            {
                // Called from a non-UI thread, the method re-enters itself through Invoke and
                // returns.
                if (InvokeRequired)
                {
                    Invoke(new Action(VerifyCloseButtonEnabledStatus));
                    return;
                }

                // Without a session the window may close; otherwise the session decides.
                AbleToClose = currentSession == null || currentSession.AbleToExitClient;
            }
            catch (Exception ex)
            {
                Logger.ErrorException(ex);
            }
        }

        private bool AbleToClose
        {
            get
            {
                // Closing needs both the window's own flag and the softphone controller's consent.
                var abletoSoftphoneclose = softphoneController?.AbleToCloseClient ?? false;
                return ableToClose & abletoSoftphoneclose;
            }
            set
            {
                // Returns when the value is unchanged, so the close button is updated only on a
                // real change.
                if (ableToClose == value) return;

                ableToClose = value;
                FormHelper.EnableCloseButton(this, ableToClose);
            }
        }

        private void AssumeDialerFormManagerPermissions(DialerFormManager formManager)
        {
            // Each item takes its enabled and visible state from the same flag, so a forbidden
            // item is hidden, not just greyed out.
            toolStripMenuItemCampaignList.Enabled = formManager.CampaignListFormPermitted;
            toolStripMenuItemCampaignList.Visible = formManager.CampaignListFormPermitted;

            toolStripMenuItemCallPreview.Enabled = formManager.CallPreviewFormPermitted;
            toolStripMenuItemCallPreview.Visible = formManager.CallPreviewFormPermitted;

            toolStripMenuItemAgentsAppointments.Enabled = formManager.AgentsAppointmentsFormPermitted;
            toolStripMenuItemAgentsAppointments.Visible = formManager.AgentsAppointmentsFormPermitted;

            toolStripMenuItemAppointmentReminder.Enabled = formManager.AppointmentReminderFormPermitted;
            toolStripMenuItemAppointmentReminder.Visible = formManager.AppointmentReminderFormPermitted;

            toolStripMenuItemToGoSearch.Enabled = formManager.ToGoSearchFormPermitted;
            toolStripMenuItemToGoSearch.Visible = formManager.ToGoSearchFormPermitted;

            toolStripMenuItemResultStatistic.Enabled = formManager.DialerStatisticFormPermitted;
            toolStripMenuItemResultStatistic.Visible = formManager.DialerStatisticFormPermitted;

            toolStripMenuItemDialerLastCalls.Enabled = formManager.DialerLastCallsFormPermitted;
            toolStripMenuItemDialerLastCalls.Visible = formManager.DialerLastCallsFormPermitted;

            toolStripMenuItemDialerOnlineTimeStatistic.Enabled = formManager.DialerOnlineTimeStatisticFormPermitted;
            toolStripMenuItemDialerOnlineTimeStatistic.Visible = formManager.DialerOnlineTimeStatisticFormPermitted;

            toolStripMenuItemBrowserCall.Enabled = formManager.DialerBrowserCallFormPermitted;
            toolStripMenuItemBrowserCall.Visible = formManager.DialerBrowserCallFormPermitted;

            // After the permissions, the update entry and tool strip visibility are re-evaluated,
            // because which items are visible may have changed.
            SetForUpdate();
            EnsureToolStripVisibility();
        }

        private void AssumeAcdFormManagerPermissions(AcdFormManager formManager)
        {

            // A null manager leaves every item as it was, and the update and tool strip steps are
            // skipped as well.
            if (formManager == null)
                return;

            toolStripMenuItemShowAcdCallControl.Enabled = formManager.CallControlFormPermitted;
            toolStripMenuItemShowAcdCallControl.Visible = formManager.CallControlFormPermitted;

            toolStripMenuItemCallReason.Enabled = formManager.CallReasonFormPermitted;
            toolStripMenuItemCallReason.Visible = formManager.CallReasonFormPermitted;

            toolStripMenuItemAcdAgentStatistic.Enabled = formManager.AgentStatisticFormPermitted;
            toolStripMenuItemAcdAgentStatistic.Visible = formManager.AgentStatisticFormPermitted;

            toolStripMenuItemGroupMonitor.Enabled = formManager.GroupMonitorFormPermitted;
            toolStripMenuItemGroupMonitor.Visible = formManager.GroupMonitorFormPermitted;

            toolStripMenuItemAgentMonitor.Enabled = formManager.AgentMonitorFormPermitted;
            toolStripMenuItemAgentMonitor.Visible = formManager.AgentMonitorFormPermitted;

            toolStripMenuItemCallHistory.Enabled = formManager.CallHistoryFormPermitted;
            toolStripMenuItemCallHistory.Visible = formManager.CallHistoryFormPermitted;

            toolStripMenuItemPhoneBook.Enabled = formManager.PhoneBookFormPermitted;
            toolStripMenuItemPhoneBook.Visible = formManager.PhoneBookFormPermitted;

            toolStripMenuItemAgentCallHistory.Enabled = formManager.AgentCallHistoryFormPermitted;
            toolStripMenuItemAgentCallHistory.Visible = formManager.AgentCallHistoryFormPermitted;

            toolStripMenuItemCallPicking.Enabled = formManager.CallPickListFormPermitted;
            toolStripMenuItemCallPicking.Visible = formManager.CallPickListFormPermitted;

            toolStripMenuItemEmailQualifying.Enabled = formManager.EmailQualifyingFormPermitted;
            toolStripMenuItemEmailQualifying.Visible = formManager.EmailQualifyingFormPermitted;

            toolStripMenuItemAcdShortCuts.Enabled = formManager.HotKeyListFormPermitted;
            toolStripMenuItemAcdShortCuts.Visible = formManager.HotKeyListFormPermitted;

            toolStripMenuItemStandingData.Enabled = formManager.StandingDataFormPermitted;
            toolStripMenuItemStandingData.Visible = formManager.StandingDataFormPermitted;

            toolStripMenuItemWorkFlow.Enabled = formManager.GuidelineFormPermitted;
            toolStripMenuItemWorkFlow.Visible = formManager.GuidelineFormPermitted;

            toolStripMenuItemMessenger.Enabled = formManager.MessengerFormPermitted;
            toolStripMenuItemMessenger.Visible = formManager.MessengerFormPermitted;

            toolStripMenuItemDataSetImport.Enabled = formManager.DataSetImportPermitted;
            toolStripMenuItemDataSetImport.Visible = formManager.DataSetImportPermitted;

            toolStripMenuItemAcdGroupBlocking.Enabled = formManager.AcdGroupSelectionFormPermitted;
            toolStripMenuItemAcdGroupBlocking.Visible = formManager.AcdGroupSelectionFormPermitted;

            toolStripMenuItemQuickDialRegister.Enabled = formManager.QuickDialRegisterFormPermitted;
            toolStripMenuItemQuickDialRegister.Visible = formManager.QuickDialRegisterFormPermitted;

            toolStripMenuItemBrowser.Enabled = formManager.ClientWebBrowserFormPermitted;
            toolStripMenuItemBrowser.Visible = formManager.ClientWebBrowserFormPermitted;

            toolStripMenuItemChatBrowser.Enabled = formManager.ClientChatBrowserFormPermitted;
            toolStripMenuItemChatBrowser.Visible = formManager.ClientChatBrowserFormPermitted;

            toolStripMenuItemCallInfoText.Enabled = formManager.AcdInfoTextPermitted;
            toolStripMenuItemCallInfoText.Visible = formManager.AcdInfoTextPermitted;

            toolStripMenuItemTextModules.Enabled = formManager.TextModulesFormPermitted;
            toolStripMenuItemTextModules.Visible = formManager.TextModulesFormPermitted;

            toolStripMenuItemWorkitem.Enabled = formManager.WorkitemFormPermitted;
            toolStripMenuItemWorkitem.Visible = formManager.WorkitemFormPermitted;

            toolStripMenuItemCustomerFeedback.Enabled = formManager.CustomerFeedbackPermitted;
            toolStripMenuItemCustomerFeedback.Visible = formManager.CustomerFeedbackPermitted;

            // The auto-answer flags set check marks only; these items stay visible and enabled
            // whatever the flags are.
            menuItemAutoCallAnswerInbound.Checked = formManager.AutoCallAnswerInbound;
            menuItemAutoCallAnswerOutbound.Checked = formManager.AutoCallAnswerOutbound;

                
            toolStripMenuItemVBScript.Enabled = formManager.VBScriptPermitted;
            toolStripMenuItemVBScript.Visible = formManager.VBScriptPermitted;

            toolStripMenuItemCallInfo.Enabled = formManager.EnableCallInfo;
            toolStripMenuItemCallInfo.Visible = formManager.EnableCallInfo;

            // The update entry and tool strip visibility are re-evaluated after the permissions,
            // as in the dialer variant.
            SetForUpdate();
            EnsureToolStripVisibility();
        }
        private void SetForUpdate()
        {

            var isUpdateAble = false;
            // The update entry is offered only for a network-deployed application; otherwise it
            // stays hidden and disabled.
            if (ApplicationDeployment.IsNetworkDeployed)
            {
                if (blendingController != null && currentSession.BlendingPartnerAvailable)
                {
                    // With a blending partner available, the blending controller decides whether
                    // an update may start; otherwise the session does.
                    isUpdateAble = blendingController.AbleToUpdate;
                }
                else if (currentSession != null && !currentSession.BlendingPartnerAvailable)
                {
                    isUpdateAble = currentSession.AbleToUpdate;
                }
            }            
            // The entry is enabled and shown together, so an unavailable update leaves no menu
            // item behind.
            updateStartMenuItem.Enabled = isUpdateAble;
            updateStartMenuItem.Visible = isUpdateAble;
        }
        private void HandleDockPanel_ContentRemoved(object sender, DockContentEventArgs args)
        {
            // The main window closes only when no ACD or dialer session exists and the last
            // document has been removed from the dock panel.
            if (AcdSession == null && dialerSession == null &&
                dockPanel.DocumentsCount == 0)
            {
                Logger.Trace("FormMain.OnDockPanel_ContentRemoved --> Close");
                Close();
            }
        }

        /// <summary>
        /// Anrufer hat aufgelegt
        /// </summary>
        private void HandleCallerHangUp(object sender, EventArgs args)
        {
            // Reports the hang-up to the agent as a warning message box.
            ShowMessageBox(Captions.CallerHangUp, Captions.Fehler, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        #endregion EventHandler
    }
}
