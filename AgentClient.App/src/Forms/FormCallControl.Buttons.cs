/*
 * Button, popup and input handling for the call-control docking form, a partial class whose
 * controls and fields are declared in its other parts. The dial target comes from the combo box,
 * either as a stored quick-dial entry or as a typed phone number that is appended to the shared
 * quickDialView list and bound back into the combo. Break reasons from configController become bar
 * buttons whose Tag holds the BreakReason, and the click handlers read it back to drive
 * stateController. Recording start and stop events from stateController drive three System.Timers
 * timers that delay, run and end the flashing of the multi-recording button. BlockButton and
 * SetButtonThrottle each track one button at a time with a one-shot threading timer, and Dispose
 * releases the block timer.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

using AgentClient.App.Properties;
using AgentClient.Core.Acd.CallControl;
using AgentClient.Core.Acd.Commands;
using AgentClient.Core.Acd.ConfigData;
using AgentClient.Core.Acd.GroupData;
using AgentClient.Core.Common;
using AgentClient.Core.Communication;
using AgentClient.Core.CustomEventArgs;
using AgentClient.Core.Enums;
using AgentClient.Core.VoiceRecording;
using AgentClient.Core.Ums;
using AgentClient.CrossCutting;
using AgentClient.CrossCutting.Logger;

using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using AgentClient.Core.Resources;

namespace AgentClient.App.Forms
{
    using Resources = AgentClient.App.Properties.Resources;

    internal partial class FormCallControl: DockingDockContent
    {
        /// <summary>
        /// Resolves the dial target in a fixed order: the selected row, then a quick-dial looked up
        /// by the typed number, then one looked up by description. Any match is selected in the
        /// combo and returned. Otherwise the text becomes a PhoneNumber that is added to the call
        /// list and returned. Any exception is logged and null is returned.
        /// </summary>
        ICallingTarget GetCallingTarget()
        {
            try
            {
                AcdQuickDial target = null;
                // A row counts as selected only when the display text still matches it; text typed
                // over a selection falls through to the lookups.
                if (comboBoxTarget.ItemIndex >= 0 && comboBoxTarget.IsDisplayTextValid)
                {//Selected List - quickDialView
                    target = comboBoxTarget.GetSelectedDataRow() as AcdQuickDial;
                } else if (configController.TryGetSelectAbleQuickDialByNumber(comboBoxTarget.Text, out target))
                {
                    // Selecting the found entry makes the combo show the quick-dial instead of the
                    // raw typed text.
                    comboBoxTarget.EditValue = target.ItemId;
                } else if(configController.TryGetSelectAbleQuickDialByDescription(comboBoxTarget.Text, out target))
                {
                    comboBoxTarget.EditValue = target.ItemId;
                }
                if (target != null) return target;
                string number = comboBoxTarget.Text;
                // NullText is the placeholder shown when nothing is entered, so it must not be
                // dialled as if it were a number.
                if (number == comboBoxTarget.Properties.NullText)
                {
                    number = null;
                }
                PhoneNumber phoneNumber = new PhoneNumber(number);
                // AddValueToCallList ignores a null or empty string, so a number that formats to
                // nothing is still returned but not stored.
                AddValueToCallList(phoneNumber.ToString());

                return phoneNumber;
            }
            catch (Exception ex)
            {
                Logger.ErrorException(ex);
                return null;
            }
        }

        /// <summary>
        /// Appends a typed number as a new quick-dial entry and selects it. The drop-down height is
        /// capped: with a cap of 8, a list of 3 shows 3 rows and a list of 12 shows 8.
        /// </summary>
        private void AddValueToCallList(String phonenumber)
        {
            if (String.IsNullOrEmpty(phonenumber))
                return;

            // The ItemId comes from random.Next(), and EditValue later selects the row by that id.
            AcdQuickDial target = new AcdQuickDial(random.Next(), phonenumber, String.Empty, false, 1);

            quickDialView.Add(target);
            // Clearing DataSource before assigning the same quickDialView instance again makes the
            // editor rebind, so the new row appears.
            comboBoxTarget.Properties.DataSource = null;
            comboBoxTarget.Properties.DataSource = quickDialView;
            comboBoxTarget.EditValue = target.ItemId;
            comboBoxTarget.Properties.DropDownRows = (quickDialView.Count > maxShownLinesCallingTarget) ? maxShownLinesCallingTarget : quickDialView.Count;
        }

        #region Assoziation AcdCallControlWindow to Group

        /// <summary>
        /// Selects the first quick-dial whose DialableAddress equals the group's. Nothing changes
        /// when the data source is not a List&lt;AcdQuickDial&gt; or when no entry matches.
        /// </summary>
        internal void SetSingleGroupFilter(AcdGroup group)
        {
            try {
                var dataSource = comboBoxTarget.Properties.DataSource as List<AcdQuickDial>;
                if (dataSource == null)  return;
                foreach (var quickDial in dataSource)
                {
                    if (quickDial.DialableAddress != @group.DialableAddress) continue;
                    {
                        comboBoxTarget.EditValue = quickDial.ItemId;
                        Logger.Debug("FormCallControl.SetSingleGroupFilter, Select Kurzwahl {0}", quickDial.DialableAddress);
                        return;
                    }
                }
            }  catch (Exception ex)
            {
                Logger.ErrorException(ex);
            }
        }

        #endregion

        /// <summary>
        /// When the number is incomplete, the input box is prefilled with the suggested extension
        /// for the agent to finish. A complete number hides the input and validates the login
        /// button against the current value. Prefix and postfix labels are shown only when their
        /// text is non-empty.
        /// </summary>
        private void SetAgentNumber(AgentNumber agentNumber)
        {
            try
            {
                if (agentNumber.Incomplete)
                { 
                    toolStripTextBoxAgentNumber.EditValue = agentInfo.SuggestionNumberExtension;
                }
                else
                { 
                    toolStripTextBoxAgentNumber.Visibility = BarItemVisibility.Never;
                    ValidateAcdLoginButton(toolStripTextBoxAgentNumber.EditValue);
                } 

                toolStripLabelAgentNumberPreFix.Visibility = String.IsNullOrEmpty(agentNumber.Number) ? BarItemVisibility.Never : BarItemVisibility.Always;
                toolStripLabelAgentNumberPreFix.Caption = agentNumber.Number;
                toolStripLabelAgentNumberPostFix.Visibility = String.IsNullOrEmpty(agentNumber.NumberPostExtension) ? BarItemVisibility.Never : BarItemVisibility.Always;
                toolStripLabelAgentNumberPostFix.Caption = agentNumber.NumberPostExtension;

            }
            catch (Exception ex)
            {
                Logger.ErrorException(ex);
            }
        }

        /// <summary>
        /// The agent-number inputs are shown only while the ACD is offline; online, every input,
        /// label and the change button is hidden. Returns early without an agent info or state
        /// controller, or once the form is disposed.
        /// </summary>
        protected void SetupAgentNumberInputControls(IAgentInfo agentInfo)
        {
            try
            {
                if (agentInfo == null)
                    return;

                if(stateController == null || IsDisposed)
                    return;

                if (stateController.IsAcdOffline)
                {
                    SetAgentNumber(agentInfo.CurrentAgentNumber);

                    // The change-number button is offered only when an alternate number is active.
                    toolStripButtonChangeNumber.Visibility = agentInfo.AlternateNumberActive ? BarItemVisibility.Always : BarItemVisibility.Never;
                }
                else
                {
                    toolStripTextBoxAgentNumber.Visibility = BarItemVisibility.Never;
                    toolStripLabelAgentNumberPreFix.Visibility = BarItemVisibility.Never;
                    toolStripLabelAgentNumberPostFix.Visibility = BarItemVisibility.Never; 

                    toolStripButtonChangeNumber.Visibility = BarItemVisibility.Never;
                }
            }
            catch (Exception ex)
            {
                Logger.ErrorException(ex);
            }
        }

        void HandleButtonChangeNumberClick(object sender, EventArgs args)
        {
            try
            {
                Logger.TraceUserPressed(this, toolStripButtonChangeNumber);
                // ChangeAgentNumber returns the new number, and SetAgentNumber then redraws the
                // inputs and labels for it.
                var agentNumber = agentInfo.ChangeAgentNumber();
                SetAgentNumber(agentNumber); 
            }
            catch (Exception ex)
            {
                Logger.ErrorException(ex);
            }
        }

        void TextBoxConsultReasonKeyDown(object sender, KeyEventArgs args)
        {
            try
            {
                // Enter opens the same enlarged editor as a double-click.
                if (args.KeyCode == Keys.Return)
                {
                    TextBoxConsultReasonDoubleClick(sender, EventArgs.Empty);
                }
            }
            catch (Exception ex)
            {
                Logger.ErrorException(ex);
            }
        }

        /// <summary>
        /// Opens a larger editor over the consult-reason box with the same width and maximum length
        /// and a height of 200. Expects sender to be a TextBox.
        /// </summary>
        void TextBoxConsultReasonDoubleClick(object sender, EventArgs e)
        { 
            var textBox = (TextBox)sender;
            formEnlargeTextBox = new FormEnlargeTextBox(textBox);
            // textBox.Location is relative to its parent, so the parent converts it to screen
            // coordinates to place the form over the box.
            formEnlargeTextBox.Location = textBox.Parent.PointToScreen(textBox.Location);
            formEnlargeTextBox.Width = textBox.Width;
            formEnlargeTextBox.Height = 200;
            formEnlargeTextBox.SetMaxTextLength(textBox.MaxLength);

            formEnlargeTextBox.Show(this);
            formEnlargeTextBox.Focus();
        }

        // button flashing for recording
        private void initButtonalerting()
        {
            // Must run after stateController is set, because it subscribes to that controller's
            // recording events. The three timers are started only from the stop-recording path.
            doButtonAlertingTimer = new System.Timers.Timer();
            beginButtonAlertingTimer = new System.Timers.Timer();
            endButtonAlertingTimer = new System.Timers.Timer();

            beginButtonAlertingTimer.Elapsed += HandleButtonAlertingBeginElapsed;
            endButtonAlertingTimer.Elapsed += HandleButtonAlertingEndElapsed;
            doButtonAlertingTimer.Elapsed += HandleButtonAlertingDoElapsed;
            stateController.StopRecordingInvoked += new EventHandler<IntegerBooleanEventArgs>(stateController_StopRecordingInvoked);
            stateController.StartRecordingInvoked += StateControllerOnStartRecordingInvoked;
        }

        /// <summary>
        /// A recording start ends the flashing for that recording's theme. Only when no alerting
        /// theme remains is the do timer stopped and the button reset to fully transparent.
        /// </summary>
        private void StateControllerOnStartRecordingInvoked(object sender, IntegerEventArgs args)
        {
            int recordingId = args.IntegerValue;
            var theme = voiceRecordingController.GetTheme(recordingId);
            if (theme != null)
            {
                if (alertingThemes.Contains(theme)) alertingThemes.Remove(theme);
                if (alertingThemes.Count == 0) // nur wenn alle Themes das Blinken beendet haben, den Button auf Normal schalten
                {
                    doButtonAlertingTimer.Stop();
                    toolStripButtonStartMultiRecording.Appearance.BackColor = Color.FromArgb(0, 0, 0, 0);
                }
            }
        }

        /// <summary>
        /// A stopped recording whose theme has flashing configured schedules the alert, unless
        /// automatic recordings are hidden for the group. Only the begin timer starts here, and its
        /// handler starts the other two.
        /// </summary>
        void stateController_StopRecordingInvoked(object sender, IntegerBooleanEventArgs args)
        {
            int recordingId = args.IntegerValue;
            VoiceRecordingTheme theme = voiceRecordingController.GetTheme(recordingId);
            if (theme != null)
            {
                if (theme.FlashingConfigured)
                {
                    if (!stateController.GroupFeatures.HideAutomaticRecordings)
                    {
                        // Converts blinks per second into a toggle period in milliseconds,
                        // truncated by the int cast: frequency 4 gives 250 ms, frequency 3 gives
                        // 333 ms.
                        int periodeMS = (int)(((double)1000) / theme.BlinkingConfig.BlinkingFrequency);

                        // The configured delay and duration are counts multiplied by ThrottleDelay
                        // to get milliseconds.
                        beginButtonAlertingTimer.Interval = ThrottleDelay * theme.BlinkingConfig.BlinkingPeriodAfterCertainEvent; // in Millisekunden
                        endButtonAlertingTimer.Interval = ThrottleDelay * theme.BlinkingConfig.BlinkingDuration;
                        doButtonAlertingTimer.Interval = periodeMS;

                        beginButtonAlertingTimer.Start();
                        // The theme is recorded so that a later start of the same recording can
                        // remove it and end the flashing early.
                        alertingThemes.Add(theme);
                    }
                }
            }
        }

        /// <summary>
        /// Each tick toggles the button between LightGreen and transparent. Starting from
        /// transparent, the first tick turns it green and the second clears it.
        /// </summary>
        private void HandleButtonAlertingDoElapsed(object sender, System.Timers.ElapsedEventArgs elapsedEventArgs)
        {
            Color waitColor = System.Drawing.Color.FromArgb(0, 0, 0, 0);
            Color alertingColor = System.Drawing.Color.LightGreen;

            if (toolStripButtonStartMultiRecording.Appearance.BackColor != alertingColor)
            {
                toolStripButtonStartMultiRecording.Appearance.BackColor = alertingColor;
            }
            else
            {
                toolStripButtonStartMultiRecording.Appearance.BackColor = waitColor;
            }
        }

        /// <summary>
        /// The begin timer fires once, since it is stopped first, then the end timer and the toggle
        /// timer start together, so flashing lasts for the end interval.
        /// </summary>
        private void HandleButtonAlertingBeginElapsed(object sender, System.Timers.ElapsedEventArgs elapsedEventArgs)
        {
            beginButtonAlertingTimer.Stop();
            endButtonAlertingTimer.Start();
            doButtonAlertingTimer.Start();
        }

        private void HandleButtonAlertingEndElapsed(object sender, System.Timers.ElapsedEventArgs elapsedEventArgs)
        {
            // The end timer is stopped before marshalling, so it does not fire again while Invoke
            // waits for the UI thread.
            endButtonAlertingTimer.Stop();
            if (InvokeRequired)
            {
                // Re-enters this method on the UI thread, where InvokeRequired is false and the
                // reset below runs.
                Invoke(new Action(() => HandleButtonAlertingEndElapsed(sender, elapsedEventArgs)));
                return;
            }
            Color waitColor = Color.FromArgb(0, 0, 0, 0);
            doButtonAlertingTimer.Stop();
            toolStripButtonStartMultiRecording.Appearance.BackColor = waitColor;
            // Clearing every theme ends the alert as a whole, even if several recordings started
            // it.
            alertingThemes.Clear();
        }

        /// <summary>
        /// Event handlers are deregistered first, then the designer components are disposed.
        /// ResetBlockedButton disposes any pending block timer before the base class tears down the
        /// handle.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            Logger.DebugM("", Array.Empty<Object>());
            DeregisterEventHandler(null);
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            ResetBlockedButton();  //Timer freigeben
            base.Dispose(disposing);
        }

        void HandleStopDatasetOrTransactionClick(object sender, ItemClickEventArgs args)
        {
            // The caption of the pressed item identifies which non-voice item to stop; a null or
            // empty caption stops nothing.
            Logger.TraceUserPressed(this, args?.Item);
            var pressedButtonByCaption = args?.Item?.Caption;
            if (!string.IsNullOrEmpty(pressedButtonByCaption))
            {
                StopNonVoiceItem(pressedButtonByCaption);
            } 
        }

        /// <summary>
        /// One handler serves three buttons, told apart by comparing the clicked item's reference.
        /// </summary>
        private void barButtonSendEms_ItemClick(object sender, ItemClickEventArgs e)
        {
            Logger.TraceUserPressed(this, e.Item as BarButtonItem);
            if (e.Item == toolStripButtonEmsSent)
            {
                acdFormManager.ShowSendMessage(ViewEmsSendType.MailReply);
            }

            if (e.Item == toolStripButtonEmailTransfer)
            {
                // Mail transactions open the forward dialog pre-filled with the combo's target.
                // Any other channel type transfers directly through the state controller using the
                // call setup information.
                if (acdSession.EmsController.CurrentEmsTransactionType == EmsChannelSimpleType.mail)
                    acdFormManager.ShowSendMessage(ViewEmsSendType.Forward, comboBoxTarget.EditValue);
                else
                {
                    stateController.TransferEmail(GetCallSetupInformation(), true);
                }
            }
            if (e.Item == barLargeButtonInterimReplies)
            {
                acdFormManager.ShowSendMessage(ViewEmsSendType.InterimReply);
            }
        }

        // Meet Me
        void HandleMeetMeCobrowsingClicked(object sender, ItemClickEventArgs e)
        {
            // url starts as an empty string, so without an emsController it stays non-null and
            // StartMeetMe receives an empty string. The error box appears only when GetMeetMeUrl
            // returns null.
            string url = string.Empty;
            if (emsController != null) url = emsController.GetMeetMeUrl();
            if (url != null)
            {
                clientBrowserController.StartMeetMe(url);
            }
            else
            {
                showChatUrlError();
            }
        }

        //Meet Me
        void HandleMeetMeChatClicked(object sender, ItemClickEventArgs e)
        {
            string url = null;
            // The Tag holds the chat entrance uuid set in PrepareMeetmeButton.
            string uuid = (string)e.Item.Tag;
            // Without an emsController, url stays null and the error box is shown.
            if (emsController != null) url = emsController.GetMeetMeUrl(uuid);
            if (url != null)
            {
                emsController.StartMeetMeChat(url);

            }
            else
            {
                showChatUrlError();
            }
        }

        //Meet me
        void showChatUrlError()
        {
            MessageBox.Show(Captions.ChatUrl_ist_nicht_eingetragen, Captions.Fehler, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        void HandleUrlClicked(object sender, ItemClickEventArgs e)
        {
            // For these items the Name carries the URL to open, not a display label.
            string url = e.Item.Name;
            clientBrowserController.CallUrl(url);
        }

        void HandleTabCallMailSelectedPageChanging(object sender, BoolEventArgs e)
        {
            // BoolValue true shows the simple call bar and hides the mail bar, and false does the
            // reverse, so only one is visible at a time.
            if (e.BoolValue)
            {
                barMail.Visible = false;
                barCallSimple.Visible = true;
            }
            else
            {
                barMail.Visible = true;
                barCallSimple.Visible = false;
            }
        }

        /// <summary>
        /// Only one button can be blocked at a time. A null button, or a block that is still
        /// pending, logs a warning and returns false. The button itself is not disabled, so callers
        /// must act on the return value.
        /// </summary>
        protected bool BlockButton(BarButtonItem button)
        {
            if (button == null || currentBlockedButton != null)
            { 
                Logger.Warn("Button blocked: '{0}' ({1})", button?.Caption, button?.Name);
                return false;
            }
            currentBlockedButton = button;
            // A period of -1 makes the timer fire once after BlockedButtonDelay, and that firing
            // clears the block.
            blockedButtonTimer = new System.Threading.Timer(new TimerCallback(HandleBlockedButtonTimerElapsed), this, BlockedButtonDelay, -1);
            return true;
        }

        void HandleBlockedButtonTimerElapsed(Object state)
        {
            ResetBlockedButton();
        }

        /// <summary>
        /// The threading-timer callback runs off the UI thread, so it is marshalled through Invoke
        /// before the timer is disposed and the block cleared.
        /// </summary>
        void ResetBlockedButton()
        {
            if (InvokeRequired)
            {
                Invoke(new Action(ResetBlockedButton));
                return;
            }

            blockedButtonTimer?.Dispose();
            currentBlockedButton = null;
        }

        /// <summary>
        /// Any previous throttle is ended first, which restores that button. The new button is then
        /// disabled for ThrottleDelay milliseconds by a one-shot timer. A null button only ends the
        /// previous throttle.
        /// </summary>
        protected void SetButtonThrottle(BarButtonItem button)
        {
            DeleteButtonThrottle();
            currentThrottleButton = button;
            if (currentThrottleButton == null) return;
            isThrottleTimerRunning = true;
            currentThrottleButton.Enabled = false;
            throttleTimer = new System.Threading.Timer(new TimerCallback(HandleThrottleTimerElapsed), this, ThrottleDelay, -1);
        }

        void HandleThrottleTimerElapsed(Object state)
        {
            DeleteButtonThrottle();
        }

        /// <summary>
        /// Runs on the UI thread, via Invoke when it is called from the timer. After the delay the
        /// button is re-enabled only if AbleToSetReady holds, so it can stay disabled.
        /// </summary>
        protected void DeleteButtonThrottle()
        {
            if (InvokeRequired)
            {
                Invoke(new Action(DeleteButtonThrottle));
                return;
            }
            if (throttleTimer != null) { throttleTimer.Dispose(); }
            if (currentThrottleButton == null) return;
            isThrottleTimerRunning = false;
            currentThrottleButton.Enabled = stateController.AbleToSetReady;
            currentThrottleButton = null;
        }

        /// <summary>
        /// Rebuilds the pause popup every time it opens. A free-text input is offered only when
        /// breaks are enabled and not limited to configured codes, followed by one new button per
        /// selectable break reason.
        /// </summary>
        void ButtonPausePopup(object sender, EventArgs e)
        {
            try
            {
                if (configController != null)
                {
                    popupMenu1.ClearLinks();
                    if (!configController.BreakConfiguration.OnlyConfiguredCodes && configController.BreakConfiguration.Enabled)
                    {
                        popupMenu1.AddItem(barEditItemIndividuelInput); 
                    }

                    var counter = 0;
                    foreach (var breakReason in configController.SelectAbleBreakReasons)
                    {
                        var tsItem = GetBreakReasonToolStripItem(breakReason, HandleDropDownItemClicked);
                        // Items are named with a running counter, giving BreakReasonPopupItem0,
                        // BreakReasonPopupItem1 and so on.
                        tsItem.Name = "BreakReasonPopupItem" + counter++;
                        popupMenu1.AddItem(tsItem); 
                    }
                }
                Logger.TraceM("show {0} break reason popup items", popupMenu1?.ItemLinks?.Count);
            }
            catch (Exception ex)
            {
                Logger.ErrorException(ex);
            }
        }

        void ButtonEmsStoppPopup(object sender, EventArgs e)
        {
            try
            {

                // Once a stop request has been sent, the only choice offered is reset. Otherwise
                // logout, the optional free-text input and the break reasons are listed.
                if (EmsStoppClicked)
                {
                    buttonEmsStopp.ClearLinks(); 
                    buttonEmsStopp.AddItem(resetItem);
                }
                else
                {
                    if (configController != null)
                    {
                        buttonEmsStopp.ClearLinks();
                        buttonEmsStopp.AddItem(logoutItem);
                        if (!configController.BreakConfiguration.OnlyConfiguredCodes && configController.BreakConfiguration.Enabled)
                        {
                            barEditItemIndividuelInput.Visibility = BarItemVisibility.Always;
                            buttonEmsStopp.AddItem(barEditItemIndividuelInput);
                        }
                        var counter = 0;
                        foreach (var breakReason in configController.SelectAbleBreakReasons)
                        { 
                            var tsItem = GetBreakReasonToolStripItem(breakReason, HandleDropDownBreakClicked);
                            tsItem.Name = "EmsStopPopupItem" + counter++;
                            if (!buttonEmsStopp.ContainsItem(tsItem))
                            {
                                buttonEmsStopp.AddItem(tsItem);
                            }
                        }
                    }
                }
                Logger.TraceM("show {0} break reason popup items", buttonEmsStopp?.ItemLinks?.Count);
            }
            catch (Exception ex)
            {
                Logger.ErrorException(ex);
            }
        }


        private void HandleTextBoxEditValueChanged(object sender, EventArgs args)
        {  
            // Commits the active in-place editor, so EditValue already holds the typed reason when
            // Enter is handled.
            barManager.ActiveEditItemLink.PostEditor();
        }

        private void HandleTextBoxIndividuellPauseCodeKeyDown(object sender, KeyEventArgs args)
        {
            if (args.KeyCode != Keys.Return) return;
            Logger.TraceUserPressed(this, buttonPause);
            var reasonText = (string)barEditItemIndividuelInput.EditValue;
            // Non-empty text starts a coded pause with that text. Empty text starts an uncoded
            // pause only when a break code is not required, then closes the pause submenu. When a
            // code is required, empty text does nothing.
            if (!string.IsNullOrEmpty(reasonText))
            {
                stateController.SetCodedPause(reasonText);
            }
            else if (!configController.BreakConfiguration.Required)
            {
                stateController.StartUncodedPause(true);
                (buttonPause.Links[0] as BarSubItemLink).CloseMenu();
            }
        }

        /// <summary>
        /// The BreakReason is stored in Tag so the supplied click handler can read it back.
        /// Productive reasons get a distinct glyph.
        /// </summary>
        BarItem GetBreakReasonToolStripItem(BreakReason breakReason, ItemClickEventHandler handler)
        {
            var button = new BarButtonItem
            {
                Caption = breakReason.ToString(),
                Tag = breakReason
            };
            button.ItemClick += handler;
            if(breakReason.Productive)
            {
                button.Glyph = Resources.produktive_pause24x24;
            }
            return button;          
        }

        void HandleDropDownItemClicked(object sender, ItemClickEventArgs args)
        {
            var item = args.Item;
            if (item == null) return;

            Logger.TraceUserPressed(this, args.Item);

            // Items whose Tag is not a BreakReason, such as the free-text input, are ignored.
            var breakReason = item.Tag as BreakReason;
            
            if (breakReason != null)
            {
                stateController.SetCodedPause(breakReason, true);
            }
        }

        void HandleDropDownLogoutClicked(object sender, ItemClickEventArgs args)
        {
            try
            {
                Logger.TraceUserPressed(this, args.Item as BarButtonItem);
                stateController.SendEmsStopp(AcdClientUmsLastProcessingRequest.Task.Logout);
                // Setting EmsStoppClicked makes the next opening of the stop popup offer only
                // reset.
                EmsStoppClicked = true;
            }
            catch (Exception ex)
            {
                Logger.ErrorException(ex);
            }
        }

        void HandleDropDownResetClicked(object sender, ItemClickEventArgs args)
        {
            try
            {
                Logger.TraceUserPressed(this, args.Item as BarButtonItem);
                stateController.SendEmsStopp(AcdClientUmsLastProcessingRequest.Task.Reset);
                // Clearing the flag restores the full logout and break list in the stop popup.
                EmsStoppClicked = false;
            }
            catch (Exception ex)
            {
                Logger.ErrorException(ex);
            }
        }

        void HandleDropDownBreakClicked(object sender, ItemClickEventArgs args)
        {
            var item = args.Item;
            // Unlike HandleDropDownItemClicked, the press is logged before the null check.
            Logger.TraceUserPressed(this, item);
            if (item == null) return;

            var breakReason = item.Tag as BreakReason;
            if (breakReason != null)
            {
                stateController.SendEmsStopp(AcdClientUmsLastProcessingRequest.Task.Break, breakReason);
                EmsStoppClicked = true;
            }
        }

        void buttonPause_ItemClick(object sender, ItemClickEventArgs e)
        {
            Logger.TraceUserPressed(this, e.Item as BarButtonItem);
            // When a break code is required, the reason popup opens at the mouse position;
            // otherwise an uncoded pause starts immediately.
            if (configController.BreakConfiguration.Required)
            {
                popupMenu1.ShowPopup(Control.MousePosition);
            }
            else
            {
                stateController.StartUncodedPause(true);
            }
        }

        void OnCustomerConfigDataChanged(object sender, EventArgs args)
        {
            try
            {
                var breakConfiguration = configController.BreakConfiguration;
                // The pause caption is recomputed from the new break configuration each time
                // customer config data changes.
                buttonPause.Caption = breakConfiguration.ValidateBreakCaption(buttonPause.Caption);
            }
            catch (Exception ex)
            {
                Logger.ErrorException(ex);
            }
            
        }

        void HandleOperationChanged(object sender, EventArgs e)
        {
            TextEdit textBoxSender = sender as TextEdit;
            if (textBoxSender != null)
            {
                if (stateController != null)
                    if (stateController.CurrentCall != null)
                    {
                        // Every text change is written straight to the current call's
                        // OperationValue; changes made while no call exists are dropped.
                        stateController.CurrentCall.OperationValue = textBoxSender.Text;
                    }
            }
        }

        private void PrepareMeetmeButton()
        {
            // Rebuilds the Meet Me menu from the current group config. Co-browsing is added only
            // when enabled, and chat only when a chat entrance uuid is set, so the menu can end up
            // empty.
            var groupConfig = configController.GetCurrentGroupConfig();
            bool meetmecobrowsing = groupConfig.MeetMeCoBrowsing;
            bool meetmechat = !string.IsNullOrEmpty(groupConfig.ChatEntranceUuid);

            var chatButton = new BarButtonItem
            {
                Caption = "Chat",
                Tag = groupConfig.ChatEntranceUuid
            };
            chatButton.ItemClick += HandleMeetMeChatClicked;

            var cobrowsingButton = new BarButtonItem {Caption = "Co-Browsing"};

            cobrowsingButton.ItemClick += HandleMeetMeCobrowsingClicked;
            popupMenuMeetMe.ClearLinks();

            if (meetmecobrowsing)
            {
                popupMenuMeetMe.AddItem(cobrowsingButton);
            }

            if (meetmechat)
            {
                popupMenuMeetMe.AddItem(chatButton);
            }
        }

        /// <summary>
        /// Switch To Omnichannel Button
        /// </summary>
        void HandleSwitchToOMClick(object sender, ItemClickEventArgs e)
        {
            Logger.TraceUserPressed(this, e.Item as BarButtonItem);
            // Nothing happens if no handler is attached to ChangeServiceMethod.
            ChangeServiceMethod?.Invoke(Service.OM);
        }

        /// <summary>
        /// Read-through to the combined display's call state time.
        /// </summary>
        public DateTime CallStateTime { get { return combinedDisplay.CallStateTime; } }

        private void buildMultiEmailTransferPopup()
        {
            // Both items share one handler, which tells them apart by their localized captions.
            BarItem intern = new BarButtonItem(barManager, Captions.Intern);
            BarItem @extern = new BarButtonItem(barManager, Captions.Extern);
            emailTransferPopup = new PopupMenu(barManager);

            intern.ItemClick += HandleForwardItemClick;
            @extern.ItemClick += HandleForwardItemClick;

            emailTransferPopup.AddItem(intern);
            emailTransferPopup.AddItem(@extern);
        }

        void HandleForwardItemClick(object sender, ItemClickEventArgs e)
        {
            // The external forward opens the send dialog without a target. The internal forward
            // passes the combo's current target.
            if (e.Item.Caption == Captions.Extern)
            {
                acdFormManager.ShowSendMessage(ViewEmsSendType.ExternForward);
            }

            if (e.Item.Caption == Captions.Intern)
            {
                acdFormManager.ShowSendMessage(ViewEmsSendType.Forward, comboBoxTarget.EditValue);
            }
        }

        /// <summary>
        /// A drop-down holding exactly one item runs that item directly without showing the menu;
        /// for example, a Meet Me menu with only co-browsing starts co-browsing at once. Otherwise
        /// the drop-down is shown.
        /// </summary>
        void HandlePopupButtonClicked(object sender, ItemClickEventArgs e)
        {
            BarButtonItemLink link = e.Link as BarButtonItemLink;
            if (link != null)
            {
                PopupMenu popup = link.Item.DropDownControl as PopupMenu;
                if (popup != null && popup.ItemLinks.Count == 1)
                    popup.ItemLinks[0].Item.PerformClick();
                else 
                    link.ShowPopup();
            }
        }
    }
}
