/*
 * Handles the call-control form's toolbar, popup and editor events: most click handlers log the
 * press and forward the action to the state controller, catching and logging any exception so it
 * does not leave the UI event. Several handlers first pass the pressed item to BlockButton and
 * drop the click when it returns false. The agent-number editor is cleaned on each change and the
 * login button's state is recomputed; the login click copies the cleaned number into the agent
 * info before logging in. Popups for contact reasons and manual URL calls are rebuilt from the
 * configuration and client browser controllers. The voice-recording buttons are re-evaluated on
 * the UI thread.
 */
using AgentClient.App.Controls;
using AgentClient.App.Properties;
using AgentClient.Core;
using AgentClient.Core.Acd;
using AgentClient.Core.Acd.CallControl;
using AgentClient.Core.Acd.ConfigData;
using AgentClient.Core.Common;
using AgentClient.Core.Common.ShellExecute;
using AgentClient.Core.CustomEventArgs;
using AgentClient.Core.Resources;
using AgentClient.Core.Session;
using AgentClient.Core.Ums;
using AgentClient.Core.Ums.UmsChannels;
using AgentClient.Core.VoiceRecording;
using AgentClient.CrossCutting.Logger;
using DevExpress.XtraBars;
using DevExpress.XtraEditors.Controls;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
namespace AgentClient.App.Forms
{
    using Resources = AgentClient.App.Properties.Resources;

    internal partial class FormCallControl : DockingDockContent
    {
        // --------------- EventHandler ---------------

        #region Event Handler

        private void OnMessengerClick(object sender, EventArgs args)
        {
            // Does nothing when no form manager is set; unlike OnMiniViewClick, the missing
            // manager is not logged.
            acdFormManager?.TryShowMessenger();
        }

        private void OnMiniViewClick(object sender, EventArgs args)
        {
            if (acdFormManager != null)
            {
                acdFormManager.ShowMiniView();
            }
            else
            {
                Logger.WarnM("acdFormManager ist null!");
            }
        }

        private void HandleButtonFollowUpClick(object sender, ItemClickEventArgs e)
        {
            Logger.TraceUserPressed(this, e.Item as BarButtonItem);
            // Same path the dock bar uses through the internal ShowFollowUpPlanner, so the toolbar
            // and the dock bar behave alike.
            ShowFollowUpPlanner();
        }

        /// <summary>Opens the planner for the current item and sends the follow-up saved there (also for the dock bar).</summary>
        internal void ShowFollowUpPlanner()
        {
            var followUpData = new FollowUpData();
            // A new planner is created on each call and kept in the field, so
            // emsController_ReleaseMessage can close the one that is open.
            followUpPlanner = new FormFollowUpPlanner(acdSession);
            // Modal: execution waits here until the planner is closed, by the user or by
            // emsController_ReleaseMessage.
            followUpPlanner.ShowDialog();
            // Only a Yes result sends anything; any other way of closing the dialog discards the
            // input.
            if (followUpPlanner.DialogResult == DialogResult.Yes)
            {
                var note = followUpPlanner.GetNote();
                // An empty note is not added, but the follow-up is still sent; date, group and
                // agent are sent whether or not a note was entered.
                if (!string.IsNullOrEmpty(note))
                {
                    emsController.AddNoteToTransaction(note);
                }
                followUpData.Until = followUpPlanner.GetSelectedDate();
                followUpData.DestinationGroup = followUpPlanner.GetSelectedGroup();
                followUpData.PrefAgent = followUpPlanner.GetSelectedAgent();
                stateController.SendFollowUp(followUpData);
            }
        }

        private void HandleButtonDeferChatClick(object sender, ItemClickEventArgs e)
        {
            Logger.TraceUserPressed(this, e.Item as BarButtonItem);
            acdSession.EmsController.SendDeferChatRequest(null);
        }

        private void emsController_ReleaseMessage(object sender, UmsInboundHandlerEventArgs e)
        {
            // Closing the open planner ends its ShowDialog call in ShowFollowUpPlanner. After
            // that, only a Yes result leads to a follow-up being sent.
            followUpPlanner?.Close();
        }

        private void ValidateVoiceRecording()
        {
            // Can be called from non-UI threads; it re-enters itself on the UI thread, because it
            // changes button state and fields that the toolbar reads.
            if (InvokeRequired)
            {
                Invoke(new Action(ValidateVoiceRecording));
            }
            else
            {
                // Case 1: no controllers, or neither start/stop rights nor autorecording
                // visibility. All recording controls are hidden or disabled.
                if (stateController == null || voiceRecordingController == null || (!stateController.AbleToStartStopRecording && !stateController.AbleToSeeAutorecording))
                {
                    startRecordingVisible = false;
                    stopRecordingVisible = false;
                    toolStripButtonStartMultiRecording.Enabled = false;
                }
                else if (stateController.AbleToUseMultiRecording || stateController.AbleToSeeAutorecording || voiceRecordingController.FreeTxtInputForRecordingSubject > 0)
                {
                    startRecordingVisible = false;
                    stopRecordingVisible = false;
                    // The glyph reflects running recordings. A VisibleActiveRecordingCount of 0
                    // shows aufnahme_bereit_Size18, and any higher count, such as 2, shows
                    // aufnahme_an_Size18.
                    toolStripButtonStartMultiRecording.Glyph = voiceRecordingController.VisibleActiveRecordingCount == 0 ? Resources.aufnahme_bereit_Size18 : Resources.aufnahme_an_Size18;
                    toolStripButtonStartMultiRecording.LargeGlyph = toolStripButtonStartMultiRecording.Glyph;
                    toolStripButtonStartMultiRecording.Enabled = true;
                }
                else
                {
                    // Case 3: the separate start and stop buttons follow the controller's current
                    // permissions, and the multi-recording button stays disabled.
                    startRecordingVisible = stateController.AbleToStartRecording;
                    stopRecordingVisible = stateController.AbleToStopRecording;
                    toolStripButtonStartMultiRecording.Enabled = false;
                }
                // Queued blink jobs are drained on every evaluation, whichever case applied. Each
                // one raises the stop-blink path, and the queue is then emptied so no job is
                // handled twice.
                foreach (VoiceRecordingThemeBlinkEventArgs args in voiceRecordingJobs)
                {
                    HandleVoiceRecordingThemeStopBlinkEvent(this, args);
                }
                voiceRecordingJobs.Clear();
            }
        }

        private void HandleVoiceRecordingThemeBlinkEvent(object sender, VoiceRecordingThemeBlinkEventArgs args)
        {
            VoiceThemeIsUp?.Invoke(this, new ClientInTaskbarBlinkingEventArgs(args.BlinkingConfig));
        }

        private void HandleVoiceRecordingThemeStopBlinkEvent(object sender, VoiceRecordingThemeBlinkEventArgs args)
        {
            // Forwards a default-constructed BlinkingConfig instead of the one in args, so every
            // stop event raises the same configuration, whatever it carried.
            VoiceThemeIsUp?.Invoke(this, new ClientInTaskbarBlinkingEventArgs(new BlinkingConfig()));
        }

        protected void StopClientBlinking()
        {
            // Raises the same default-configuration event as the stop-blink handler, without
            // needing event args.
            VoiceThemeIsUp?.Invoke(this, new ClientInTaskbarBlinkingEventArgs(new BlinkingConfig()));
        }

        private void HandleClientBrowserControllerChanged(object sender, EventArgs args)
        {
            OnClientBrowserControllerChanged();
        }

        private void HandleTextBoxAgentNumberKeyDown(object sender, KeyEventArgs args)
        {
            try
            {
                // Enter only triggers login when the controller allows it. PerformClick goes
                // through HandleButtonAcdLoginClick, so the keyboard and the mouse share one path.
                if (args.KeyCode == Keys.Return && stateController.AbleToAcdLogin)
                {
                    toolStripButtonAcdLogin.PerformClick();
                }
            }
            catch (Exception e)
            {
                Logger.ErrorException(e);
            }
        }

        protected void OnToolStripButtonStartDataSetProcessingClick(object sender, ItemClickEventArgs args)
        {
            try
            {
                Logger.TraceUserPressed(this, args.Item as BarButtonItem);
                stateController.StartDataSetAgentProcessing(true);
            }
            catch (Exception e)
            {
                Logger.ErrorException(e);
            }
        }

        private void HandleCustomerConfigChanged(object sender, EventArgs args)
        {
            // The current group is refreshed first, so the selectable groups and cost centers are
            // rebuilt against the updated group.
            configController.RefreshCurrentGroup();
            SetSelectableGroupsAndCostcenters();
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
        }

        private void FillContactReasons()
        {
            try
            {
                // Without a config controller, the popup keeps whatever items it had before.
                if (configController == null)
                {
                    return;
                }
                stopDatasetProcessingPopup.ClearLinks();
                // The "no entry" item is offered only when finishing non-voice work does not force
                // a contact reason.
                if (!configController.ForcedContactReasonForFinishNonVoice)
                {
                    var noneButton = new BarButtonItem(barManager, Captions.kein_Eintrag);
                    noneButton.ItemClick += HandleStopDatasetOrTransactionClick;
                    stopDatasetProcessingPopup.AddItem(noneButton);
                }
                // Entries that the config controller marks as contact-reason groups are filtered
                // out, so only selectable reasons become items.
                var callReasonsForMessage = stateController.GetCallReasonsForMessage().Where(x => !configController.IsContactReasonGroup(x));
                foreach (var reason in callReasonsForMessage)
                {
                    var reasonButton = new BarButtonItem(barManager, reason.DisplayDescription);
                    // All items, including the "no entry" item, share one click handler, so the
                    // handler must tell them apart by the clicked item.
                    reasonButton.ItemClick += HandleStopDatasetOrTransactionClick;
                    stopDatasetProcessingPopup.AddItem(reasonButton);
                }
            }
            catch (Exception e)
            {
                Logger.ErrorException(e);
            }
        }

        protected void FillBrowserCalls()
        {
            List<IDisposable> linksDisposable = new List<IDisposable>(httpRequestPopup.ItemLinks.Count);
            // The old handler is detached from each item so rebuilt items do not collect duplicate
            // subscriptions.
            foreach (BarItemLink link in httpRequestPopup.ItemLinks)
            {
                link.Item.ItemClick -= HandleUrlClicked;
                linksDisposable.Add(link);
            }
            // Links are gathered first and disposed in a second pass, so ItemLinks is not being
            // enumerated while links are disposed.
            foreach (IDisposable disposable in linksDisposable)
            {
                disposable.Dispose();
            }
            httpRequestPopup.ItemLinks.Clear();
            // With no controller or no call list, the popup is left empty after the clear above.
            if (clientBrowserController?.ManuellUrlCalls != null)
            {
                foreach (ShellExecuteCall call in clientBrowserController.ManuellUrlCalls)
                {
                    // The initiator name becomes both caption and name of the item. Two calls with
                    // the same InitiatorName produce two items with identical caption and name.
                    string tag = call.InitiatorName;
                    BarButtonItem buttonItem = new BarButtonItem { Caption = tag, Name = tag };
                    buttonItem.ItemClick += HandleUrlClicked;
                    httpRequestPopup.AddItem(buttonItem);
                }
            }
        }

        protected void OnButtonUmsInboundAbortClick(object sender, ItemClickEventArgs args)
        {
            try
            {
                Logger.TraceUserPressed(this, args.Item as BarButtonItem);
                stateController.MarkUmsMessageUnsuccessfull(true);
            }
            catch (Exception e)
            {
                Logger.ErrorException(e);
            }
        }

        protected void OnButtonUmsInboundAddTimeClick(object sender, ItemClickEventArgs args)
        {
            try
            {
                Logger.TraceUserPressed(this, args.Item as BarButtonItem);
                stateController.AddUmsDurationTime(true);
            }
            catch (Exception e)
            {
                Logger.ErrorException(e);
            }
        }

        internal void OnButtonMakeCallClick(object sender, ItemClickEventArgs args)
        {
            try
            {
                Logger.TraceUserPressed(this, args.Item as BarButtonItem);
                var callSetupInfo = GetCallSetupInformation();
                // A null setup result means no call is placed. The blind transfer below also
                // requires Valid, while this handler and the inquiry call check only for null.
                if (callSetupInfo != null)
                {
                    stateController.MakeCall(callSetupInfo, true);
                }
            }
            catch (Exception e)
            {
                Logger.ErrorException(e);
            }
        }

        protected void OnButtonAnswerClick(object sender, ItemClickEventArgs args)
        {
            try
            {
                Logger.TraceUserPressed(this, args.Item as BarButtonItem);
                stateController.AnswerCall();
            }
            catch (Exception e)
            {
                Logger.ErrorException(e);
            }
        }

        protected void OnButtonHangUpClick(object sender, ItemClickEventArgs args)
        {
            try
            {
                Logger.TraceUserPressed(this, args.Item as BarButtonItem);
                stateController.HangUp(true);
            }
            catch (Exception e)
            {
                Logger.ErrorException(e);
            }
        }

        protected void OnButtonHoldClick(object sender, ItemClickEventArgs args)
        {
            try
            {
                BarButtonItem item = args.Item as BarButtonItem;
                // When BlockButton returns false for the pressed item, the click is dropped before
                // it is logged or forwarded. The same guard is used for Back, Consult, Conference,
                // StartMute and StopMute.
                if (!BlockButton(item))
                {
                    return;
                }
                Logger.TraceUserPressed(this, item);
                stateController.PutOnHold(true);
            }
            catch (Exception e)
            {
                Logger.ErrorException(e);
            }
        }

        protected void OnButtonBackClick(object sender, ItemClickEventArgs args)
        {
            try
            {
                BarButtonItem item = args.Item as BarButtonItem;
                if (!BlockButton(item))
                {
                    return;
                }
                Logger.TraceUserPressed(this, item);
                stateController.Back(true);
            }
            catch (Exception e)
            {
                Logger.ErrorException(e);
            }
        }

        protected void HandleButtonReadyClick(object sender, ItemClickEventArgs args)
        {
            try
            {
                Logger.TraceUserPressed(this, args.Item as BarButtonItem);
                // Ready does not use the BlockButton guard. The item is passed to
                // SetButtonThrottle and the request is always forwarded.
                SetButtonThrottle(args.Item as BarButtonItem);
                stateController.SetReady(true);
            }
            catch (Exception e)
            {
                Logger.ErrorException(e);
            }
        }

        protected void OnButtonBlindTransferClick(object sender, ItemClickEventArgs args)
        {
            try
            {
                Logger.TraceUserPressed(this, args.Item as BarButtonItem);
                var callSetupInfo = GetCallSetupInformation();
                // Unlike MakeCall and the inquiry call, a blind transfer also needs the setup info
                // to report Valid.
                if (callSetupInfo != null && callSetupInfo.Valid)
                {
                    stateController.TransferBlind(callSetupInfo, true);
                }
            }
            catch (Exception e)
            {
                Logger.ErrorException(e);
            }
        }

        protected void OnButtonTransferClick(object sender, ItemClickEventArgs args)
        {
            try
            {
                Logger.TraceUserPressed(this, args.Item as BarButtonItem);
                stateController.Transfer(true);
            }
            catch (Exception e)
            {
                Logger.ErrorException(e);
            }
        }

        protected void OnButtonConsultClick(object sender, ItemClickEventArgs args)
        {
            try
            {
                BarButtonItem item = args.Item as BarButtonItem;
                if (!BlockButton(item))
                {
                    return;
                }
                Logger.TraceUserPressed(this, item);
                stateController.Consult();
            }
            catch (Exception e)
            {
                Logger.ErrorException(e);
            }
        }

        protected void OnButtonConferenceClick(object sender, ItemClickEventArgs args)
        {
            try
            {
                BarButtonItem item = args.Item as BarButtonItem;
                if (!BlockButton(item))
                {
                    return;
                }
                Logger.TraceUserPressed(this, item);
                stateController.CreateConference(true);
            }
            catch (Exception e)
            {
                Logger.ErrorException(e);
            }
        }

        protected void OnButtonInquiryClick(object sender, ItemClickEventArgs args)
        {
            try
            {
                Logger.TraceUserPressed(this, args.Item as BarButtonItem);
                var callSetupInfo = GetCallSetupInformation();
                if (callSetupInfo != null)
                {
                    stateController.MakeInquiryCall(callSetupInfo, true);
                }
            }
            catch (Exception e)
            {
                Logger.ErrorException(e);
            }
        }

        protected void OnButtonStartMuteClick(object sender, ItemClickEventArgs args)
        {
            try
            {
                BarButtonItem item = args.Item as BarButtonItem;
                if (!BlockButton(item))
                {
                    return;
                }
                Logger.TraceUserPressed(this, item);
                stateController.StartMute(true);
            }
            catch (Exception e)
            {
                Logger.ErrorException(e);
            }
        }

        protected void OnButtonStopMuteClick(object sender, ItemClickEventArgs args)
        {
            try
            {

                BarButtonItem item = args.Item as BarButtonItem;
                if (!BlockButton(item))
                {
                    return;
                }
                Logger.TraceUserPressed(this, item);
                stateController.StopMute();
            }
            catch (Exception e)
            {
                Logger.ErrorException(e);
            }
        }

        private void HandleButtonAcdLogoutClick(object sender, ItemClickEventArgs args)
        {
            try
            {
                Logger.TraceUserPressed(this, args.Item as BarButtonItem);
                stateController.LogoutAcd(true);
            }
            catch (Exception e)
            {
                Logger.ErrorException(e);
            }
        }

        private void HandleTextBoxAgentNumberTextChanged(object sender, ChangingEventArgs args)
        {
            try
            {
                // SIP addresses are taken as typed. For other numbers the proposed value is
                // replaced by the cleaned text of the active editor.
                if (!agentInfo.CurrentAgentNumber.NumberIsSipAddress)
                {
                    string checkedNumber = CheckAgentNumber();
                    // CheckAgentNumber returns an empty string when there is no editor or reading
                    // it fails, so the new value then becomes empty.
                    args.NewValue = checkedNumber;
                }
                // Runs for SIP and non-SIP input alike, with the possibly replaced value.
                ValidateAcdLoginButton(args.NewValue);
            }
            catch (Exception e)
            {
                Logger.ErrorException(e);
            }
        }

        private string CheckAgentNumber()
        {
            try
            {
                if (toolStripTextBoxAgentNumber.Links != null)
                {
                    // The first link's active editor is read, because its Text holds what is
                    // currently typed.
                    var edit = ((BarEditItemLink)toolStripTextBoxAgentNumber.Links[0]).ActiveEditor;
                    if (edit != null)
                    {
                        return PhoneNumber.CleanPhoneNumber(edit.Text);
                    }
                }
            }
            catch (Exception e)
            {
                Logger.ErrorException(e);
            }
            return string.Empty;
        }

        protected void ValidateAcdLoginButton(object newValue)
        {
            try
            {
                if (agentInfo == null || stateController == null)
                {
                    return;
                }
                // Enabled when the editor shows text for the value or the stored number is not
                // incomplete. For example, empty text with an incomplete number disables the
                // button, while empty text with a complete number keeps it enabled.
                toolStripButtonAcdLogin.Enabled = !string.IsNullOrEmpty(toolStripTextBoxAgentNumber.Edit.GetDisplayText(newValue)) || !agentInfo.CurrentAgentNumber.Incomplete;
                // Visibility follows the controller's login permission, independent of the enabled
                // state computed above.
                toolStripButtonAcdLogin.Visibility = stateController.AbleToAcdLogin ? BarItemVisibility.Always : BarItemVisibility.Never;
            }
            catch (Exception e)
            {
                Logger.ErrorException(e);
            }
        }

        private void HandleButtonAcdLoginClick(object sender, ItemClickEventArgs args)
        {
            try
            {
                Logger.TraceUserPressed(this, args.Item);
                //Eingabe in Edit-Control übernehmen
                if (agentInfo.CurrentAgentNumber.Incomplete)
                {
                    // For non-SIP numbers, the cleaned editor text is written back to EditValue
                    // first, so the extension below is read from the cleaned value.
                    if (!agentInfo.CurrentAgentNumber.NumberIsSipAddress && toolStripTextBoxAgentNumber.Links != null)
                    {
                        var edit = ((BarEditItemLink)toolStripTextBoxAgentNumber.Links[0])?.ActiveEditor;
                        if (edit != null)
                        {
                            string number = edit.Text;
                            toolStripTextBoxAgentNumber.EditValue = PhoneNumber.CleanPhoneNumber(number);
                        }
                    }
                    // An incomplete number is completed from the display text of the edit value
                    // before login.
                    agentInfo.SetAgentNumberExtension(toolStripTextBoxAgentNumber.Edit.GetDisplayText(toolStripTextBoxAgentNumber.EditValue));
                }
                else
                {
                    // A complete number that changed since the last login raises the change
                    // notification. An unchanged complete number goes straight to login.
                    if (agentInfo.CurrentAgentNumber.HasChangedSinceLastLogin)
                    {
                        agentInfo.InvokeCompleteNumberChanged();
                    }
                }
                // Login is requested in every branch, after the agent info has been brought up to
                // date.
                stateController.LoginAcd(true);
            }
            catch (Exception e)
            {
                Logger.ErrorException(e);
            }
        }

        protected void OnButtonEmergencyClick(object sender, ItemClickEventArgs args)
        {
            try
            {
                Logger.TraceUserPressed(this, args.Item);
                stateController.CallEmergency(true);
            }
            catch (Exception e)
            {
                Logger.ErrorException(e);
            }
        }

        protected void OnButtonStopRecEvalClick(object sender, ItemClickEventArgs args)
        {
            try
            {
                Logger.TraceUserPressed(this, args.Item);
                stateController.StopRecordingEvaluation();
            }
            catch (Exception e)
            {
                Logger.ErrorException(e);
            }
        }

        protected void OnButtonJunkCallClick(object sender, ItemClickEventArgs args)
        {
            try
            {
                Logger.TraceUserPressed(this, args.Item);
                SetCallJunkMark();
            }
            catch (Exception e)
            {
                Logger.ErrorException(e);
            }
        }

        private void SetCallJunkMark()
        {
            try
            {
                // Only inbound calls can be marked. For any other current call, or no call,
                // nothing is shown.
                var currentCall = stateController.CurrentCall as InboundCall;
                if (currentCall != null)
                {
                    // The form is reused across calls and given the current call each time before
                    // it is shown non-modally.
                    junkCallForm = GetJunkCallForm();
                    junkCallForm.SetCall(stateController, currentCall);
                    junkCallForm.Show();
                }
            }
            catch (Exception e)
            {
                Logger.ErrorException(e);
            }
        }

        private FormJunkCall GetJunkCallForm()
        {
            // A disposed form, for example one the user closed, cannot be shown again, so a new
            // one is created.
            if (junkCallForm == null || junkCallForm.IsDisposed)
            {
                junkCallForm = new FormJunkCall();
            }
            return junkCallForm;
        }

        protected void OnButtonStopAutoRecordingClick(object sender, ItemClickEventArgs args)
        {
            try
            {
                Logger.TraceUserPressed(this, args.Item);
                // The stop request carries the automatic-recording theme state read from the
                // recording controller at click time.
                stateController.StopVoiceRecording(voiceRecordingController.GetAutomaticRecordingThemeState());
            }
            catch (Exception e)
            {
                Logger.ErrorException(e);
            }
        }

        protected void OnButtonAddWrapUpTimeClick(object sender, ItemClickEventArgs args)
        {
            try
            {
                Logger.TraceUserPressed(this, args.Item);
                stateController.AddWrapUpTime(true);
            }
            catch (Exception e)
            {
                Logger.ErrorException(e);
            }
        }

        protected void OnClientBrowserControllerChanged()
        {
            try
            {
                // Passes the current field, so popup content and button state are rebuilt from the
                // same controller.
                AssumeClientBrowserStatePermissions(clientBrowserController);
            }
            catch (Exception e)
            {
                Logger.ErrorException(e);
            }
        }

        private void AssumeClientBrowserStatePermissions(ClientBrowserController clientBrowserController)
        {
            try
            {
                // FillBrowserCalls reads the field, while the checks below read the parameter.
                // Both are the same object when called from OnClientBrowserControllerChanged.
                FillBrowserCalls();
                // Enabled and visibility use the same condition. With no controller or a
                // ManuellUrlCallsCount of 0, the split button is both disabled and hidden; with a
                // count of 3 it is enabled and always visible.
                toolStripSplitButtonHttpRequest.Enabled = (clientBrowserController != null && clientBrowserController.ManuellUrlCallsCount > 0);
                toolStripSplitButtonHttpRequest.Visibility = (clientBrowserController != null && clientBrowserController.ManuellUrlCallsCount > 0) ? BarItemVisibility.Always : BarItemVisibility.Never;
            }
            catch (Exception e)
            {
                Logger.ErrorException(e);
            }
        }
        #endregion
    }
}
