/*
 * A docked agent toolbar that shows telephony, ACD login, UMS and EMS mail, data-set processing,
 * recording, browser-call and MeetMe buttons for one agent session. The constructor wires the
 * click handlers and hands the login, agent-number, pause and recording buttons to the base class.
 * Initialize then gives the reason-input and call-type buttons the session's controllers and
 * caches the EMS and client-browser controllers for the MeetMe menu. Whenever the state controller
 * or client-browser controller changes, the visibility of every button is recomputed from the
 * controller's flags, and the MeetMe drop-down is rebuilt from the current group configuration.
 * SetDockStyle, SetIconType, ShowIconsOnly and SetSkin change captions, images and colours, and
 * OnPaintBackground draws the border line on the side given by the stored dock edge, while dock
 * choices made in the position menu are only reported to the host through DockEdgeChanged.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using AgentClient.App.Controls;
using AgentClient.App.Forms;
using AgentClient.Core;
using AgentClient.Core.Acd;
using AgentClient.Core.Acd.CallControl;
using AgentClient.Core.Acd.ConfigData;
using AgentClient.Core.Common;
using AgentClient.Core.CustomEventArgs;
using AgentClient.Core.Enums;
using AgentClient.Core.Resources;
using AgentClient.Core.Session;
using AgentClient.Core.Ums;
using AgentClient.CrossCutting.Logger;
using Type = System.Type;

namespace AgentClient.App.ToolStrips
{
    /// <summary>
    /// The members used here without a declaration, such as StateController, ConfigController,
    /// EmsController, AgentInfo, AcdFormManager and the alarm and recording helpers, come from
    /// LoginLogoutToolStripBase. The constructor gives that base class the login-related items
    /// through its properties.
    /// </summary>
    internal class AcdDockToolbarTelephony : LoginLogoutToolStripBase
    {
        #region private constants

        /// <summary>
        /// Colour given to the two reason-input buttons and the three call-type buttons in
        /// Initialize. Because it is readonly, every call to Initialize applies the same value.
        /// </summary>
        private readonly Color backColor = Color.WhiteSmoke;

        #endregion

        #region private members

        /// <summary>
        /// The default skin, a light blue border line over a transparent fill with black text.
        /// SetSkin replaces it and rebuilds these same values when it is passed null, and GetSkin
        /// hands out this instance.
        /// </summary>
        private DockBarStyle dockBarStyle = new DockBarStyle { BorderColor = Color.LightSkyBlue, ButtonColor = Color.Transparent, FontColor = Color.Black };

        /// <summary>
        /// The action OnItemClick runs for a picked quick dial. Only the e-mail transfer drop-down
        /// sets it, to MakeEmailTransferToQuickDial, just before its menu is rebuilt. Until that
        /// happens it is null, and quick-dial clicks are ignored.
        /// </summary>
        private CallQuickDialDelegate currentCallQuickDialDelegate;
        /// <summary>
        /// The edge last passed to SetDockStyle, which OnPaintBackground reads to place the border
        /// line. Before SetDockStyle runs it holds the enum's default value.
        /// </summary>
        private DockEdges dockStyle;

        /// <summary>
        /// The icon size last chosen in SetIconType. ShowIconsOnly passes it back in, so switching
        /// the display style does not reset the size.
        /// </summary>
        private bool smallIcons;

        /// <summary>
        /// The single drop-down list behind the MeetMe button. PrepareMeetmeButton fills it with
        /// the Cobrowsing and Chat entries.
        /// </summary>
        private ToolStripDropDown MeetMeDropDown = new ToolStripDropDown();

        /// <summary>
        /// Designer container. Dispose disposes it only when disposing is true and the field is not
        /// null.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #endregion

        #region design forms

        /// <summary>
        /// The inner strip that holds every item. SetDockStyle docks it and copies the size limits
        /// onto it, and ShowIconsOnly walks its Items.
        /// </summary>
        internal ToolStripEx toolStrip;
        private ToolStripButton toolStripButtonAcdLogout;
        private ToolStripLabel toolStripLabelAgentNumberPreFix;
        private ToolStripTextBox toolStripTextBoxAgentNumber;
        private ToolStripLabel toolStripLabelAgentNumberPostFix;
        private ToolStripButton toolStripButtonChangeNumber;
        private ToolStripButton toolStripButtonAcdLogin;
        private ToolStripButton toolStripButtonReady;
        private ToolStripSplitButton toolStripButtonPause;
        private ToolStripButton toolStripButtonAddWrapUpTime;
        private CallReasonInputToolStripButton toolStripButtonCallReasonInput;
        private ToolStripButton toolStripButtonUmsInboundAbort;
        private ToolStripButton toolStripButtonUmsInboundTimeAdd;
        private ToolStripButton toolStripButtonUmsInboundReady;
        private ToolStripSplitButton toolStripSplitButtonEmailTransfer;
        private ToolStripMenuItem toolStripMenuItemEmailTransferQuickDials;
        private UmsReasonInputToolStripButton toolStripButtonUmsReasonInput;
        private ToolStripButton toolStripButtonStartDataSetProcessing;
        private ToolStripButton toolStripButtonAddDataSetProcessingDuration;
        private ToolStripSplitButton toolStripButtonStopDataSetProcessing;
        private CallWithGroupAndCostcenterToolStripButton toolStripButtonBlindTransfer;
        private ToolStripButton toolStripButtonTransfer;
        private ToolStripButton toolStripButtonConference;
        private ToolStripButton toolStripButtonConsult;
        private ToolStripButton toolStripButtonHold;
        private ToolStripButton toolStripButtonBack;
        private CallWithGroupAndCostcenterToolStripButton toolStripButtonInquiry;
        private ToolStripButton toolStripButtonHangUp;
        private CallWithGroupAndCostcenterToolStripButton toolStripButtonMakeCall;
        private ToolStripButton toolStripButtonAnswer;
        private ToolStripButton toolStripButtonStopRecEval;
        private ToolStripButton toolStripButtonStartMute;
        private ToolStripButton toolStripButtonStopMute;
        private ToolStripButton toolStripButtonStopAutomaticRecording;
        private ToolStripSplitButton toolStripButtonStopMultiRecording;
        private ToolStripButton toolStripButtonStopRecording;
        private ToolStripSplitButton toolStripButtonStartMultiRecording;
        private ToolStripButton toolStripButtonStartRecording;
        private ToolStripButton toolStripButtonJunkCall;
        private ToolStripButton toolStripButtonEmergency;
        private ToolStripDropDownButton toolStripDropDownButton;
        private ToolStripMenuItem toolStripMenuItemTop;
        private ToolStripMenuItem toolStripMenuItemBottom;
        private ToolStripMenuItem toolStripMenuItemRight;
        private ToolStripMenuItem toolStripMenuItemLeft;
        private ToolStripMenuItem standartAnsichtToolStripMenuItem;
        private ToolStripSplitButton toolStripSplitButtonHttpRequest;
        private ToolStripDropDownButton toolStripDropDownMeetMe;
        private ToolStripButton toolStripButtonFollowUp;
        private ToolStripButton toolStripButtonInterimReplies;
        private ToolStripButton toolStripButtonEmsSent;

        #endregion

        #region delegates

        /// <summary>
        /// Signature of the action OnItemClick runs with the QuickDial taken from the clicked menu
        /// item's Tag.
        /// </summary>
        private delegate void CallQuickDialDelegate(QuickDial quickDial);

        #endregion

        #region events

        /// <summary>
        /// Raised by OnToolStripButtonMaximizeClick from the undock menu entry, with no data.
        /// </summary>
        public event EventHandler CloseClicked;

        /// <summary>
        /// Carries the theme's blinking config when a recording theme starts blinking, and an empty
        /// BlinkingConfig when the blink should stop.
        /// </summary>
        public event EventHandler<ClientInTaskbarBlinkingEventArgs> VoiceThemeIsUp;

        /// <summary>
        /// Raised by ToolStripMenuItemDockClick with the chosen DockEdges value cast to int.
        /// </summary>
        public event EventHandler<IntegerEventArgs> DockEdgeChanged;

        #endregion

        /// <summary>
        /// Set from the session in Initialize and read only by the MeetMe handlers. It stays null
        /// until Initialize has run.
        /// </summary>
        private EmsController emsController = null;
        /// <summary>
        /// Set in Initialize. HandleMeetMeCobrowsingClicked hands the MeetMe URL to it.
        /// </summary>
        private ClientBrowserController clientBrowserController = null;

        #region constructors and destructors

        /// <summary>
        /// Only the UI wiring happens here. Initialize must still be called with a session before
        /// the reason and call-type buttons have controllers and before the state handlers have a
        /// StateController to read.
        /// </summary>
        public AcdDockToolbarTelephony()
        {
            // Creates every item and adds it to the inner strip. All later lines refer to these
            // fields, so this call must come first.
            InitializeComponent();

            FeatureEnabled = true;

            // The base class works through these properties for login, logout and the agent
            // number, so they must be assigned right after InitializeComponent and before any
            // state is applied.
            ToolStripButtonAcdLogin = toolStripButtonAcdLogin;
            ToolStripButtonAcdLogout = toolStripButtonAcdLogout;
            ToolStripButtonChangeNumber = toolStripButtonChangeNumber;
            ToolStripTextBoxAgentNumber = toolStripTextBoxAgentNumber;
            ToolStripLabelAgentNumberPreFix = toolStripLabelAgentNumberPreFix;
            ToolStripLabelAgentNumberPostFix = toolStripLabelAgentNumberPostFix;

            // Ready gets its click handler here. Pause gets none in this class and is only handed
            // to the base class through ToolStripButtonPause.
            toolStripButtonReady.Click += HandleButtonReadyClick;
            ToolStripButtonPause = toolStripButtonPause;

            // This handler and the ones attached through the recording and call-type buttons below
            // are detached again in Dispose, in the same groups.
            toolStripButtonAddWrapUpTime.Click += OnButtonAddWrapUpTimeClick;

            toolStripButtonUmsInboundAbort.Click += OnButtonUmsInboundAbortClick;
            toolStripButtonUmsInboundReady.Click += OnButtonUmsInboundReadyClick;
            toolStripButtonUmsInboundTimeAdd.Click += OnButtonUmsInboundAddTimeClick;

            toolStripButtonAddDataSetProcessingDuration.Click += OnToolStripButtonAddDataSetProcessingDurationClick;
            toolStripButtonStartDataSetProcessing.Click += OnToolStripButtonStartDataSetProcessingClick;
            toolStripButtonStopDataSetProcessing.DropDownOpening += OnToolStripButtonStopDataSetProcessingDropDownOpening;

            // The stop-processing main button only opens its drop-down, so finishing always goes
            // through a menu choice.
            toolStripButtonStopDataSetProcessing.ButtonClick += delegate
            {
                toolStripButtonStopDataSetProcessing.ShowDropDown();
            };

            // Answer, and the hold, back, transfer, consult, conference and hang-up buttons below,
            // each get one Click handler with no drop-down.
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

            // Follow-up opens the planner through OnButtonFollowUpClick, which traces the press
            // first.
            toolStripButtonFollowUp.Click += OnButtonFollowUpClick;
            // The interim reply and send-reply buttons share one handler, which branches on the
            // sender.
            toolStripButtonInterimReplies.Click += OnButtonButtonEmsSentClick;
            toolStripButtonEmsSent.Click += OnButtonButtonEmsSentClick;

            // The recording buttons are handed to the base class's controller, which drives their
            // state. Only the theme blink events are handled here.
            var _VoiceRecordingViewController = InitVoiceRecordingViewController(toolStripButtonStartRecording, toolStripButtonStopRecording, toolStripButtonStartMultiRecording, toolStripButtonStopMultiRecording, toolStrip.Font);
            // The start-blink event switches on the multi-recording alarm and the taskbar blink.
            // The stop-blink event clears them only for the same theme id.
            _VoiceRecordingViewController.VoiceRecordingThemeBlink          += HandleVoiceRecordingThemeBlinkEvent;
            _VoiceRecordingViewController.VoiceRecordingThemeStopBlink      += HandleVoiceRecordingThemeStopBlinkEvent;

            // For both reason buttons, a click on the main part toggles the drop-down, and opening
            // the drop-down is only traced.
            toolStripButtonCallReasonInput.ButtonClick += OnButtonCallReasonButtonClick;
            toolStripButtonCallReasonInput.DropDownOpening += OnButtonCallReasonDropDownOpening;

            toolStripButtonUmsReasonInput.ButtonClick += OnButtonUmsReasonInputButtonClick;
            toolStripButtonUmsReasonInput.DropDownOpening += OnButtonUmsReasonInputDropDownOpening;

            toolStripButtonEmergency.Click += OnButtonEmergencyClick;

            // The make-call, blind-transfer and inquiry buttons share one toggle handler and one
            // trace handler. The only difference between them is the CallType given to each in
            // Initialize.
            toolStripButtonMakeCall.ButtonClick += OnToolStripSplitButtonClick;
            toolStripButtonMakeCall.DropDownOpening += OnToolStripSplitButtonDropDownOpening;

            toolStripButtonBlindTransfer.ButtonClick += OnToolStripSplitButtonClick;
            toolStripButtonBlindTransfer.DropDownOpening += OnToolStripSplitButtonDropDownOpening;

            toolStripButtonInquiry.ButtonClick += OnToolStripSplitButtonClick;
            toolStripButtonInquiry.DropDownOpening += OnToolStripSplitButtonDropDownOpening;

            // These texts replace the ones that resources.ApplyResources set in
            // InitializeComponent for the position menu and the undock entry.
            toolStripDropDownButton.Text = Captions.Position;
            toolStripMenuItemTop.Text = Captions.Oben;
            toolStripMenuItemBottom.Text = Captions.Unten;
            toolStripMenuItemRight.Text = Captions.Rechts;
            toolStripMenuItemLeft.Text = Captions.Links;
            standartAnsichtToolStripMenuItem.Text = Captions.Abdocken;

            // The HTTP request button listens to Click on the whole split button and to its
            // drop-down opening, not to ButtonClick.
            toolStripSplitButtonHttpRequest.Click += OnButtonHttpRequestClick;
            toolStripSplitButtonHttpRequest.DropDownOpening += OnButtonHttpRequestDropDownOpening;

            // User painting with double buffering lets OnPaintBackground draw the skin border
            // without flicker, and ResizeRedraw repaints the edge line when the bar is resized.
            SetStyle(ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer | ControlStyles.OptimizedDoubleBuffer, true);

            Logger.DebugM($"");

            // The drop-down is assigned once here, so the MeetMe button's DropDown and
            // MeetMeDropDown are the same object. PrepareMeetmeButton clears it through the button
            // and refills it through the field, and both act on that one list.
            toolStripDropDownMeetMe.DropDown = MeetMeDropDown;
        }

        #endregion

        #region public methods and properties

        /// <summary>
        /// Paints the skin instead of the standard background. The base implementation is never
        /// called, so this method does not draw the BackgroundImage that SetDockStyle assigns. Any
        /// exception is logged and never leaves the paint cycle.
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs e)
        {
            try
            {
                // The whole clip area is cleared to the system control colour first, so a
                // transparent ButtonColor shows that colour rather than stale pixels.
                e.Graphics.Clear(SystemColors.Control);

                // These start empty, and every branch of the switch below sets all three.
                var frameRectangle = new Rectangle();
                var borderStart = new PointF();
                var borderEnd = new PointF();

                // Each dock edge draws its 3-pixel border line on the side that faces the work
                // area, and the fill rectangle is inset by 3 pixels on that side. For example,
                // docked at the bottom with its top at Y = 0, the fill starts at Y = 3 and
                // the line runs at Y = 1, along the top edge.
                switch (dockStyle)
                {
                    case DockEdges.Bottom:
                        // The client rectangle of a control always starts at (0, 0), so Bottom
                        // equals the height. For a bar 800 wide and 40 high docked at the bottom,
                        // the fill is drawn from (0, 3) at 800 by 40, which the clip cuts off at
                        // the bottom edge, and the line runs from (0, 1) to (800, 1).
                        frameRectangle = new Rectangle(new Point(ClientRectangle.Location.X, ClientRectangle.Location.Y + 3), new Size(ClientRectangle.Size.Width, ClientRectangle.Bottom));
                        borderStart.X = ClientRectangle.Location.X;
                        borderStart.Y = ClientRectangle.Location.Y + 1;
                        borderEnd.X = ClientRectangle.Size.Width;
                        borderEnd.Y = ClientRectangle.Location.Y + 1;
                        break;
                    case DockEdges.Left:
                        // Docked left, the line sits on the right side. With a width of 60, the
                        // fill is 57 wide and the line runs down at X = 58.
                        frameRectangle = new Rectangle(new Point(ClientRectangle.Location.X, ClientRectangle.Location.Y), new Size(ClientRectangle.Size.Width - 3, ClientRectangle.Bottom));
                        borderStart.X = ClientRectangle.Size.Width - 2;
                        borderStart.Y = ClientRectangle.Location.Y;
                        borderEnd.X = ClientRectangle.Size.Width - 2;
                        borderEnd.Y = ClientRectangle.Bottom;
                        break;
                    case DockEdges.Right:
                        // Docked right, the line sits on the left side at X = 1, and the fill
                        // starts at X = 3.
                        frameRectangle = new Rectangle(new Point(ClientRectangle.Location.X + 3, ClientRectangle.Location.Y), new Size(ClientRectangle.Size.Width, ClientRectangle.Bottom));
                        borderStart.X = ClientRectangle.Location.X + 1;
                        borderStart.Y = ClientRectangle.Location.Y;
                        borderEnd.X = ClientRectangle.Location.X + 1;
                        borderEnd.Y = ClientRectangle.Bottom;
                        break;
                    // Top, and any value not listed, put the line 5 pixels above the bottom edge.
                    // With a bottom of 40, the line is at Y = 35 and the fill ends at height
                    // 37.
                    default:
                        frameRectangle = new Rectangle(new Point(ClientRectangle.Location.X, ClientRectangle.Location.Y), new Size(ClientRectangle.Size.Width, ClientRectangle.Bottom - 3));
                        borderStart.X = ClientRectangle.Location.X;
                        borderStart.Y = ClientRectangle.Bottom - 5;
                        borderEnd.X = ClientRectangle.Size.Width;
                        borderEnd.Y = ClientRectangle.Bottom - 5;
                        break;
                }

                // The skin's ButtonColor and BorderColor come from dockBarStyle. SetSkin never
                // leaves it null, so this paint path always has a style to read.
                e.Graphics.FillRectangle(new SolidBrush(dockBarStyle.ButtonColor), frameRectangle);
                // The pen is 3 pixels wide and centred on the line, so a line at Y = 1 covers
                // about Y = 0 to 2. That is why the fill in the same branch starts 3 pixels in.
                e.Graphics.DrawLine(new Pen(new SolidBrush(dockBarStyle.BorderColor), 3), borderStart, borderEnd);
            }
            catch (Exception exception)
            {
                // Only logged, so a paint that fails after Clear leaves just the system control
                // colour.
                Logger.ErrorException(exception);
            }
        }

        /// <summary>
        /// The reason input and call buttons need the session's controllers before they can build
        /// their drop-downs, so they are initialised after the base class has stored the session.
        /// The reason alarm is then synced to the current flag, because the property-changed event
        /// only covers later changes.
        /// </summary>
        internal override void Initialize(AcdSession acdSession, AcdFormManager acdFormManager)
        {
            try
            {
                SuspendLayout();

                // The base call comes first because CheckIsForcedCallReasonRequired at the end
                // reads StateController.
                base.Initialize(acdSession, acdFormManager);

                // Both reason buttons take the same three session objects, the call dispatcher,
                // the state controller and the config controller.
                toolStripButtonCallReasonInput.Init(acdSession.CallDispatcher, acdSession.StateController, acdSession.ConfigController);
                toolStripButtonUmsReasonInput.Init(acdSession.CallDispatcher, acdSession.StateController, acdSession.ConfigController);

                toolStripButtonCallReasonInput.SetBackColor(backColor);
                toolStripButtonUmsReasonInput.SetBackColor(backColor);

                // Cached for the MeetMe handlers, which read these fields directly.
                emsController = acdSession.EmsController;
                clientBrowserController = acdSession.ClientBrowserController;

                // The three call-type buttons are the same class. The CallType value is the only
                // difference between these Init calls, and BlindTransfer and Inquiry each get
                // their own value.
                toolStripButtonMakeCall.Init(CallWithGroupAndCostcenterControl.CallType.Call, acdSession.StateController, acdSession.ConfigController);
                toolStripButtonMakeCall.SetBackColor(backColor);

                toolStripButtonBlindTransfer.Init(CallWithGroupAndCostcenterControl.CallType.BlindTransfer, acdSession.StateController, acdSession.ConfigController);
                toolStripButtonBlindTransfer.SetBackColor(backColor);

                toolStripButtonInquiry.Init(CallWithGroupAndCostcenterControl.CallType.Inquiry, acdSession.StateController, acdSession.ConfigController);
                toolStripButtonInquiry.SetBackColor(backColor);

                CheckIsForcedCallReasonRequired();

                ResumeLayout(true);
            }
            catch (Exception exception)
            {
                Logger.ErrorException(exception);
            }
        }

        #endregion

        /// <summary>
        /// The theme id is recorded so that a later stop event for a different theme is ignored.
        /// The taskbar blink is raised only when someone listens, and only then is the feature
        /// marked as used.
        /// </summary>
        private void HandleVoiceRecordingThemeBlinkEvent(object sender, VoiceRecordingThemeBlinkEventArgs args)
        {
            BlinkingThemeId = args.ThemeId;

            // Both multi-recording buttons take the blinking config that came with the theme
            // event.
            SwitchButtonAlarmOn(toolStripButtonStartMultiRecording, toolStripButtonStopMultiRecording, args.BlinkingConfig);

            if (VoiceThemeIsUp != null)
            {
                VoiceThemeIsUp(this, new ClientInTaskbarBlinkingEventArgs(args.BlinkingConfig));

                IsVoiceBlinkingFeatureUsed = true;
            }
        }

        private void HandleVoiceRecordingThemeStopBlinkEvent(object sender, VoiceRecordingThemeBlinkEventArgs args)
        {
          // Stop events for any theme other than the one currently blinking are ignored, so
          // overlapping themes cannot cancel each other.
          if (BlinkingThemeId != args.ThemeId) return;

          SwitchButtonAlarmOff(toolStripButtonStartMultiRecording);
          SwitchButtonAlarmOff(toolStripButtonStopMultiRecording);

          // An empty blinking config tells the listener to stop the taskbar blink.
          VoiceThemeIsUp?.Invoke(this, new ClientInTaskbarBlinkingEventArgs(new BlinkingConfig()));
        }

        /// <summary>
        /// Unlike the theme stop handler, this ends the alarm regardless of which theme started it.
        /// </summary>
        protected override void StopClientBlinking()
        {
            // The empty config is sent whether or not a theme was blinking, so a listener can
            // receive a stop without any earlier start.
            SwitchButtonAlarmOff(toolStripButtonStartMultiRecording);
            SwitchButtonAlarmOff(toolStripButtonStopMultiRecording);

            VoiceThemeIsUp?.Invoke(this, new ClientInTaskbarBlinkingEventArgs(new BlinkingConfig()));
        }

        /// <summary>
        /// Only traces the press. Nothing else happens here when the drop-down opens.
        /// </summary>
        private void OnButtonCallReasonDropDownOpening(object sender, EventArgs args)
        {
            Logger.TraceUserPressed(this, sender as ToolStripItem);
        }

        /// <summary>
        /// Shared by the make-call, blind-transfer and inquiry buttons, and the sender tells the
        /// trace which one was opened.
        /// </summary>
        private void OnToolStripSplitButtonDropDownOpening(object sender, EventArgs e)
        {
            Logger.TraceUserPressed(this, sender as ToolStripItem);
        }

        /// <summary>
        /// The main part of the split button toggles its drop-down, so clicking it behaves the same
        /// as clicking the arrow.
        /// </summary>
        private void OnButtonCallReasonButtonClick(object sender, EventArgs args)
        {
            // DropDownButtonPressed is true while the drop-down is shown, so a second click on the
            // main part closes it again.
            if (toolStripButtonCallReasonInput.DropDownButtonPressed)
            {
                toolStripButtonCallReasonInput.HideDropDown();
            }
            else
            {
                toolStripButtonCallReasonInput.ShowDropDown();
            }
        }

        /// <summary>
        /// The same toggle as the reason buttons, except that the button is taken from the sender,
        /// so one handler serves all three call-type buttons.
        /// </summary>
        private void OnToolStripSplitButtonClick(object sender, EventArgs e)
        {
            var button = sender as ToolStripSplitButton;
            if (button != null && button.DropDownButtonPressed)
            {
                button.HideDropDown();
            }
            else
            {
                button.ShowDropDown();
            }
        }

        /// <summary>
        /// Same toggle behaviour as the call reason button.
        /// </summary>
        private void OnButtonUmsReasonInputButtonClick(object sender, EventArgs e)
        {
            // A pressed drop-down is hidden, otherwise it is shown.
            if (toolStripButtonUmsReasonInput.DropDownButtonPressed)
            {
                toolStripButtonUmsReasonInput.HideDropDown();
            }
            else
            {
                toolStripButtonUmsReasonInput.ShowDropDown();
            }
        }

        private void OnButtonUmsReasonInputDropDownOpening(object sender, EventArgs e)
        {
            Logger.TraceUserPressed(this, sender as ToolStripItem);
        }

        /// <summary>
        /// Permissions are applied before the base handler runs, so base logic sees the buttons
        /// already updated for the new controller.
        /// </summary>
        protected override void OnStateControllerChanged()
        {
            try
            {
                AssumeAcdStatePermissions(StateController);

                base.OnStateControllerChanged();
            }
            catch (Exception exception)
            {
                Logger.ErrorException(exception);
            }
        }

        /// <summary>
        /// Only the forced call reason flag is handled here, and every other property is passed to
        /// the base class. The alarm highlight then follows the flag without a full permission
        /// pass.
        /// </summary>
        protected override void OnStateControllerPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs args)
        {
            // The match is on the member name alone, so a change to any property with that name
            // triggers the recheck.
            if (args.PropertyName == nameof(StateController.IsForcedCallReasonRequired))
            {
                CheckIsForcedCallReasonRequired();
            }

            // The base handler still receives every change, including the forced reason flag.
            base.OnStateControllerPropertyChanged(sender, args);
        }

        /// <summary>
        /// The call and UMS reason buttons are always switched together, so both flash while a
        /// reason code is required.
        /// </summary>
        private void CheckIsForcedCallReasonRequired()
        {
            if (StateController.IsForcedCallReasonRequired)
            {
                SwitchButtonAlarmOn(toolStripButtonCallReasonInput);
                SwitchButtonAlarmOn(toolStripButtonUmsReasonInput);
            }
            else
            {
                SwitchButtonAlarmOff(toolStripButtonCallReasonInput);
                SwitchButtonAlarmOff(toolStripButtonUmsReasonInput);
            }
        }

        /// <summary>
        /// All visibility is recomputed from the state controller in one pass, with layout
        /// suspended so the toolbar reflows only once. A null controller leaves the buttons as they
        /// are.
        /// </summary>
        private void AssumeAcdStatePermissions(StateController stateController)
        {
            try
            {
                // This returns before SuspendLayout, so a null controller leaves no layout
                // suspension to resume.
                if (stateController == null) return;

                SuspendLayout();

                // The agent-number inputs are set up from AgentInfo before the login and logout
                // buttons are shown or hidden.
                SetupAgentNumberInputControls(AgentInfo);

                toolStripButtonAcdLogout.Visible = stateController.AbleToAcdLogout;

                toolStripButtonAcdLogin.Visible = stateController.AbleToAcdLogin;
                toolStripButtonPause.Visible = stateController.AbleToSetPause;
                toolStripButtonReady.Visible = stateController.AbleToSetReady;
                // This reads the StateController property rather than the parameter. In the call
                // from OnStateControllerChanged both refer to the same object.
                ValidateAcdLoginButton(AgentInfo, StateController);

                // The cancel button also respects the configuration switch that disables UMS
                // cancelling, whatever the state allows.
                toolStripButtonUmsInboundAbort.Visible = stateController.AbleToMarkUmsUnsuccessful && !ConfigController.DisableUmsCancel;
                // The complete and add-time buttons follow their state flags alone, with no
                // configuration switch.
                toolStripButtonUmsInboundReady.Visible = stateController.AbleToMarkUmsSuccessful;
                toolStripButtonUmsInboundTimeAdd.Visible = stateController.AbleToAddUmsDurationTime;

                // E-mail transfer and interim reply both use AbleToTransferUms, so they appear and
                // disappear together.
                toolStripSplitButtonEmailTransfer.Visible = stateController.AbleToTransferUms;

                // The follow-up and send-reply buttons are shown only for an EMS message that is
                // already open and not new.
                toolStripButtonFollowUp.Visible = stateController.AbleToTransferUms && stateController.EmsController.CurrentMessage != null && !stateController.EmsController.CurrentMessage.IsNewMessage;
                toolStripButtonInterimReplies.Visible = stateController.AbleToTransferUms;
                // Send reply needs all of these: the permission flag, a mail or chat return
                // channel, and a current message that is not new. For example, a chat message that
                // is already open shows the button, while a new mail message hides it.
                toolStripButtonEmsSent.Visible = stateController.AbleToSendEmsWorkitem && (stateController.CurrentEmsReturnChannel == EmsChannelSimpleType.mail || stateController.CurrentEmsReturnChannel == EmsChannelSimpleType.chat) && stateController.EmsController != null && stateController.EmsController.CurrentMessage != null && !stateController.EmsController.CurrentMessage.IsNewMessage;

                toolStripButtonAnswer.Visible = stateController.AbleToAnswerCall;

                // Answer and Make Call are mutually exclusive. While a call can be answered, the
                // outbound call button is hidden even if outbound calls are allowed.
                toolStripButtonMakeCall.Visible = !stateController.AbleToAnswerCall && stateController.AbleToMakeOutboundCall;
                toolStripButtonBack.Visible = stateController.AbleToBack;
                // Back replaces Hold, so the two are never visible together.
                toolStripButtonHold.Visible = !stateController.AbleToBack && stateController.AbleToPutOnHold;
                // From here on, each button follows exactly one flag of the state controller.
                toolStripButtonHangUp.Visible = stateController.AbleToHangUp;
                toolStripButtonTransfer.Visible = stateController.AbleToTransfer;
                toolStripButtonBlindTransfer.Visible = stateController.AbleToTransferBlind;
                toolStripButtonInquiry.Visible = stateController.AbleToMakeInquiryCall;
                toolStripButtonConsult.Visible = stateController.AbleToConsult;
                toolStripButtonConference.Visible = stateController.AbleToCreateConference;
                toolStripButtonStopRecEval.Visible = stateController.AbleToStopRecordingEvaluation;
                toolStripButtonStopAutomaticRecording.Visible = stateController.AbleToStopPossibleAutomaticRecording;
                toolStripButtonJunkCall.Visible = stateController.AbleToMarkAsJunk;
                toolStripButtonStartMute.Visible = stateController.AbleToStartMute;
                toolStripButtonStopMute.Visible = stateController.AbleToStopMute;
                // Visibility of the reason buttons is set apart from their alarm in
                // CheckIsForcedCallReasonRequired, so an alarm can be switched on while a button
                // is hidden.
                toolStripButtonCallReasonInput.Visible = stateController.AbleToSetCallReasons;
                toolStripButtonUmsReasonInput.Visible = stateController.AbleToSetUmsReasons;
                toolStripButtonAddWrapUpTime.Visible = stateController.AbleToAddWrapUpTime;
                toolStripButtonEmergency.Visible = stateController.AbleToCallEmergency;

                // One start button serves both data-set processing and EMS work items. The stop
                // button additionally requires a current, non-new EMS message.
                toolStripButtonStartDataSetProcessing.Visible = stateController.AbleToStartDataSetAgentProcessing || stateController.AbleToStartEmsWorkitem;
                toolStripButtonStopDataSetProcessing.Visible = (stateController.AbleToFinishDataSetAgentProcessing || stateController.AbleToFinishEmsWorkitem) && stateController.EmsController != null && stateController.EmsController.CurrentMessage != null && !stateController.EmsController.CurrentMessage.IsNewMessage;
                toolStripButtonAddDataSetProcessingDuration.Visible = stateController.AbleToAddDataSetDurationTime;

                // Visibility and enabled state are separate. The button can show greyed out while
                // MeetMe cannot be started, and its menu is rebuilt only when it is enabled.
                toolStripDropDownMeetMe.Visible = stateController.IsAvailableMeetMeButton;
                toolStripDropDownMeetMe.Enabled = stateController.AbleToStartMeetMe;

                //prepare meet me button
                if (toolStripDropDownMeetMe.Enabled)
                {
                    // This runs on every permission pass while MeetMe is enabled, so the entries
                    // follow changes to the current group configuration.
                    PrepareMeetmeButton();
                }

                ResumeLayout(true);
            }
            catch (Exception exception)
            {
                Logger.ErrorException(exception);
            }
        }

        /// <summary>
        /// This is wired to the undock menu entry. It only raises CloseClicked, and the host
        /// decides what undocking does.
        /// </summary>
        public void OnToolStripButtonMaximizeClick(object sender, EventArgs args)
        {
            try
            {
                // The pattern match tests the sender and casts it in one step. A sender that is
                // not a ToolStripItem is logged, and CloseClicked is still raised.
                if (sender is ToolStripItem tsi)
                {
                    Logger.TraceUserPressed(this, tsi);
                }
                else
                {
                    Logger.TraceM($"ToolStripItem is null!");
                }

                CloseClicked?.Invoke(this, EventArgs.Empty);
            }
            catch (Exception exception)
            {
                Logger.ErrorException(exception);
            }
        }

        /// <summary>
        /// For e-mail transactions the main button opens the forward dialog directly. For other
        /// channels it opens the quick-dial drop-down.
        /// </summary>
        private void ToolStripSplitButtonEmailTransferButtonClick(object sender, EventArgs e)
        {
            // This reads the inherited EmsController property, not the emsController field cached
            // in Initialize. For a mail transaction, the shared EMS handler is called with the
            // split button as sender, which opens the Forward dialog. Any other channel opens the
            // quick-dial drop-down instead.
            if (EmsController.CurrentEmsTransactionType == EmsChannelSimpleType.mail)
              OnButtonButtonEmsSentClick(toolStripSplitButtonEmailTransfer, EventArgs.Empty);
            else
              toolStripSplitButtonEmailTransfer.ShowDropDown();

        }

        /// <summary>
        /// The target action is set before the menu is rebuilt, so a quick-dial click transfers the
        /// current e-mail to that entry.
        /// </summary>
        private void ToolStripSplitButtonEmailTransferDropDownOpening(object sender, EventArgs e)
        {
            Logger.DebugM($"");

            currentCallQuickDialDelegate = MakeEmailTransferToQuickDial;

            // OnItemClick is passed in as the click handler for the quick-dial entries rebuilt
            // under the submenu.
            UpdateQuickDialMenuItems(toolStripMenuItemEmailTransferQuickDials, OnItemClick);
        }

        /// <summary>
        /// The click is logged before the checks, so even ignored clicks are traced. Items without
        /// a QuickDial in their Tag do nothing.
        /// </summary>
        private void OnItemClick(object sender, EventArgs args)
        {
            var toolStripMenuItem = sender as ToolStripMenuItem;

            Logger.TraceUserPressed(ParentForm, toolStripMenuItem);

            if (toolStripMenuItem == null) return;

            // The Tag must hold a QuickDial. The pattern match rejects a null Tag and any other
            // type.
            if (!(toolStripMenuItem.Tag is QuickDial quickDial)) return;

            // When no action has been set yet, the pick is ignored.
            currentCallQuickDialDelegate?.Invoke(quickDial);
        }

        private void MakeEmailTransferToQuickDial(QuickDial quickDial)
        {
            // The quick dial appears in the debug log in its string form.
            Logger.DebugM($"quickDial: {quickDial}");

            // The quick dial is passed with an empty second argument, and true as the transfer
            // flag.
            StateController.TransferEmail(new CallSetupInformation(quickDial, ""), true);
        }

        /// <summary>
        /// Visibility is updated before the base handler runs, the same order used for the state
        /// controller.
        /// </summary>
        protected override void OnClientBrowserControllerChanged()
        {
            try
            {
                // A null controller is passed on too, and AssumeClientBrowserStatePermissions then
                // hides the browser-call button.
                AssumeClientBrowserStatePermissions(ClientBrowserController);

                base.OnClientBrowserControllerChanged();
            }
            catch (Exception ex)
            {
                Logger.ErrorException(ex);
            }
        }

        /// <summary>
        /// The browser-call button is shown only when at least one manual URL call is configured.
        /// It is hidden when there is no controller.
        /// </summary>
        private void AssumeClientBrowserStatePermissions(ClientBrowserController clientBrowserController)
        {
            try
            {
                if (clientBrowserController != null)
                    toolStripSplitButtonHttpRequest.Visible = clientBrowserController.ManuellUrlCallsCount > 0;
                else
                    toolStripSplitButtonHttpRequest.Visible = false;
            }
            catch (Exception ex)
            {
                Logger.ErrorException(ex);
            }
        }

        #region public methods and properties

        /// <summary>
        /// Stores the edge for painting, picks the matching background image, sets the one-line or
        /// two-line captions and docks the control and its strip. Unlike
        /// ToolStripMenuItemDockClick, it changes no checkmarks and raises no event.
        /// </summary>
        internal void SetDockStyle(DockEdges dockStyle)
        {
            try
            {
                // The edge is stored before any caption work, so the next paint uses it even if a
                // later line throws.
                this.dockStyle = dockStyle;
                // Any value outside the four edges leaves the previous background image in place,
                // but still stores the new edge for painting.
                switch (dockStyle)
                {
                    case DockEdges.Bottom:
                        BackgroundImage = Properties.Resources.backgroundTelephonyBottom;
                        break;
                    case DockEdges.Top:
                        BackgroundImage = Properties.Resources.backgroundTelephonyTop;
                        break;
                    case DockEdges.Right:
                        BackgroundImage = Properties.Resources.backgroundTelephonyRight;
                        break;
                    case DockEdges.Left:
                        BackgroundImage = Properties.Resources.backgroundTelephonyLeft;
                        break;
                }

                // Horizontal docking uses captions that take a line break (the {0} placeholder
                // gets Environment.NewLine), so the buttons stay narrow and two lines tall.
                // Vertical docking uses the single-line variants, because the buttons stack and
                // have width to spare.
                switch (dockStyle)
                {
                    case DockEdges.Top:
                    case DockEdges.Bottom:
                        toolStripButtonAddWrapUpTime.Text = string.Format(Captions.Nacharbeit_0_Verlängern, Environment.NewLine);
                        // The two branches set the same texts except for the captions that take a
                        // {0} placeholder in the horizontal form. The multi-recording stop caption
                        // is the one exception and is formatted in both. Answer and Consult get no
                        // caption in either branch and keep the text from the designer resources.
                        toolStripButtonCallReasonInput.Text = Captions.Codierung;
                        toolStripButtonCallReasonInput.ToolTipText = Captions.Codierung;
                        toolStripButtonUmsReasonInput.Text = Captions.Codierung;
                        toolStripButtonMakeCall.Text = Captions.Anrufen;
                        toolStripButtonBlindTransfer.Text = string.Format(Captions.Blind_0_Weiterleiten, Environment.NewLine);
                        toolStripButtonInquiry.Text = Captions.Rückfrage;
                        toolStripButtonStopRecEval.Text = string.Format(Captions.Gesprächs_0_Bewertung, Environment.NewLine);
                        toolStripButtonStartMute.Text = string.Format(Captions.Stumm_0_Schalten, Environment.NewLine);
                        toolStripButtonStopMute.Text = string.Format(Captions.Stumm_0_Aus, Environment.NewLine);
                        toolStripButtonStopAutomaticRecording.Text = string.Format(Captions.Autom_0_Aufzeichnung, Environment.NewLine);
                        toolStripButtonStopMultiRecording.Text = string.Format(Captions.Aufnahmen_0_Stoppen_Starten, Environment.NewLine);
                        toolStripButtonStopRecording.Text = string.Format(Captions.Aufnahme_0_Stoppen, Environment.NewLine);
                        toolStripButtonStartMultiRecording.Text = string.Format(Captions.Aufnahme_0_Starten, Environment.NewLine);
                        toolStripButtonStartRecording.Text = string.Format(Captions.Aufnahme_0_Starten, Environment.NewLine);
                        toolStripButtonJunkCall.Text = string.Format(Captions.Anrufer_0_Sperren, Environment.NewLine);
                        toolStripButtonEmergency.Text = string.Format(Captions.Notruf_0_112, Environment.NewLine);
                        toolStripSplitButtonHttpRequest.Text = string.Format(Captions.Browser_0_Aufruf, Environment.NewLine);

                        toolStripButtonChangeNumber.Text = Captions.Wechseln;
                        toolStripButtonChangeNumber.ToolTipText = Captions.Wechseln;
                        toolStripButtonAcdLogin.Text = Captions.Einbuchen;
                        toolStripButtonReady.Text = Captions.Bereit;
                        toolStripButtonPause.Text = Captions.Pause;
                        toolStripButtonHangUp.Text = Captions.Auflegen;

                        toolStripButtonUmsInboundAbort.Text = Captions.Abbrechen;
                        toolStripSplitButtonEmailTransfer.Text = Captions.Weiterleiten;
                        toolStripSplitButtonEmailTransfer.ToolTipText = Captions.Weiterleiten;
                        toolStripButtonFollowUp.Text = Captions.Wiedervorlage;
                        toolStripButtonInterimReplies.Text = Captions.Zwischenbescheid;
                        toolStripButtonEmsSent.Text = Captions.Antwort;
                        toolStripButtonFollowUp.ToolTipText = Captions.Wiedervorlage;
                        toolStripButtonInterimReplies.ToolTipText = Captions.Zwischenbescheid;
                        toolStripButtonEmsSent.ToolTipText = Captions.Antwort;
                        toolStripButtonUmsInboundTimeAdd.Text = Captions.Verlängern;
                        toolStripButtonAcdLogout.Text = Captions.Abmelden;
                        toolStripMenuItemEmailTransferQuickDials.Text = Captions.Kurzwahlen;
                        toolStripButtonUmsInboundReady.Text = Captions.Abschließen;

                        toolStripButtonStopDataSetProcessing.Text = Captions.Abschließen;

                        toolStripButtonHold.Text = Captions.Halten;

                        toolStripDropDownButton.Text = Captions.Position;

                        // The logout caption was already set a few lines earlier with the same
                        // value.
                        toolStripButtonAcdLogout.Text = Captions.Abmelden;
                        toolStripButtonBack.Text = Captions.Zurück;
                        toolStripButtonConference.Text = Captions.Konferenz;
                        toolStripButtonTransfer.Text = Captions.Weiterleiten;
                        // Top and bottom fill the host. Left and right both dock left inside the
                        // host, so the host container decides which screen edge the bar sits on.
                        Dock = DockStyle.Fill;
                        toolStrip.Dock = DockStyle.Fill;
                        break;
                    case DockEdges.Left:
                    case DockEdges.Right:
                        // The single-line captions use separate resource entries rather than the
                        // placeholder form with an empty line break.
                        toolStripButtonAddWrapUpTime.Text = Captions.Nacharbeit_verlängern;
                        toolStripButtonCallReasonInput.Text = Captions.Codierung;
                        toolStripButtonCallReasonInput.ToolTipText = Captions.Codierung;
                        toolStripButtonUmsReasonInput.Text = Captions.Codierung;
                        toolStripButtonMakeCall.Text = Captions.Anrufen;
                        toolStripButtonBlindTransfer.Text = Captions.Blind_weiterleiten;
                        toolStripButtonInquiry.Text = Captions.Rückfrage;
                        toolStripButtonStopRecEval.Text = Captions.Gesprächsbewertung;
                        toolStripButtonStartMute.Text = Captions.Stumm_schalten;
                        toolStripButtonStopMute.Text = Captions.Stumm_aus;
                        toolStripButtonStopAutomaticRecording.Text = Captions.Autom__Aufzeichnung;
                        // The multi-recording stop caption keeps its line break even when docked
                        // vertically, unlike the other recording captions.
                        toolStripButtonStopMultiRecording.Text = string.Format(Captions.Aufnahmen_0_Stoppen_Starten, Environment.NewLine);
                        toolStripButtonStopRecording.Text = Captions.Aufnahme_stoppen;
                        toolStripButtonStartMultiRecording.Text = Captions.Aufnahme_starten;
                        toolStripButtonStartRecording.Text = Captions.Aufnahme_starten;
                        toolStripButtonJunkCall.Text = Captions.Anrufer_sperren;
                        toolStripButtonEmergency.Text = Captions.Notruf_112;
                        toolStripSplitButtonHttpRequest.Text = Captions.Browseraufruf;

                        toolStripButtonChangeNumber.Text = Captions.Wechseln;
                        toolStripButtonChangeNumber.ToolTipText = Captions.Wechseln;
                        toolStripButtonAcdLogin.Text = Captions.Einbuchen;
                        toolStripButtonReady.Text = Captions.Bereit;
                        toolStripButtonPause.Text = Captions.Pause;
                        toolStripButtonHangUp.Text = Captions.Auflegen;

                        toolStripButtonUmsInboundAbort.Text = Captions.Abbrechen;
                        toolStripButtonFollowUp.Text = Captions.Wiedervorlage;
                        toolStripButtonInterimReplies.Text = Captions.Zwischenbescheid;
                        toolStripButtonEmsSent.Text = Captions.Antwort;
                        toolStripButtonFollowUp.ToolTipText = Captions.Wiedervorlage;
                        toolStripButtonInterimReplies.ToolTipText = Captions.Zwischenbescheid;
                        toolStripButtonEmsSent.ToolTipText = Captions.Antwort;
                        toolStripSplitButtonEmailTransfer.Text = Captions.Weiterleiten;
                        toolStripSplitButtonEmailTransfer.ToolTipText = Captions.Weiterleiten;
                        toolStripButtonUmsInboundTimeAdd.Text = Captions.Verlängern;
                        toolStripButtonAcdLogout.Text = Captions.Abmelden;
                        toolStripMenuItemEmailTransferQuickDials.Text = Captions.Kurzwahlen;
                        toolStripButtonUmsInboundReady.Text = Captions.Abschließen;

                        toolStripButtonStopDataSetProcessing.Text = Captions.Abschließen;

                        toolStripButtonHold.Text = Captions.Halten;

                        toolStripDropDownButton.Text = Captions.Position;

                        toolStripButtonAcdLogout.Text = Captions.Abmelden;
                        toolStripButtonBack.Text = Captions.Zurück;
                        toolStripButtonConference.Text = Captions.Konferenz;
                        toolStripButtonTransfer.Text = Captions.Weiterleiten;
                        Dock = DockStyle.Left;
                        toolStrip.Dock = DockStyle.Left;
                        break;
                }

                // The size limits are copied onto the inner strip after docking, so the strip
                // cannot grow past what the host control allows.
                toolStrip.MaximumSize = MaximumSize;
                // An edge outside the four cases skips both switches and leaves Dock unchanged,
                // but these limits are still copied.
                toolStrip.MinimumSize = MinimumSize;
            }
            catch (Exception exception)
            {
                Logger.ErrorException(exception);
            }
        }

        /// <summary>
        /// The dock edge is chosen by the menu item's Name string, so renaming a menu item in the
        /// designer silently turns it into Top, which is the default. The checkmarks are updated
        /// before DockEdgeChanged is raised, and the listener receives the edge as an int.
        /// </summary>
        public void ToolStripMenuItemDockClick(object sender, EventArgs e)
        {
            try
            {
                // Only menu items are handled. Any other sender returns before anything is traced.
                if (!(sender is ToolStripMenuItem menuItem)) return;

                Logger.TraceUserPressed(this, menuItem);

                var newDockEdge = DockEdges.Top;

                // For example, clicking the item named toolStripMenuItemLeft gives DockEdges.Left,
                // which checks only the Left entry and sends that value as an int to listeners.
                switch (menuItem.Name)
                {
                    case "toolStripMenuItemBottom":
                        newDockEdge = DockEdges.Bottom;
                        break;
                    case "toolStripMenuItemTop":
                        newDockEdge = DockEdges.Top;
                        break;
                    case "toolStripMenuItemLeft":
                        newDockEdge = DockEdges.Left;
                        break;
                    case "toolStripMenuItemRight":
                        newDockEdge = DockEdges.Right;
                        break;
                }

                CheckNewDockPosition(newDockEdge);
                DockEdgeChanged?.Invoke(this, new IntegerEventArgs((int)newDockEdge));
            }
            catch (Exception exception)
            {
                Logger.ErrorException(exception);
            }
        }

        /// <summary>
        /// This clears every checkmark first, so exactly one edge is checked afterwards. The undock
        /// entry is always left unchecked. Edge values outside the four cases leave nothing
        /// checked.
        /// </summary>
        internal void CheckNewDockPosition(DockEdges dockEdges)
        {
            try
            {
                Logger.Debug($"DockEdge: {dockEdges}");

                toolStripMenuItemTop.Checked = false;
                toolStripMenuItemBottom.Checked = false;
                toolStripMenuItemRight.Checked = false;
                toolStripMenuItemLeft.Checked = false;
                // The undock entry belongs to the same menu, so its checkmark is cleared here too.
                standartAnsichtToolStripMenuItem.Checked = false;
                switch (dockEdges)
                {
                    case DockEdges.Top:
                        toolStripMenuItemTop.Checked = true;
                        break;
                    case DockEdges.Bottom:
                        toolStripMenuItemBottom.Checked = true;
                        break;
                    case DockEdges.Left:
                        toolStripMenuItemLeft.Checked = true;
                        break;
                    case DockEdges.Right:
                        toolStripMenuItemRight.Checked = true;
                        break;
                }
            }
            catch (Exception exception)
            {
                Logger.ErrorException(exception);
            }
        }

        /// <summary>
        /// The prefix and suffix labels around the agent number are skipped, because they are text
        /// only and would go blank in image-only mode. Icons are reapplied with the stored size, so
        /// switching display style keeps the small or large choice.
        /// </summary>
        internal void ShowIconsOnly(bool iconsOnly)
        {
            try
            {
                Logger.DebugM($"IconOnly: {iconsOnly}");

                SuspendLayout(); //Damit die Symbolleiste nicht flackert

                // The as-cast and the null check skip anything in Items that is not a
                // ToolStripItem.
                foreach (var item in toolStrip.Items)
                {
                    var tsi = item as ToolStripItem;
                    if (tsi == null) continue;
                    if (tsi.Name.Equals("toolStripLabelAgentNumberPostFix") || tsi.Name.Equals("toolStripLabelAgentNumberPreFix")) continue;
                    // With iconsOnly true, every other item, the agent number text box included,
                    // shows its image only. With false it shows image and text.
                    tsi.DisplayStyle = iconsOnly ? ToolStripItemDisplayStyle.Image : ToolStripItemDisplayStyle.ImageAndText;
                }

                SetIconType(smallIcons);

                ResumeLayout(true);
            }
            catch (Exception exception)
            {
                Logger.ErrorException(exception);
            }
        }

        /// <summary>
        /// Stores the icon choice so that ShowIconsOnly can reapply it. Each button has a matching
        /// small image variant, and the large default is the same image the designer assigns.
        /// </summary>
        internal void SetIconType(bool useSmallIcons)
        {
            try
            {
                Logger.DebugM($"SmallIcons: {useSmallIcons}");

                // The choice is stored before the images change, so ShowIconsOnly sees the new
                // value even if an image lookup throws.
                smallIcons = useSmallIcons;

                // When this runs from ShowIconsOnly, this suspension nests inside the one held
                // there. Layout then resumes only when the outer pair is finished.
                SuspendLayout();

                toolStripDropDownButton.Image = useSmallIcons ? Properties.Resources.maximieren_Size18 : Properties.Resources.maximieren;

                toolStripButtonAcdLogout.Image = useSmallIcons ? Properties.Resources.LockClosed_Dockbar_Size18 : Properties.Resources.LockClosed_Dockbar;

                toolStripButtonChangeNumber.Image = useSmallIcons ? Properties.Resources.wechseln_Size18 : Properties.Resources.wechseln;
                toolStripButtonAcdLogin.Image = useSmallIcons ? Properties.Resources.einbuchen_Size18 : Properties.Resources.einbuchen;
                toolStripButtonReady.Image = useSmallIcons ? Properties.Resources.bereit_Size18 : Properties.Resources.bereit;
                toolStripButtonPause.Image = useSmallIcons ? Properties.Resources.pause_Size18 : Properties.Resources.pause;

                toolStripButtonAddWrapUpTime.Image = useSmallIcons ? Properties.Resources.nacharbeit_plus_Size18 : Properties.Resources.nacharbeit_plus;
                toolStripButtonCallReasonInput.Image = useSmallIcons ? Properties.Resources.grundcodierung_Size18 : Properties.Resources.grundcodierung;

                toolStripButtonUmsInboundAbort.Image = useSmallIcons ? Properties.Resources.email_abbrechen_Size18 : Properties.Resources.email_abbrechen;
                toolStripButtonUmsInboundTimeAdd.Image = useSmallIcons ? Properties.Resources.email_verlaengern_Size18 : Properties.Resources.email_verlaengern;
                toolStripButtonUmsInboundReady.Image = useSmallIcons ? Properties.Resources.email_fertig_Size18 : Properties.Resources.email_fertig;
                toolStripSplitButtonEmailTransfer.Image = useSmallIcons ? Properties.Resources.email_senden_Size18 : Properties.Resources.email_senden;
                toolStripButtonUmsReasonInput.Image = useSmallIcons ? Properties.Resources.grundcodierung_Size18 : Properties.Resources.grundcodierung;

                toolStripButtonStartDataSetProcessing.Image = useSmallIcons ? Properties.Resources.vorgang_start_Size18 : Properties.Resources.vorgang_start;
                toolStripButtonStopDataSetProcessing.Image = useSmallIcons ? Properties.Resources.email_fertig_Size18 : Properties.Resources.email_fertig;
                toolStripButtonAddDataSetProcessingDuration.Image = useSmallIcons ? Properties.Resources.vorgang_verlaengern_Size18 : Properties.Resources.vorgang_verlaengern;

                toolStripButtonTransfer.Image = useSmallIcons ? Properties.Resources.vermitteln_Size18 : Properties.Resources.vermitteln;
                toolStripButtonBlindTransfer.Image = useSmallIcons ? Properties.Resources.vermitteln_blind_Size18 : Properties.Resources.vermitteln_blind;
                toolStripButtonConference.Image = useSmallIcons ? Properties.Resources.konferenz_Size18 : Properties.Resources.konferenz;
                // Consult and Conference share one icon.
                toolStripButtonConsult.Image = useSmallIcons ? Properties.Resources.konferenz_Size18 : Properties.Resources.konferenz;
                toolStripButtonHold.Image = useSmallIcons ? Properties.Resources.halten_Size18 : Properties.Resources.halten;
                toolStripButtonBack.Image = useSmallIcons ? Properties.Resources.zurück_Size18 : Properties.Resources.zurück;
                toolStripButtonInquiry.Image = useSmallIcons ? Properties.Resources.Rückfrage_Size18 : Properties.Resources.Rückfrage_Size241;
                toolStripButtonHangUp.Image = useSmallIcons ? Properties.Resources.auflegen_Size18 : Properties.Resources.auflegen;

                toolStripButtonMakeCall.Image = useSmallIcons ? Properties.Resources.anrufen_Size18 : Properties.Resources.anrufen;
                toolStripButtonAnswer.Image = useSmallIcons ? Properties.Resources.annehmen_Size18 : Properties.Resources.annehmen;

                toolStripButtonStopRecEval.Image = useSmallIcons ? Properties.Resources.btn_stp_Size18 : Properties.Resources.btn_stp;
                toolStripButtonStartMute.Image = useSmallIcons ? Properties.Resources.stumm_aus_Size18 : Properties.Resources.stumm_aus;
                toolStripButtonStopMute.Image = useSmallIcons ? Properties.Resources.stumm_an_Size18 : Properties.Resources.stumm_an;

                toolStripButtonStopAutomaticRecording.Image = useSmallIcons ? Properties.Resources.aufnahme_stoppen_Size18 : Properties.Resources.aufnahme_stoppen;
                toolStripButtonStopMultiRecording.Image = useSmallIcons ? Properties.Resources.aufnahme_an_Size18 : Properties.Resources.aufnahme_an;
                toolStripButtonStopRecording.Image = useSmallIcons ? Properties.Resources.aufnahme_an_Size18 : Properties.Resources.aufnahme_an;
                toolStripButtonStartMultiRecording.Image = useSmallIcons ? Properties.Resources.aufnahme_bereit_Size18 : Properties.Resources.aufnahme_bereit;
                toolStripButtonStartRecording.Image = useSmallIcons ? Properties.Resources.aufnahme_bereit_Size18 : Properties.Resources.aufnahme_bereit;

                toolStripButtonJunkCall.Image = useSmallIcons ? Properties.Resources.anrufer_sperren_Size18 : Properties.Resources.anrufer_sperren_24x24;
                toolStripButtonEmergency.Image = useSmallIcons ? Properties.Resources.emergency_Size18 : Properties.Resources.emergency;
                toolStripSplitButtonHttpRequest.Image = useSmallIcons ? Properties.Resources.globe_Size18 : Properties.Resources.globe1;
                // Follow-up, interim reply and send reply are not switched here and keep their
                // designer images at either size.
                toolStripDropDownMeetMe.Image = useSmallIcons ? Properties.Resources.rettungsring_Size18 : Properties.Resources.rettungsring_24x24;

                ResumeLayout(true);
            }
            catch (Exception exception)
            {
                Logger.ErrorException(exception);
            }
        }

        /// <summary>
        /// A null style falls back to the same default skin the field starts with. Setting a skin
        /// removes the edge background image from SetDockStyle and makes the control transparent,
        /// so OnPaintBackground alone decides the look.
        /// </summary>
        internal void SetSkin(DockBarStyle style)
        {
            // The field is assigned first and then tested, so null never stays in it and the paint
            // path always finds a style.
            dockBarStyle = style;
            if (dockBarStyle == null)
            {
                dockBarStyle = new DockBarStyle { BorderColor = Color.LightSkyBlue, ButtonColor = Color.Transparent, FontColor = Color.Black };
            }
            // The font colour becomes the control's ForeColor, and GetSkin later reads it back
            // from there.
            ForeColor = dockBarStyle.FontColor;
            BackColor = Color.Transparent;
            BackgroundImage = null;
            // Refresh repaints at once, so OnPaintBackground runs with the new fill and border
            // colours.
            Refresh();
        }

        /// <summary>
        /// The current ForeColor is written back into the style before it is returned, so a caller
        /// that saves the skin gets any font colour changed since SetSkin. The returned object is
        /// the live instance, not a copy.
        /// </summary>
        internal DockBarStyle GetSkin()
        {
            dockBarStyle.FontColor = ForeColor;
            return dockBarStyle;
        }

        #endregion

        #region private methods and properties

        /// <summary>
        /// Handlers attached in the constructor are detached before the designer components are
        /// disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            toolStripButtonReady.Click -= HandleButtonReadyClick;
            toolStripButtonAddWrapUpTime.Click -= OnButtonAddWrapUpTimeClick;
            toolStripButtonUmsInboundAbort.Click -= OnButtonUmsInboundAbortClick;
            toolStripButtonUmsInboundReady.Click -= OnButtonUmsInboundReadyClick;
            toolStripButtonUmsInboundTimeAdd.Click -= OnButtonUmsInboundAddTimeClick;

            toolStripButtonAddDataSetProcessingDuration.Click -= OnToolStripButtonAddDataSetProcessingDurationClick;
            toolStripButtonStartDataSetProcessing.Click -= OnToolStripButtonStartDataSetProcessingClick;
            toolStripButtonStopDataSetProcessing.DropDownOpening -= OnToolStripButtonStopDataSetProcessingDropDownOpening;

            toolStripButtonStopDataSetProcessing.ButtonClick -= delegate
            {
                toolStripButtonStopDataSetProcessing.ShowDropDown();
            };

            // Detached in the same groups in which the constructor attached them.
            toolStripButtonAnswer.Click -= OnButtonAnswerClick;

            toolStripButtonHold.Click -= OnButtonHoldClick;
            toolStripButtonBack.Click -= OnButtonBackClick;
            toolStripButtonTransfer.Click -= OnButtonTransferClick;
            toolStripButtonConsult.Click -= OnButtonConsultClick;
            toolStripButtonConference.Click -= OnButtonConferenceClick;

            toolStripButtonHangUp.Click -= OnButtonHangUpClick;

            toolStripButtonStopRecEval.Click -= OnButtonStopRecEvalClick;
            toolStripButtonStopAutomaticRecording.Click -= OnButtonStopAutoRecordingClick;

            toolStripButtonStartMute.Click -= OnButtonStartMuteClick;
            toolStripButtonStopMute.Click -= OnButtonStopMuteClick;
            toolStripButtonJunkCall.Click -= OnButtonJunkCallClick;

            toolStripButtonCallReasonInput.ButtonClick -= OnButtonCallReasonButtonClick;
            toolStripButtonCallReasonInput.DropDownOpening -= OnButtonCallReasonDropDownOpening;

            toolStripButtonUmsReasonInput.ButtonClick -= OnButtonUmsReasonInputButtonClick;
            toolStripButtonUmsReasonInput.DropDownOpening -= OnButtonUmsReasonInputDropDownOpening;

            toolStripButtonEmergency.Click -= OnButtonEmergencyClick;

            toolStripButtonMakeCall.ButtonClick -= OnToolStripSplitButtonClick;
            toolStripButtonMakeCall.DropDownOpening -= OnToolStripSplitButtonDropDownOpening;

            toolStripButtonBlindTransfer.ButtonClick -= OnToolStripSplitButtonClick;
            toolStripButtonBlindTransfer.DropDownOpening -= OnToolStripSplitButtonDropDownOpening;

            toolStripButtonInquiry.ButtonClick -= OnToolStripSplitButtonClick;
            toolStripButtonInquiry.DropDownOpening -= OnToolStripSplitButtonDropDownOpening;

            // The designer container is disposed only on an explicit Dispose, not during
            // finalisation.
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #endregion


        /// <summary>
        /// Opens co-browsing. Unlike the chat handler, it takes no entrance id from a menu Tag, and
        /// the URL goes to the client browser controller rather than to the EMS controller.
        /// </summary>
        private void HandleMeetMeCobrowsingClicked(object sender, EventArgs e)
        {
            // The URL starts empty rather than null. If there is no EMS controller, the empty
            // string is still handed to StartMeetMe. Only a null result from GetMeetMeUrl shows
            // the missing-chat-URL message.
            var chatUrl = string.Empty;

            if (emsController != null)
                chatUrl = emsController.GetMeetMeUrl("");

            if (chatUrl != null)
                clientBrowserController.StartMeetMe(chatUrl);
            else
                showChatUrlError();
        }

        /// <summary>
        /// Any exception from opening the follow-up planner is only logged.
        /// </summary>
        private void OnButtonFollowUpClick(object sender, EventArgs args)
        {
            try
            {
                Logger.TraceUserPressed(this, sender as ToolStripItem);
                AcdFormManager.GetCallControlForm().ShowFollowUpPlanner();
            }
            catch (Exception exception)
            {
                Logger.ErrorException(exception);
            }
        }

        /// <summary>
        /// The sender selects the dialog. The transfer button opens the forward dialog only for
        /// e-mail transactions and does nothing for other channels.
        /// </summary>
        private void OnButtonButtonEmsSentClick(object sender, EventArgs args)
        {
            try
            {
                if (sender is ToolStripItem toolStripItem)
                {
                    Logger.TraceUserPressed(this, sender as ToolStripItem);

                    // The three tests are separate ifs. The buttons are distinct objects, so one
                    // sender matches at most one of them.
                    if (toolStripItem == toolStripButtonEmsSent)
                    {
                        AcdFormManager.ShowSendMessage(ViewEmsSendType.MailReply, null);
                    }
                    if (toolStripItem == toolStripSplitButtonEmailTransfer)
                    {
                        // The transfer button reaches this handler only through
                        // ToolStripSplitButtonEmailTransferButtonClick, which has already checked
                        // for mail, so this test repeats that check.
                        if (EmsController.CurrentEmsTransactionType == EmsChannelSimpleType.mail)
                            AcdFormManager.ShowSendMessage(ViewEmsSendType.Forward, null);
                    }

                    if (toolStripItem == toolStripButtonInterimReplies)
                    {
                        AcdFormManager.ShowSendMessage(ViewEmsSendType.InterimReply, null);
                    }
                }
            }
            catch (Exception exception)
            {
                Logger.ErrorException(exception);
            }
        }

        private void HandleMeetMeChatClicked(object sender, EventArgs e)
        {
            // The URL starts empty rather than null, as in the call-control window.
            var chatUrl = string.Empty;
            ToolStripMenuItem tsmi = sender as ToolStripMenuItem;
            // The Tag is cast to string. A sender that is not a menu item, or a null Tag, gives a
            // null id.
            var chatEntranceUuid = (string)tsmi?.Tag;

            // The entrance id kept in the item's Tag by PrepareMeetmeButton selects the chat; the
            // chat opens as the call-control window opens it.
            if (emsController != null)
                chatUrl = emsController.GetMeetMeUrl(chatEntranceUuid);

            // Unlike co-browsing, the chat is started through the EMS controller.
            if (chatUrl != null)
                emsController.StartMeetMeChat(chatUrl);
            else
                showChatUrlError();
        }

        /// <summary>
        /// Shows a modal error box on the UI thread. It blocks until the agent confirms it.
        /// </summary>
        private void showChatUrlError()
        {
            MessageBox.Show(Captions.ChatUrl_ist_nicht_eingetragen, Captions.Fehler, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>
        /// Builds fresh Cobrowsing and Chat entries from the current group configuration and
        /// replaces the contents of the MeetMe drop-down with them.
        /// </summary>
        private void PrepareMeetmeButton()
        {
            // This depends on the current group configuration. It runs only from
            // AssumeAcdStatePermissions, and only when the MeetMe button is enabled.
            GroupConfig group = configController.GetCurrentGroupConfig();

            bool isMeetmeCobrowsingActive = group.MeetMeCoBrowsing;
            // A null or empty entrance id hides the Chat entry. The id is also kept in the item's
            // Tag, from which the chat handler takes it.
            bool isEntranceActive = !string.IsNullOrEmpty(group.ChatEntranceUuid);

            ToolStripMenuItem chatMenuItem = new ToolStripMenuItem();
            // The entry texts are literal strings rather than Captions entries.
            chatMenuItem.Text = "Chat";
            chatMenuItem.Tag = group.ChatEntranceUuid;
            chatMenuItem.Click += HandleMeetMeChatClicked;

            ToolStripMenuItem clientMenuItem = new ToolStripMenuItem();
            clientMenuItem.Text = "Cobrowsing";
            // Each rebuild attaches handlers to new items, so the cleared old items do not keep a
            // second handler on the current entries.
            clientMenuItem.Click += HandleMeetMeCobrowsingClicked;

            // Each call builds new menu items, so the list is cleared first. Without this, the
            // Chat and Cobrowsing entries would pile up every time the state permissions are
            // applied while MeetMe is enabled.
            toolStripDropDownMeetMe.DropDown.Items.Clear();
            // Cobrowsing is listed before Chat. If neither the group's co-browsing flag nor a chat
            // entrance id is set, the drop-down stays empty while the button remains visible and
            // enabled.
            if (isMeetmeCobrowsingActive)
            {
                // With co-browsing on and an entrance id set, the menu lists Cobrowsing and then
                // Chat. With only the id set, it lists just Chat.
                MeetMeDropDown.Items.Add(clientMenuItem);
            }
            if (isEntranceActive)
            {
                MeetMeDropDown.Items.Add(chatMenuItem);
            }
        }

        /// <summary>
        /// Designer-built layout. It creates every item, adds them to the inner strip in display
        /// order, applies texts and sizes from the resource file and assigns the large images that
        /// SetIconType later swaps. The position menu items, the undock entry and the e-mail
        /// transfer split button get their handlers here rather than in the constructor. The strip
        /// hides its grip, uses system rendering and is transparent so the painted skin shows
        /// through.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AcdDockToolbarTelephony));
            this.toolStrip = new AgentClient.App.ToolStrips.ToolStripEx();
            this.toolStripDropDownMeetMe = new System.Windows.Forms.ToolStripDropDownButton();
            this.toolStripDropDownButton = new System.Windows.Forms.ToolStripDropDownButton();
            this.toolStripMenuItemTop = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemBottom = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemRight = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemLeft = new System.Windows.Forms.ToolStripMenuItem();
            this.standartAnsichtToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripButtonAcdLogout = new System.Windows.Forms.ToolStripButton();
            this.toolStripLabelAgentNumberPreFix = new System.Windows.Forms.ToolStripLabel();
            this.toolStripTextBoxAgentNumber = new System.Windows.Forms.ToolStripTextBox();
            this.toolStripLabelAgentNumberPostFix = new System.Windows.Forms.ToolStripLabel();
            this.toolStripButtonChangeNumber = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonAcdLogin = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonMakeCall = new CallWithGroupAndCostcenterToolStripButton();
            this.toolStripButtonAnswer = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonReady = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonPause = new System.Windows.Forms.ToolStripSplitButton();
            this.toolStripButtonHangUp = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonAddWrapUpTime = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonCallReasonInput = new CallReasonInputToolStripButton();
            this.toolStripButtonUmsInboundAbort = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonUmsInboundTimeAdd = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonUmsInboundReady = new System.Windows.Forms.ToolStripButton();
            this.toolStripSplitButtonEmailTransfer = new System.Windows.Forms.ToolStripSplitButton();
            this.toolStripMenuItemEmailTransferQuickDials = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripButtonUmsReasonInput = new UmsReasonInputToolStripButton();
            this.toolStripButtonStartDataSetProcessing = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonStopDataSetProcessing = new System.Windows.Forms.ToolStripSplitButton();
            this.toolStripButtonAddDataSetProcessingDuration = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonTransfer = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonBlindTransfer = new CallWithGroupAndCostcenterToolStripButton();
            this.toolStripButtonConference = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonConsult = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonHold = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonBack = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonInquiry = new CallWithGroupAndCostcenterToolStripButton();
            this.toolStripButtonStopRecEval = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonStartMute = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonStopMute = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonStopAutomaticRecording = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonStopMultiRecording = new System.Windows.Forms.ToolStripSplitButton();
            this.toolStripButtonStopRecording = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonStartMultiRecording = new System.Windows.Forms.ToolStripSplitButton();
            this.toolStripButtonStartRecording = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonJunkCall = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonEmergency = new System.Windows.Forms.ToolStripButton();
            this.toolStripSplitButtonHttpRequest = new System.Windows.Forms.ToolStripSplitButton();
            this.toolStripButtonFollowUp = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonInterimReplies = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonEmsSent = new System.Windows.Forms.ToolStripButton();
            this.toolStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStrip
            // 
            resources.ApplyResources(this.toolStrip, "toolStrip");
            this.toolStrip.BackColor = System.Drawing.Color.Transparent;
            this.toolStrip.ClickThrough = true;
            this.toolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripDropDownMeetMe,
            this.toolStripDropDownButton,
            this.toolStripButtonAcdLogout,
            this.toolStripLabelAgentNumberPreFix,
            this.toolStripTextBoxAgentNumber,
            this.toolStripLabelAgentNumberPostFix,
            this.toolStripButtonChangeNumber,
            this.toolStripButtonAcdLogin,
            this.toolStripButtonMakeCall,
            this.toolStripButtonAnswer,
            this.toolStripButtonReady,
            this.toolStripButtonPause,
            this.toolStripButtonHangUp,
            this.toolStripButtonAddWrapUpTime,
            this.toolStripButtonCallReasonInput,
            this.toolStripButtonUmsInboundAbort,
            this.toolStripButtonUmsInboundTimeAdd,
            this.toolStripButtonUmsInboundReady,
            this.toolStripSplitButtonEmailTransfer,
            this.toolStripButtonUmsReasonInput,
            this.toolStripButtonStartDataSetProcessing,
            this.toolStripButtonStopDataSetProcessing,
            this.toolStripButtonAddDataSetProcessingDuration,
            this.toolStripButtonTransfer,
            this.toolStripButtonBlindTransfer,
            this.toolStripButtonConference,
            this.toolStripButtonConsult,
            this.toolStripButtonHold,
            this.toolStripButtonBack,
            this.toolStripButtonInquiry,
            this.toolStripButtonStopRecEval,
            this.toolStripButtonStartMute,
            this.toolStripButtonStopMute,
            this.toolStripButtonStopAutomaticRecording,
            this.toolStripButtonStopMultiRecording,
            this.toolStripButtonStopRecording,
            this.toolStripButtonStartMultiRecording,
            this.toolStripButtonStartRecording,
            this.toolStripButtonJunkCall,
            this.toolStripButtonEmergency,
            this.toolStripSplitButtonHttpRequest,
            this.toolStripButtonFollowUp,
            this.toolStripButtonInterimReplies,
            this.toolStripButtonEmsSent});
            this.toolStrip.Name = "toolStrip";
            this.toolStrip.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.toolStrip.Stretch = true;
            // 
            // toolStripDropDownMeetMe
            // 
            resources.ApplyResources(this.toolStripDropDownMeetMe, "toolStripDropDownMeetMe");
            this.toolStripDropDownMeetMe.Image = global::AgentClient.App.Properties.Resources.rettungsring_24x24;
            this.toolStripDropDownMeetMe.Margin = new System.Windows.Forms.Padding(2, 1, 0, 2);
            this.toolStripDropDownMeetMe.Name = "toolStripDropDownMeetMe";
            // 
            // toolStripDropDownButton
            // 
            resources.ApplyResources(this.toolStripDropDownButton, "toolStripDropDownButton");
            this.toolStripDropDownButton.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemTop,
            this.toolStripMenuItemBottom,
            this.toolStripMenuItemRight,
            this.toolStripMenuItemLeft,
            this.standartAnsichtToolStripMenuItem});
            this.toolStripDropDownButton.Image = global::AgentClient.App.Properties.Resources.maximieren;
            this.toolStripDropDownButton.Margin = new System.Windows.Forms.Padding(2, 1, 0, 2);
            this.toolStripDropDownButton.Name = "toolStripDropDownButton";
            // 
            // toolStripMenuItemTop
            // 
            resources.ApplyResources(this.toolStripMenuItemTop, "toolStripMenuItemTop");
            this.toolStripMenuItemTop.Name = "toolStripMenuItemTop";
            this.toolStripMenuItemTop.Click += new System.EventHandler(this.ToolStripMenuItemDockClick);
            // 
            // toolStripMenuItemBottom
            // 
            resources.ApplyResources(this.toolStripMenuItemBottom, "toolStripMenuItemBottom");
            this.toolStripMenuItemBottom.Name = "toolStripMenuItemBottom";
            this.toolStripMenuItemBottom.Click += new System.EventHandler(this.ToolStripMenuItemDockClick);
            // 
            // toolStripMenuItemRight
            // 
            resources.ApplyResources(this.toolStripMenuItemRight, "toolStripMenuItemRight");
            this.toolStripMenuItemRight.Name = "toolStripMenuItemRight";
            this.toolStripMenuItemRight.Click += new System.EventHandler(this.ToolStripMenuItemDockClick);
            // 
            // toolStripMenuItemLeft
            // 
            resources.ApplyResources(this.toolStripMenuItemLeft, "toolStripMenuItemLeft");
            this.toolStripMenuItemLeft.Name = "toolStripMenuItemLeft";
            this.toolStripMenuItemLeft.Click += new System.EventHandler(this.ToolStripMenuItemDockClick);
            // 
            // standartAnsichtToolStripMenuItem
            // 
            this.standartAnsichtToolStripMenuItem.Name = "standartAnsichtToolStripMenuItem";
            resources.ApplyResources(this.standartAnsichtToolStripMenuItem, "standartAnsichtToolStripMenuItem");
            this.standartAnsichtToolStripMenuItem.Click += new System.EventHandler(this.OnToolStripButtonMaximizeClick);
            // 
            // toolStripButtonAcdLogout
            // 
            this.toolStripButtonAcdLogout.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.toolStripButtonAcdLogout, "toolStripButtonAcdLogout");
            this.toolStripButtonAcdLogout.Image = global::AgentClient.App.Properties.Resources.LockClosed_Dockbar;
            this.toolStripButtonAcdLogout.Margin = new System.Windows.Forms.Padding(2, 1, 0, 2);
            this.toolStripButtonAcdLogout.Name = "toolStripButtonAcdLogout";
            // 
            // toolStripLabelAgentNumberPreFix
            // 
            this.toolStripLabelAgentNumberPreFix.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.toolStripLabelAgentNumberPreFix, "toolStripLabelAgentNumberPreFix");
            this.toolStripLabelAgentNumberPreFix.Margin = new System.Windows.Forms.Padding(2, 1, 0, 2);
            this.toolStripLabelAgentNumberPreFix.Name = "toolStripLabelAgentNumberPreFix";
            // 
            // toolStripTextBoxAgentNumber
            // 
            resources.ApplyResources(this.toolStripTextBoxAgentNumber, "toolStripTextBoxAgentNumber");
            this.toolStripTextBoxAgentNumber.Margin = new System.Windows.Forms.Padding(2, 1, 0, 2);
            this.toolStripTextBoxAgentNumber.Name = "toolStripTextBoxAgentNumber";
            // 
            // toolStripLabelAgentNumberPostFix
            // 
            this.toolStripLabelAgentNumberPostFix.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.toolStripLabelAgentNumberPostFix, "toolStripLabelAgentNumberPostFix");
            this.toolStripLabelAgentNumberPostFix.Margin = new System.Windows.Forms.Padding(2, 1, 0, 2);
            this.toolStripLabelAgentNumberPostFix.Name = "toolStripLabelAgentNumberPostFix";
            // 
            // toolStripButtonChangeNumber
            // 
            this.toolStripButtonChangeNumber.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.toolStripButtonChangeNumber, "toolStripButtonChangeNumber");
            this.toolStripButtonChangeNumber.Image = global::AgentClient.App.Properties.Resources.wechseln;
            this.toolStripButtonChangeNumber.Name = "toolStripButtonChangeNumber";
            // 
            // toolStripButtonAcdLogin
            // 
            resources.ApplyResources(this.toolStripButtonAcdLogin, "toolStripButtonAcdLogin");
            this.toolStripButtonAcdLogin.Image = global::AgentClient.App.Properties.Resources.einbuchen;
            this.toolStripButtonAcdLogin.Name = "toolStripButtonAcdLogin";
            // 
            // toolStripButtonMakeCall
            // 
            resources.ApplyResources(this.toolStripButtonMakeCall, "toolStripButtonMakeCall");
            this.toolStripButtonMakeCall.CallWithGroupAndCostcenterInputSize = new System.Drawing.Size(312, 135);
            this.toolStripButtonMakeCall.DropDownButtonWidth = 13;
            this.toolStripButtonMakeCall.Image = global::AgentClient.App.Properties.Resources.anrufen;
            this.toolStripButtonMakeCall.Margin = new System.Windows.Forms.Padding(2, 1, 0, 2);
            this.toolStripButtonMakeCall.Name = "toolStripButtonMakeCall";
            // 
            // toolStripButtonAnswer
            // 
            this.toolStripButtonAnswer.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.toolStripButtonAnswer, "toolStripButtonAnswer");
            this.toolStripButtonAnswer.Image = global::AgentClient.App.Properties.Resources.annehmen;
            this.toolStripButtonAnswer.Margin = new System.Windows.Forms.Padding(2, 1, 0, 2);
            this.toolStripButtonAnswer.Name = "toolStripButtonAnswer";
            // 
            // toolStripButtonReady
            // 
            resources.ApplyResources(this.toolStripButtonReady, "toolStripButtonReady");
            this.toolStripButtonReady.Image = global::AgentClient.App.Properties.Resources.bereit;
            this.toolStripButtonReady.Name = "toolStripButtonReady";
            // 
            // toolStripButtonPause
            // 
            resources.ApplyResources(this.toolStripButtonPause, "toolStripButtonPause");
            this.toolStripButtonPause.Image = global::AgentClient.App.Properties.Resources.pause;
            this.toolStripButtonPause.Name = "toolStripButtonPause";
            // 
            // toolStripButtonHangUp
            // 
            this.toolStripButtonHangUp.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.toolStripButtonHangUp, "toolStripButtonHangUp");
            this.toolStripButtonHangUp.Image = global::AgentClient.App.Properties.Resources.auflegen;
            this.toolStripButtonHangUp.Margin = new System.Windows.Forms.Padding(2, 1, 0, 2);
            this.toolStripButtonHangUp.Name = "toolStripButtonHangUp";
            // 
            // toolStripButtonAddWrapUpTime
            // 
            resources.ApplyResources(this.toolStripButtonAddWrapUpTime, "toolStripButtonAddWrapUpTime");
            this.toolStripButtonAddWrapUpTime.Image = global::AgentClient.App.Properties.Resources.nacharbeit_plus;
            this.toolStripButtonAddWrapUpTime.Margin = new System.Windows.Forms.Padding(2, 1, 0, 2);
            this.toolStripButtonAddWrapUpTime.Name = "toolStripButtonAddWrapUpTime";
            // 
            // toolStripButtonCallReasonInput
            // 
            this.toolStripButtonCallReasonInput.AutoToolTip = false;
            this.toolStripButtonCallReasonInput.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.toolStripButtonCallReasonInput, "toolStripButtonCallReasonInput");
            this.toolStripButtonCallReasonInput.CallReasonInputSize = new System.Drawing.Size(230, 250);
            this.toolStripButtonCallReasonInput.DropDownButtonWidth = 13;
            this.toolStripButtonCallReasonInput.Image = global::AgentClient.App.Properties.Resources.grundcodierung;
            this.toolStripButtonCallReasonInput.Margin = new System.Windows.Forms.Padding(2, 1, 0, 2);
            this.toolStripButtonCallReasonInput.Name = "toolStripButtonCallReasonInput";
            this.toolStripButtonCallReasonInput.TimeDependantCallReasonInputSize = new System.Drawing.Size(370, 250);
            // 
            // toolStripButtonUmsInboundAbort
            // 
            resources.ApplyResources(this.toolStripButtonUmsInboundAbort, "toolStripButtonUmsInboundAbort");
            this.toolStripButtonUmsInboundAbort.Image = global::AgentClient.App.Properties.Resources.email_abbrechen;
            this.toolStripButtonUmsInboundAbort.Margin = new System.Windows.Forms.Padding(2, 1, 0, 2);
            this.toolStripButtonUmsInboundAbort.Name = "toolStripButtonUmsInboundAbort";
            // 
            // toolStripButtonUmsInboundTimeAdd
            // 
            resources.ApplyResources(this.toolStripButtonUmsInboundTimeAdd, "toolStripButtonUmsInboundTimeAdd");
            this.toolStripButtonUmsInboundTimeAdd.Image = global::AgentClient.App.Properties.Resources.email_verlaengern;
            this.toolStripButtonUmsInboundTimeAdd.Margin = new System.Windows.Forms.Padding(2, 1, 0, 2);
            this.toolStripButtonUmsInboundTimeAdd.Name = "toolStripButtonUmsInboundTimeAdd";
            // 
            // toolStripButtonUmsInboundReady
            // 
            resources.ApplyResources(this.toolStripButtonUmsInboundReady, "toolStripButtonUmsInboundReady");
            this.toolStripButtonUmsInboundReady.Image = global::AgentClient.App.Properties.Resources.email_fertig;
            this.toolStripButtonUmsInboundReady.Margin = new System.Windows.Forms.Padding(2, 1, 0, 2);
            this.toolStripButtonUmsInboundReady.Name = "toolStripButtonUmsInboundReady";
            // 
            // toolStripSplitButtonEmailTransfer
            // 
            this.toolStripSplitButtonEmailTransfer.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.toolStripSplitButtonEmailTransfer, "toolStripSplitButtonEmailTransfer");
            this.toolStripSplitButtonEmailTransfer.DropDownButtonWidth = 13;
            this.toolStripSplitButtonEmailTransfer.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemEmailTransferQuickDials});
            this.toolStripSplitButtonEmailTransfer.Image = global::AgentClient.App.Properties.Resources.email_senden;
            this.toolStripSplitButtonEmailTransfer.Margin = new System.Windows.Forms.Padding(2, 1, 0, 2);
            this.toolStripSplitButtonEmailTransfer.Name = "toolStripSplitButtonEmailTransfer";
            this.toolStripSplitButtonEmailTransfer.ButtonClick += new System.EventHandler(this.ToolStripSplitButtonEmailTransferButtonClick);
            this.toolStripSplitButtonEmailTransfer.DropDownOpening += new System.EventHandler(this.ToolStripSplitButtonEmailTransferDropDownOpening);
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
            resources.ApplyResources(this.toolStripButtonUmsReasonInput, "toolStripButtonUmsReasonInput");
            this.toolStripButtonUmsReasonInput.DropDownButtonWidth = 13;
            this.toolStripButtonUmsReasonInput.Image = global::AgentClient.App.Properties.Resources.grundcodierung;
            this.toolStripButtonUmsReasonInput.Margin = new System.Windows.Forms.Padding(2, 1, 0, 2);
            this.toolStripButtonUmsReasonInput.Name = "toolStripButtonUmsReasonInput";
            this.toolStripButtonUmsReasonInput.TimeDependantCallReasonInputSize = new System.Drawing.Size(370, 250);
            // 
            // toolStripButtonStartDataSetProcessing
            // 
            resources.ApplyResources(this.toolStripButtonStartDataSetProcessing, "toolStripButtonStartDataSetProcessing");
            this.toolStripButtonStartDataSetProcessing.Image = global::AgentClient.App.Properties.Resources.vorgang_start;
            this.toolStripButtonStartDataSetProcessing.Margin = new System.Windows.Forms.Padding(2, 1, 0, 2);
            this.toolStripButtonStartDataSetProcessing.Name = "toolStripButtonStartDataSetProcessing";
            // 
            // toolStripButtonStopDataSetProcessing
            // 
            resources.ApplyResources(this.toolStripButtonStopDataSetProcessing, "toolStripButtonStopDataSetProcessing");
            this.toolStripButtonStopDataSetProcessing.DropDownButtonWidth = 13;
            this.toolStripButtonStopDataSetProcessing.Image = global::AgentClient.App.Properties.Resources.email_fertig;
            this.toolStripButtonStopDataSetProcessing.Margin = new System.Windows.Forms.Padding(2, 1, 0, 2);
            this.toolStripButtonStopDataSetProcessing.Name = "toolStripButtonStopDataSetProcessing";
            // 
            // toolStripButtonAddDataSetProcessingDuration
            // 
            resources.ApplyResources(this.toolStripButtonAddDataSetProcessingDuration, "toolStripButtonAddDataSetProcessingDuration");
            this.toolStripButtonAddDataSetProcessingDuration.Image = global::AgentClient.App.Properties.Resources.vorgang_verlaengern;
            this.toolStripButtonAddDataSetProcessingDuration.Margin = new System.Windows.Forms.Padding(2, 1, 0, 2);
            this.toolStripButtonAddDataSetProcessingDuration.Name = "toolStripButtonAddDataSetProcessingDuration";
            // 
            // toolStripButtonTransfer
            // 
            this.toolStripButtonTransfer.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.toolStripButtonTransfer, "toolStripButtonTransfer");
            this.toolStripButtonTransfer.Image = global::AgentClient.App.Properties.Resources.vermitteln;
            this.toolStripButtonTransfer.Margin = new System.Windows.Forms.Padding(2, 1, 0, 2);
            this.toolStripButtonTransfer.Name = "toolStripButtonTransfer";
            // 
            // toolStripButtonBlindTransfer
            // 
            this.toolStripButtonBlindTransfer.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.toolStripButtonBlindTransfer, "toolStripButtonBlindTransfer");
            this.toolStripButtonBlindTransfer.CallWithGroupAndCostcenterInputSize = new System.Drawing.Size(312, 160);
            this.toolStripButtonBlindTransfer.DropDownButtonWidth = 13;
            this.toolStripButtonBlindTransfer.Image = global::AgentClient.App.Properties.Resources.vermitteln_blind;
            this.toolStripButtonBlindTransfer.Margin = new System.Windows.Forms.Padding(2, 1, 0, 2);
            this.toolStripButtonBlindTransfer.Name = "toolStripButtonBlindTransfer";
            // 
            // toolStripButtonConference
            // 
            this.toolStripButtonConference.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.toolStripButtonConference, "toolStripButtonConference");
            this.toolStripButtonConference.Image = global::AgentClient.App.Properties.Resources.konferenz;
            this.toolStripButtonConference.Margin = new System.Windows.Forms.Padding(2, 1, 0, 2);
            this.toolStripButtonConference.Name = "toolStripButtonConference";
            // 
            // toolStripButtonConsult
            // 
            this.toolStripButtonConsult.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.toolStripButtonConsult, "toolStripButtonConsult");
            this.toolStripButtonConsult.Image = global::AgentClient.App.Properties.Resources.konferenz;
            this.toolStripButtonConsult.Margin = new System.Windows.Forms.Padding(2, 1, 0, 2);
            this.toolStripButtonConsult.Name = "toolStripButtonConsult";
            // 
            // toolStripButtonHold
            // 
            this.toolStripButtonHold.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.toolStripButtonHold, "toolStripButtonHold");
            this.toolStripButtonHold.Image = global::AgentClient.App.Properties.Resources.halten;
            this.toolStripButtonHold.Margin = new System.Windows.Forms.Padding(2, 1, 0, 2);
            this.toolStripButtonHold.Name = "toolStripButtonHold";
            // 
            // toolStripButtonBack
            // 
            this.toolStripButtonBack.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.toolStripButtonBack, "toolStripButtonBack");
            this.toolStripButtonBack.Image = global::AgentClient.App.Properties.Resources.zurück;
            this.toolStripButtonBack.Margin = new System.Windows.Forms.Padding(2, 1, 0, 2);
            this.toolStripButtonBack.Name = "toolStripButtonBack";
            // 
            // toolStripButtonInquiry
            // 
            this.toolStripButtonInquiry.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.toolStripButtonInquiry, "toolStripButtonInquiry");
            this.toolStripButtonInquiry.CallWithGroupAndCostcenterInputSize = new System.Drawing.Size(312, 160);
            this.toolStripButtonInquiry.DropDownButtonWidth = 13;
            this.toolStripButtonInquiry.Image = global::AgentClient.App.Properties.Resources.Rückfrage_Size241;
            this.toolStripButtonInquiry.Margin = new System.Windows.Forms.Padding(2, 1, 0, 2);
            this.toolStripButtonInquiry.Name = "toolStripButtonInquiry";
            // 
            // toolStripButtonStopRecEval
            // 
            resources.ApplyResources(this.toolStripButtonStopRecEval, "toolStripButtonStopRecEval");
            this.toolStripButtonStopRecEval.Image = global::AgentClient.App.Properties.Resources.btn_stp;
            this.toolStripButtonStopRecEval.Margin = new System.Windows.Forms.Padding(2, 1, 0, 2);
            this.toolStripButtonStopRecEval.Name = "toolStripButtonStopRecEval";
            // 
            // toolStripButtonStartMute
            // 
            this.toolStripButtonStartMute.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.toolStripButtonStartMute, "toolStripButtonStartMute");
            this.toolStripButtonStartMute.Image = global::AgentClient.App.Properties.Resources.stumm_aus;
            this.toolStripButtonStartMute.Margin = new System.Windows.Forms.Padding(2, 1, 0, 2);
            this.toolStripButtonStartMute.Name = "toolStripButtonStartMute";
            // 
            // toolStripButtonStopMute
            // 
            this.toolStripButtonStopMute.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.toolStripButtonStopMute, "toolStripButtonStopMute");
            this.toolStripButtonStopMute.Image = global::AgentClient.App.Properties.Resources.stumm_an;
            this.toolStripButtonStopMute.Margin = new System.Windows.Forms.Padding(2, 1, 0, 2);
            this.toolStripButtonStopMute.Name = "toolStripButtonStopMute";
            // 
            // toolStripButtonStopAutomaticRecording
            // 
            resources.ApplyResources(this.toolStripButtonStopAutomaticRecording, "toolStripButtonStopAutomaticRecording");
            this.toolStripButtonStopAutomaticRecording.Image = global::AgentClient.App.Properties.Resources.aufnahme_stoppen;
            this.toolStripButtonStopAutomaticRecording.Margin = new System.Windows.Forms.Padding(2, 1, 0, 2);
            this.toolStripButtonStopAutomaticRecording.Name = "toolStripButtonStopAutomaticRecording";
            // 
            // toolStripButtonStopMultiRecording
            // 
            resources.ApplyResources(this.toolStripButtonStopMultiRecording, "toolStripButtonStopMultiRecording");
            this.toolStripButtonStopMultiRecording.DropDownButtonWidth = 13;
            this.toolStripButtonStopMultiRecording.Image = global::AgentClient.App.Properties.Resources.aufnahme_an;
            this.toolStripButtonStopMultiRecording.Margin = new System.Windows.Forms.Padding(2, 1, 0, 2);
            this.toolStripButtonStopMultiRecording.Name = "toolStripButtonStopMultiRecording";
            // 
            // toolStripButtonStopRecording
            // 
            resources.ApplyResources(this.toolStripButtonStopRecording, "toolStripButtonStopRecording");
            this.toolStripButtonStopRecording.Image = global::AgentClient.App.Properties.Resources.aufnahme_an;
            this.toolStripButtonStopRecording.Margin = new System.Windows.Forms.Padding(2, 1, 0, 2);
            this.toolStripButtonStopRecording.Name = "toolStripButtonStopRecording";
            // 
            // toolStripButtonStartMultiRecording
            // 
            resources.ApplyResources(this.toolStripButtonStartMultiRecording, "toolStripButtonStartMultiRecording");
            this.toolStripButtonStartMultiRecording.DropDownButtonWidth = 13;
            this.toolStripButtonStartMultiRecording.Image = global::AgentClient.App.Properties.Resources.aufnahme_bereit;
            this.toolStripButtonStartMultiRecording.Margin = new System.Windows.Forms.Padding(2, 1, 0, 2);
            this.toolStripButtonStartMultiRecording.Name = "toolStripButtonStartMultiRecording";
            // 
            // toolStripButtonStartRecording
            // 
            resources.ApplyResources(this.toolStripButtonStartRecording, "toolStripButtonStartRecording");
            this.toolStripButtonStartRecording.Image = global::AgentClient.App.Properties.Resources.aufnahme_bereit;
            this.toolStripButtonStartRecording.Margin = new System.Windows.Forms.Padding(2, 1, 0, 2);
            this.toolStripButtonStartRecording.Name = "toolStripButtonStartRecording";
            // 
            // toolStripButtonJunkCall
            // 
            this.toolStripButtonJunkCall.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.toolStripButtonJunkCall, "toolStripButtonJunkCall");
            this.toolStripButtonJunkCall.Image = global::AgentClient.App.Properties.Resources.anrufer_sperren_24x24;
            this.toolStripButtonJunkCall.Margin = new System.Windows.Forms.Padding(2, 1, 0, 2);
            this.toolStripButtonJunkCall.Name = "toolStripButtonJunkCall";
            // 
            // toolStripButtonEmergency
            // 
            this.toolStripButtonEmergency.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.toolStripButtonEmergency, "toolStripButtonEmergency");
            this.toolStripButtonEmergency.Image = global::AgentClient.App.Properties.Resources.emergency;
            this.toolStripButtonEmergency.Margin = new System.Windows.Forms.Padding(2, 1, 0, 2);
            this.toolStripButtonEmergency.Name = "toolStripButtonEmergency";
            // 
            // toolStripSplitButtonHttpRequest
            // 
            this.toolStripSplitButtonHttpRequest.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.toolStripSplitButtonHttpRequest, "toolStripSplitButtonHttpRequest");
            this.toolStripSplitButtonHttpRequest.Image = global::AgentClient.App.Properties.Resources.globe1;
            this.toolStripSplitButtonHttpRequest.Name = "toolStripSplitButtonHttpRequest";
            // 
            // toolStripButtonFollowUp
            // 
            this.toolStripButtonFollowUp.Image = global::AgentClient.App.Properties.Resources.termin_wiedervorlage_25x25;
            resources.ApplyResources(this.toolStripButtonFollowUp, "toolStripButtonFollowUp");
            this.toolStripButtonFollowUp.Name = "toolStripButtonFollowUp";
            // 
            // toolStripButtonInterimReplies
            // 
            this.toolStripButtonInterimReplies.Image = global::AgentClient.App.Properties.Resources.email_senden;
            resources.ApplyResources(this.toolStripButtonInterimReplies, "toolStripButtonInterimReplies");
            this.toolStripButtonInterimReplies.Name = "toolStripButtonInterimReplies";
            // 
            // toolStripButtonEmsSent
            // 
            this.toolStripButtonEmsSent.Image = global::AgentClient.App.Properties.Resources.email_senden;
            resources.ApplyResources(this.toolStripButtonEmsSent, "toolStripButtonEmsSent");
            this.toolStripButtonEmsSent.Name = "toolStripButtonEmsSent";
            // 
            // AcdDockToolbarTelephony
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.toolStrip);
            this.MinimumSize = new System.Drawing.Size(15, 0);
            this.Name = "AcdDockToolbarTelephony";
            this.ToolStripMenuItemFont = new System.Drawing.Font("Arial", 8F);
            this.toolStrip.ResumeLayout(false);
            this.toolStrip.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}
