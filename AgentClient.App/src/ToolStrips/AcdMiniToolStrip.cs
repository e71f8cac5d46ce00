/*
 * Builds a compact agent toolbar that shows or hides its call, email, recording, data-set and
 * MeetMe buttons according to permission flags from the session controllers. The constructor sets
 * captions, hands the login and agent-number items to the base class and attaches click handlers;
 * Initialize then connects the reason inputs and keeps the controllers that the MeetMe menu needs.
 * Each change of the state controller, client browser controller or form manager recalculates
 * visibility. Actions that need a target go through split-button drop-downs, either by a typed
 * number on Return or by a quick-dial item whose click runs the delegate stored by the last
 * drop-down opened. Blink events from the recording view controller set alarm styling on the
 * multi-recording buttons and are passed on to the VoiceThemeIsUp subscribers.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using CefSharp;
using AgentClient.Core;
using AgentClient.Core.Acd;
using AgentClient.Core.Acd.CallControl;
using AgentClient.Core.Acd.ConfigData;
using AgentClient.Core.Common;
using AgentClient.Core.CustomEventArgs;
using AgentClient.Core.Resources;
using AgentClient.Core.Session;
using AgentClient.Core.Ums;
using AgentClient.App.Forms;
using AgentClient.App.Properties;
using AgentClient.CrossCutting.Logger;

namespace AgentClient.App.ToolStrips {
  /// <summary>
  /// The base class receives the login, logout, change-number and agent-number items through the
  /// properties assigned in the constructor, so its login logic acts on this strip's controls.
  /// </summary>
  internal class AcdMiniToolStrip : LoginLogoutToolStripBase {
    #region UI-events

    // member delegates
    private delegate void CallQuickDialDelegate(QuickDial quickDial);
    /// <summary>
    /// A single shared target for every quick-dial click. It is assigned each time the make-call,
    /// email-transfer, blind-transfer or inquiry drop-down opens.
    /// </summary>
    private CallQuickDialDelegate currentCallQuickDialDelegate;

    /// <summary>
    /// InitializeComponent runs first because every later statement reads or assigns the items it
    /// creates.
    /// </summary>
    internal AcdMiniToolStrip() {
      InitializeComponent();

      // Texts
      toolStripButtonMaximize.Text = Captions.Standard_Ansicht;
      // These captions are assigned after InitializeComponent, so they replace any Text that
      // ApplyResources loaded for the same items.
      toolStripButtonAcdLogout.Text = Captions.Abmelden;
      toolStripButtonAcdLogin.Text = Captions.Einbuchen;
      toolStripButtonReady.Text = Captions.Bereit;
      toolStripButtonPause.Text = Captions.Pause;
      toolStripButtonMakeCall.Text = Captions.Anruf;
      toolStripButtonCallReasonInput.Text = Captions.Codierung;
      // InitializeComponent turns AutoToolTip off for this item, so it would show no tooltip taken
      // from Text. The tooltip is set explicitly here.
      toolStripButtonCallReasonInput.ToolTipText = Captions.Codierung;
      toolStripButtonBlindTransfer.Text = Captions.Blind_weiterleiten;
      toolStripButtonBlindTransfer.ToolTipText = Captions.Blind_weiterleiten;
      toolStripButtonHold.Text = Captions.Halten;
      toolStripButtonInquiry.Text = Captions.Rückfrage;
      toolStripButtonHangUp.Text = Captions.Auflegen;
      toolStripButtonStartMute.Text = Captions.Stumm_schalten;
      toolStripButtonStopMute.Text = Captions.Stumm_aus;
      toolStripButtonChangeNumber.Text = Captions.Alternative_Rufnummer_SIP_Adresse;
      toolStripButtonChangeNumber.ToolTipText = Captions.Alternative_Rufnummer_SIP_Adresse;
      toolStripSplitButtonHttpRequest.Text = Captions.Webseitenaufruf;
      toolStripButtonMessenger.Text = Captions.Messenger;
      toolStripButtonSearchToGo.Text = Captions.Suchen;
      toolStripButtonAddWrapUpTime.Text = Captions.Nacharbeit_verlängern;
      toolStripButtonUmsInboundAbort.Text = Captions.Abbrechen;
      toolStripButtonUmsInboundTimeAdd.Text = Captions.Verlängern;
      toolStripButtonUmsInboundReady.Text = Captions.Fertig;
      toolStripSplitButtonEmailTransfer.Text = Captions.Weiterleiten;
      toolStripButtonStartDataSetProcessing.Text = Captions.Starten;
      toolStripButtonAddDataSetProcessingDuration.Text = Captions.Verlängern;
      toolStripButtonStopDataSetProcessing.Text = Captions.Fertig;
      toolStripButtonTransfer.Text = Captions.Weiterleiten;
      toolStripButtonConference.Text = Captions.Konferenz;
      toolStripButtonConsult.Text = Captions.Konsultieren;
      toolStripButtonBack.Text = Captions.Zurück;
      toolStripButtonAnswer.Text = Captions.AnswerCall;
      toolStripButtonStopRecEval.Text = Captions.Aufnahme_stoppen_eval;
      toolStripButtonStopAutomaticRecording.Text = Captions.Aufnahme_stoppen_automatic;
      // Start and stop multi-recording deliberately share one caption, because both buttons stand
      // for the same toggle of several recordings.
      toolStripButtonStartMultiRecording.Text = Captions.Aufnahmen_0_Stoppen_Starten;
      toolStripButtonStopMultiRecording.Text = Captions.Aufnahmen_0_Stoppen_Starten;
      toolStripButtonStopRecording.Text = Captions.Aufnahme_stoppen;
      toolStripButtonStartRecording.Text = Captions.Aufnahme_starten;
      toolStripButtonJunkCall.Text = Captions.Anrufer_sperren;
      toolStripButtonEmergency.Text = Captions.Notruf_112;
      toolStripMenuItemEmailTransferQuickDials.Text = Captions.Kurzwahlen;
      // All four quick-dial submenus share one caption, because only the parent split button shows
      // which action a quick dial will run.
      toolStripMenuItemBlindTransferQuickDials.Text = Captions.Kurzwahlen;
      toolStripMenuItemInquiryQuickDials.Text = Captions.Kurzwahlen;
      toolStripMenuItemMakeCallQuickDials.Text = Captions.Kurzwahlen;
      toolStripMenuItemBlindTransferTarget.Text = Captions.Rufnummer;
      toolStripMenuItemInquiryTarget.Text = Captions.Rufnummer;
      toolStripMenuItemMakeCallTarget.Text = Captions.Rufnummer;

      // base Properties
      FeatureEnabled = true;

      // base References
      ToolStripButtonAcdLogin = toolStripButtonAcdLogin;
      // These assignments give the base class its references. They must come before Initialize,
      // which runs the base setup against them.
      ToolStripButtonAcdLogout = toolStripButtonAcdLogout;
      ToolStripButtonChangeNumber = toolStripButtonChangeNumber;
      ToolStripTextBoxAgentNumber = toolStripTextBoxAgentNumber;
      ToolStripLabelAgentNumberPreFix = toolStripLabelAgentNumberPreFix;
      ToolStripLabelAgentNumberPostFix = toolStripLabelAgentNumberPostFix;

      // UI Event subscriptions
      toolStripButtonMessenger.Click += OnButtonMessengerClick;
      toolStripButtonReady.Click += HandleButtonReadyClick;
      // This assignment also hands the Pause button to the base class. Unlike Ready, no click
      // handler is attached here.
      ToolStripButtonPause = toolStripButtonPause;

      // The email buttons abort, extend and finish the current email. Each has its own handler,
      // and their visibility comes from separate flags in AssumeAcdStatePermissions.
      toolStripButtonAddWrapUpTime.Click += OnButtonAddWrapUpTimeClick;
      toolStripButtonUmsInboundAbort.Click += OnButtonUmsInboundAbortClick;
      toolStripButtonUmsInboundReady.Click += OnButtonUmsInboundReadyClick;
      toolStripButtonUmsInboundTimeAdd.Click += OnButtonUmsInboundAddTimeClick;

      toolStripButtonAddDataSetProcessingDuration.Click += OnToolStripButtonAddDataSetProcessingDurationClick;
      toolStripButtonStartDataSetProcessing.Click += OnToolStripButtonStartDataSetProcessingClick;
      toolStripButtonStopDataSetProcessing.DropDownOpening += OnToolStripButtonStopDataSetProcessingDropDownOpening;
      // Clicking the main part of the split button opens the same list as the arrow, so the action
      // always goes through the drop-down's item selection.
      toolStripButtonStopDataSetProcessing.ButtonClick += (a, c) => { toolStripButtonStopDataSetProcessing.ShowDropDown(); };

      // The call-control buttons are wired here. The Maximize click and the split buttons'
      // ButtonClick and DropDownOpening handlers are wired inside InitializeComponent, so a
      // handler added in both places would run twice.
      toolStripButtonAnswer.Click += OnButtonAnswerClick;
      toolStripButtonHold.Click += OnButtonHoldClick;
      toolStripButtonBack.Click += OnButtonBackClick;
      toolStripButtonTransfer.Click += OnButtonTransferClick;
      toolStripButtonConsult.Click += OnButtonConsultClick;
      toolStripButtonConference.Click += OnButtonConferenceClick;
      toolStripButtonHangUp.Click += OnButtonHangUpClick;
      toolStripButtonStopRecEval.Click += OnButtonStopRecEvalClick;
      toolStripButtonStopAutomaticRecording.Click += OnButtonStopAutoRecordingClick;
      toolStripButtonStartMute.Click += OnButtonStartMuteClick;
      toolStripButtonStopMute.Click += OnButtonStopMuteClick;
      toolStripButtonJunkCall.Click += OnButtonJunkCallClick;

      // The controller is created after InitializeComponent, because it needs the four recording
      // buttons and the strip font to already exist.
      VoiceRecordingViewController voiceRecordingViewController =
        InitVoiceRecordingViewController(
        toolStripButtonStartRecording,
        toolStripButtonStopRecording,
        toolStripButtonStartMultiRecording,
        toolStripButtonStopMultiRecording,
        toolStrip.Font
        );

      // Subscribed here so that blink requests from the recording controller drive both the
      // multi-recording buttons and the taskbar signal.
      voiceRecordingViewController.VoiceRecordingThemeBlink += HandleVoiceRecordingThemeBlinkEvent;
      voiceRecordingViewController.VoiceRecordingThemeStopBlink += HandleVoiceRecordingThemeStopBlinkEvent;


      // One KeyDown handler serves all three phone-number boxes. It tells them apart by comparing
      // the sender reference.
      toolStripTextBoxMakeCallPhoneNumber.KeyDown += OnTextBoxPhoneNumber_KeyDown;
      toolStripTextBoxBlindTransferPhoneNumber.KeyDown += OnTextBoxPhoneNumber_KeyDown;
      toolStripTextBoxInquiryPhoneNumber.KeyDown += OnTextBoxPhoneNumber_KeyDown;
      TakeReturn(toolStripTextBoxMakeCallPhoneNumber);
      TakeReturn(toolStripTextBoxBlindTransferPhoneNumber);
      TakeReturn(toolStripTextBoxInquiryPhoneNumber);

      toolStripButtonSearchToGo.Click += OnButtonSearchToGoClick;

      // For the call reason input, ButtonClick toggles the drop-down and DropDownOpening only
      // traces the press.
      toolStripButtonCallReasonInput.ButtonClick += OnButtonCallReasonButtonClick;
      toolStripButtonCallReasonInput.DropDownOpening += OnButtonCallReasonDropDownOpening;

      toolStripButtonUmsReasonInput.ButtonClick += OnButtonUmsReasonInputButtonClick;
      toolStripButtonUmsReasonInput.DropDownOpening += OnButtonUmsReasonInputDropDownOpening;
      toolStripButtonEmergency.Click += OnButtonEmergencyClick;
      // The web-request split button is wired through Click and DropDownOpening. Its visibility
      // depends only on the client browser controller.
      toolStripSplitButtonHttpRequest.Click += OnButtonHttpRequestClick;
      toolStripSplitButtonHttpRequest.DropDownOpening += OnButtonHttpRequestDropDownOpening;

      // From here on, toolStripButtonMeetMe.DropDown and MeetMeDropDown are the same object.
      // PrepareMeetmeButton clears it through one name and fills it through the other.
      toolStripButtonMeetMe.DropDown = MeetMeDropDown;
    }


    /// <summary>
    /// Runs the base setup first, because the reason inputs and CheckIsForcedCallReasonRequired
    /// below read StateController and the session controllers that the base call provides. Any
    /// exception is logged and not rethrown, so a failed setup leaves a toolbar that is only partly
    /// wired.
    /// </summary>
    internal override void Initialize(AcdSession acdSession, AcdFormManager acdFormManager) {
      try {
        base.Initialize(acdSession, acdFormManager);

        // The call and email reason inputs get the same three controllers from the session.
        toolStripButtonCallReasonInput.Init(acdSession.CallDispatcher, acdSession.StateController, acdSession.ConfigController);
        toolStripButtonUmsReasonInput.Init(acdSession.CallDispatcher, acdSession.StateController, acdSession.ConfigController);

        // Checked once right away, so a forced reason that is already pending shows its alarm
        // before any property change arrives.
        CheckIsForcedCallReasonRequired();

        // Kept for the MeetMe click handlers. If an earlier step in this try block throws, both
        // fields stay null.
        emsController = acdSession.EmsController;
        clientBrowserController = acdSession.ClientBrowserController;
      }
      catch (Exception e) {
        Logger.ErrorException(e);
      }
    }
    #endregion




    #region Event Handler

    /// <summary>
    /// Example: theme 3 starts blinking, so BlinkingThemeId becomes 3. A later stop event for theme
    /// 2 is then ignored by the stop handler, while a stop for theme 3 clears the alarm.
    /// </summary>
    private void HandleVoiceRecordingThemeBlinkEvent(object sender, VoiceRecordingThemeBlinkEventArgs args) {
      BlinkingThemeId = args.ThemeId;
      // Both multi-recording buttons get the same BlinkingConfig. Only one of the pair is normally
      // visible, so the alarm shows on whichever one is.
      SwitchButtonAlarmOn(toolStripButtonStartMultiRecording, toolStripButtonStopMultiRecording, args.BlinkingConfig);
      if (VoiceThemeIsUp != null) {
        VoiceThemeIsUp(this, new ClientInTaskbarBlinkingEventArgs(args.BlinkingConfig));
        // This is only marked as used when a VoiceThemeIsUp handler is attached. Without a
        // subscriber, only the recording buttons blink.
        IsVoiceBlinkingFeatureUsed = true;
      }
    }

    private void HandleVoiceRecordingThemeStopBlinkEvent(object sender, VoiceRecordingThemeBlinkEventArgs args) {
      // A stop for a theme other than the one currently blinking is ignored, so an older theme
      // cannot switch off a newer alarm.
      if(BlinkingThemeId != args.ThemeId) return;
      // Both buttons are reset, because the visible one may have changed since the blink started.
      SwitchButtonAlarmOff(toolStripButtonStartMultiRecording);
      SwitchButtonAlarmOff(toolStripButtonStopMultiRecording);
      if (VoiceThemeIsUp != null) {
        // A default BlinkingConfig is sent to tell the subscriber to stop the taskbar blinking.
        VoiceThemeIsUp(this, new ClientInTaskbarBlinkingEventArgs(new BlinkingConfig()));
      }
    }

    /// <summary>
    /// Switches both multi-recording buttons off whatever theme is blinking. Unlike the stop event,
    /// it does not compare ThemeId.
    /// </summary>
    protected override void StopClientBlinking() {
      SwitchButtonAlarmOff(toolStripButtonStartMultiRecording);
      SwitchButtonAlarmOff(toolStripButtonStopMultiRecording);
      if (VoiceThemeIsUp != null) VoiceThemeIsUp(this, new ClientInTaskbarBlinkingEventArgs(new BlinkingConfig()));
    }

    /// <summary>
    /// Only traces the user action. Opening the drop-down is left to the split button itself.
    /// </summary>
    private void OnButtonCallReasonDropDownOpening(object sender, EventArgs args) {
      Logger.TraceUserPressed(this, sender as ToolStripItem);
    }

    /// <summary>
    /// Acts as a toggle: a second click on the button closes a drop-down that is already open
    /// instead of opening it again.
    /// </summary>
    private void OnButtonCallReasonButtonClick(object sender, EventArgs args) {
      // DropDownButtonPressed is true while the drop-down is shown, so it serves as the
      // open/closed flag for the toggle.
      if (toolStripButtonCallReasonInput.DropDownButtonPressed) {
        toolStripButtonCallReasonInput.HideDropDown();
      } else {
        toolStripButtonCallReasonInput.ShowDropDown();
      }
    }

    /// <summary>
    /// Same toggle behaviour as the call reason button, applied to the email reason input.
    /// </summary>
    private void OnButtonUmsReasonInputButtonClick(object sender, EventArgs e) {
      if (toolStripButtonUmsReasonInput.DropDownButtonPressed) {
        toolStripButtonUmsReasonInput.HideDropDown();
      } else {
        toolStripButtonUmsReasonInput.ShowDropDown();
      }
    }

    private void OnButtonUmsReasonInputDropDownOpening(object sender, EventArgs e) {
      Logger.TraceUserPressed(this, sender as ToolStripItem);
    }


    /// <summary>
    /// Exceptions from the visibility update or from the base handler are logged and not rethrown,
    /// so a failed update leaves the buttons in their previous state.
    /// </summary>
    protected override void OnStateControllerChanged() {
      try {
        // Visibility is recalculated before the base handler runs for the new controller. A null
        // controller leaves the buttons as they are, because the method returns early.
        AssumeAcdStatePermissions(StateController);
        base.OnStateControllerChanged();
      }
      catch (Exception e) {
        Logger.ErrorException(e);
      }
    }

    /// <summary>
    /// The same order as for the state controller: visibility first, then the base handler. Here,
    /// though, a null controller hides the web-request button instead of leaving it unchanged.
    /// </summary>
    protected override void OnClientBrowserControllerChanged() {
      try {
        AssumeClientBrowserStatePermissions(ClientBrowserController);
        base.OnClientBrowserControllerChanged();
      }
      catch (Exception e) {
        Logger.ErrorException(e);
      }
    }

    protected override void OnStateControllerPropertyChanged(object sender, PropertyChangedEventArgs args) {
      // Only this property changes the alarm. Every other change goes straight to the base
      // handler.
      if (args.PropertyName == "IsForcedCallReasonRequired") CheckIsForcedCallReasonRequired();
      base.OnStateControllerPropertyChanged(sender, args);
    }


    /// <summary>
    /// Both reason inputs, call and email, signal the same forced-reason flag, so they always blink
    /// or stop together.
    /// </summary>
    private void CheckIsForcedCallReasonRequired() {
      // Reads the StateController property of the base class. This runs from Initialize and from
      // property changes, both after the base has a controller.
      if (StateController.IsForcedCallReasonRequired) {
        SwitchButtonAlarmOn(toolStripButtonCallReasonInput);
        SwitchButtonAlarmOn(toolStripButtonUmsReasonInput);
      } else {
        SwitchButtonAlarmOff(toolStripButtonCallReasonInput);
        SwitchButtonAlarmOff(toolStripButtonUmsReasonInput);
      }
    }

    /// <summary>
    /// Copies each permission flag of the controller onto one button's Visible. The whole body sits
    /// in one try block, so an exception partway through leaves the earlier buttons updated and the
    /// later ones unchanged.
    /// </summary>
    private void AssumeAcdStatePermissions(StateController stateController) {
      try {
        if (stateController == null) return;

        // The agent-number controls are set up before the login and logout visibility and before
        // ValidateAcdLoginButton, which reads the same AgentInfo.
        SetupAgentNumberInputControls(AgentInfo);

        // Visibility follows each flag directly. A false flag hides the button, and nothing here
        // changes Enabled except for MeetMe.
        toolStripButtonAcdLogout.Visible = stateController.AbleToAcdLogout;
        toolStripButtonAcdLogin.Visible = stateController.AbleToAcdLogin;

        toolStripButtonPause.Visible = stateController.AbleToSetPause;
        toolStripButtonReady.Visible = stateController.AbleToSetReady;

        // ValidateAcdLoginButton is given the StateController property, not the parameter. The
        // only caller passes that same property, so both refer to the same object.
        ValidateAcdLoginButton(AgentInfo, StateController);

        toolStripButtonMeetMe.Visible = stateController.IsAvailableMeetMeButton;
        // The MeetMe menu is rebuilt only while it is enabled. A visible but disabled button keeps
        // whatever items it last had.
        toolStripButtonMeetMe.Enabled = stateController.AbleToStartMeetMe;
        if (toolStripButtonMeetMe.Enabled) {
          PrepareMeetmeButton();
        }

        // The four email actions each follow their own flag, so any combination of them can be
        // visible at once.
        toolStripButtonUmsInboundAbort.Visible = stateController.AbleToMarkUmsUnsuccessful;
        toolStripButtonUmsInboundReady.Visible = stateController.AbleToMarkUmsSuccessful;
        toolStripButtonUmsInboundTimeAdd.Visible = stateController.AbleToAddUmsDurationTime;
        toolStripSplitButtonEmailTransfer.Visible = stateController.AbleToTransferUms;

        // Example: AbleToAnswerCall true and AbleToMakeOutboundCall true give Answer visible and
        // Make Call hidden. With AbleToAnswerCall false, Make Call follows AbleToMakeOutboundCall
        // alone.
        toolStripButtonAnswer.Visible = stateController.AbleToAnswerCall;
        // Answer and Make Call share one place on the bar. While a call can be answered, Make Call
        // stays hidden even if outbound calls are allowed.
        toolStripButtonMakeCall.Visible = !stateController.AbleToAnswerCall && stateController.AbleToMakeOutboundCall;
        toolStripButtonBack.Visible = stateController.AbleToBack;
        // Back and Hold are exclusive in the same way. When Back is possible, Hold is hidden even
        // if the call could be put on hold.
        toolStripButtonHold.Visible = !stateController.AbleToBack && stateController.AbleToPutOnHold;
        toolStripButtonHangUp.Visible = stateController.AbleToHangUp;
        toolStripButtonTransfer.Visible = stateController.AbleToTransfer;
        toolStripButtonBlindTransfer.Visible = stateController.AbleToTransferBlind;
        toolStripButtonInquiry.Visible = stateController.AbleToMakeInquiryCall;
        toolStripButtonConsult.Visible = stateController.AbleToConsult;
        toolStripButtonConference.Visible = stateController.AbleToCreateConference;
        // The two recording-stop buttons use separate flags: one for an evaluation recording and
        // one for a possible automatic recording.
        toolStripButtonStopRecEval.Visible = stateController.AbleToStopRecordingEvaluation;
        toolStripButtonStopAutomaticRecording.Visible = stateController.AbleToStopPossibleAutomaticRecording;
        toolStripButtonJunkCall.Visible = stateController.AbleToMarkAsJunk;
        // Start Mute and Stop Mute each have their own flag. They are not forced to exclude each
        // other here the way Answer and Make Call are.
        toolStripButtonStartMute.Visible = stateController.AbleToStartMute;
        toolStripButtonStopMute.Visible = stateController.AbleToStopMute;
        toolStripButtonCallReasonInput.Visible = stateController.AbleToSetCallReasons;
        toolStripButtonUmsReasonInput.Visible = stateController.AbleToSetUmsReasons;

        toolStripButtonAddWrapUpTime.Visible = stateController.AbleToAddWrapUpTime;

        toolStripButtonSearchToGo.Visible = stateController.AbleToSearchToGo;

        toolStripButtonEmergency.Visible = stateController.AbleToCallEmergency;

        // Start, extend and finish of data-set processing each follow their own flag.
        toolStripButtonStartDataSetProcessing.Visible = stateController.AbleToStartDataSetAgentProcessing;
        toolStripButtonStopDataSetProcessing.Visible = stateController.AbleToFinishDataSetAgentProcessing;
        toolStripButtonAddDataSetProcessingDuration.Visible = stateController.AbleToAddDataSetDurationTime;
      }
      catch (Exception e) {
        Logger.ErrorException(e);
      }
    }

    /// <summary>
    /// Example: ManuellUrlCallsCount 0 hides the web-request button, and a count of 2 shows it.
    /// </summary>
    private void AssumeClientBrowserStatePermissions(ClientBrowserController clientBrowserController) {
      try {
        if (clientBrowserController != null)
          toolStripSplitButtonHttpRequest.Visible = (clientBrowserController.ManuellUrlCallsCount > 0);
        else {
          toolStripSplitButtonHttpRequest.Visible = false;
        }
      }
      catch (Exception e) {
        Logger.ErrorException(e);
      }
    }

    /// <summary>
    /// Unlike the other overrides in this class, this one does not call its base handler.
    /// </summary>
    protected override void OnAcdFormManagerPropertyChanged(object sender, PropertyChangedEventArgs args) {
      // Every property change, whatever its name, reapplies the messenger permission. A null
      // manager leaves the button unchanged.
      AssumeAcdFormManagerPermissions(AcdFormManager);
    }


    /// <summary>
    /// Only the messenger button depends on the form manager.
    /// </summary>
    private void AssumeAcdFormManagerPermissions(AcdFormManager acdFormManager) {
      if (acdFormManager != null) {
        toolStripButtonMessenger.Visible = acdFormManager.MessengerFormPermitted;
      }
    }

    /// <summary>
    /// The Maximize button raises CloseClicked, and the listener on that event decides what happens
    /// next.
    /// </summary>
    private void OnToolStripButtonMaximizeClick(object sender, EventArgs args) {
      try {
        // The event is raised with EventArgs.Empty and carries no data. If there is no subscriber,
        // the click does nothing.
        if (CloseClicked != null) CloseClicked(this, EventArgs.Empty);
      }
      catch (Exception e) {
        Logger.ErrorException(e);
      }
    }

    /// <summary>
    /// The main part of these split buttons only opens their drop-down. The actual action is taken
    /// from a typed number or a quick dial.
    /// </summary>
    private void ToolStripButtonMakeCallButtonClick(object sender, EventArgs e) {
      // Opening the drop-down from code also raises its DropDownOpening handler, which sets the
      // quick-dial delegate and refreshes the quick-dial items.
      toolStripButtonMakeCall.ShowDropDown();
    }

    private void ToolStripSplitButtonEmailTransferButtonClick(object sender, EventArgs e) {
      toolStripSplitButtonEmailTransfer.ShowDropDown();
    }

    private void ToolStripButtonBlindTransferButtonClick(object sender, EventArgs e) {
      toolStripButtonBlindTransfer.ShowDropDown();
    }

    /// <summary>
    /// This handler is attached in InitializeComponent and runs each time the make-call drop-down
    /// opens, whether from the arrow or from the button part.
    /// </summary>
    private void ToolStripButtonMakeCall_DropDownOpening(object sender, EventArgs args) {
      Logger.Debug("AcdMiniToolStrip.ToolStripButtonMakeCall_DropDownOpening");
      // The delegate is assigned before the menu items are rebuilt, so every item created here
      // dispatches through OnItem_Click to MakeCallToQuickDial.
      currentCallQuickDialDelegate = MakeCallToQuickDial;
      // The quick-dial submenu is refreshed on every opening, so it reflects the quick dials that
      // exist at that moment.
      UpdateQuickDialMenuItems(toolStripMenuItemMakeCallQuickDials, OnItem_Click);
    }

    private void toolStripSplitButtonEmailTransfer_DropDownOpening(object sender, EventArgs e) {
      Logger.Debug("AcdMiniToolStrip.toolStripSplitButtonEmailTransfer_DropDownOpening");
      // Points the shared quick-dial click at the email transfer for as long as this menu is the
      // last one opened.
      currentCallQuickDialDelegate = MakeEmailTransferToQuickDial;
      UpdateQuickDialMenuItems(toolStripMenuItemEmailTransferQuickDials, OnItem_Click);
    }

    private void ToolStripButtonBlindTransfer_DropDownOpening(object sender, EventArgs args) {
      Logger.Debug("AcdMiniToolStrip.ToolStripButtonBlindTransfer_DropDownOpening");
      // Points the shared quick-dial click at the blind transfer for as long as this menu is the
      // last one opened.
      currentCallQuickDialDelegate = BlindTransferToQuickDial;
      UpdateQuickDialMenuItems(toolStripMenuItemBlindTransferQuickDials, OnItem_Click);
    }

    /// <summary>
    /// Same pattern as the other target-taking split buttons: the button part only opens the list.
    /// </summary>
    private void ToolStripButtonInquiry_ButtonClick(object sender, EventArgs args) {
      toolStripButtonInquiry.ShowDropDown();
    }

    private void ToolStripButtonInquiry_DropDownOpening(object sender, EventArgs args) {
      Logger.Debug("AcdMiniToolStrip.ToolStripButtonInquiry_DropDownOpening");
      // Points the shared quick-dial click at the inquiry call for as long as this menu is the
      // last one opened.
      currentCallQuickDialDelegate = InquiryToQuickDial;
      UpdateQuickDialMenuItems(toolStripMenuItemInquiryQuickDials, OnItem_Click);
    }


    /// <summary>
    /// One handler for the items of all four quick-dial submenus. What it does depends entirely on
    /// currentCallQuickDialDelegate at the moment of the click.
    /// </summary>
    private void OnItem_Click(object sender, EventArgs args) {
      ToolStripMenuItem item = sender as ToolStripMenuItem;
      // The press is traced against the parent form, and this happens before the Tag check, so
      // clicks on non-quick-dial items are logged too.
      Logger.TraceUserPressed(ParentForm, item);

      // Items whose Tag is not a QuickDial, such as headers or separators, and a sender that is
      // not a menu item, are ignored.
      QuickDial quickDial = item?.Tag as QuickDial;
      if (quickDial == null) return;

      // The delegate is whichever action was stored by the most recently opened drop-down (call,
      // email transfer, blind transfer or inquiry). One click handler serves all four quick-dial
      // lists, so opening a menu must assign the delegate before any of its items can be clicked.
      currentCallQuickDialDelegate(quickDial);
    }

    // Calls
    private void MakeCallToQuickDial(QuickDial quickDial) {
      // The QuickDial itself is passed to CallSetupInformation, unlike the text boxes, which wrap
      // their text in a PhoneNumber.
      Logger.Debug("AcdMiniToolStrip.MakeCallToQuickDial {0}", quickDial);
      // Quick dials are sent with an empty second argument and a true flag, the same values the
      // typed-number path uses.
      StateController.MakeCall(new CallSetupInformation(quickDial, ""), true);
    }

    private void MakeEmailTransferToQuickDial(QuickDial quickDial) {
      // The log text here reads MakeCallToQuickDial, although the action is an email transfer.
      Logger.Debug("AcdMiniToolStrip.MakeCallToQuickDial {0}", quickDial);
      // The email transfer uses the same CallSetupInformation shape as a call, with the quick dial
      // as target.
      StateController.TransferEmail(new CallSetupInformation(quickDial, ""), true);
    }

    private void BlindTransferToQuickDial(QuickDial quickDial) {
      Logger.Debug("AcdMiniToolStrip.BlindTransferToQuickDial {0}", quickDial);
      // Blind transfer with a quick dial as target, the counterpart of the typed-number path in
      // OnTextBoxPhoneNumber_KeyDown.
      StateController.TransferBlind(new CallSetupInformation(quickDial, ""), true);
    }
    private void InquiryToQuickDial(QuickDial quickDial) {
      Logger.Debug("AcdMiniToolStrip.InquiryToQuickDial {0}", quickDial);
      // Inquiry call with a quick dial as target, the counterpart of the inquiry text box path.
      StateController.MakeInquiryCall(new CallSetupInformation(quickDial, ""), true);
    }

    // TextBox
    private void OnTextBoxPhoneNumber_KeyDown(object sender, KeyEventArgs args) {
      // Only Return triggers a dial, and only once a StateController exists. Any other key falls
      // through to normal text-box input.
      if (args.KeyCode != Keys.Return || StateController == null)
        return;

      // Logged only after the key and controller checks pass, so ordinary typing leaves no trace.
      Logger.Debug("AcdMiniToolStrip.OnTextBoxPhoneNumber_KeyDown");

      // Example: typing 123 and pressing Return in the make-call box calls MakeCall with
      // PhoneNumber("123"), closes the make-call drop-down and marks the key handled. A sender
      // that matches none of the three boxes does nothing.
      if (sender == toolStripTextBoxMakeCallPhoneNumber) {
        string number = toolStripTextBoxMakeCallPhoneNumber.Text;
        // Empty input is ignored and Handled stays false, so the menu stays open for the agent to
        // keep typing.
        if (number.Length <= 0)
          return;
        // The number is read again from the text box, which at this point is the same text that
        // was checked above.
        StateController.MakeCall(new CallSetupInformation(new PhoneNumber(toolStripTextBoxMakeCallPhoneNumber.Text), ""), true);
        toolStripButtonMakeCall.HideDropDown();
        // Handled is set only after the request has been sent and the drop-down closed, so the
        // Return key is not processed again.
        args.Handled = true;
      } else if (sender == toolStripTextBoxBlindTransferPhoneNumber) {
        // Same steps as the make-call branch, but the blind transfer goes through TransferBlind
        // and closes the blind-transfer drop-down.
        string number = toolStripTextBoxBlindTransferPhoneNumber.Text;
        if (number.Length <= 0)
          return;
        StateController.TransferBlind(new CallSetupInformation(new PhoneNumber(toolStripTextBoxBlindTransferPhoneNumber.Text), ""), true);
        toolStripButtonBlindTransfer.HideDropDown();
        args.Handled = true;
      } else if (sender == toolStripTextBoxInquiryPhoneNumber) {
        // Same steps again for the inquiry call, which closes the inquiry drop-down.
        string number = toolStripTextBoxInquiryPhoneNumber.Text;
        if (number.Length <= 0)
          return;
        StateController.MakeInquiryCall(new CallSetupInformation(new PhoneNumber(toolStripTextBoxInquiryPhoneNumber.Text), ""), true);
        toolStripButtonInquiry.HideDropDown();
        args.Handled = true;
      }
    }

    #endregion

    #region Member

    /// <summary>
    /// Hosts every item of the bar. Its Font is passed to the recording view controller in the
    /// constructor.
    /// </summary>
    private ToolStripEx toolStrip;
    private ToolStripButton toolStripButtonAcdLogout;
    private ToolStripLabel toolStripLabelAgentNumberPostFix;
    private ToolStripTextBox toolStripTextBoxAgentNumber;
    private ToolStripButton toolStripButtonAcdLogin;
    private ToolStripSeparator toolStripSeparator1;
    private ToolStripButton toolStripButtonReady;
    /// <summary>
    /// Pause is a split button, and it is handed to the base class through ToolStripButtonPause
    /// instead of getting a click handler here.
    /// </summary>
    private ToolStripSplitButton toolStripButtonPause;
    private ToolStripButton toolStripButtonMaximize;
    private ToolStripSplitButton toolStripButtonMakeCall;
    private ToolStripMenuItem toolStripMenuItemMakeCallTarget;
    private ToolStripTextBox toolStripTextBoxMakeCallPhoneNumber;
    private ToolStripSeparator toolStripSeparator2;
    private ToolStripMenuItem toolStripMenuItemMakeCallQuickDials;
    private ToolStripButton toolStripButtonAnswer;
    private ToolStripButton toolStripButtonHold;
    private ToolStripButton toolStripButtonBack;
    private ToolStripSplitButton toolStripButtonBlindTransfer;
    private ToolStripMenuItem toolStripMenuItemBlindTransferTarget;
    private ToolStripTextBox toolStripTextBoxBlindTransferPhoneNumber;
    private ToolStripSeparator toolStripSeparator3;
    private ToolStripMenuItem toolStripMenuItemBlindTransferQuickDials;
    private ToolStripSplitButton toolStripButtonInquiry;
    private ToolStripMenuItem toolStripMenuItemInquiryTarget;
    private ToolStripTextBox toolStripTextBoxInquiryPhoneNumber;
    private ToolStripSeparator toolStripSeparator4;
    private ToolStripMenuItem toolStripMenuItemInquiryQuickDials;
    private ToolStripButton toolStripButtonConference;
    private ToolStripButton toolStripButtonHangUp;
    private ToolStripButton toolStripButtonTransfer;
    /// <summary>
    /// After the constructor, these four recording buttons are passed to the voice recording view
    /// controller. This class itself only changes the alarm styling of the two multi-recording
    /// buttons.
    /// </summary>
    private ToolStripSplitButton toolStripButtonStopMultiRecording;
    private ToolStripButton toolStripButtonStopRecording;
    private ToolStripSplitButton toolStripButtonStartMultiRecording;
    private ToolStripButton toolStripButtonStartRecording;
    private ToolStripButton toolStripButtonStartMute;
    private ToolStripButton toolStripButtonStopMute;
    private ToolStripButton toolStripButtonJunkCall;
    private ToolStripButton toolStripButtonStopRecEval;
    private ToolStripButton toolStripButtonAddWrapUpTime;
    private ToolStripButton toolStripButtonMessenger;
    private ToolStripButton toolStripButtonUmsInboundAbort;
    private ToolStripButton toolStripButtonUmsInboundTimeAdd;
    private ToolStripButton toolStripButtonUmsInboundReady;
    private ToolStripLabel toolStripLabelAgentNumberPreFix;
    private ToolStripButton toolStripButtonChangeNumber;
    private ToolStripButton toolStripButtonSearchToGo;
    /// <summary>
    /// Custom reason-input items. Their sizes are set in InitializeComponent, and they are
    /// connected to the session in Initialize.
    /// </summary>
    private CallReasonInputToolStripButton toolStripButtonCallReasonInput;
    private ToolStripButton toolStripButtonEmergency;
    private ToolStripButton toolStripButtonStartDataSetProcessing;
    private ToolStripButton toolStripButtonAddDataSetProcessingDuration;
    private ToolStripSplitButton toolStripButtonStopDataSetProcessing;
    private UmsReasonInputToolStripButton toolStripButtonUmsReasonInput;
    private ToolStripButton toolStripButtonStopAutomaticRecording;
    private ToolStripSplitButton toolStripSplitButtonEmailTransfer;
    private ToolStripMenuItem toolStripMenuItemEmailTransferQuickDials;

    /// <summary>
    /// A field initializer, so this object exists before the constructor body makes it the MeetMe
    /// button's drop-down.
    /// </summary>
    private ToolStripDropDown MeetMeDropDown = new ToolStripDropDown();
    private ToolStripButton toolStripButtonConsult;
    /// <summary>
    /// Set in Initialize. Both MeetMe handlers read it.
    /// </summary>
    private EmsController emsController = null;
    private ClientBrowserController clientBrowserController = null;
    private ToolStripDropDownButton toolStripButtonMeetMe;
    private ToolStripSplitButton toolStripSplitButtonHttpRequest;

    /// <summary>
    /// Raised by the Maximize button.
    /// </summary>
    public event EventHandler CloseClicked;
    /// <summary>
    /// A BlinkingConfig in the arguments starts the taskbar blink, and a default-constructed one
    /// stops it.
    /// </summary>
    public event EventHandler<ClientInTaskbarBlinkingEventArgs> VoiceThemeIsUp;

    #endregion

    /// <summary>
    /// Cobrowsing asks for a MeetMe URL with an empty entrance id, while chat passes the UUID
    /// stored on its menu item.
    /// </summary>
    private void HandleMeetMeCobrowsingClicked(object sender, EventArgs e) {
      var chatUrlString = string.Empty;
      if(emsController != null) {
        chatUrlString = emsController.GetMeetMeUrl(string.Empty);
      }
      // Only a null URL shows the configuration error. Otherwise the URL, even an empty one, goes
      // to StartMeetMe.
      if(chatUrlString != null)
      {
        clientBrowserController.StartMeetMe(chatUrlString);
      } else { showChatUrlError(); }
    }

    /// <summary>
    /// The UUID is read from the sender's Tag, which PrepareMeetmeButton set when it built the
    /// menu.
    /// </summary>
    private void HandleMeetMeChatClicked(object sender, EventArgs e) {
      var chatUrlString = string.Empty;
      ToolStripMenuItem button = sender as ToolStripMenuItem;
      var entraceUuid = (string)button?.Tag;



      // The entrance UUID kept in the menu item's Tag selects the chat, which opens as in the
      // call-control window.
      if(emsController != null) {
        chatUrlString = emsController.GetMeetMeUrl(entraceUuid);
      }
      if(chatUrlString != null)
      {
        emsController.StartMeetMeChat(chatUrlString);
      } else { showChatUrlError(); }
    }

    /// <summary>
    /// Shown when the URL lookup returns null, with localized text and title.
    /// </summary>
    private void showChatUrlError() {
      MessageBox.Show(Captions.ChatUrl_ist_nicht_eingetragen, Captions.Fehler, MessageBoxButtons.OK, MessageBoxIcon.Error);
    }

    /// <summary>
    /// Rebuilds the MeetMe menu from the current group config on every permission update. Either
    /// entry can be missing: cobrowsing needs MeetMeCoBrowsing set, and chat needs a non-empty
    /// ChatEntranceUuid. If neither is set, the menu is empty.
    /// </summary>
    private void PrepareMeetmeButton()
    {
      // The group config is read fresh on every rebuild, so a config change shows up the next time
      // permissions are applied while MeetMe is enabled.
      GroupConfig currentGroupConfig = configController.GetCurrentGroupConfig();
      bool isCobrowsingEnabled = currentGroupConfig.MeetMeCoBrowsing;
      bool isChatUrlConfigured = !string.IsNullOrEmpty(currentGroupConfig.ChatEntranceUuid);

      // Both items are created on every rebuild, even if the config leaves one or both out of the
      // menu.
      var chatMenuButton = new ToolStripMenuItem();
      chatMenuButton.Text = "Chat";
      // Keeps the entrance UUID on the menu item, so the item carries the value that was current
      // when the menu was built.
      chatMenuButton.Tag = currentGroupConfig.ChatEntranceUuid;
      chatMenuButton.Click += HandleMeetMeChatClicked;

      var cobrowsingMenuButton = new ToolStripMenuItem();
      cobrowsingMenuButton.Text = "Cobrowsing";
      cobrowsingMenuButton.Click += HandleMeetMeCobrowsingClicked;

      //Inhalt leeren. Sowohl Chat als auch Cobrowsing können an- und ausgeschaltet werden.
      toolStripButtonMeetMe.DropDown.Items.Clear();
      // Example: MeetMeCoBrowsing true with an empty ChatEntranceUuid gives a menu with only
      // Cobrowsing. With both set, Cobrowsing comes first and Chat second.
      if(isCobrowsingEnabled) {
        MeetMeDropDown.Items.Add(cobrowsingMenuButton);
      }
      if(isChatUrlConfigured) {
        MeetMeDropDown.Items.Add(chatMenuButton);
      }
    }

    #region Component Designer generated code

    /// <summary>
    /// InitializeComponent never assigns this field, so it stays null and Dispose only calls the
    /// base implementation.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary>
    /// Disposes the designer components container before handing off to the base class.
    /// </summary>
    protected override void Dispose(bool disposing) {
      if(disposing && (components != null)) {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// Creates every item, applies the localized resources and images, and adds the items to the
    /// strip in one AddRange call, whose order is the left-to-right order on the bar. Layout stays
    /// suspended until the end, so nothing is laid out while the items are being set up. The
    /// Maximize click and the split buttons' ButtonClick and DropDownOpening handlers are attached
    /// here, and the reason inputs get their drop-down sizes: 230 by 250 for the call reason input,
    /// and 370 by 250 for the time-dependent input of both reason buttons.
    /// </summary>
    private void InitializeComponent() {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AcdMiniToolStrip));
      this.toolStrip = new ToolStripEx();
      this.toolStripButtonMaximize = new ToolStripButton();
      this.toolStripButtonAcdLogout = new ToolStripButton();
      this.toolStripLabelAgentNumberPreFix = new ToolStripLabel();
      this.toolStripTextBoxAgentNumber = new ToolStripTextBox();
      this.toolStripLabelAgentNumberPostFix = new ToolStripLabel();
      this.toolStripButtonChangeNumber = new ToolStripButton();
      this.toolStripButtonAcdLogin = new ToolStripButton();
      this.toolStripSeparator1 = new ToolStripSeparator();
      this.toolStripSplitButtonHttpRequest = new ToolStripSplitButton();
      this.toolStripButtonMessenger = new ToolStripButton();
      this.toolStripButtonSearchToGo = new ToolStripButton();
      this.toolStripButtonReady = new ToolStripButton();
      this.toolStripButtonPause = new ToolStripSplitButton();
      this.toolStripButtonAddWrapUpTime = new ToolStripButton();
      this.toolStripButtonCallReasonInput = new CallReasonInputToolStripButton();
      this.toolStripButtonUmsInboundAbort = new ToolStripButton();
      this.toolStripButtonUmsInboundTimeAdd = new ToolStripButton();
      this.toolStripButtonUmsInboundReady = new ToolStripButton();
      this.toolStripSplitButtonEmailTransfer = new ToolStripSplitButton();
      this.toolStripMenuItemEmailTransferQuickDials = new ToolStripMenuItem();
      this.toolStripButtonUmsReasonInput = new UmsReasonInputToolStripButton();
      this.toolStripButtonStartDataSetProcessing = new ToolStripButton();
      this.toolStripButtonAddDataSetProcessingDuration = new ToolStripButton();
      this.toolStripButtonStopDataSetProcessing = new ToolStripSplitButton();
      this.toolStripButtonBlindTransfer = new ToolStripSplitButton();
      this.toolStripMenuItemBlindTransferTarget = new ToolStripMenuItem();
      this.toolStripTextBoxBlindTransferPhoneNumber = new ToolStripTextBox();
      this.toolStripSeparator3 = new ToolStripSeparator();
      this.toolStripMenuItemBlindTransferQuickDials = new ToolStripMenuItem();
      this.toolStripButtonTransfer = new ToolStripButton();
      this.toolStripButtonConference = new ToolStripButton();
      this.toolStripButtonConsult = new ToolStripButton();
      this.toolStripButtonHold = new ToolStripButton();
      this.toolStripButtonBack = new ToolStripButton();
      this.toolStripButtonInquiry = new ToolStripSplitButton();
      this.toolStripMenuItemInquiryTarget = new ToolStripMenuItem();
      this.toolStripTextBoxInquiryPhoneNumber = new ToolStripTextBox();
      this.toolStripSeparator4 = new ToolStripSeparator();
      this.toolStripMenuItemInquiryQuickDials = new ToolStripMenuItem();
      this.toolStripButtonHangUp = new ToolStripButton();
      this.toolStripButtonMakeCall = new ToolStripSplitButton();
      this.toolStripMenuItemMakeCallTarget = new ToolStripMenuItem();
      this.toolStripTextBoxMakeCallPhoneNumber = new ToolStripTextBox();
      this.toolStripSeparator2 = new ToolStripSeparator();
      this.toolStripMenuItemMakeCallQuickDials = new ToolStripMenuItem();
      this.toolStripButtonAnswer = new ToolStripButton();
      this.toolStripButtonStopRecEval = new ToolStripButton();
      this.toolStripButtonStartMute = new ToolStripButton();
      this.toolStripButtonStopMute = new ToolStripButton();
      this.toolStripButtonStopAutomaticRecording = new ToolStripButton();
      this.toolStripButtonStopMultiRecording = new ToolStripSplitButton();
      this.toolStripButtonStopRecording = new ToolStripButton();
      this.toolStripButtonStartMultiRecording = new ToolStripSplitButton();
      this.toolStripButtonStartRecording = new ToolStripButton();
      this.toolStripButtonJunkCall = new ToolStripButton();
      this.toolStripButtonEmergency = new ToolStripButton();
      this.toolStripButtonMeetMe = new ToolStripDropDownButton();
      this.toolStrip.SuspendLayout();
      this.SuspendLayout();
      // 
      // toolStrip
      // 
      resources.ApplyResources(this.toolStrip, "toolStrip");
      this.toolStrip.BackColor = System.Drawing.Color.Transparent;
      this.toolStrip.ClickThrough = true;
      this.toolStrip.GripStyle = ToolStripGripStyle.Hidden;
      this.toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButtonMaximize,
            this.toolStripButtonAcdLogout,
            this.toolStripLabelAgentNumberPreFix,
            this.toolStripTextBoxAgentNumber,
            this.toolStripLabelAgentNumberPostFix,
            this.toolStripButtonChangeNumber,
            this.toolStripButtonAcdLogin,
            this.toolStripSeparator1,
            this.toolStripSplitButtonHttpRequest,
            this.toolStripButtonMessenger,
            this.toolStripButtonMeetMe,
            this.toolStripButtonSearchToGo,
            this.toolStripButtonReady,
            this.toolStripButtonPause,
            this.toolStripButtonAddWrapUpTime,
            this.toolStripButtonCallReasonInput,
            this.toolStripButtonUmsInboundAbort,
            this.toolStripButtonUmsInboundTimeAdd,
            this.toolStripButtonUmsInboundReady,
            this.toolStripSplitButtonEmailTransfer,
            this.toolStripButtonUmsReasonInput,
            this.toolStripButtonStartDataSetProcessing,
            this.toolStripButtonAddDataSetProcessingDuration,
            this.toolStripButtonStopDataSetProcessing,
            this.toolStripButtonBlindTransfer,
            this.toolStripButtonTransfer,
            this.toolStripButtonConference,
            this.toolStripButtonConsult,
            this.toolStripButtonHold,
            this.toolStripButtonBack,
            this.toolStripButtonInquiry,
            this.toolStripButtonHangUp,
            this.toolStripButtonMakeCall,
            this.toolStripButtonAnswer,
            this.toolStripButtonStopRecEval,
            this.toolStripButtonStartMute,
            this.toolStripButtonStopMute,
            this.toolStripButtonStopAutomaticRecording,
            this.toolStripButtonStopMultiRecording,
            this.toolStripButtonStopRecording,
            this.toolStripButtonStartMultiRecording,
            this.toolStripButtonStartRecording,
            this.toolStripButtonJunkCall,
            this.toolStripButtonEmergency});
      this.toolStrip.Name = "toolStrip";
      this.toolStrip.RenderMode = ToolStripRenderMode.System;
      this.toolStrip.Stretch = true;
      // 
      // toolStripButtonMaximize
      // 
      this.toolStripButtonMaximize.DisplayStyle = ToolStripItemDisplayStyle.Image;
      resources.ApplyResources(this.toolStripButtonMaximize, "toolStripButtonMaximize");
      this.toolStripButtonMaximize.Image = global::AgentClient.App.Properties.Resources.maximieren;
      this.toolStripButtonMaximize.Name = "toolStripButtonMaximize";
      this.toolStripButtonMaximize.Click += new System.EventHandler(this.OnToolStripButtonMaximizeClick);
      // 
      // toolStripButtonAcdLogout
      // 
      this.toolStripButtonAcdLogout.DisplayStyle = ToolStripItemDisplayStyle.Image;
      resources.ApplyResources(this.toolStripButtonAcdLogout, "toolStripButtonAcdLogout");
      this.toolStripButtonAcdLogout.Image = global::AgentClient.App.Properties.Resources.LockClosed_Dockbar;
      this.toolStripButtonAcdLogout.Name = "toolStripButtonAcdLogout";
      // 
      // toolStripLabelAgentNumberPreFix
      // 
      resources.ApplyResources(this.toolStripLabelAgentNumberPreFix, "toolStripLabelAgentNumberPreFix");
      this.toolStripLabelAgentNumberPreFix.Name = "toolStripLabelAgentNumberPreFix";
      // 
      // toolStripTextBoxAgentNumber
      // 
      resources.ApplyResources(this.toolStripTextBoxAgentNumber, "toolStripTextBoxAgentNumber");
      this.toolStripTextBoxAgentNumber.Name = "toolStripTextBoxAgentNumber";
      // 
      // toolStripLabelAgentNumberPostFix
      // 
      resources.ApplyResources(this.toolStripLabelAgentNumberPostFix, "toolStripLabelAgentNumberPostFix");
      this.toolStripLabelAgentNumberPostFix.Name = "toolStripLabelAgentNumberPostFix";
      // 
      // toolStripButtonChangeNumber
      // 
      this.toolStripButtonChangeNumber.DisplayStyle = ToolStripItemDisplayStyle.Image;
      resources.ApplyResources(this.toolStripButtonChangeNumber, "toolStripButtonChangeNumber");
      this.toolStripButtonChangeNumber.Image = global::AgentClient.App.Properties.Resources.wechseln;
      this.toolStripButtonChangeNumber.Name = "toolStripButtonChangeNumber";
      // 
      // toolStripButtonAcdLogin
      // 
      this.toolStripButtonAcdLogin.DisplayStyle = ToolStripItemDisplayStyle.Image;
      resources.ApplyResources(this.toolStripButtonAcdLogin, "toolStripButtonAcdLogin");
      this.toolStripButtonAcdLogin.Image = global::AgentClient.App.Properties.Resources.einbuchen;
      this.toolStripButtonAcdLogin.Name = "toolStripButtonAcdLogin";
      // 
      // toolStripSeparator1
      // 
      this.toolStripSeparator1.Name = "toolStripSeparator1";
      resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
      // 
      // toolStripSplitButtonHttpRequest
      // 
      this.toolStripSplitButtonHttpRequest.BackColor = System.Drawing.Color.Transparent;
      this.toolStripSplitButtonHttpRequest.DisplayStyle = ToolStripItemDisplayStyle.Image;
      resources.ApplyResources(this.toolStripSplitButtonHttpRequest, "toolStripSplitButtonHttpRequest");
      this.toolStripSplitButtonHttpRequest.Image = global::AgentClient.App.Properties.Resources.GotoWebPage;
      this.toolStripSplitButtonHttpRequest.Name = "toolStripSplitButtonHttpRequest";
      // 
      // toolStripButtonMessenger
      // 
      this.toolStripButtonMessenger.DisplayStyle = ToolStripItemDisplayStyle.Image;
      resources.ApplyResources(this.toolStripButtonMessenger, "toolStripButtonMessenger");
      this.toolStripButtonMessenger.Image = global::AgentClient.App.Properties.Resources.messenger1;
      this.toolStripButtonMessenger.Name = "toolStripButtonMessenger";
      // 
      // toolStripButtonSearchToGo
      // 
      this.toolStripButtonSearchToGo.DisplayStyle = ToolStripItemDisplayStyle.Image;
      resources.ApplyResources(this.toolStripButtonSearchToGo, "toolStripButtonSearchToGo");
      this.toolStripButtonSearchToGo.Image = global::AgentClient.App.Properties.Resources.stammdaten;
      this.toolStripButtonSearchToGo.Name = "toolStripButtonSearchToGo";
      // 
      // toolStripButtonReady
      // 
      this.toolStripButtonReady.DisplayStyle = ToolStripItemDisplayStyle.Image;
      resources.ApplyResources(this.toolStripButtonReady, "toolStripButtonReady");
      this.toolStripButtonReady.Image = global::AgentClient.App.Properties.Resources.bereit;
      this.toolStripButtonReady.Margin = new System.Windows.Forms.Padding(0, 1, 0, 3);
      this.toolStripButtonReady.Name = "toolStripButtonReady";
      // 
      // toolStripButtonPause
      // 
      this.toolStripButtonPause.DisplayStyle = ToolStripItemDisplayStyle.Image;
      resources.ApplyResources(this.toolStripButtonPause, "toolStripButtonPause");
      this.toolStripButtonPause.Image = global::AgentClient.App.Properties.Resources.pause;
      this.toolStripButtonPause.Name = "toolStripButtonPause";
      // 
      // toolStripButtonAddWrapUpTime
      // 
      this.toolStripButtonAddWrapUpTime.DisplayStyle = ToolStripItemDisplayStyle.Image;
      resources.ApplyResources(this.toolStripButtonAddWrapUpTime, "toolStripButtonAddWrapUpTime");
      this.toolStripButtonAddWrapUpTime.Image = global::AgentClient.App.Properties.Resources.nacharbeit_plus;
      this.toolStripButtonAddWrapUpTime.Name = "toolStripButtonAddWrapUpTime";
      // 
      // toolStripButtonCallReasonInput
      // 
      this.toolStripButtonCallReasonInput.AutoToolTip = false;
      this.toolStripButtonCallReasonInput.BackColor = System.Drawing.Color.Transparent;
      resources.ApplyResources(this.toolStripButtonCallReasonInput, "toolStripButtonCallReasonInput");
      this.toolStripButtonCallReasonInput.CallReasonInputSize = new System.Drawing.Size(230, 250);
      this.toolStripButtonCallReasonInput.DisplayStyle = ToolStripItemDisplayStyle.Image;
      this.toolStripButtonCallReasonInput.DropDownButtonWidth = 13;
      this.toolStripButtonCallReasonInput.Image = global::AgentClient.App.Properties.Resources.grundcodierung;
      this.toolStripButtonCallReasonInput.Name = "toolStripButtonCallReasonInput";
      this.toolStripButtonCallReasonInput.TimeDependantCallReasonInputSize = new System.Drawing.Size(370, 250);

      // 
      // toolStripButtonUmsInboundAbort
      // 
      this.toolStripButtonUmsInboundAbort.DisplayStyle = ToolStripItemDisplayStyle.Image;
      resources.ApplyResources(this.toolStripButtonUmsInboundAbort, "toolStripButtonUmsInboundAbort");
      this.toolStripButtonUmsInboundAbort.Image = global::AgentClient.App.Properties.Resources.email_abbrechen;
      this.toolStripButtonUmsInboundAbort.Name = "toolStripButtonUmsInboundAbort";
      // 
      // toolStripButtonUmsInboundTimeAdd
      // 
      this.toolStripButtonUmsInboundTimeAdd.DisplayStyle = ToolStripItemDisplayStyle.Image;
      resources.ApplyResources(this.toolStripButtonUmsInboundTimeAdd, "toolStripButtonUmsInboundTimeAdd");
      this.toolStripButtonUmsInboundTimeAdd.Image = global::AgentClient.App.Properties.Resources.email_verlaengern;
      this.toolStripButtonUmsInboundTimeAdd.Name = "toolStripButtonUmsInboundTimeAdd";
      // 
      // toolStripButtonUmsInboundReady
      // 
      this.toolStripButtonUmsInboundReady.DisplayStyle = ToolStripItemDisplayStyle.Image;
      resources.ApplyResources(this.toolStripButtonUmsInboundReady, "toolStripButtonUmsInboundReady");
      this.toolStripButtonUmsInboundReady.Image = global::AgentClient.App.Properties.Resources.email_fertig;
      this.toolStripButtonUmsInboundReady.Name = "toolStripButtonUmsInboundReady";
      // 
      // toolStripSplitButtonEmailTransfer
      // 
      this.toolStripSplitButtonEmailTransfer.BackColor = System.Drawing.Color.Transparent;
      this.toolStripSplitButtonEmailTransfer.DisplayStyle = ToolStripItemDisplayStyle.Image;
      this.toolStripSplitButtonEmailTransfer.DropDownButtonWidth = 13;
      this.toolStripSplitButtonEmailTransfer.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemEmailTransferQuickDials});
      resources.ApplyResources(this.toolStripSplitButtonEmailTransfer, "toolStripSplitButtonEmailTransfer");
      this.toolStripSplitButtonEmailTransfer.Image = global::AgentClient.App.Properties.Resources.email_senden;
      this.toolStripSplitButtonEmailTransfer.Name = "toolStripSplitButtonEmailTransfer";
      this.toolStripSplitButtonEmailTransfer.ButtonClick += new System.EventHandler(this.ToolStripSplitButtonEmailTransferButtonClick);
      this.toolStripSplitButtonEmailTransfer.DropDownOpening += new EventHandler(toolStripSplitButtonEmailTransfer_DropDownOpening);
      // 
      // toolStripMenuItemEmailTransferQuickDials
      // 
      resources.ApplyResources(this.toolStripMenuItemEmailTransferQuickDials, "toolStripMenuItemEmailTransferQuickDials");
      this.toolStripMenuItemEmailTransferQuickDials.Name = "toolStripMenuItemEmailTransferQuickDials";
      // 
      // toolStripButtonUmsReasonInput
      // 
      this.toolStripButtonUmsReasonInput.AutoToolTip = false;
      this.toolStripButtonUmsReasonInput.BackColor = System.Drawing.Color.Transparent;
      this.toolStripButtonUmsReasonInput.DisplayStyle = ToolStripItemDisplayStyle.Image;
      this.toolStripButtonUmsReasonInput.DropDownButtonWidth = 13;
      this.toolStripButtonUmsReasonInput.Image = global::AgentClient.App.Properties.Resources.grundcodierung;
      resources.ApplyResources(this.toolStripButtonUmsReasonInput, "toolStripButtonUmsReasonInput");
      this.toolStripButtonUmsReasonInput.Name = "toolStripButtonUmsReasonInput";
      this.toolStripButtonUmsReasonInput.TimeDependantCallReasonInputSize = new System.Drawing.Size(370, 250);
      // 
      // toolStripButtonStartDataSetProcessing
      // 
      this.toolStripButtonStartDataSetProcessing.DisplayStyle = ToolStripItemDisplayStyle.Image;
      resources.ApplyResources(this.toolStripButtonStartDataSetProcessing, "toolStripButtonStartDataSetProcessing");
      this.toolStripButtonStartDataSetProcessing.Image = global::AgentClient.App.Properties.Resources.vorgang_start;
      this.toolStripButtonStartDataSetProcessing.Name = "toolStripButtonStartDataSetProcessing";
      // 
      // toolStripButtonAddDataSetProcessingDuration
      // 
      this.toolStripButtonAddDataSetProcessingDuration.DisplayStyle = ToolStripItemDisplayStyle.Image;
      resources.ApplyResources(this.toolStripButtonAddDataSetProcessingDuration, "toolStripButtonAddDataSetProcessingDuration");
      this.toolStripButtonAddDataSetProcessingDuration.Image = global::AgentClient.App.Properties.Resources.vorgang_verlaengern;
      this.toolStripButtonAddDataSetProcessingDuration.Name = "toolStripButtonAddDataSetProcessingDuration";
      // 
      // toolStripButtonStopDataSetProcessing
      // 
      this.toolStripButtonStopDataSetProcessing.DisplayStyle = ToolStripItemDisplayStyle.Image;
      this.toolStripButtonStopDataSetProcessing.DropDownButtonWidth = 13;
      resources.ApplyResources(this.toolStripButtonStopDataSetProcessing, "toolStripButtonStopDataSetProcessing");
      this.toolStripButtonStopDataSetProcessing.Image = global::AgentClient.App.Properties.Resources.vorgang_fertig;
      this.toolStripButtonStopDataSetProcessing.Name = "toolStripButtonStopDataSetProcessing";
      // 
      // toolStripButtonBlindTransfer
      // 
      this.toolStripButtonBlindTransfer.BackColor = System.Drawing.Color.Transparent;
      this.toolStripButtonBlindTransfer.DisplayStyle = ToolStripItemDisplayStyle.Image;
      this.toolStripButtonBlindTransfer.DropDownButtonWidth = 13;
      this.toolStripButtonBlindTransfer.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemBlindTransferTarget,
            this.toolStripSeparator3,
            this.toolStripMenuItemBlindTransferQuickDials});
      resources.ApplyResources(this.toolStripButtonBlindTransfer, "toolStripButtonBlindTransfer");
      this.toolStripButtonBlindTransfer.Image = global::AgentClient.App.Properties.Resources.vermitteln_blind;
      this.toolStripButtonBlindTransfer.Name = "toolStripButtonBlindTransfer";
      this.toolStripButtonBlindTransfer.ButtonClick += new System.EventHandler(this.ToolStripButtonBlindTransferButtonClick);
      this.toolStripButtonBlindTransfer.DropDownOpening += new EventHandler(ToolStripButtonBlindTransfer_DropDownOpening);
      // 
      // toolStripMenuItemBlindTransferTarget
      // 
      this.toolStripMenuItemBlindTransferTarget.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripTextBoxBlindTransferPhoneNumber});
      resources.ApplyResources(this.toolStripMenuItemBlindTransferTarget, "toolStripMenuItemBlindTransferTarget");
      this.toolStripMenuItemBlindTransferTarget.Name = "toolStripMenuItemBlindTransferTarget";
      // 
      // toolStripTextBoxBlindTransferPhoneNumber
      // 
      this.toolStripTextBoxBlindTransferPhoneNumber.Name = "toolStripTextBoxBlindTransferPhoneNumber";
      resources.ApplyResources(this.toolStripTextBoxBlindTransferPhoneNumber, "toolStripTextBoxBlindTransferPhoneNumber");
      // 
      // toolStripSeparator3
      // 
      this.toolStripSeparator3.Name = "toolStripSeparator3";
      resources.ApplyResources(this.toolStripSeparator3, "toolStripSeparator3");
      // 
      // toolStripMenuItemBlindTransferQuickDials
      // 
      resources.ApplyResources(this.toolStripMenuItemBlindTransferQuickDials, "toolStripMenuItemBlindTransferQuickDials");
      this.toolStripMenuItemBlindTransferQuickDials.Name = "toolStripMenuItemBlindTransferQuickDials";
      // 
      // toolStripButtonTransfer
      // 
      this.toolStripButtonTransfer.BackColor = System.Drawing.Color.Transparent;
      this.toolStripButtonTransfer.DisplayStyle = ToolStripItemDisplayStyle.Image;
      resources.ApplyResources(this.toolStripButtonTransfer, "toolStripButtonTransfer");
      this.toolStripButtonTransfer.Image = global::AgentClient.App.Properties.Resources.vermitteln;
      this.toolStripButtonTransfer.Name = "toolStripButtonTransfer";
      // 
      // toolStripButtonConference
      // 
      this.toolStripButtonConference.BackColor = System.Drawing.Color.Transparent;
      this.toolStripButtonConference.DisplayStyle = ToolStripItemDisplayStyle.Image;
      resources.ApplyResources(this.toolStripButtonConference, "toolStripButtonConference");
      this.toolStripButtonConference.Image = global::AgentClient.App.Properties.Resources.konferenz;
      this.toolStripButtonConference.Name = "toolStripButtonConference";
      // 
      // toolStripButtonConsult
      // 
      this.toolStripButtonConsult.BackColor = System.Drawing.Color.Transparent;
      this.toolStripButtonConsult.DisplayStyle = ToolStripItemDisplayStyle.Image;
      resources.ApplyResources(this.toolStripButtonConsult, "toolStripButtonConsult");
      this.toolStripButtonConsult.Image = global::AgentClient.App.Properties.Resources.konferenz;
      this.toolStripButtonConsult.Name = "toolStripButtonConsult";
      // 
      // toolStripButtonHold
      // 
      this.toolStripButtonHold.BackColor = System.Drawing.Color.Transparent;
      resources.ApplyResources(this.toolStripButtonHold, "toolStripButtonHold");
      this.toolStripButtonHold.DisplayStyle = ToolStripItemDisplayStyle.Image;
      this.toolStripButtonHold.Image = global::AgentClient.App.Properties.Resources.halten;
      this.toolStripButtonHold.Name = "toolStripButtonHold";
      // 
      // toolStripButtonBack
      // 
      this.toolStripButtonBack.BackColor = System.Drawing.Color.Transparent;
      this.toolStripButtonBack.DisplayStyle = ToolStripItemDisplayStyle.Image;
      resources.ApplyResources(this.toolStripButtonBack, "toolStripButtonBack");
      this.toolStripButtonBack.Image = global::AgentClient.App.Properties.Resources.zurück;
      this.toolStripButtonBack.Name = "toolStripButtonBack";
      // 
      // toolStripButtonInquiry
      // 
      this.toolStripButtonInquiry.BackColor = System.Drawing.Color.Transparent;
      this.toolStripButtonInquiry.DisplayStyle = ToolStripItemDisplayStyle.Image;
      this.toolStripButtonInquiry.DropDownButtonWidth = 13;
      this.toolStripButtonInquiry.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemInquiryTarget,
            this.toolStripSeparator4,
            this.toolStripMenuItemInquiryQuickDials});
      resources.ApplyResources(this.toolStripButtonInquiry, "toolStripButtonInquiry");
      this.toolStripButtonInquiry.Image = global::AgentClient.App.Properties.Resources.Rückfrage_Size241;
      this.toolStripButtonInquiry.Name = "toolStripButtonInquiry";
      this.toolStripButtonInquiry.ButtonClick += new System.EventHandler(this.ToolStripButtonInquiry_ButtonClick);
      this.toolStripButtonInquiry.DropDownOpening += new EventHandler(ToolStripButtonInquiry_DropDownOpening);
      // 
      // toolStripMenuItemInquiryTarget
      // 
      this.toolStripMenuItemInquiryTarget.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripTextBoxInquiryPhoneNumber});
      resources.ApplyResources(this.toolStripMenuItemInquiryTarget, "toolStripMenuItemInquiryTarget");
      this.toolStripMenuItemInquiryTarget.Name = "toolStripMenuItemInquiryTarget";
      // 
      // toolStripTextBoxInquiryPhoneNumber
      // 
      this.toolStripTextBoxInquiryPhoneNumber.Name = "toolStripTextBoxInquiryPhoneNumber";
      resources.ApplyResources(this.toolStripTextBoxInquiryPhoneNumber, "toolStripTextBoxInquiryPhoneNumber");
      // 
      // toolStripSeparator4
      // 
      this.toolStripSeparator4.Name = "toolStripSeparator4";
      resources.ApplyResources(this.toolStripSeparator4, "toolStripSeparator4");
      // 
      // toolStripMenuItemInquiryQuickDials
      // 
      resources.ApplyResources(this.toolStripMenuItemInquiryQuickDials, "toolStripMenuItemInquiryQuickDials");
      this.toolStripMenuItemInquiryQuickDials.Name = "toolStripMenuItemInquiryQuickDials";
      // 
      // toolStripButtonHangUp
      // 
      this.toolStripButtonHangUp.BackColor = System.Drawing.Color.Transparent;
      this.toolStripButtonHangUp.DisplayStyle = ToolStripItemDisplayStyle.Image;
      resources.ApplyResources(this.toolStripButtonHangUp, "toolStripButtonHangUp");
      this.toolStripButtonHangUp.Image = global::AgentClient.App.Properties.Resources.auflegen;
      this.toolStripButtonHangUp.Name = "toolStripButtonHangUp";
      // 
      // toolStripButtonMakeCall
      // 
      this.toolStripButtonMakeCall.BackColor = System.Drawing.Color.Transparent;
      this.toolStripButtonMakeCall.DisplayStyle = ToolStripItemDisplayStyle.Image;
      this.toolStripButtonMakeCall.DropDownButtonWidth = 13;
      this.toolStripButtonMakeCall.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemMakeCallTarget,
            this.toolStripSeparator2,
            this.toolStripMenuItemMakeCallQuickDials});
      resources.ApplyResources(this.toolStripButtonMakeCall, "toolStripButtonMakeCall");
      this.toolStripButtonMakeCall.Image = global::AgentClient.App.Properties.Resources.anrufen;
      this.toolStripButtonMakeCall.Name = "toolStripButtonMakeCall";
      this.toolStripButtonMakeCall.ButtonClick += new System.EventHandler(this.ToolStripButtonMakeCallButtonClick);
      this.toolStripButtonMakeCall.DropDownOpening += new EventHandler(ToolStripButtonMakeCall_DropDownOpening);
      // 
      // toolStripMenuItemMakeCallTarget
      // 
      this.toolStripMenuItemMakeCallTarget.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripTextBoxMakeCallPhoneNumber});
      resources.ApplyResources(this.toolStripMenuItemMakeCallTarget, "toolStripMenuItemMakeCallTarget");
      this.toolStripMenuItemMakeCallTarget.Name = "toolStripMenuItemMakeCallTarget";
      // 
      // toolStripTextBoxMakeCallPhoneNumber
      // 
      this.toolStripTextBoxMakeCallPhoneNumber.Name = "toolStripTextBoxMakeCallPhoneNumber";
      resources.ApplyResources(this.toolStripTextBoxMakeCallPhoneNumber, "toolStripTextBoxMakeCallPhoneNumber");
      // 
      // toolStripSeparator2
      // 
      this.toolStripSeparator2.Name = "toolStripSeparator2";
      resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
      // 
      // toolStripMenuItemMakeCallQuickDials
      // 
      resources.ApplyResources(this.toolStripMenuItemMakeCallQuickDials, "toolStripMenuItemMakeCallQuickDials");
      this.toolStripMenuItemMakeCallQuickDials.Name = "toolStripMenuItemMakeCallQuickDials";
      // 
      // toolStripButtonAnswer
      // 
      this.toolStripButtonAnswer.BackColor = System.Drawing.Color.Transparent;
      this.toolStripButtonAnswer.DisplayStyle = ToolStripItemDisplayStyle.Image;
      resources.ApplyResources(this.toolStripButtonAnswer, "toolStripButtonAnswer");
      this.toolStripButtonAnswer.Image = global::AgentClient.App.Properties.Resources.annehmen;
      this.toolStripButtonAnswer.Name = "toolStripButtonAnswer";
      // 
      // toolStripButtonStopRecEval
      // 
      this.toolStripButtonStopRecEval.DisplayStyle = ToolStripItemDisplayStyle.Image;
      resources.ApplyResources(this.toolStripButtonStopRecEval, "toolStripButtonStopRecEval");
      this.toolStripButtonStopRecEval.Image = global::AgentClient.App.Properties.Resources.btn_stp;
      this.toolStripButtonStopRecEval.Name = "toolStripButtonStopRecEval";
      // 
      // toolStripButtonStartMute
      // 
      this.toolStripButtonStartMute.BackColor = System.Drawing.Color.Transparent;
      this.toolStripButtonStartMute.DisplayStyle = ToolStripItemDisplayStyle.Image;
      resources.ApplyResources(this.toolStripButtonStartMute, "toolStripButtonStartMute");
      this.toolStripButtonStartMute.Image = global::AgentClient.App.Properties.Resources.stumm_an;
      this.toolStripButtonStartMute.Name = "toolStripButtonStartMute";
      // 
      // toolStripButtonStopMute
      // 
      this.toolStripButtonStopMute.BackColor = System.Drawing.Color.Transparent;
      this.toolStripButtonStopMute.DisplayStyle = ToolStripItemDisplayStyle.Image;
      resources.ApplyResources(this.toolStripButtonStopMute, "toolStripButtonStopMute");
      this.toolStripButtonStopMute.Image = global::AgentClient.App.Properties.Resources.stumm_aus;
      this.toolStripButtonStopMute.Name = "toolStripButtonStopMute";
      // 
      // toolStripButtonStopAutomaticRecording
      // 
      this.toolStripButtonStopAutomaticRecording.DisplayStyle = ToolStripItemDisplayStyle.Image;
      resources.ApplyResources(this.toolStripButtonStopAutomaticRecording, "toolStripButtonStopAutomaticRecording");
      this.toolStripButtonStopAutomaticRecording.Image = global::AgentClient.App.Properties.Resources.StopRec_Size28;
      this.toolStripButtonStopAutomaticRecording.Name = "toolStripButtonStopAutomaticRecording";
      // 
      // toolStripButtonStopMultiRecording
      // 
      this.toolStripButtonStopMultiRecording.DisplayStyle = ToolStripItemDisplayStyle.Image;
      this.toolStripButtonStopMultiRecording.DropDownButtonWidth = 13;
      resources.ApplyResources(this.toolStripButtonStopMultiRecording, "toolStripButtonStopMultiRecording");
      this.toolStripButtonStopMultiRecording.Image = global::AgentClient.App.Properties.Resources.aufnahme_an;
      this.toolStripButtonStopMultiRecording.Name = "toolStripButtonStopMultiRecording";
      // 
      // toolStripButtonStopRecording
      // 
      this.toolStripButtonStopRecording.DisplayStyle = ToolStripItemDisplayStyle.Image;
      resources.ApplyResources(this.toolStripButtonStopRecording, "toolStripButtonStopRecording");
      this.toolStripButtonStopRecording.Image = global::AgentClient.App.Properties.Resources.aufnahme_an;
      this.toolStripButtonStopRecording.Name = "toolStripButtonStopRecording";
      // 
      // toolStripButtonStartMultiRecording
      // 
      this.toolStripButtonStartMultiRecording.DisplayStyle = ToolStripItemDisplayStyle.Image;
      this.toolStripButtonStartMultiRecording.DropDownButtonWidth = 13;
      this.toolStripButtonStartMultiRecording.Image = global::AgentClient.App.Properties.Resources.aufnahme_aus;
      this.toolStripButtonStartMultiRecording.Name = "toolStripButtonStartMultiRecording";
      resources.ApplyResources(this.toolStripButtonStartMultiRecording, "toolStripButtonStartMultiRecording");
      // 
      // toolStripButtonStartRecording
      // 
      this.toolStripButtonStartRecording.DisplayStyle = ToolStripItemDisplayStyle.Image;
      resources.ApplyResources(this.toolStripButtonStartRecording, "toolStripButtonStartRecording");
      this.toolStripButtonStartRecording.Image = global::AgentClient.App.Properties.Resources.aufnahme_aus;
      this.toolStripButtonStartRecording.Name = "toolStripButtonStartRecording";
      // 
      // toolStripButtonJunkCall
      // 
      this.toolStripButtonJunkCall.BackColor = System.Drawing.Color.Transparent;
      this.toolStripButtonJunkCall.DisplayStyle = ToolStripItemDisplayStyle.Image;
      resources.ApplyResources(this.toolStripButtonJunkCall, "toolStripButtonJunkCall");
      this.toolStripButtonJunkCall.Image = global::AgentClient.App.Properties.Resources.anrufer_sperren_24x24;
      this.toolStripButtonJunkCall.Name = "toolStripButtonJunkCall";
      // 
      // toolStripButtonEmergency
      // 
      this.toolStripButtonEmergency.BackColor = System.Drawing.Color.Transparent;
      this.toolStripButtonEmergency.DisplayStyle = ToolStripItemDisplayStyle.Image;
      resources.ApplyResources(this.toolStripButtonEmergency, "toolStripButtonEmergency");
      this.toolStripButtonEmergency.Image = global::AgentClient.App.Properties.Resources.emergency;
      this.toolStripButtonEmergency.Name = "toolStripButtonEmergency";
      // 
      // toolStripButtonMeetMe
      // 
      this.toolStripButtonMeetMe.DisplayStyle = ToolStripItemDisplayStyle.Image;
      resources.ApplyResources(this.toolStripButtonMeetMe, "toolStripButtonMeetMe");
      this.toolStripButtonMeetMe.Image = global::AgentClient.App.Properties.Resources.rettungsring_24x24;
      this.toolStripButtonMeetMe.Name = "toolStripButtonMeetMe";
      // 
      // AcdMiniToolStrip
      // 
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.BackColor = System.Drawing.Color.Transparent;
      this.Controls.Add(this.toolStrip);
      this.Name = "AcdMiniToolStrip";
      this.toolStrip.ResumeLayout(false);
      this.toolStrip.PerformLayout();
      this.ResumeLayout(false);

    }
    #endregion
  }
}
