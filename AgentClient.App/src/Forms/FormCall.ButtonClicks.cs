/*
 * Handles the call form's toolbar buttons, links and popups. Each click handler traces the press,
 * hands the action to the call context (hang-up variants, abort, dial now, wrap-up) and logs
 * exceptions instead of letting them escape. The appointment planner dialogs set or delete the
 * follow-up on context.NewCall, and ValidateValues then refreshes IsCompleted. The hang-up and
 * break-reason popups are built from campaign, customer and agent configuration. Hang-up items
 * carry their RedirectionTarget in Tag, and SelectHangUpType reads it back. Wrap-up runs in a
 * fixed order: hang up, validate, confirm the result code with its appointment, send messenger
 * jobs, then context.WrapUp.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using AgentClient.Core;
using AgentClient.Core.Common;
using AgentClient.Core.Common.ShellExecute;
using AgentClient.Core.Enums;
using AgentClient.Core.Session;
using AgentClient.CrossCutting.Logger;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraScheduler;
using DevExpress.XtraBars;
using AgentClient.Core.Dialer;
using AgentClient.Core.Dialer.ConfigData;
using AgentClient.Core.Dialer.Result;
using AgentClient.Core.Dialer.ToGo;
using AgentClient.Core.Ums;
using AgentClient.Core.Ums.UmsChannels;
using AgentClient.App.Controls;
using AgentClient.Core.Resources;

namespace AgentClient.App.Forms
{
    using AgentClient.Core.CustomEventArgs;

    public sealed partial class FormCall : Form4Com, INotifyPropertyChanged
    {
        /// <summary>
        /// Returns false only when the agent cancels the confirmation dialog. The dialog appears
        /// only when a custom result code and a follow-up are both set and the campaign has no
        /// appointment-mandatory result codes. An exception is logged and the method returns true,
        /// so wrap-up continues.
        /// </summary>
        private bool CheckResultCodeAndAppointmentSetted()
        {
            try
            {
                if (context.CustomResultSetted && context.FollowUpSetted && !context.CampaignConfig.ContainsAppointmentMandatoryResultCodes)
                {
                    resultCodeWithAppointmentInfoForm = new FormResultCodeWithAppointmentInfo(Context.NewCall, this.applicationInfo.Title);
                    resultCodeWithAppointmentInfoForm.Owner = this;
                    resultCodeWithAppointmentInfoForm.Visible = false;
                    // The dialog is modal, and its Cancel result is the one path that blocks the
                    // caller.
                    if (resultCodeWithAppointmentInfoForm.ShowDialog(this) == DialogResult.Cancel) return false;
                }
            }
            catch (Exception ex)
            {
                Logger.ErrorException(ex);
            }

            return true;
        }
        /// <summary>
        /// Runs when the guideline form saves. If every selected result code shares the same value,
        /// the combo is locked to the matching campaign result code. For example, selections
        /// {A:"X", B:"X"} set the combo to "X" and disable it, while {A:"X", B:"Y"} show a message
        /// and leave it enabled. Write protection or an empty selection skips the assignment, but
        /// the guideline form is still closed.
        /// </summary>
        private void HandleGuidelineForm_GuidelineSaved(object sender, EventArgs args)
        {
            try
            {
                // Re-enabled first, so a lock left by an earlier save is lifted before the new
                // selection is evaluated.
                comboBoxResult.Enabled = true;

                if (guidelineForm != null && !guidelineForm.IsDisposed)
                {
                    if (!writeProtected && guidelineForm.SelectedResultCodes.Count > 0)
                    {
                        // Die Awards sind alle gleich
                        if (guidelineForm.SelectedResultCodes.Where(x => x.Value == guidelineForm.SelectedResultCodes.First().Value).Count() == guidelineForm.SelectedResultCodes.Count())
                        {
                            // Looks up the campaign result code whose Code equals the shared
                            // guideline value. The null check below handles the case where no
                            // usable code is found.
                            var first = (from x in this.context.CampaignConfig.ResultCodes where x.Value.Code == guidelineForm.SelectedResultCodes.First().Value select x).Select(x => x).FirstOrDefault().Value;
                            if (first == null)
                            {
                                MessageBox.Show(Captions.Ein_Ergebniscode_konnte_nicht_automatisch_zugewiesen_werden);
                                Logger.Warn("Guidline has a wrong ResultCode");
                            }
                            else
                            {
                                // The flag is set before EditValue changes, so it is already true
                                // when the combo takes the new value.
                                userChangedResultCode = true;
                                comboBoxResult.EditValue = first.Code;
                                // Locking the combo keeps the agent from overriding the
                                // guideline's code until the next save re-enables it.
                                comboBoxResult.Enabled = false;
                            }
                        }
                        else
                        {
                            MessageBox.Show(Captions.Ein_Ergebniscode_konnte_nicht_automatisch_zugewiesen_werden);
                            comboBoxResult.Enabled = true;
                        }
                    }
                    guidelineForm.Close();
                }
                // Runs even when the guideline form is gone, so IsCompleted always reflects the
                // current values.
                ValidateValues();
            }
            catch (Exception ex)
            {
                Logger.ErrorException(ex);
            }
        }

        /// <summary>
        /// Copies the context's clipboard string, then opens the campaign's alternate calendar URL
        /// through a shell call. The call runs on the dialer session's agent if there is one,
        /// otherwise on the ACD session's agent. With neither agent present, only a warning is
        /// logged.
        /// </summary>
        private void OnButtonAltCalendar_Click(object sender, ItemClickEventArgs args)
        {
            try
            {
                Logger.TraceUserPressed(this, this.buttonAltCalendar);
                ClipboardHelper.SetText(context.CreateClipboardString());
                ShellExecuteCall call = new ShellExecuteCall(context.CampaignConfig.AlternateCalendarUrl);
                if (session?.Agent != null)
                    session.Agent.ExecuteShellCallInOwnThread(call);
                else if (acdSession?.Agent != null)
                    acdSession.Agent.ExecuteShellCallInOwnThread(call);
                else
                    Logger.WarnM("Cannot execute {0} because of missing agent", call);
            }
            catch (Exception ex)
            {
                Logger.ErrorException(ex);
            }
        }
        /// <summary>
        /// Ends the net announcement. The terminate and follow-up buttons differ only in the flag
        /// passed: true here, false in the follow-up handler.
        /// </summary>
        private void OnButtonNetAnnounceTerminate_Click(object sender, ItemClickEventArgs args)
        {
            this.TraceUserPressed(this.buttonNetAnnounceTerminate);
            context.HangUpNetAnnouncement(true);
        }

        private void OnButtonNetAnnounceFollowUpClick(object sender, ItemClickEventArgs args)
        {
            this.TraceUserPressed(this.buttonNetAnnounceFollowUp);
           context.HangUpNetAnnouncement(false);
        }

        /// <summary>
        /// Handles an event that requires a new follow-up time. The planner is preloaded from the
        /// existing follow-up or from campaign presets, and settings and phone number are locked.
        /// Cancel is forbidden, so the agent must answer. Yes copies the chosen time into
        /// args.DateTime and No sets args.Cancel. The handler does not write the follow-up itself;
        /// the raiser of the event reads args.
        /// </summary>
        private void HandleManuallyRescheduleRequired(object sender, RescheduleFollowUpEventArgs args)
        {
            Logger.Debug("FormCall.HandleManuallyRescheduleRequired");

            FormAppointmentPlanner appointmentPlannerForm = new FormAppointmentPlanner(context);
            appointmentPlannerForm.Owner = this;

            appointmentPlannerForm.WorkingTimeList = context.CampaignConfig.WorkingTimes;
            appointmentPlannerForm.SelectedPhoneNumberIndex = context.NewCall.PhoneNumberIndexNew;
            appointmentPlannerForm.GlobalPersonallyEditable = !context.CampaignConfig.PreselectPersonallyFixed;
            appointmentPlannerForm.AppointmentFollowUpEditable = !context.CampaignConfig.PreselectAppointmentFixed;
            if (context.FollowUpSetted)
            {
                var followUp = context.NewCall.FollowUp;
                appointmentPlannerForm.DateTimeValue = followUp.DateTimeValue;
                appointmentPlannerForm.NotBefore = followUp.NotBefore;
                appointmentPlannerForm.ExceptSaturday = followUp.ExceptSaturday;
                appointmentPlannerForm.Personally = followUp.Personally;
                appointmentPlannerForm.Appointment = followUp.Appointment;
                appointmentPlannerForm.AbleToDelete = true;
            }
            else
            {
                // With no follow-up yet, the start time is now shifted by the campaign's
                // OffsetTermin.
                appointmentPlannerForm.SetDateTimeValueWithOffset(DateTime.Now, context.CampaignConfig.OffsetTermin);
                appointmentPlannerForm.NotBefore = context.CampaignConfig.PreselectNotBefore;
                appointmentPlannerForm.Personally = context.CampaignConfig.PreselectPersonally;
                appointmentPlannerForm.Appointment = context.CampaignConfig.PreselectAppointment;
                appointmentPlannerForm.AbleToDelete = false;
            }

            appointmentPlannerForm.SettingsEditable = false;
            appointmentPlannerForm.PhoneEditable = false;
            appointmentPlannerForm.CancelForbidden = true;
            // This comes after the branch above, so deletion stays disabled in this dialog even
            // when a follow-up exists.
            appointmentPlannerForm.AbleToDelete = false;
            appointmentPlannerForm.CampaignLifeTimeEnd = context.CampaignConfig.LifeTimeEnd;
            // Zero means no upper limit. A value of 30 caps appointments at today plus 30 days.
            if (context.CampaignConfig.AppointmentLimitTimeInFuture != 0)
                appointmentPlannerForm.AppointmentLimitTimeInFuture = DateTime.Today.AddDays(context.CampaignConfig.AppointmentLimitTimeInFuture);
            // ShowDialog cannot be called on a form that is already visible; a newly created
            // planner passes this check.
            if (!appointmentPlannerForm.Visible)
            {
                DialogResult dialogResult = appointmentPlannerForm.ShowDialog(this);

                if (dialogResult == DialogResult.Yes)
                {
                    NewCallFollowUp followUp = appointmentPlannerForm.GetFollowUp();
                    Logger.Debug("appointmentPlannerForm dialog result = {0} --> SetFollowUp({1})", dialogResult, followUp);

                    args.DateTime = followUp.DateTimeValue;
                }

                if (dialogResult == DialogResult.No)
                {
                    Logger.Debug("appointmentPlannerForm dialog result = {0} --> DeleteFollowUp()", dialogResult);

                    args.Cancel = true;
                }

            }

            // Refreshes the displayed follow-up whatever the dialog result was.
            this.ShowNextFollowUp(context.NewCall);
        }

        /// <summary>
        /// Opens the planner with editable settings so the agent can set, change or delete the
        /// follow-up. Yes stores the chosen phone index and sets the follow-up, No deletes it, and
        /// any other result leaves the call unchanged. ValidateValues runs afterwards in every
        /// case.
        /// </summary>
        private void OnButtonTermin_Click(object sender, ItemClickEventArgs args)
        {
            try
            {
                this.TraceUserPressed(this.buttonTermin);

                FormAppointmentPlanner appointmentPlannerForm = new FormAppointmentPlanner(context);
                appointmentPlannerForm.Owner = this;

                appointmentPlannerForm.WorkingTimeList = context.CampaignConfig.WorkingTimes;
                // Short-circuits: when the campaign does not allow blocking numbers, the phone
                // item is never read. Otherwise the index is preselected only if the current
                // number is enabled. A fix-data item that is not a NewCallPhoneNumber throws here,
                // and the catch below logs it.
                if (!context.CampaignConfig.AllowUserBlockPhoneNumber || ((NewCallPhoneNumber)context.GetFixDataItem(PhoneNumberDomain.GetFixFieldDataBaseId(context.NewCall.PhoneNumberIndexNew))).IsEnabeled)
                    appointmentPlannerForm.SelectedPhoneNumberIndex = context.NewCall.PhoneNumberIndexNew;
                appointmentPlannerForm.GlobalPersonallyEditable = !context.CampaignConfig.PreselectPersonallyFixed;
                appointmentPlannerForm.AppointmentFollowUpEditable = !context.CampaignConfig.PreselectAppointmentFixed;
                if (context.FollowUpSetted)
                {
                    var followUp = context.NewCall.FollowUp;
                    appointmentPlannerForm.DateTimeValue = followUp.DateTimeValue;
                    appointmentPlannerForm.NotBefore = followUp.NotBefore;
                    appointmentPlannerForm.ExceptSaturday = followUp.ExceptSaturday;
                    appointmentPlannerForm.Personally = followUp.Personally;
                    appointmentPlannerForm.Appointment = followUp.Appointment;
                    appointmentPlannerForm.AbleToDelete = true;
                }
                else
                {
                    appointmentPlannerForm.SetDateTimeValueWithOffset(DateTime.Now, context.CampaignConfig.OffsetTermin);
                    appointmentPlannerForm.NotBefore = context.CampaignConfig.PreselectNotBefore;
                    appointmentPlannerForm.Personally = context.CampaignConfig.PreselectPersonally;
                    appointmentPlannerForm.Appointment = context.CampaignConfig.PreselectAppointment;
                    appointmentPlannerForm.AbleToDelete = false;
                }
                
                appointmentPlannerForm.SettingsEditable = true;
                appointmentPlannerForm.CampaignLifeTimeEnd = context.CampaignConfig.LifeTimeEnd;
                if (context.CampaignConfig.AppointmentLimitTimeInFuture != 0)
                    appointmentPlannerForm.AppointmentLimitTimeInFuture = DateTime.Today.AddDays(context.CampaignConfig.AppointmentLimitTimeInFuture);

                DialogResult res = appointmentPlannerForm.ShowDialog(this);

                if (res == DialogResult.Yes)
                {
                    NewCallFollowUp followUp = appointmentPlannerForm.GetFollowUp();
                    Logger.Debug("appointmentPlannerForm dialog result = {0} --> SetFollowUp({1})", res, followUp);
                    // The new phone index is stored before the follow-up is set.
                    context.NewCall.PhoneNumberIndexNew = appointmentPlannerForm.SelectedPhoneNumberIndex;
                    if (context.AbleToDialNowChangedPhoneNumber)//Activate for redial with terminate button
                    {
                        // Only when the context allows dialing the changed number now does the
                        // current index follow the selection as well.
                        context.NewCall.CurrentPhoneNumberIndex = appointmentPlannerForm.SelectedPhoneNumberIndex;
                    }
                    context.NewCall.SetFollowUp(followUp, true);
                }

                if (res == DialogResult.No)
                {
                    Logger.Debug("appointmentPlannerForm dialog result = {0} --> DeleteFollowUp()", res);
                    context.NewCall.DeleteFollowUp();
                }

                ValidateValues();
            }
            catch (Exception ex)
            {
                Logger.ErrorException(ex);
            }
        }

        /// <summary>
        /// Deletes the follow-up directly, without a dialog, and revalidates so IsCompleted
        /// follows.
        /// </summary>
        private void OnLabelDeleteNextFollowUpLinkClicked(object sender, LinkLabelLinkClickedEventArgs args)
        {
            try
            {
                this.TraceUserPressed(this.labelDeleteNextFollowUp);
                context.NewCall.DeleteFollowUp();
                ValidateValues();
            }
            catch (Exception ex)
            {
                Logger.ErrorException(ex);
            }
        }

        /// <summary>
        /// Aborts the call through the context and logs any failure.
        /// </summary>
        private void OnButtonAbort_Click(object sender, ItemClickEventArgs args)
        {
            try
            {
                this.TraceUserPressed(this.buttonAbort);
                context.Abort();
            }
            catch (Exception ex)
            {
                Logger.ErrorException(ex);
            }
        }

        /// <summary>
        /// Each hang-up handler below maps one button to one context method: wrong number, fax,
        /// busy and answering machine.
        /// </summary>
        private void OnButtonWrongNumber_Click(object sender, ItemClickEventArgs args)
        {
            try
            {
                this.TraceUserPressed(this.buttonWrongNumber);
                context.HangUpWrongNumber();
            }
            catch (Exception ex)
            {
                Logger.ErrorException(ex);
            }
        }

        private void OnButtonFax_Click(object sender, ItemClickEventArgs args)
        {
            try
            {
                this.TraceUserPressed(this.buttonFax);
                context.HangUpFax();
            }
            catch (Exception ex)
            {
                Logger.ErrorException(ex);
            }
        }

        private void OnButtonTapiBusy_Click(object sender, ItemClickEventArgs args)
        {
            try
            {
                this.TraceUserPressed(this.buttonTapiBusy);
                context.HangUpBusy();
            }
            catch (Exception ex)
            {
                Logger.ErrorException(ex);
            }
        }

        private void OnButtonVoiceBox_Click(object sender, ItemClickEventArgs args)
        {
            try
            {
                this.TraceUserPressed(this.buttonVoiceBox);
                context.HangUpAnsweringMachine();
            }
            catch (Exception ex)
            {
                Logger.ErrorException(ex);
            }
        }

        /// <summary>
        /// Order matters: the hang-up happens first and is not undone if validation or the
        /// confirmation dialog then stops the wrap-up. Messenger jobs go out before context.WrapUp,
        /// and only when both checks pass.
        /// </summary>
        private void OnButtonWrapUp_Click(object sender, ItemClickEventArgs args)
        {
            try
            {
                this.TraceUserPressed(this.buttonWrapUp);

                // For CallActivity usage the call is wrapped up without hanging up.
                if (context.UsageTag != UsageTag.CallActivity)
                    context.HangUp();

                if (!ValidateValues()) return;
                if (!CheckResultCodeAndAppointmentSetted()) return;
                // False leaves each job to its configured mode instead of forcing the messenger
                // dialog.
                SendMessengerJobs(false);
                context.WrapUp(false);
            }
            catch (Exception ex)
            {
                Logger.ErrorException(ex);
            }
        }

        /// <summary>
        /// Debounces the hang-up button: a press within one second of the last accepted press is
        /// ignored. For example, presses at 0 s, 0.8 s and 1.5 s act at 0 s and 1.5 s only. With
        /// more than one hang-up option the popup opens; otherwise the single item, which is the
        /// plain hang-up that buildHangupPopup always adds first, is selected directly.
        /// </summary>
        private void buttonHangup_ItemClick(object sender, ItemClickEventArgs e)
        {
            BarButtonItemLink buttonItem = e.Link as BarButtonItemLink;
            if (DateTime.Now.Subtract(lastPressHangUp).TotalSeconds > 1.0)
            {
                if (buttonItem != null)
                {
                    // The timestamp is updated only for an accepted BarButtonItemLink press, so
                    // the error path does not start a new debounce window.
                    lastPressHangUp = DateTime.Now;
                    Logger.TraceUserPressed(this, buttonItem.Item);
                    if (hangupPopup.ItemLinks.Count > 1)
                    {
                        buttonItem.ShowPopup();
                    }
                    else
                    {
                        this.SelectHangUpType(hangupPopup.ItemLinks[0].Item);
                    }
                }
                else
                {
                    Logger.Error("buttonHangup_ItemClick: Link is not a BarButtonItemLink!");
                }
            }
        }

        private void hangupPopupItem_Click(object sender, ItemClickEventArgs args)
        {
            // The hard cast holds for items made by createHangupItem and createHangupItem2, which
            // always create BarButtonItem.
            var item = (BarButtonItem)args.Item;
            try
            {
                this.TraceUserPressed(this.buttonHangUp);
                this.SelectHangUpType(item);
            }
            catch (Exception ex)
            {
                Logger.ErrorException(ex);
            }
        }

        /// <summary>
        /// The plain hang-up item is recognised by its caption, so any item whose caption equals
        /// Captions.Auflegen takes this branch. Other items need a RedirectionTarget in Tag.
        /// Targets flagged IsPersonalStatisticUnit go to HangUpPersonalQcheck, all others to HangUp
        /// with the target. An item with a null Tag and a different caption does nothing.
        /// </summary>
        private void SelectHangUpType(BarItem bi)
        {
            if (bi.Caption == Captions.Auflegen)
            {
                this.context.HangUp();
            }
            else
            {
                this.TraceUserPressed(bi);
                if (bi.Tag != null)
                {
                    RedirectionTarget redirectionTarget = (RedirectionTarget)bi.Tag;
                    if (redirectionTarget.IsPersonalStatisticUnit)
                    {
                        this.context.HangUpPersonalQcheck(redirectionTarget);
                    }
                    else
                    {
                        this.context.HangUp((RedirectionTarget)bi.Tag);
                    }
                }
            }
        }

        /// <summary>
        /// Builds the pause dropdown. The free-text break input is added first, and only when a
        /// session exists and its configuration allows codes beyond the configured ones. A null
        /// session makes the comparison false. One item is then appended per configured break
        /// reason.
        /// </summary>
        private void buildBreakReasonPopup()
        {
            breakReasonPopup = new PopupMenu();
            breakReasonPopup.Manager = barManager;
            //enter individual
            if (session?.ConfigController.BreakConfiguration.OnlyConfiguredCodes == false)
            {
                barEditItemIndividuelInput.PaintStyle = BarItemPaintStyle.CaptionGlyph;
                breakReasonPopup.ItemLinks.Add(barEditItemIndividuelInput);
            }

            buttonPause.DropDownControl = breakReasonPopup;
            buttonPause.ItemClick += HandleButtonTestPauseItemClicked;

            foreach (BreakReason breakReason in context.ConfigController.BreakReasons)
            {
                BarItem item = GetBreakReasonToolStripItem(breakReason);
                breakReasonPopup.ItemLinks.Add(item);

            }
        }

        /// <summary>
        /// A null target produces the plain hang-up item, whose Tag is null. Any other target shows
        /// its Description and travels in Tag to SelectHangUpType.
        /// </summary>
        private BarItem createHangupItem(RedirectionTarget target)
        {
            BarItem item = new BarButtonItem();
            item.Manager = this.barManager;
            if (target == null)
                item.Caption = Captions.Auflegen;
            else
                item.Caption = target.Description;
            item.ItemClick += this.hangupPopupItem_Click;
            item.Tag = target;
            return item;
        }

        /// <summary>
        /// Builds the personal feedback item. Placeholders in dest are substituted once, when the
        /// popup is built, not on click. The resulting target is flagged IsPersonalStatisticUnit so
        /// SelectHangUpType routes it to HangUpPersonalQcheck.
        /// </summary>
        private BarItem createHangupItem2(String caption, String dest)
        {
            BarItem item = new BarButtonItem();
            item.Manager = this.barManager;
            item.Caption = caption;

            String st = context.PlaceHolderSubstitution.Replace(dest);

            item.ItemClick += this.hangupPopupItem_Click;
            RedirectionTarget rt = new RedirectionTarget(caption, st);
            rt.IsPersonalStatisticUnit = true;
            item.Tag = rt;
            return item;
        }


        /// <summary>
        /// Rebuilds the hang-up popup. The plain hang-up item always comes first, followed by
        /// redirection targets when redirection is featured, then the personal feedback item. If
        /// reading the targets fails, the error is logged and the popup keeps the items added so
        /// far.
        /// </summary>
        private void buildHangupPopup()
        {
            this.hangupPopup = new PopupMenu(this.barManager);
            this.hangupPopup.ClearLinks();
            this.hangupPopup.ItemLinks.Add(createHangupItem(null));
            
            try
            {
                if (this.context.RedirectionFeatured)
                {
                    foreach (RedirectionTarget rt in this.context.CampaignConfig.RedirectionTargets)
                    {
                        this.hangupPopup.ItemLinks.Add(createHangupItem(rt));
                    }
                }

            }
            catch (Exception ex)
            {
                Logger.ErrorException(ex);
            }

            //Add Personal Item (Anmerkung:  Performance eines Mitarbeiters!)
            string custom_feedback_caption = context.CustomerConfig.CustomerFeedbackButtonName;
            string custom_feedback_dest = context.ConfigController.AgentConfig.UserCustomerFeedbackParam;
            // The feedback item needs both a caption from the customer configuration and a
            // destination from the agent configuration; either one empty skips it.
            if(!String.IsNullOrEmpty(custom_feedback_caption) && !String.IsNullOrEmpty(custom_feedback_dest))
            {
                this.hangupPopup.ItemLinks.Add(createHangupItem2(custom_feedback_caption, custom_feedback_dest));
            }
        
            // Removing the handler before adding it keeps exactly one subscription when the popup
            // is rebuilt.
            this.buttonHangUp.ItemClick -= this.buttonHangup_ItemClick;
            this.buttonHangUp.ItemClick += this.buttonHangup_ItemClick;
            // A dropdown is shown only when there is a choice. With the plain item alone,
            // buttonHangup_ItemClick hangs up directly.
            if (hangupPopup.ItemLinks.Count > 1)
            {
                this.buttonHangUp.ButtonStyle = BarButtonStyle.DropDown;
                this.buttonHangUp.DropDownControl = this.hangupPopup;
            }
            else
            {
                this.buttonHangUp.ButtonStyle = BarButtonStyle.Default;
                this.buttonHangUp.DropDownControl = null;
            }
        }
        private void OnButtonDialNow_Click(object sender, ItemClickEventArgs args)
        {
            try
            {
                this.TraceUserPressed(this.buttonDialNow);
                context.DialNow();
            }
            catch (Exception e)
            {
                Logger.ErrorException(e);
            }
        }

        /// <summary>
        /// Opens the call transfer dialog modally. Key presses raised by that dialog are forwarded
        /// to this form's command-key handling, so shortcuts keep working while it is open.
        /// </summary>
        private void OnButtonInquiry_Click(object sender, ItemClickEventArgs args)
        {
            try
            {
                this.TraceUserPressed(this.buttonInquiry);
                FormDialerCallTransfer formDialerCallTransfer = new FormDialerCallTransfer(context);
                formDialerCallTransfer.Owner = this;
                formDialerCallTransfer.KeyPressedEvent += HandleKeyPressedEvent;
                formDialerCallTransfer.ShowDialog();
            }
            catch (Exception e)
            {
                Logger.ErrorException(e);
            }
        }

        private void HandleKeyPressedEvent(object sender, Keys e)
        {
            // ProcessCmdKey receives an empty Message; only the key value carries information.
            Message mg = default(Message);
            ProcessCmdKey(ref mg, e);
        }

        /// <summary>
        /// No jobs are sent, not even value-dependent ones, unless the context's result code is a
        /// CustomResultCode. Jobs tied to the result code go out first, then value-dependent jobs.
        /// </summary>
        private void SendMessengerJobs(bool manuallyForced)
        {
            ResultCode resultCode = context.ResultCode as CustomResultCode;
            if (resultCode == null) return;
            SendResultCodeDependedJobs((CustomResultCode)resultCode, manuallyForced);
            SendValueDependedJobs(manuallyForced);
        }

        /// <summary>
        /// Sends at most two jobs, the first and the second, each skipped when null or inactive.
        /// Each one uses its own address-import setting from the campaign. Position -1 and offset 0
        /// are passed for the send date.
        /// </summary>
        private void SendResultCodeDependedJobs(CustomResultCode resultCode, bool manuallyForced)
        {
            if (resultCode == null) return;
            // 1. MASENDUNG
            if (resultCode.UmsJobFirst != null && resultCode.UmsJobFirst.Mode != DialerUmsMode.Inactive)
            {
                SendUmsJob(resultCode.UmsJobFirst, Captions._1_Nachrichtenversand, -1, 0, context.CampaignConfig.UmsAddressImportSettingFirst, manuallyForced);
            }

            // 2. MASENDUNG
            if (resultCode.UmsJobSecond != null && resultCode.UmsJobSecond.Mode != DialerUmsMode.Inactive)
            {
                SendUmsJob(resultCode.UmsJobSecond, Captions._2_Nachrichtenversand, -1, 0, context.CampaignConfig.UmsAddressImportSettingSecond, manuallyForced);
            }
        }

        /// <summary>
        /// Every configured value-dependent job that matches the current call is sent. The job also
        /// serves as its own address-import setting and supplies its own send-date position and
        /// offset.
        /// </summary>
        private void SendValueDependedJobs(bool manuallyForced)
        {
            foreach (ValueDependentUmsJob job in context.CampaignConfig.ValueDependentUmsJobs)
            {
                if (job.Matched(context))
                {
                    Logger.Debug("FormCall SendValueDependedJobs send {0}", job);
                    SendUmsJob(job, job.Description, job.PositionForSendDate, job.OffsetForSendingDateInHours, job, manuallyForced);
                }
            }
        }

        /// <summary>
        /// Builds a message issue from the job, the placeholder substitution and the letter address
        /// from the configured source. Default fax, SMS and email addresses come from the optional
        /// values at the configured indexes. The sending time is the optional value at
        /// positionForSendDate plus offsetInHours. Manual mode, or manuallyForced, opens the
        /// messenger dialog. Automatic mode sends without UI and falls back to a warning plus the
        /// dialog if sending fails. Any other mode creates no messenger form.
        /// </summary>
        private void SendUmsJob(DialerUmsJob job, string description, int positionForSendDate, double offsetInHours, IAddressImportSetting addressImportSetting, bool manuallyForced)
        {
            var letterAddress = context.CreateLetterAddress(addressImportSetting.UmsLetterSource);
            DialerUmsIssue umsIssue = new DialerUmsIssue(job, context.PlaceHolderSubstitution, letterAddress, description, context.CampaignName);
            umsIssue.SetDefaultAddress(UmsChannelKind.Fax, context.GetOptionalValue(addressImportSetting.UmsFaxIndex));
            umsIssue.SetDefaultAddress(UmsChannelKind.Sms, context.GetOptionalValue(addressImportSetting.UmsSmsIndex));
            umsIssue.SetDefaultAddress(UmsChannelKind.Email, context.GetOptionalValue(addressImportSetting.UmsEmailIndex));
            umsIssue.SetSendingTime(context.GetOptionalValue(positionForSendDate), offsetInHours);

            FormMessenger formMessenger = null;
            if (job.Mode == DialerUmsMode.Manuelly || manuallyForced)
            {
                formMessenger = new FormMessenger(context.UmsController, umsIssue, false, job.JobId);
                formMessenger.Owner = this;
                formMessenger.ShowDialog();
            }
            else if (job.Mode == DialerUmsMode.Automatic)
            {
                formMessenger = new FormMessenger(context.UmsController, umsIssue, true, job.JobId);
                formMessenger.Owner = this;
                try
                {
                    formMessenger.SendMessageUserLess();
                }
                catch (Exception ex)
                {
                    Logger.ErrorException(ex);
                    XtraMessageBox.Show(String.Format(Captions.Der_automatische_Versand_0_konnte_nicht_durchgeführt_werden_, description), Captions.Automatischer_Messenger_Versand, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    formMessenger.ShowDialog();
                }
            }
            // A messenger shown as a dialog or never shown is not disposed by closing it, and only
            // its Dispose detaches it from the controller.
            formMessenger?.Dispose();
        }

        /// <summary>
        /// Callers in this file run this after changing the result code or follow-up. It stores the
        /// outcome of ValidateInputValues in IsCompleted and returns it, so wrap-up is blocked when
        /// it is false.
        /// </summary>
        private bool ValidateValues()
        {
            bool retVal = this.ValidateInputValues();
            this.IsCompleted = retVal;
            return retVal;
        }
    }
}
