/*
 * Connects a NewCallContext to the call form and turns the context's events into screen updates.
 * Initialize subscribes the form's handlers to the context and to the data domains, binds the
 * form's Allow* properties and the comment box to context properties, and draws the first
 * record-set, follow-up and state displays. After that, context events drive the form: the
 * transformation handlers swap the result group for the transformation group and back, and the
 * WrapUpTimeController setter moves event subscriptions to a new controller and sets up the two
 * progress bars. A timer tick refreshes the call durations and turns detection buttons off once
 * configured limits pass. Handlers that can be raised off the UI thread re-enter themselves
 * through Invoke before they touch controls.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using AgentClient.App.Controls;
using AgentClient.App.Properties;
using AgentClient.Core.Dialer.ToGo;
using AgentClient.Core.Dialer.WrapUpTime;
using AgentClient.Core.Enums;
using AgentClient.Core.CustomEventArgs;
using AgentClient.CrossCutting;
using AgentClient.CrossCutting.Logger;
using AgentClient.CrossCutting.SoftphoneInterface;

namespace AgentClient.App.Forms
{
    using Resources = AgentClient.App.Properties.Resources;

    public sealed partial class FormCall
    {
        /// <summary>
        /// Everything runs inside one try block, so an exception skips every later subscription and
        /// binding and is only logged. The form is then left open with only part of its wiring in
        /// place.
        /// </summary>
        private void Initialize(NewCallContext context)
        {
            try
            {
                // Both flags have to allow editing. For example, Editable true with IsTentativCrm
                // true still makes the form write-protected.
                WriteProtected = !context.Editable || context.IsTentativCrm;
                // Abruption and Finished share one handler, which closes the form.
                context.Abruption += HandleFormCanCloseEvent;
                context.Finished += HandleFormCanCloseEvent;
                context.WaitforNewCallTransformation += HandleWaitforNewCallTransformation;
                context.RegularNewCallTransformation += HandleRegularNewCallTransformation;
                context.DialEditToGoComplete += HandleDialEditToGoComplete;
                context.ManuallyRescheduleRequired += HandleManuallyRescheduleRequired;
                context.ResultCodeChanged += HandleResultChanged;
                context.VoiceRecordingPropertyChanged += HandleVoiceRecordingPropertyChanged;
                context.PrematureHandlingFinished += HandlePrematureHandlingFinished;
                context.StateChanged += HandleContextStateChanged;
                context.PseudoWrapUpRequired += HandlePseudoWrapUpRequired;
                context.FollowUpChanged += HandleFollowUpChanged;

                // The displays are drawn from the context's current values here; later changes
                // come in through the handlers subscribed above.
                ShowRecordSetState(context.NewCall);
                ShowNextFollowUp(context.NewCall);
                ShowContextState(context.ContextState);

                // Each domain's IsCompleteChanged re-runs ValidateValues, so the validation result
                // follows whenever a domain becomes complete or incomplete.
                InitializeDataDomains(context, dataCheckController);
                phoneNumberDomain.IsCompleteChanged += (sender, args) => ValidateValues();
                phoneNumberDomain.DialNowExplicitClick += HandleDialNowExplicitClick;

                optionalDataDomain.IsCompleteChanged += (sender, args) => ValidateValues();

                InitializeResult(context);

                // With OnPropertyChanged, every edit of the text box is written to context.Comment
                // at once, not only when the control is validated. Formatting is turned off.
                textBoxComment.DataBindings.Add("Text", context, "Comment", false, DataSourceUpdateMode.OnPropertyChanged);

                comboBoxResult.EditValueChanged += HandleComboBoxResultChanged;
                comboBoxResult.QueryCloseUp += HandleDropDownClosed;
                
                // The address, alternate address and bank groups are only shown or hidden here;
                // their domains are subscribed either way.
                groupBoxFixDataAddress.Visibility = context.AddressVisible ? DevExpress.XtraLayout.Utils.LayoutVisibility.Always : DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
                addressFixDataDomain.IsCompleteChanged += (sender, args) => ValidateValues();
                addressFixDataDomain.CheckButtonClicked += HandleDataCheckButtonClicked;

                groupBoxFixDataAlternateAddress.Visibility = context.AlternateAddressVisible ? DevExpress.XtraLayout.Utils.LayoutVisibility.Always : DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
                alternateFixDataDomain.IsCompleteChanged += (sender, args) => ValidateValues();
                alternateFixDataDomain.CheckButtonClicked += HandleDataCheckButtonClicked;

                groupBoxFixDataBank.Visibility = context.BankDataVisible ? DevExpress.XtraLayout.Utils.LayoutVisibility.Always : DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
                // The bank domain re-validates on every Changed event as well as on
                // IsCompleteChanged, while the address domains react only to IsCompleteChanged.
                bankDataDomain.Changed += (sender, args) => ValidateValues();
                bankDataDomain.IsCompleteChanged += (sender, args) => ValidateValues();
                bankDataDomain.CheckButtonClicked += HandleDataCheckButtonClicked;

                buttonAltCalendar.Visibility = context.AlternateCalendarFeatured ? BarItemVisibility.Always : BarItemVisibility.Never;
                buttonAltCalendar.Caption = context.AlternateCalendarButtonCaption;

                // Each binding ties a form Allow* property to the matching Able* property of the
                // context, so the availability of commands follows the context.
                DataBindings.Add("AllowToDialNow", context, "AbleToDialNow");
                DataBindings.Add("AllowToSkipCall", context, "AbleToAbort");
                DataBindings.Add("AllowToHangUp", context, "AbleToHangUp");
                DataBindings.Add("IsGuidelineAvailable", context, "IsGuidelineAvailable");
                DataBindings.Add("AllowToWrapUp", context, "AbleToWrapUp");
                DataBindings.Add("AllowToSetAppointment", context, "AbleToSetAppointment");
                DataBindings.Add("AllowToHangUpWrongNumber", context, "AbleToHangUpWrongNumber");
                DataBindings.Add("AllowToHangUpFax", context, "AbleToHangUpFax");
                DataBindings.Add("AllowToHangUpBusy", context, "AbleToHangUpBusy");
                DataBindings.Add("AllowToHangUpVoiceBox", context, "AbleToHangUpVoiceBox");
                DataBindings.Add("AllowToHangUpNetAnnouncement", context, "AbleToHangUpNetAnnouncement");
                DataBindings.Add("AllowToInquiry", context, "AbleToInquiry");
                DataBindings.Add("AllowToManuallyMessengerUsing", context, "AbleToUsingMessengerManually");

                DataBindings.Add("AllowToPause", context, "AbleToPause");

                // The transformation group starts hidden; the WaitforNewCallTransformation setter
                // shows it.
                layoutControlGroupTransformation.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;

            }
            catch (Exception ex)
            {
                 Logger.ErrorException(ex);
            }
        }

        /// <summary>
        /// SignalDtmfTone is raised only when it has subscribers; the null check stops a
        /// NullReferenceException when nobody listens.
        /// </summary>
        protected override void MakeDtmfSignal(DualToneMultiFrequencyTones tone)
        {
            if (SignalDtmfTone != null)
            {
                DtmfToneEventArgs args = new DtmfToneEventArgs(tone);
                SignalDtmfTone(this, args);
            }
        }
        
        /// <summary>
        /// Forwards to the dial-now button handler with null EventArgs, so that handler must not
        /// read its args.
        /// </summary>
        private void HandleDialNowExplicitClick(object sender, EventArgs args)
        {
            OnButtonDialNow_Click(this, null);
        }

        /// <summary>
        /// The setter does the visible work: it locks the optional data and the toolbar and shows
        /// the transformation group.
        /// </summary>
        private void HandleWaitforNewCallTransformation(object sender, EventArgs args)
        {
            WaitforNewCallTransformation = true;
        }

        /// <summary>
        /// Drawing stays suspended while the controllers are replaced and the displays and
        /// validations run again, and resumes once at the end. Assigning through the setters
        /// unhooks the old wrap-up controller's events before the new one is hooked up.
        /// </summary>
        private void HandleRegularNewCallTransformation(object sender, EventArgs args)
        {
            SuspendDrawing();

            WrapUpTimeController = context.WrapUpTimeController;

            RecordingController = context.RecordingController;
            
            WaitforNewCallTransformation = false;

            ShowNextFollowUp(context.NewCall);

            ShowRecordSetState(context.NewCall);
            ShowContextState(context.ContextState);
            ValidateInputValues();
            ValidateVoiceRecording();

            ResumeDrawing(true);
        }

        /// <summary>
        /// Invoke blocks until the handler has run on the UI thread, so a ChangeToReworkRequired
        /// set inside the dialog branch is already on args when the raiser goes on.
        /// </summary>
        private void HandlePseudoWrapUpRequired(object sender, PseudoWrapUpEventArgs args)
        {
            if (InvokeRequired)
            {
                Invoke(new StandardAction<PseudoWrapUpEventArgs>(HandlePseudoWrapUpRequired), this, args);
            }
            else
            {
                Logger.Debug("FormMain.HandlePseudoWrapUpRequired {0} DisplayDuration={1} s", args.ToGoState, args.DisplayDuration);
                FormDialerCallFailedInfo formDialerCallFailedInfo = new FormDialerCallFailedInfo(args.ToGoState, args.DisplayDuration, args.Context.NormalReworkPossible);
                // The current system result code is taken into the result collection before the
                // modal info dialog opens.
                AdoptCurrentSystemResultCodeIntoResultCollection(context);
                formDialerCallFailedInfo.Owner = this;
                // Only DialogResult.Abort marks rework as required; any other result leaves
                // args.ChangeToReworkRequired as it was.
                if (formDialerCallFailedInfo.ShowDialog(this) == DialogResult.Abort) args.ChangeToReworkRequired = true;
            }
        }
        #region WrapUpTimeController

        /// <summary>
        /// Write-only property. The old controller is always unhooked first, so assigning null just
        /// detaches it and stops at the early return.
        /// </summary>
        private DialerWrapUpTimeController WrapUpTimeController
        {
            set
            {
                if (wrapUpTimeController != null)
                {
                    wrapUpTimeController.Exceeded -= HandleWrapUpTimeController_Exceeded;
                    wrapUpTimeController.InterruptWarning -= HandleWrapUpTimeController_InterruptWarning;
                    wrapUpTimeController.Interrup -= HandleWrapUpTimeController_Interrup;
                }

                wrapUpTimeController = value;

                if (wrapUpTimeController == null) return;

                wrapUpTimeController.SynchronizingObject = this;
                wrapUpTimeController.Exceeded += HandleWrapUpTimeController_Exceeded;
                wrapUpTimeController.InterruptWarning += HandleWrapUpTimeController_InterruptWarning;
                wrapUpTimeController.Interrup += HandleWrapUpTimeController_Interrup;

                // The hard bar counts down from the full configured total. It is visible only when
                // interrupt is active and the usage tag is Dialer.
                percentBarWrapUpHard.Visible = (wrapUpTimeController.InterruptActive && context.UsageTag == UsageTag.Dialer);
                // The hard bar starts full at the configured total; each timer tick lowers it to
                // TotalDurationRemains.
                percentBarWrapUpHard.Properties.Maximum = wrapUpTimeController.ConfiguredTotalDuration;
                percentBarWrapUpHard.Position = percentBarWrapUpHard.Properties.Maximum;

                // The soft bar is shown only when warnings are enabled and the usage tag is
                // Dialer. Its maximum is the configured duration.
                percentBarWrapUpSoft.Visible = (wrapUpTimeController.WarningEnabled && context.UsageTag == UsageTag.Dialer);
                percentBarWrapUpSoft.Properties.Maximum = wrapUpTimeController.ConfiguredDuration;
                percentBarWrapUpSoft.Position = percentBarWrapUpHard.Properties.Maximum;

                // Clears the red warning colour left over from an earlier controller; the setter
                // returns early when nothing changes.
                WrapUpTimeExceededWarning = false;
            }
        }

        /// <summary>
        /// The refresh timer is turned off and the controller stopped before the context interrupts
        /// wrap-up, so no later tick calls Check on it.
        /// </summary>
        private void HandleWrapUpTimeController_Interrup(object sender, DialerWrapUpTimeEventArgs args)
        {
            Logger.Debug("FormCall.HandleWrapUpTimeController_Interrup ToGoId={0}", context.ToGoId);

            timerStateTimeRefresher.Enabled = false;

            wrapUpTimeController.Stop();

            context.InterruptWrapUp();
        }

        private void HandleWrapUpTimeController_InterruptWarning(object sender, DialerWrapUpTimeEventArgs args)
        {
            Logger.Debug("FormCall.HandleWrapUpTimeController_InterruptWarning ToGoId={0}", context.ToGoId);

            // Passes the controller's args unchanged to the form's own InterruptWarning
            // subscribers, if there are any.
            if (InterruptWarning != null) InterruptWarning(this, args);
        }

        private void HandleWrapUpTimeController_Exceeded(object sender, DialerWrapUpTimeEventArgs args)
        {
            Logger.Debug("FormCall.HandleWrapUpTimeController_Exceeded ToGoId={0}", context.ToGoId);

            WrapUpTimeExceededWarning = true;
        }


        /// <summary>
        /// Write-only property with an early return when the value is unchanged. True paints the
        /// duration label red; false gives it back the group's appearance fore colour.
        /// </summary>
        private bool WrapUpTimeExceededWarning
        {
            set
            {
                if (wrapUpTimeExceededWarning == value) return;
                wrapUpTimeExceededWarning = value;

                labelWrapUpDuration.ForeColor = wrapUpTimeExceededWarning ? Color.Red : groupBoxWrapUpTime.AppearanceGroup.ForeColor;
            }
        }

        #endregion

        /// <summary>
        /// Once marshalled to the UI thread, the method chooses how to finish. An editable context
        /// wraps up when ValidateValues passes and aborts when it fails; a non-editable one only
        /// releases the call. The form then closes on every path that does not throw. An exception
        /// is logged and the form stays open.
        /// </summary>
        private void HandlePrematureHandlingFinished(object sender, EventArgs args)
        {
            try
            {
                if (InvokeRequired)
                {
                    Invoke(new StandardAction<EventArgs>(HandlePrematureHandlingFinished), sender, args);
                    return;
                }

                if (context.Editable)
                {
                    if (ValidateValues())
                    {
                        Logger.Debug("FormCall.HandlePrematureHandlingFinished wrapUp ToGoId={0}", context.ToGoId);

                        context.WrapUp(false);
                    }
                    else
                    {
                        Logger.Debug("FormCall.HandlePrematureHandlingFinished abort ToGoId={0}", context.ToGoId);

                        context.Abort();
                    }
                }
                else
                {
                    Logger.Debug("FormCall.HandlePrematureHandlingFinished release call ToGoId={0}", context.ToGoId);

                    context.ReleaseCall();
                }

                Close();
            }
            catch (Exception e)
            {
                Logger.ErrorException(e);
            }
        }

        /// <summary>
        /// Reuses an open, undisposed history window and only reloads it with the selected item.
        /// Otherwise a new owned window is built, loaded and shown without blocking.
        /// </summary>
        private void HistoryDataGridViewCellContentDoubleClick(object sender, EventArgs eventArgs)
        {
            try
            {
                if (formDialerCallsHistory != null && !formDialerCallsHistory.IsDisposed)
                {
                    formDialerCallsHistory.Initialize(historyWithContactStatistic.GetSelectedHistoryItem());
                }
                else
                {
                    formDialerCallsHistory = new FormDialerCallsHistory(context.HistoryItems) { Owner = this };
                    formDialerCallsHistory.Initialize(historyWithContactStatistic.GetSelectedHistoryItem());
                    // The campaign column appears only when the history spans several campaigns
                    // and the context allows the column. For example, multiple campaigns with the
                    // column hidden gives ShowCampaign(false).
                    if (context.History.MultipleCampaigns && context.HistoryCampaignColumnVisible)
                    {
                        formDialerCallsHistory.ShowCampaign(true);
                    }
                    else
                    {
                        formDialerCallsHistory.ShowCampaign(false);
                    }

                    formDialerCallsHistory.StartPosition = FormStartPosition.CenterParent;
                    formDialerCallsHistory.Show(this);
                }
            }
            catch (Exception ex)
            {
                Logger.ErrorException(ex);
            }
        }     

        /// <summary>
        /// True locks the optional data, the bar3 toolbar and the delete-follow-up label, and swaps
        /// the result group for the transformation group; false reverses each of these.
        /// </summary>
        private bool WaitforNewCallTransformation
        {
            set
            {
                waitforNewCallTransformation = value;
                groupBoxOptionalData.Enabled = !waitforNewCallTransformation;
                bar3.GetBarControl().Enabled = !waitforNewCallTransformation;
                labelDeleteNextFollowUp.Visible = !waitforNewCallTransformation;
                layoutControlGroupResult.Visibility = !waitforNewCallTransformation ? DevExpress.XtraLayout.Utils.LayoutVisibility.Always : DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
                layoutControlGroupTransformation.Visibility = waitforNewCallTransformation ? DevExpress.XtraLayout.Utils.LayoutVisibility.Always : DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            }
        }

        /// <summary>
        /// Turns the layout back on and leaves the waiting state. It logs at Warn level with the
        /// method's full name.
        /// </summary>
        private void HandleDialEditToGoComplete(object sender, EventArgs args)
        {
            Logger.Warn("{0} ToGoId={1}", Logger.GetMyFullName(), context.ToGoId);
            layoutControl.Enabled = true;
            WaitforNewCallTransformation = false;
        }

        /// <summary>
        /// Marshals to the UI thread and returns, so Close runs exactly once, on the UI thread.
        /// </summary>
        private void HandleFormCanCloseEvent(object sender, EventArgs args)
        {
            if (InvokeRequired)
            {
                Invoke(new StandardAction<EventArgs>(HandleFormCanCloseEvent), sender, args);
                return;
            }

            Logger.Debug("FormCall.HandleFormCanCloseEvent --> Close ToGoId={0}", context.ToGoId);
            Close();
        }

        /// <summary>
        /// The checks run in order: finished first, then first agent contact, then the last
        /// follow-up. For example, a call that is both finished and a first contact gets the red
        /// image and the Abgeschlossen caption. Text is white except for first contact, which uses
        /// black on the white image.
        /// </summary>
        private void ShowRecordSetState(NewCall newCall)
        {
            Image image;
            Color color = Color.White;
            string description;
            if (newCall.Finished)
            {
                image = Resources.GradientGlassRed;
                description = Core.Resources.Captions.Abgeschlossen;
            }
            else if (newCall.FirstAgentContact)
            {
                image = Resources.GradientGlassWhite;
                color = Color.Black;
                description = Core.Resources.Captions.Erstkontakt;
            }
            else
            {
                // Reached only when the call is neither finished nor a first contact; LastFollowUp
                // is read without a null check, so it must be set in that case.
                NewCallFollowUp followUp = newCall.LastFollowUp;
                if (followUp.Personally)
                {
                    image = Resources.GradientGlassBlue;
                    description = Core.Resources.Captions.Pers_;
                }
                else
                {
                    image = Resources.GradientGlassGreen;
                    description = Core.Resources.Captions.Glob_;
                }
                // The caption is built from the personal or global part, then the Termin or
                // Wiedervorlage part, then a comma and the date in the current culture's "G"
                // format.
                description += followUp.Appointment ? Core.Resources.Captions.Termin : Core.Resources.Captions.Wiedervorlage;
                description += ", " + followUp.DateTimeValue.ToString("G");
            }
            // A layout item can have no control, so each one is checked before its fore colour is
            // set.
            if (layoutControlItemRecordSet.Control != null) layoutControlItemRecordSet.Control.ForeColor = color;
            if (layoutControlItemCampaign.Control != null) layoutControlItemCampaign.Control.ForeColor = color;
            if (layoutControlItemTalkTime.Control != null) layoutControlItemTalkTime.Control.ForeColor = color;
            if (layoutControlItemRingingDuration.Control != null) layoutControlItemRingingDuration.Control.ForeColor = color;
            if (layoutControlItemWrapUpTime.Control != null) layoutControlItemWrapUpTime.Control.ForeColor = color;
            if (layoutControlItemAgentState.Control != null) layoutControlItemAgentState.Control.ForeColor = color;
            if (layoutControlPreWorkTime.Control != null) layoutControlPreWorkTime.Control.ForeColor = color;
            
            groupBoxRecordSet.BackgroundImage = image;
            groupBoxCampaign.BackgroundImage = image;
            groupBoxTalkTime.BackgroundImage = image;
            groupBoxRingingDuration.BackgroundImage = image;
            groupBoxWrapUpTime.BackgroundImage = image;
            groupBoxAgentState.BackgroundImage = image;
            groupBoxPreWork.BackgroundImage = image;
            labelDataSetState.Text = description;
        }

        /// <summary>
        /// Drawing is suspended while the follow-up display is refreshed and validation runs, so
        /// the form repaints once.
        /// </summary>
        private void HandleFollowUpChanged(object sender, EventArgs args)
        {
            SuspendDrawing();

            ShowNextFollowUp(context.NewCall);

            // Only campaigns with appointment-mandatory result codes rebuild the result list. When
            // a follow-up is set but no result code has been chosen yet (null or empty code), the
            // result drop-down opens to ask for one.
            if (context.CampaignConfig.ContainsAppointmentMandatoryResultCodes)
            {
                InitializeResult(context);

                if ((context.ResultCode == null ||
                     string.IsNullOrEmpty(context.ResultCode.Code)) &&
                     context.FollowUpSetted)
                {
                    comboBoxResult.ShowPopup();
                }
            }

            // Validation runs whatever the campaign settings are.
            ValidateValues();

            ResumeDrawing(true);
        }

        /// <summary>
        /// A null call leaves the appointment group as it is. An unset follow-up hides the group; a
        /// set one shows it with the same image and caption scheme that ShowRecordSetState uses.
        /// </summary>
        private void ShowNextFollowUp(NewCall newCall)
        {
            if (newCall == null) return;

            NewCallFollowUp nextFollowUp = newCall.FollowUp;
            if (nextFollowUp.Setted)
            {
                Image image;
                string description;
                if (nextFollowUp.Personally)
                {
                    image = Resources.GradientGlassBlue;
                    description = Core.Resources.Captions.Pers_;
                }
                else
                {
                    image = Resources.GradientGlassGreen;
                    description = Core.Resources.Captions.Glob_;
                }
                description += nextFollowUp.Appointment ? Core.Resources.Captions.Termin : Core.Resources.Captions.Wiedervorlage;
                description += ", " + nextFollowUp.DateTimeValue.ToString("G");

                layoutControlGroupAppointment.BackgroundImage = image;
                labelNextFollowUpDateTimeValue.Text = description;

                layoutControlGroupAppointment.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
            }
            else
            {
                layoutControlGroupAppointment.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            }
        }

        /// <summary>
        /// Any exception from updating the display is logged, not passed back to the raiser of the
        /// event.
        /// </summary>
        private void HandleContextStateChanged(object sender, ClientNewCallStateEventArgs args)
        {
            try
            {
                ShowContextState(args.ContextState);
            }
            catch (Exception ex)
            {
                Logger.ErrorException(ex);
            }
        }

        /// <summary>
        /// Edit and Open share one caption, and any state not listed clears the label.
        /// </summary>
        private void ShowContextState(NewCallContextState contextState)
        {
            switch (contextState)
            {
                case NewCallContextState.Show:
                    labelContextState.Text = Core.Resources.Captions.Datensatz_anzeigen;
                    break;
                case NewCallContextState.Edit:
                case NewCallContextState.Open:
                    labelContextState.Text = Core.Resources.Captions.Datensatz_bearbeiten;
                    break;
                case NewCallContextState.Preparation:
                    labelContextState.Text = Core.Resources.Captions.Bereit_zur_Anwahl;
                    break;
                case NewCallContextState.Dialing:
                    labelContextState.Text = Core.Resources.Captions.Anwahl;
                    break;
                case NewCallContextState.Alerting:
                    labelContextState.Text = Core.Resources.Captions.Klingelt;
                    break;
                case NewCallContextState.Connected:
                    labelContextState.Text = Core.Resources.Captions.Gespräch;
                    break;
                case NewCallContextState.WrapUp:
                    labelContextState.Text = Core.Resources.Captions.Nachbearbeitung;
                    break;
                case NewCallContextState.Closed:
                    labelContextState.Text = Core.Resources.Captions.Beendet;
                    break;
                default:
                    labelContextState.Text = string.Empty;
                    break;
            }

            SuspendDrawing();

            // The pre-work group is hidden on every state change; the timer tick shows it again
            // when the preparation time is zero or more.
            groupBoxPreWork.Visibility =  DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            // Talk time and ringing duration are never shown together: only Alerting shows
            // ringing, and every other state shows talk time.
            groupBoxTalkTime.Visibility         = (contextState != NewCallContextState.Alerting) ? DevExpress.XtraLayout.Utils.LayoutVisibility.Always : DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            groupBoxRingingDuration.Visibility  = (contextState == NewCallContextState.Alerting) ? DevExpress.XtraLayout.Utils.LayoutVisibility.Always : DevExpress.XtraLayout.Utils.LayoutVisibility.Never;

            // A visible group gets a fixed width, 97 here and 111 for wrap-up, set both as MinSize
            // with zero height and as its current size.
            if (groupBoxRingingDuration.Visibility == DevExpress.XtraLayout.Utils.LayoutVisibility.Always)
            {
                groupBoxRingingDuration.MinSize = new Size(97, 0);
                Size size = groupBoxRingingDuration.Size;
                size.Width = 97;
                groupBoxRingingDuration.Size = size;
            }

            if (groupBoxTalkTime.Visibility == DevExpress.XtraLayout.Utils.LayoutVisibility.Always)
            {
                groupBoxTalkTime.MinSize = new Size(97, 0);
                Size size = groupBoxTalkTime.Size;
                size.Width = 97;
                groupBoxTalkTime.Size = size;
            }

            // This method never changes the wrap-up group's visibility; it only resizes the group
            // when it is already visible.
            if (groupBoxWrapUpTime.Visibility == DevExpress.XtraLayout.Utils.LayoutVisibility.Always)
            {
                groupBoxWrapUpTime.MinSize = new Size(111, 0);
                Size size = groupBoxWrapUpTime.Size;
                size.Width = 111;
                groupBoxWrapUpTime.Size = size;
            }

            ResumeDrawing(true);
        }

        /// <summary>
        /// The duration labels update only for Dialer and HomeAgent contexts. The wrap-up
        /// controller check below runs for every usage tag.
        /// </summary>
        private void HandleTimerStateTimeRefresher_Tick(object sender, EventArgs args)
        {
            try
            {

                if (context.UsageTag == UsageTag.Dialer || context.UsageTag == UsageTag.HomeAgent)
                {
                    var statusCallTimes = context.CreateStatusCallTimes();
                    int connected = statusCallTimes.ConnectedTime;
                    int rework = statusCallTimes.ReworkTime;
                    int ringing = statusCallTimes.RingingTime;
                    int preparation = statusCallTimes.PreparationTime;

                    // While the connected time is 0 only the ringing label updates; after that
                    // only the call label does. For example, ringing 12 and connected 0 shows
                    // "00:00:12" as the ringing duration.
                    if (connected == 0)
                    {
                        labelRingingDuration.Text = FormatTimeSpan(new TimeSpan(0, 0, 0, ringing));
                    }
                    else
                    {
                        labelCallDuration.Text = FormatTimeSpan(new TimeSpan(0, 0, 0, connected));
                    }

                    // A negative preparation time hides the pre-work group, but its label is still
                    // written.
                    groupBoxPreWork.Visibility = (preparation >= 0) ? DevExpress.XtraLayout.Utils.LayoutVisibility.Always : DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
                    labelPreWorkTime.Text = FormatTimeSpan(new TimeSpan(0, 0, 0, preparation));
                    labelWrapUpDuration.Text = FormatTimeSpan(new TimeSpan(0, 0, 0, rework));

                    // The three detection buttons are turned on only on a tick where the connected
                    // time reads exactly 1 and they have not been turned on yet.
                    if (connected == 1 && !setButtonEnable)
                    {
                        setButtonEnable = true;
                        buttonWrongNumber.Enabled = true;
                        buttonFax.Enabled = true;
                        buttonVoiceBox.Enabled = true;
                    }

                    // A limit of 0 or less turns that check off. For example, with
                    // MaxTimeForFaxDetect 30, connected 25 and rework 6, the sum 31 is over 30 and
                    // the fax button is disabled.
                    if (Context.CampaignConfig.MaxTimeForWrongNumberDetect > 0
                        && (connected + rework) > Context.CampaignConfig.MaxTimeForWrongNumberDetect)
                    {
                        setButtonEnable = false;
                        buttonWrongNumber.Enabled = false;
                    }
                    if (Context.CampaignConfig.MaxTimeForFaxDetect > 0
                        && (connected + rework) > Context.CampaignConfig.MaxTimeForFaxDetect)
                    {
                        setButtonEnable = false;
                        buttonFax.Enabled = false;
                    }
                    if (Context.CampaignConfig.MaxTimeForMailBoxDetect > 0
                        && (connected + rework) > Context.CampaignConfig.MaxTimeForMailBoxDetect)
                    {
                        setButtonEnable = false;
                        buttonVoiceBox.Enabled = false;
                    }
                }

                // Without a controller the tick ends here. Otherwise Check runs on every tick, and
                // the bars move only while the controller reports it is running.
                if (wrapUpTimeController == null) return;

                wrapUpTimeController.Check();

                if (wrapUpTimeController != null && wrapUpTimeController.IsRunning)
                {
                    percentBarWrapUpHard.Position = wrapUpTimeController.TotalDurationRemains;
                    // The soft bar's maximum is refreshed on each tick from
                    // DurationMaximumRemains, not kept at its configured value.
                    percentBarWrapUpSoft.Properties.Maximum = wrapUpTimeController.DurationMaximumRemains;
                    percentBarWrapUpSoft.Position = wrapUpTimeController.DurationRemains;
                }
            }
            catch (Exception ex)
            {
                Logger.ErrorException(ex);
            }
        }

        /// <summary>
        /// Only the Hours component is used, so whole days are dropped. For example, 90061 seconds
        /// (one day, 1h 1m 1s) becomes "01:01:01".
        /// </summary>
        private static string FormatTimeSpan(TimeSpan span)
        {
            return span.Hours.ToString("00") + ":" + span.Minutes.ToString("00") + ":" + span.Seconds.ToString("00");
        }

        /// <summary>
        /// Does nothing when there is no data-check controller. The clicking domain is stored in
        /// the Tag of the same DataCheckInformation object that goes to CheckData, and
        /// HandleDataCheckResponse is the callback.
        /// </summary>
        private void HandleDataCheckButtonClicked(object sender, DataCheckInformationEventArgs args)
        {
            if (dataCheckController == null) return;

            var dci = args.DataCheckInformation;
            dci.Tag = sender;
            dataCheckController.CheckData(context.ToGoId, context.CampaignId, args.DataCheckInformation, HandleDataCheckResponse);
        }
       
    }
}
