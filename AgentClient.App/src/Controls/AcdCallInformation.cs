using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using AgentClient.App.Properties;
using AgentClient.Core;
using AgentClient.Core.Acd;
using AgentClient.Core.Acd.AgentMonitor;
using AgentClient.Core.Acd.CallControl;
using AgentClient.Core.Acd.ConfigData;
using AgentClient.Core.Acd.GroupData;
using AgentClient.Core.Acd.Statistic;
using AgentClient.Core.Annotations;
using AgentClient.Core.Common;
using AgentClient.Core.CustomEventArgs;
using AgentClient.Core.Enums;
using AgentClient.Core.Resources;
using AgentClient.Core.Session;
using AgentClient.Core.Softphone;
using AgentClient.Core.Supervisor;
using AgentClient.CrossCutting;
using AgentClient.CrossCutting.Logger;
using AgentClient.CrossCutting.SoftphoneInterface;

namespace AgentClient.App.Controls
{
    public partial class AcdCallInformation : AcdDisplayBase
    {
        /// <summary>
        /// Pixel distance the mouse must travel, with Ctrl held during a drag, before the target
        /// group index moves one step in OnDragOver.
        /// </summary>
        private const int ChangeStep = 20;
        /// <summary>
        /// Bit in DragEventArgs.KeyState that Windows Forms sets while the Ctrl key is down.
        /// </summary>
        private const int KeyStateControlKey = 8;

        /// <summary>
        /// Group of the displayed call, kept so that later redraws such as WaitingTimeVisible or
        /// HideInfo can rebuild the group label without new event data.
        /// </summary>
        private AcdGroup group;
        /// <summary>
        /// Call currently displayed; assign it only through the Call property so the XPath change
        /// handler moves with it.
        /// </summary>
        private Call call;

        /// <summary>
        /// Inquiry taken from call.CurrentInquiry; while it is non-null, DisplayCallDurations also
        /// shows the inquiry duration.
        /// </summary>
        private CallSetupInformation currentInquiry;
        private bool waitingTimeVisible;
        private bool extendedStateVisible;
        private bool wrapUpTimeBarVisible;
        /// <summary>
        /// Copied from configController.NumberToNameTranslation; when true, GetCallPartyDescription
        /// prefers the caller's last name followed by the number.
        /// </summary>
        private bool numberToName;
        /// <summary>
        /// Last extended state that was drawn; HandleExtendedState compares against it to skip
        /// repeats, and the wrap-up and phantom text fall back to its description.
        /// </summary>
        private AcdSimplifiedAgentState lastState;
        /// <summary>
        /// Description of the current extended state, reused by every state timer tick to rebuild
        /// the label with the elapsed time.
        /// </summary>
        private string extStateText;
        private bool ahtVisible;
        private AcdAgentStatisticController agentStatisticContoller;
        /// <summary>
        /// Six-minute timer that re-requests agent statistics; created the first time AhtVisible
        /// becomes true.
        /// </summary>
        private Timer timerRefresh;
        private ConfigController configController;
        /// <summary>
        /// Timer that hides the DTMF digit; a new instance is created for every digit.
        /// </summary>
        private Timer dtmf;
        private StateController stateController;
        private ISoftphoneController softphoneController;

        /// <summary>
        /// Agent monitor item being dragged over the panel, or null when no drag of that type is in
        /// progress.
        /// </summary>
        private AgentMonitorItem currentAgentMonitorDragItem;
        /// <summary>
        /// Groups of the dragged item, built from its GroupIds; the Ctrl-drag gesture picks one of
        /// these as the call target.
        /// </summary>
        private IList<AcdGroup> currentDragGroups;
        /// <summary>
        /// Index into currentDragGroups, where -1 means no group is chosen and the call goes to the
        /// item's phone number.
        /// </summary>
        private int currentDragGroupIndex = -1;
        /// <summary>
        /// Anchor point for the Ctrl-drag gesture; mouse movement is measured from here and the
        /// anchor moves after each step.
        /// </summary>
        private Point currentDragDropMousePosition = Point.Empty;
        /// <summary>
        /// KeyState from the previous DragOver event, used to notice the moment Ctrl is first
        /// pressed.
        /// </summary>
        private int lastDragDropKeyState;
        /// <summary>
        /// Mouse position stored by HandleMouseMoveCall to decide when a left-button move on the
        /// number label starts a drag.
        /// </summary>
        private Point lastMouseDownPoint;
        /// <summary>
        /// Consult text that replaces the state description in labelExtState while it is non-empty;
        /// cleared together with the call or inquiry.
        /// </summary>
        private string phantomCallInformation = string.Empty;
        /// <summary>
        /// Time of the previous state timer tick; DateTime.MinValue marks that the next tick is the
        /// first one after a state change.
        /// </summary>
        private DateTime lastTime = DateTime.MinValue;
        private IAgentInfo agentInfo;

        public AcdCallInformation()
        {
            // Clearing right after the designer setup hides the labels filled with design-time
            // placeholder text until real data arrives.
            InitializeComponent();
            CleanUp();
        }

        protected override void Dispose(bool disposing)
        {
            // The refresh timer is created in code and is not added to components, so it is
            // stopped, detached and disposed here separately.
            if (timerRefresh != null)
            {
                timerRefresh.Stop();
                timerRefresh.Tick -= HandleRefreshTimerTick;
                timerRefresh.Dispose();
                timerRefresh = null;
            }

            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        internal void InitCallDispatcher(IAcdCallDispatcher acdCallDispatcher, ConfigController configController, ISoftphoneController softphoneController, StateController stateController, AcdAgentStatisticController agentStatisticContoller, IAgentInfo agentInfo)
        {
            Logger.DebugM();
            // Setting this delegate also enables the clock timer, because the GetDateTime setter
            // switches timer.Enabled on a non-null value.
            GetDateTime = () => DateTime.Now;
            // The call fields are cleared before the dispatcher sets the current call.
            CleanUpCall();
            // The CallDispatcher setter pulls CurrentCall and CurrentGroup from the dispatcher and
            // draws them straight away; at this moment configController and numberToName still
            // hold whatever was set before this call.
            this.CallDispatcher = acdCallDispatcher;
            this.stateController = stateController;
            this.softphoneController = softphoneController;
            this.agentInfo = agentInfo;
            // Config comes before statistics because InitStatisticController requests data only
            // when ahtVisible, which InitConfigController sets through AhtVisible.
            InitConfigController(configController);
            InitStatisticController(agentStatisticContoller);

            // Draws the agent's current state once before subscribing, so the status strip is
            // correct without waiting for the next state change.
            HandleExtendedAgentStateChanged(this, stateController.CreateAcdExtendedStateEventArgs());
            RegisterEventHandler();
        }

        private void InitConfigController(ConfigController configController)
        {
            // With a null controller the earlier controller and all display flags are kept
            // unchanged.
            if (configController == null) return;

            this.configController = configController;

            numberToName = configController.NumberToNameTranslation;
            // The AhtVisible setter does more than store the flag: when true it also starts the
            // six-minute statistic refresh timer.
            AhtVisible = configController.AhtPermitted;
            // Goes through the property, so a changed value redraws the call information at once.
            WaitingTimeVisible = configController.GetCurrentGroupConfig().WaitingTimeVisible;
        }

        private void InitStatisticController(AcdAgentStatisticController agentStatisticContoller)
        {
            if (agentStatisticContoller == null) return;

            this.agentStatisticContoller = agentStatisticContoller;
            // The panel is handed to the controller as its synchronizing object.
            this.agentStatisticContoller.SynchronizingObject = this;

            if (ahtVisible)
            {
                // The first AHT value is requested only when the AHT row is enabled; later
                // requests come from the refresh timer.
                this.agentStatisticContoller.RequestAcdAgentStatistic();
            }
        }

        private void RegisterEventHandler()
        {
            // Removing first means that calling this again with the same controller instances
            // leaves exactly one subscription per event.
            DeregisterEventHandler();
            Logger.DebugM();
            if (configController != null)
            {
                this.configController.GroupConfigChanged += HandleConfigControllerCurrentGroupConfigChanged;
            }
            if (softphoneController != null)
            {
                softphoneController.DtmfStarted += HandleDtmfStarted;
            }

            if (stateController != null)
            {
                this.stateController.ExtendedAgentStateChanged += HandleExtendedAgentStateChanged;
                this.stateController.WrapUpTime.ElapsedDurationTimeChanged += OnElapsedWrapUpTimeChanged;
                stateController.AdditonalConsultInformationReceived += HandleAdditonalConsultInformationReceived;
            }

            if (this.agentStatisticContoller != null)
            {
                this.agentStatisticContoller.AgentStatisticDataUpdated += HandleAgentStatisticDataUpdated;
            }
        }

        private void DeregisterEventHandler()
        {
            Logger.DebugM();
            if (configController != null)
            {
                this.configController.GroupConfigChanged -= HandleConfigControllerCurrentGroupConfigChanged;
            }
            if (softphoneController != null)
            {
                softphoneController.DtmfStarted -= HandleDtmfStarted;
            }

            if (stateController != null)
            {
                this.stateController.ExtendedAgentStateChanged -= HandleExtendedAgentStateChanged;
                this.stateController.WrapUpTime.ElapsedDurationTimeChanged -= OnElapsedWrapUpTimeChanged;
                stateController.AdditonalConsultInformationReceived -= HandleAdditonalConsultInformationReceived;
            }

            if (this.agentStatisticContoller != null)
            {
                this.agentStatisticContoller.AgentStatisticDataUpdated -= HandleAgentStatisticDataUpdated;
            }
        }

        private GetDateTimeDelegate GetDateTime
        {
            set
            {
                getDateTime = value;
                // The clock runs only while a time source exists; OnTimerTick calls getDateTime on
                // every tick.
                timer.Enabled = getDateTime != null;
            }
        }

        private void HandleConfigControllerCurrentGroupConfigChanged(object sender, EventArgs args)
        {
            try
            {
                // Only the waiting-time flag follows a group config change; the other config flags
                // are read once in InitConfigController.
                WaitingTimeVisible = configController.GetCurrentGroupConfig().WaitingTimeVisible;
            }
            catch (Exception exception)
            {
                Logger.ErrorException(exception);
            }
        }

        private void HandleAdditonalConsultInformationReceived(object sender, AdditonalConsultInformationReceivedEventArgs args)
        {
            this.SuspendLayout();
            Logger.Debug("FormCallControl.HandleAdditonalConsultInformationReceived");
            // Builds the caption, a separator and then "group (agent)" when both names are
            // present, only the name that is present otherwise, or nothing more when both are
            // empty; for group G1 and agent A1 the tail is "G1 (A1)".
            var item = new StringBuilder();
            item.Append(Captions.Rückfrage);
            item.Append(Captions.Bindestrich_mit_Leerzeichen);
            if (!string.IsNullOrEmpty(args.FromGroupName) && !string.IsNullOrEmpty(args.FromAgentName))
            {
                item.AppendFormat("{0} ({1})", args.FromGroupName, args.FromAgentName);
            }
            else if (!string.IsNullOrEmpty(args.FromGroupName))
            {
                item.Append(args.FromGroupName);
            }
            else if (!string.IsNullOrEmpty(args.FromAgentName))
            {
                item.Append(args.FromAgentName);
            }
            // Shows the text in the state label in place of the state description and stops the
            // state timer.
            SetPhantomCallInformation(item.ToString());
            this.ResumeLayout();
        }

        private IAcdCallDispatcher CallDispatcher
        {
            set
            {
                // InitializeCallDispatcher stores the dispatcher in callDispatcher, which is read
                // just below; with a null dispatcher the previous call and group are shown again.
                InitializeCallDispatcher(value);
                if (callDispatcher != null)
                {
                    this.Call = callDispatcher.CurrentCall;
                    group = callDispatcher.CurrentGroup;
                }
                ShowCallInformations(call, group);
                // Shows an inquiry that was already running when the dispatcher was attached.
                HandleInquiryCall();
            }
        }

        /// <summary>
        /// Maps a softphone DTMF tone to the character shown in labelDigit; any tone outside the
        /// sixteen keypad values throws ArgumentOutOfRangeException.
        /// </summary>
        private static char GetDigit(DualToneMultiFrequencyTones tone)
        {
            switch (tone)
            {
                case DualToneMultiFrequencyTones.Digit0:
                    return '0';
                case DualToneMultiFrequencyTones.Digit1:
                    return '1';
                case DualToneMultiFrequencyTones.Digit2:
                    return '2';
                case DualToneMultiFrequencyTones.Digit3:
                    return '3';
                case DualToneMultiFrequencyTones.Digit4:
                    return '4';
                case DualToneMultiFrequencyTones.Digit5:
                    return '5';
                case DualToneMultiFrequencyTones.Digit6:
                    return '6';
                case DualToneMultiFrequencyTones.Digit7:
                    return '7';
                case DualToneMultiFrequencyTones.Digit8:
                    return '8';
                case DualToneMultiFrequencyTones.Digit9:
                    return '9';
                case DualToneMultiFrequencyTones.DigitA:
                    return 'A';
                case DualToneMultiFrequencyTones.DigitB:
                    return 'B';
                case DualToneMultiFrequencyTones.DigitC:
                    return 'C';
                case DualToneMultiFrequencyTones.DigitD:
                    return 'D';
                case DualToneMultiFrequencyTones.DigitHash:
                    return '#';
                case DualToneMultiFrequencyTones.DigitStar:
                    return '*';
                default:
                    throw new ArgumentOutOfRangeException("tone");
            }
        }

        private void HandleDtmfStarted(object sender, DualToneMultiFrequencyEventArgs args)
        {
            ShowDigit(GetDigit(args.Tone));
            // A previous digit's timer is stopped and discarded, so only the newest digit's 500 ms
            // countdown can hide the label; a quick second key keeps the digit visible.
            if (dtmf != null)
            {
                dtmf.Stop();
                dtmf.Dispose();
            }

            dtmf = new Timer();
            dtmf.Interval = 500;
            // The tick handler stops the timer first, so the digit hides once and not again every
            // 500 ms.
            dtmf.Tick += HideDigit;
            dtmf.Start();
        }

        private void HideDigit(object o, EventArgs eventArgs)
        {
            dtmf.Stop();
            HideDigit();
        }

        protected override void HandleCallReleased(object sender, CallHandlerEventArgs args)
        {
            try
            {
                Logger.DebugM();
                // Call events can arrive on other threads; the handler re-enters itself on the UI
                // thread and the first invocation returns.
                if (InvokeRequired)
                {
                    Logger.DebugM("InvokeRequired");
                    Invoke(new StandardAction<CallHandlerEventArgs>(HandleCallReleased), sender, args);
                    return;
                }

                // Layout is suspended while many labels and item visibilities change, so the panel
                // is laid out once at ResumeLayout.
                this.SuspendLayout();
                // A released call clears call, inquiry and DTMF fields and hides the wrap-up bar.
                CleanUp();
                this.ResumeLayout();
            }
            catch (Exception exception)
            {
                Logger.ErrorException(exception);
            }
        }

        private void HandleXPathDataChanged(object sender, EventArgs args)
        {
            try
            {
                if (InvokeRequired)
                {
                    Invoke(new StandardAction<EventArgs>(HandleXPathDataChanged), sender, args);
                    return;
                }
                // Called when the current call's EvaluatedXPathData changes; the Call setter
                // subscribes this handler only for the displayed call.
                DisplayCallXPath();
            }
            catch (Exception exception)
            {
                Logger.ErrorException(exception);
            }
        }

        private void CleanUp()
        {
            try
            {
                Logger.DebugM();
                if (InvokeRequired)
                {
                    Logger.DebugM("InvokeRequired");
                    Invoke(new Action(CleanUp));
                    return;
                }

                // Order matters little here, but the call is cleared before the inquiry; both
                // clear phantomCallInformation.
                CleanUpCall();
                CleanUpInquiry();
                HideDigit();
                // ContentVisible hides the wrap-up progress bar while keeping its layout item, so
                // the strip keeps its height.
                layoutItemPercentBarExtStatus.ContentVisible = false;
            }
            catch (Exception exception)
            {
                Logger.ErrorException(exception);
            }
        }

        private void AhtInformation()
        {
            try
            {
                if (InvokeRequired)
                {
                    Invoke(new Action(AhtInformation));
                    return;
                }
                // With AHT disabled or no statistic controller the label keeps whatever text it
                // had.
                if (!ahtVisible || agentStatisticContoller == null) return;

                labelAht.Text = string.Format(Captions.AHT_0_, DateTimeToString(agentStatisticContoller.TimeAverageIncomingAht));
            }
            catch (Exception exception)
            {
                Logger.ErrorException(exception);
            }
        }

        /// <summary>
        /// Turns a number of seconds into HH:mm:ss by adding it to DateTime.MinValue, for example
        /// 3725 gives 01:02:05; values of a day or more wrap, 90000 giving 01:00:00, and a negative
        /// value throws in AddSeconds and yields --:--:--.
        /// </summary>
        private static string DateTimeToString(int value)
        {
            DateTime time = new DateTime(DateTime.MinValue.Ticks);
            try
            {
                time = time.AddSeconds(value);
                return string.Format("{0:HH}:{0:mm}:{0:ss}", time);
            }
            catch (Exception exception)
            {
                Logger.ErrorException("Error with DateTime: " + time, exception);
            }
            return "--:--:--";
        }

        protected override void HandleInquiryReleased(object sender, CallHandlerEventArgs args)
        {
            try
            {
                Logger.DebugM();
                if (InvokeRequired)
                {
                    Logger.DebugM("InvokeRequired");
                    Invoke(new StandardAction<CallHandlerEventArgs>(HandleInquiryReleased), sender, args);
                    return;
                }

                this.SuspendLayout();
                // Only the inquiry part is cleared; the main call stays on display.
                CleanUpInquiry();
                this.ResumeLayout();
            }
            catch (Exception exception)
            {
                Logger.ErrorException(exception);
            }
        }

        private void CleanUpCall()
        {
            try
            {
                Logger.DebugM();
                if (InvokeRequired)
                {
                    Logger.DebugM("InvokeRequired");
                    Invoke(new Action(CleanUpCall));
                    return;
                }
                // Assigning null through the property also unsubscribes the XPath handler of the
                // old call.
                Call = null;
                labelControlCall.Text = string.Empty;
                labelControlCall.Appearance.Options.UseImage = false;
                // With agentInfo set, the header that held the call direction now shows the
                // agent's name and current number with its icon; without it the header stays
                // empty.
                SetAgentPhoneNumber();
                labelCallNumber.Text = string.Empty;
                labelCallNumber.Appearance.Options.UseImage = false;
                labelCallDuration.Text = string.Empty;
                labelCallDuration.Appearance.Options.UseImage = false;
                labelGroup.Text = string.Empty;
                labelGroup.Appearance.Options.UseImage = false;
                layoutControlItemSrn.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
                labelSrn.Text = string.Empty;
                labelSrn.Appearance.Options.UseImage = false;
                layoutItemPictureBoxVip.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
                layoutControlItemXPath.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
                labelXPath.Text = string.Empty;
                phantomCallInformation = string.Empty;
                // Redraws the AHT label, since the average may have changed with the finished
                // call.
                AhtInformation();
            }
            catch (Exception exception)
            {
                Logger.ErrorException(exception);
            }
        }

        private void SetAgentPhoneNumber()
        {
            if (agentInfo != null)
            {
                // Uses the last complete number of the agent, for example "name (4711)".
                labelControlCall.Text = $"{agentInfo.Name} ({agentInfo.CurrentAgentNumber.LastCompleteNumber})";
                labelControlCall.Appearance.Options.UseImage = true;
            }
        }

        private void CleanUpInquiry()
        {
            try
            {
                Logger.DebugM();
                if (InvokeRequired)
                {
                    Logger.DebugM("InvokeRequired");
                    Invoke(new Action(CleanUpInquiry));
                    return;
                }

                // Clearing currentInquiry stops DisplayCallDurations from updating the inquiry
                // duration on later ticks.
                currentInquiry = null;
                layoutControlItemNumber.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
                labelInquiryNumber.Text = string.Empty;
                layoutControlItemDuration.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
                labelInquiryDuration.Text = string.Empty;
                layoutControlItemInquiry.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
                labelControlInquiry.Text = string.Empty;
                phantomCallInformation = string.Empty;
            }
            catch (Exception exception)
            {
                Logger.ErrorException(exception);
            }
        }

        internal void HandleCall(Call call, AcdGroup group)
        {
            // Wraps the call and group in event args so callers inside the assembly share the
            // event handler's path, including the thread hop.
            HandleCall(this, new CallHandlerEventArgs(call, group));
        }

        protected override void HandleCall(object sender, CallHandlerEventArgs args)
        {
            try
            {
                Logger.DebugM();
                if (InvokeRequired)
                {
                    Logger.DebugM("InvokeRequired");
                    Invoke(new StandardAction<CallHandlerEventArgs>(HandleCall), sender, args);
                    return;
                }

                this.SuspendLayout();
                // When a call is already shown, the new call object takes over its ConnectedAt so
                // the duration keeps counting from the first connect instead of restarting.
                if (call != null)
                {
                    Logger.DebugM("keep call duration");
                    args.Call.ConnectedAt = call.ConnectedAt;
                    // The new call can ask to keep the displayed party data, in which case the old
                    // call's CallPartyInformation is copied onto it.
                    if (args.Call.DoNotUpdateCallPartyInformation)
                    {
                        Logger.DebugM("keep CallPartyInformation of existing call");
                        args.Call.CallPartyInformation = call.CallPartyInformation;
                    }
                }
                // The property moves the XPath subscription from the old call to the new one
                // before the field is read again below.
                this.Call = args.Call;
                group = args.Group;
                // Passes the field, which now holds args.Call.
                ShowCallInformations(call, group);
                AhtInformation();
                this.ResumeLayout();
            }
            catch (Exception exception)
            {
                Logger.ErrorException(exception);
            }
        }

        protected override void HandleContactDataResponse(object sender, CallHandlerEventArgs args)
        {
            // Redraws with the call from the response without storing it in the call field;
            // ShowCallInformations itself switches to the UI thread.
            ShowCallInformations(args.Call, args.Group);
        }

        private void ShowCallInformations(Call call, Group group)
        {
            try
            {
                if (InvokeRequired)
                {
                    Invoke(new System.Action<Call, Group>(ShowCallInformations), call, group);
                    return;
                }

                // A null call clears the whole panel, inquiry and DTMF digit included, instead of
                // only the call labels.
                if (call == null)
                {
                    CleanUp();
                }
                else
                {
                    // The description depends on config and numberToName; see
                    // GetCallPartyDescription.
                    labelCallNumber.Text = GetCallPartyDescription(call);
                    labelCallNumber.Appearance.Options.UseImage = true;

                    // Any call that is not an InboundCall is labelled as outbound.
                    if (call is InboundCall)
                    {
                        labelControlCall.Text = Captions.IncomingCall;
                    }
                    else
                    {
                        labelControlCall.Text = Captions.OutboundCall;
                    }
                    // The header icon is switched off while a call is shown; SetAgentPhoneNumber
                    // switches it back on.
                    labelControlCall.Appearance.Options.UseImage = false;

                    // With a null group the group label keeps its previous text.
                    if (group != null)
                    {
                        if (WaitingTimeVisible)
                        {
                            // Appends the caller's waiting time to the group name, for example
                            // "Sales / " followed by the formatted waiting-time caption.
                            labelGroup.Text = group.Name + " / " + string.Format(Captions.Anrufer_Wartezeit_0_s, call.CallInformation.WaitingTime);
                        }
                        else
                        {
                            labelGroup.Text = group.Name;
                        }
                        labelGroup.Appearance.Options.UseImage = true;
                    }

                    // The service number row is shown only when the call carries one.
                    layoutControlItemSrn.Visibility = string.IsNullOrEmpty(call.CallInformation.ServicePhonenumber)
                                                          ? DevExpress.XtraLayout.Utils.LayoutVisibility.Never
                                                          : DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
                    labelSrn.Text = call.CallInformation.ServicePhonenumber;
                    labelSrn.Appearance.Options.UseImage = true;

                    layoutItemPictureBoxVip.Visibility = call.CallInformation.IsVipCall
                        ? DevExpress.XtraLayout.Utils.LayoutVisibility.Always
                        : DevExpress.XtraLayout.Utils.LayoutVisibility.Never;

                    DisplayCallDurations();

                    // The XPath row is shown for every call, even when its text is empty.
                    layoutControlItemXPath.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
                    labelXPath.Text = call.EvaluatedXPathData;
                }
                // Resizes the control to the root layout group so its height follows the rows that
                // are now visible.
                Size = new Size(layoutControlGroup1.Width, layoutControlGroup1.Height);
            }
            catch (Exception ex)
            {
                Logger.ErrorException(ex);
            }
        }

        /// <summary>
        /// Picks the text for the caller: the calling agent's name when the config allows it and
        /// the name is set, else "last name (number)" when number-to-name is on and a last name
        /// exists, else the bare number; for example Doe with 12345 gives "Doe (12345)".
        /// </summary>
        private string GetCallPartyDescription(Call call)
        {
            string description;
            if (call is null)
            {
                description = string.Empty;
            }
            else if (configController != null && configController.ShowCallinAgentName && !string.IsNullOrEmpty(call.CallingAgentName))
            {
                description = call.CallingAgentName;
            }
            else if (numberToName && call.CallPartyLastName.Length > 0)
            {
                description = $"{call.CallPartyLastName} ({call.CallPartyInformation.Phonenumber})";
            }
            else
            {
                description = call.CallPartyInformation.Phonenumber;
            }

            return description;
        }

        protected override void HandleInquiryCall(object sender, CallHandlerEventArgs args)
        {
            try
            {
                Logger.DebugM();
                if (InvokeRequired)
                {
                    Logger.DebugM("InvokeRequired");
                    Invoke(new StandardAction<CallHandlerEventArgs>(HandleInquiryCall), sender, args);
                    return;
                }
                this.SuspendLayout();
                HandleInquiryCall();
                this.ResumeLayout();
            }
            catch (Exception exception)
            {
                Logger.ErrorException(exception);
            }
        }

        private void HandleInquiryCall()
        {
            try
            {
                Logger.DebugM();
                if (InvokeRequired)
                {
                    Logger.DebugM("InvokeRequired");
                    Invoke(new Action(HandleInquiryCall));
                    return;
                }

                // Without a call or inquiry the method returns without clearing earlier inquiry
                // labels; CleanUpInquiry does that on release.
                if (call == null || call.CurrentInquiry == null) return;
                currentInquiry = call.CurrentInquiry;
                layoutControlItemNumber.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
                // Shows the name of the inquiry target; the duration row appears on the next
                // DisplayCallDurations.
                labelInquiryNumber.Text = currentInquiry.Target.Name;
                layoutControlItemInquiry.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
                labelControlInquiry.Text = Captions.Rückfrage;
            }
            catch (Exception ex)
            {
                Logger.ErrorException(ex);
            }
        }

        private Call Call
        {
            set
            {
                // Detach from the old call first so its later XPath changes no longer redraw this
                // panel.
                if (call != null)
                {
                    call.EvaluatedXPathDataChanged -= HandleXPathDataChanged;
                }
                call = value;
                if (call != null)
                {
                    call.EvaluatedXPathDataChanged += HandleXPathDataChanged;
                }
            }
        }

        [Category("Appearance"), UsedImplicitly]
        public bool WaitingTimeVisible
        {
            get
            {
                return waitingTimeVisible;
            }
            set
            {
                // Unchanged values return early, so repeated config events do not redraw the call.
                if (waitingTimeVisible == value) return;
                waitingTimeVisible = value;
                ShowCallInformations(call, group);
            }
        }

        [Category("Appearance"), UsedImplicitly]
        public bool AhtVisible
        {
            get
            {
                return ahtVisible;
            }
            set
            {
                ahtVisible = value;

                // Turning AHT off hides the AHT row.
                if (!ahtVisible)
                {
                    layoutControlItem11.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
                }
                else
                {
                    if (timerRefresh == null)
                    {
                        timerRefresh = new Timer();
                    }
                    else
                    {
                        // An existing timer gets its handler removed before it is added again, so
                        // toggling AHT on twice does not double the requests.
                        timerRefresh.Tick -= HandleRefreshTimerTick;
                    }
                    // 360000 ms, that is six minutes between refresh checks.
                    timerRefresh.Interval = 360000;
                    timerRefresh.Tick += HandleRefreshTimerTick;
                    timerRefresh.Enabled = true;
                }
            }
        }

        [Category("Appearance"), UsedImplicitly]
        public bool ExtendedStateVisible
        {
            get
            {
                return extendedStateVisible;
            }
            set
            {
                extendedStateVisible = value;
            }
        }

        [Category("Appearance"), UsedImplicitly]
        public bool WrapUpTimeBarVisible
        {
            get
            {
                return wrapUpTimeBarVisible;
            }
            set
            {
                wrapUpTimeBarVisible = value;
            }
        }

        private bool IsInquiry
        {
            get
            {
                // False when no call is shown.
                return call?.IsInquiry == true;
            }
        }

        protected override void OnTimerTick(object sender, EventArgs args)
        {
            try
            {
                // The local time from getDateTime is converted to the user's time before
                // formatting.
                var time = AcdSession.GetUserTimeFromLocalTime(getDateTime());
                // The format shrinks with the free width: Small gives "9:05:07", Medium adds ",
                // 03.11", Normal also adds the weekday and year, and Non leaves the clock empty.
                switch (CheckDisplaySize())
                {
                    case TimeSize.Small:
                        labelTime.Text = time.ToString("H:mm:ss");
                        break;
                    case TimeSize.Medium:
                        labelTime.Text = time.ToString("H:mm:ss, dd.MM");
                        break;
                    case TimeSize.Normal:
                        labelTime.Text = time.ToString("H:mm:ss ddd, dd.MM.yyyy");
                        break;
                    default:
                        labelTime.Text = "";
                        break;
                }

                if (call != null)
                {
                    // The same tick keeps the call and inquiry durations running.
                    DisplayCallDurations();
                }
            }
            catch (Exception exception)
            {
                Logger.ErrorException(exception);
            }
        }

        /// <summary>
        /// Computes the call duration from the call's connect and disconnect state and, when an
        /// inquiry is active, the inquiry duration; the method is called both on a redraw and on
        /// every clock tick.
        /// </summary>
        private void DisplayCallDurations()
        {
            try
            {
                // Works on a local copy of the field for the checks.
                Call valueCall = call;
                if (valueCall != null)
                {
                    TimeSpan timePassed = new TimeSpan();
                    TimeSpan timeCompleteCount = new TimeSpan();

                    // Connected and still up: the duration grows live from ConnectedAt to now.
                    if (valueCall.IsConnected && !valueCall.IsDisconnected)
                    {
                        timePassed = DateTime.Now.Subtract(call.ConnectedAt);
                    }

                    // Connected and already ended: the duration is frozen at DisconnectedAt minus
                    // ConnectedAt.
                    if (valueCall.IsConnected && valueCall.IsDisconnected)
                    {
                        timeCompleteCount = call.DisconnectedAt.Subtract(valueCall.ConnectedAt);
                    }

                    if (ahtVisible)
                    {
                        AhtInformation();
                    }

                    // A call that never connected shows dashes instead of a duration.
                    if (!valueCall.IsConnected)
                    {
                        labelCallDuration.Text = "--:--:--";
                    }
                    if (valueCall.IsConnected && !valueCall.IsDisconnected)
                    {
                        labelCallDuration.Text = FormatTimeSpan(timePassed);
                    }
                    if (valueCall.IsConnected && valueCall.IsDisconnected)
                    {
                        labelCallDuration.Text = FormatTimeSpan(timeCompleteCount);
                    }

                    labelCallDuration.Appearance.Options.UseImage = true;

                    // Without an inquiry the inquiry row is left as CleanUpInquiry set it.
                    if (currentInquiry == null) return;
                    layoutControlItemDuration.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
                    // The inquiry duration counts from the call's InquiryConnectedAt to now.
                    labelInquiryDuration.Text = FormatTimeSpan(DateTime.Now.Subtract(call.InquiryConnectedAt));
                }
                else
                {
                    // Without a call the inquiry duration row is hidden and emptied.
                    layoutControlItemDuration.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
                    labelInquiryDuration.Text = string.Empty;
                }
            }
            catch (Exception exception)
            {
                Logger.ErrorException(exception);
            }
        }

        private void DisplayCallXPath()
        {
            try
            {
                Logger.DebugM();
                if (InvokeRequired)
                {
                    Logger.DebugM("InvokeRequired");
                    Invoke(new Action(DisplayCallXPath));
                    return;
                }

                layoutControlItemXPath.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
                // Shows the newest evaluated XPath text of the current call and makes its row
                // visible.
                labelXPath.Text = call.EvaluatedXPathData;
            }
            catch (Exception exception)
            {
                Logger.ErrorException(exception);
            }
        }

        /// <summary>
        /// Formats hours, minutes and seconds of the span with two digits each; whole days are
        /// dropped, so 1 day 2 hours 3 seconds gives 02:00:03, and 1:02:03.5 gives 01:02:03.
        /// </summary>
        private static string FormatTimeSpan(TimeSpan span)
        {
            return string.Format("{0:00}:{1:00}:{2:00}", span.Hours, span.Minutes, span.Seconds);
        }

        private void ShowDigit(char digit)
        {
            try
            {
                Logger.DebugM();
                if (InvokeRequired)
                {
                    Logger.DebugM("InvokeRequired");
                    Invoke(new Action<char>(ShowDigit), digit);
                    return;
                }

                layoutControlItemDtmf.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
                // InvariantCulture keeps the digit character as it is.
                labelDigit.Text = digit.ToString(CultureInfo.InvariantCulture);
            }
            catch (Exception exception)
            {
                Logger.ErrorException(exception);
            }
        }

        private void HideDigit()
        {
            // Unlike most helpers here this one has no exception handler, so errors reach the
            // caller.
            if (InvokeRequired)
            {
                Invoke(new Action(HideDigit));
            }
            else
            {
                layoutControlItemDtmf.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
                labelDigit.Text = string.Empty;
            }
        }

        private void HandleAgentStatisticDataUpdated(object sender, EventArgs e)
        {
            // Statistic updates only redraw the AHT label.
            AhtInformation();
        }

        /// <summary>
        /// Wird aufgerufen, wenn sich der erweiterte Status des AgentClients geändert hat
        /// </summary>
        private void HandleExtendedAgentStateChanged(object sender, ExtendedStateEventArgs state)
        {
            try
            {
                Logger.DebugM();
                if (InvokeRequired)
                {
                    Logger.DebugM("InvokeRequired");
                    Invoke(new StandardAction<ExtendedStateEventArgs>(HandleExtendedAgentStateChanged), sender, state);
                    return;
                }

                this.SuspendLayout();
                // The state text and timer are updated first; the colour of the status strip
                // follows below.
                HandleExtendedState(state.AcdSimplifiedAgentState);

                // A simplified MakeCall state gives the light red strip whatever the extended
                // value is.
                if (state.AcdSimplifiedAgentState.Value == SimplifiedAgentStateValues.MakeCall)
                {
                    BackLightColor = BackLightColors.LightRed;
                }
                else
                {
                    switch (state.AcdSimplifiedAgentState.ExtendedStateValue)
                    {
                        case ExtendedStateValues.PrepareInboundCall:
                        case ExtendedStateValues.ReceiveInboundCall:
                        case ExtendedStateValues.PrepareInternalCall:
                        case ExtendedStateValues.ReceiveInternalCall:
                        case ExtendedStateValues.Preview:
                        case ExtendedStateValues.PrepareOutboundCall:
                        case ExtendedStateValues.ReceiveOutboundCall:
                        case ExtendedStateValues.PrepareOutboundCallFromPreview:
                        case ExtendedStateValues.SynchronousPreview:
                            // Preparing, receiving and preview states show orange.
                            BackLightColor = BackLightColors.Orange;
                            break;
                        case ExtendedStateValues.MakeCallWithKeypad:
                        case ExtendedStateValues.MakeCallManually:
                        case ExtendedStateValues.ReceiveInquiryCall:
                        case ExtendedStateValues.ReceiveCallPickupOrCallback:
                        case ExtendedStateValues.ReceiveCallOrAddOnConference:
                            BackLightColor = BackLightColors.Red;
                            break;
                        case ExtendedStateValues.EstablishConference:
                        case ExtendedStateValues.Rueckfragsgespraech:
                        case ExtendedStateValues.PrepareAddOnCallWithKeypad:
                            BackLightColor = BackLightColors.Orange;
                            break;
                        case ExtendedStateValues.WaitForReconnect:
                        case ExtendedStateValues.WaitForReconnectAfterWrapup:
                        case ExtendedStateValues.AcdSupervisorAnschalteCall:
                        case ExtendedStateValues.AcdSupervisorAnschalteInterceptCall:
                        case ExtendedStateValues.AcdSupervisorAnschalteRepeatCall:
                        case ExtendedStateValues.AcdSupervisorInquiryCall:
                            BackLightColor = BackLightColors.Red;
                            break;
                        case ExtendedStateValues.Pause:
                            BackLightColor = BackLightColors.DarkBlue;
                            // Idle-like states (pause, available, unknown) also put the agent's
                            // name and number back into the header.
                            SetAgentPhoneNumber();
                            break;
                        case ExtendedStateValues.AvailableViaStation:
                        case ExtendedStateValues.AbleToReceiveCalls:
                        case ExtendedStateValues.AbleToMakeCalls:
                        case ExtendedStateValues.DelayState:
                            BackLightColor = BackLightColors.Green;
                            SetAgentPhoneNumber();
                            break;
                        default:
                            BackLightColor = BackLightColors.Grey;
                            SetAgentPhoneNumber();
                            break;
                    }
                }
                this.ResumeLayout();
            }
            catch (Exception exception)
            {
                Logger.ErrorException(exception);
            }
        }

        private void HandleExtendedState(AcdSimplifiedAgentState state)
        {
            try
            {
                Logger.DebugM();
                if (InvokeRequired)
                {
                    Logger.DebugM("InvokeRequired");
                    Invoke(new Action<AcdSimplifiedAgentState>(HandleExtendedState), state);
                    return;
                }

                // When CompareStates returns true for the new and the last state, nothing is
                // redrawn and the running state timer keeps counting.
                if (CompareStates(state, lastState)) return;

                stateTimer.Stop();
                if (ahtVisible)
                {
                    AhtInformation();
                }

                // Both values go back to DateTime.MinValue so the shown state time starts at
                // 00:00:00 and the first tick adds exactly one second.
                StateTimeSpan = DateTime.MinValue;
                lastTime = DateTime.MinValue;

                // Consult text wins over the state description, and the state timer stays stopped
                // while it is shown.
                if (!string.IsNullOrEmpty(phantomCallInformation))
                {
                    labelExtState.Text = phantomCallInformation;
                }
                else if (state.ExtendedStateValue != ExtendedStateValues.ACD_INACTIV &&
                    state.ExtendedStateValue != ExtendedStateValues.ConnectInformationArrived &&
                    state.ExtendedStateValue != ExtendedStateValues.SendPermissionArrived &&
                    state.ExtendedStateValue != ExtendedStateValues.SendPermissionWrapUpArrived &&
                    state.ExtendedStateValue != ExtendedStateValues.HoldedOutboundCallArrived &&
                    state.ExtendedStateValue != ExtendedStateValues.HoldedInternalCallArrived &&
                    state.ExtendedStateValue != ExtendedStateValues.HoldedInboundCallArrived &&
                    state.ExtendedStateValue != ExtendedStateValues.HoldedInquiryCallArrived)
                {
                    // Regular states get a running timer; the description is cached in
                    // extStateText for each tick, and the label starts as "description ( 00:00:00
                    // )".
                    stateTimer.Start();
                    extStateText = AcdAgentStateView.GetExtendedDescription(state, IsInquiry);
                    labelExtState.Text = string.Format(extStateText + " ( {0} )", StateTimeSpan.ToString("HH:mm:ss", new CultureInfo(Captions.SpecificCulture)));
                }
                else
                {
                    // Inactive and arrival states show their description without a timer; an
                    // inactive ACD also clears the call display.
                    if (state.ExtendedStateValue == ExtendedStateValues.ACD_INACTIV)
                    {
                        this.SuspendLayout();
                        CleanUp();
                        this.ResumeLayout();
                    }
                    labelExtState.Text = AcdAgentStateView.GetExtendedDescription(state, IsInquiry);
                }

                // Stored for the next comparison and for the fallback text used by wrap-up and
                // phantom handling.
                lastState = state?.Clone();
            }
            catch (Exception exception)
            {
                Logger.ErrorException(exception);
            }
        }

        /// <summary>
        /// Adds the real time since the last tick to StateTimeSpan and redraws the state label with
        /// it, so slow or late ticks still show correct elapsed time.
        /// </summary>
        public override void HandleStateTimerTick(object sender, System.EventArgs args)
        {

            long addTicks;
            // The time is taken before the thread check; the Invoke re-entry takes its own time.
            DateTime currentTime = DateTime.Now;
            if (this.InvokeRequired)
            {
                Logger.DebugM("InvokeRequired");
                this.Invoke(new StandardAction<System.EventArgs>(HandleStateTimerTick), sender, args);
            }
            else
            {
                // Normally adds the exact ticks since the previous tick, for example 12,000,000
                // ticks when ticks are 1.2 s apart.
                if ((lastTime != DateTime.MinValue) && lastTime < currentTime)
                {
                    addTicks = currentTime.Ticks - lastTime.Ticks;
                }
                else
                {
                    // On the first tick after a state change, or when the clock went backwards,
                    // one second (10,000,000 ticks) is added instead.
                    addTicks = 10000000;
                }

                lastTime = currentTime;

                try
                {
                    // AddTicks throws when the result leaves the DateTime range; that tick is
                    // logged and the old value kept.
                    StateTimeSpan = StateTimeSpan.AddTicks(addTicks);
                }
                catch
                {
                    Logger.WarnM("LastTime={0} CurrentTime={1} StateTimeSpan={2}", currentTime, lastTime, StateTimeSpan);
                }

                try
                {
                    // StateTimeSpan is a DateTime counted from MinValue, so HH:mm:ss shows the
                    // elapsed time and wraps after 24 hours.
                    labelExtState.Text = string.Format(extStateText + " ( {0} )", StateTimeSpan.ToString("HH:mm:ss", new CultureInfo(Captions.SpecificCulture)));
                }
                catch (Exception exception)
                {
                    Logger.ErrorException(exception);
                }
            }
        }

        private void OnElapsedWrapUpTimeChanged(object sender, WrapUpTimeEventArgs args)
        {
            if (InvokeRequired)
            {
                Logger.DebugM("InvokeRequired");
                Invoke(new StandardAction<WrapUpTimeEventArgs>(OnElapsedWrapUpTimeChanged), sender, args);
                return;
            }

            try
            {
                // While wrap-up is active the bar shows the remaining percentage only if
                // WrapUpTimeBarVisible is true, and the label shows the remaining seconds.
                if (args.Active)
                {
                    layoutItemPercentBarExtStatus.ContentVisible = wrapUpTimeBarVisible;
                    percentBarExtStatus.Position = args.RemainingTimeInPercent;

                    labelExtState.Text = string.Format("{0} ({1} s)", Captions.Nachbearbeitung, args.RemainingTime);
                }
                else
                {
                    // After wrap-up the bar is hidden and the label falls back to the description
                    // of the last drawn state, if any.
                    layoutItemPercentBarExtStatus.ContentVisible = false;
                    if (lastState != null)
                    {
                        labelExtState.Text = AcdAgentStateView.GetExtendedDescription(lastState, IsInquiry);
                    }
                }

                // The AHT label is redrawn on every wrap-up change.
                AhtInformation();
            }
            catch (Exception exception)
            {
                Logger.ErrorException(exception);
            }
        }

        private void SetPhantomCallInformation(string phantomCallInformation)
        {
            try
            {
                // Stopping the timer keeps its tick from overwriting the consult text.
                stateTimer.Stop();
                this.phantomCallInformation = phantomCallInformation;
                // An empty text restores the description of the last drawn state instead of
                // leaving the label blank.
                labelExtState.Text = !string.IsNullOrEmpty(phantomCallInformation) ? phantomCallInformation : AcdAgentStateView.GetExtendedDescription(lastState, IsInquiry);
            }
            catch (Exception exception)
            {
                Logger.ErrorException(exception);
            }
        }

        private void LabelCallNumberMouseClick(object sender, MouseEventArgs e)
        {
            try
            {
                // The copy menu is offered only on a right click while the number label is visible
                // and not empty.
                if (e.Button == MouseButtons.Right)
                {
                    if (labelCallNumber.Visible && !string.IsNullOrEmpty(labelCallNumber.Text))
                    {
                        callDisplayContextMenu.Show(this, e.X, e.Y);
                    }
                }
            }
            catch (Exception exception)
            {
                Logger.ErrorException(exception);
            }
        }

        private void CopyNumberMenuItemClick(object sender, EventArgs e)
        {
            try
            {
                Call valueCall = call;
                Logger.Debug("AcdCallDisplay.CopyNumberMenuItemClick");
                if (valueCall != null)
                {
                    // Copies the party's phone number even when the label shows a name or agent
                    // name instead.
                    ClipboardHelper.SetText(valueCall.CallPartyInformation.Phonenumber);
                }
            }
            catch (Exception exception)
            {
                Logger.ErrorException(exception);
            }
        }

        private void CopyXPathMenuItemClick(object sender, EventArgs e)
        {
            try
            {
                Call valueCall = call;
                Logger.Debug("AcdCallDisplay.CopyXPathMenuItemClick");
                if (valueCall != null)
                {
                    ClipboardHelper.SetText(valueCall.EvaluatedXPathData);
                }
            }
            catch (Exception exception)
            {
                Logger.ErrorException(exception);
            }
        }

        private void CopyXPathNumberMenuItemClick(object sender, EventArgs e)
        {
            try
            {
                Call valueCall = call;
                Logger.Debug("AcdCallDisplay.CopyXPathNumberMenuItemClick");
                if (valueCall != null)
                {
                    // Copies number and XPath text joined by a semicolon, for example "12345;abc".
                    ClipboardHelper.SetText(valueCall.CallPartyInformation.Phonenumber + ";" + valueCall.EvaluatedXPathData);
                }
            }
            catch (Exception exception)
            {
                Logger.ErrorException(exception);
            }
        }

        private void HandleRefreshTimerTick(object sender, EventArgs args)
        {
            try
            {
                // Requests new statistics only once the current statistic interval ended more than
                // 15 minutes ago: with an interval stop at 10:00, a tick at 10:12 does nothing and
                // a tick at 10:18 requests.
                if (agentStatisticContoller.IntervalStopLocalTime.AddMinutes(15) >= DateTime.Now) return;
                Logger.Trace("HandleRefreshTimer_Tick -> Refresh");
                agentStatisticContoller.RequestAcdAgentStatistic();
            }
            catch (Exception exception)
            {
                Logger.ErrorException(exception);
            }
        }

        private AcdGroup CurrentDragTargetGroup
        {
            get
            {
                try
                {
                    // Returns null when no group list exists or no group is chosen; the catch also
                    // turns an index outside the list into null.
                    if (currentDragGroups == null) return null;
                    if (currentDragGroupIndex < 0) return null;

                    return currentDragGroups[currentDragGroupIndex];
                }
                catch
                {
                    return null;
                }
            }
        }

        private void RefreshDragInfo()
        {
            try
            {
                if (currentAgentMonitorDragItem == null) return;
                var targetGroup = CurrentDragTargetGroup;
                // First row shows the dragged item's name, second row the chosen group or, with no
                // group chosen, the item's phone number.
                ShowInfo(currentAgentMonitorDragItem.Name, targetGroup != null ? targetGroup.Name : currentAgentMonitorDragItem.PhoneNumber);
            }
            catch (Exception exception)
            {
                Logger.ErrorException(exception);
            }
        }

        private AgentMonitorItem CurrentAgentMonitorDragItem
        {
            set
            {
                try
                {
                    // The same item again is ignored, so repeated DragEnter events do not rebuild
                    // the group list.
                    if (currentAgentMonitorDragItem == value) return;
                    currentAgentMonitorDragItem = value;

                    // Setting null, or having no config controller, leaves the previous group list
                    // in place.
                    if (currentAgentMonitorDragItem != null && configController != null)
                    {
                        currentDragGroups = configController.CreateGroupList(currentAgentMonitorDragItem.GroupIds);
                    }
                }
                catch (Exception exception)
                {
                    Logger.ErrorException(exception);
                }
            }
        }

        private int CurrentDragGroupIndex
        {
            get
            {
                return currentDragGroupIndex;
            }
            set
            {
                try
                {
                    // The clamp below runs after this check: with 3 groups and index 2,
                    // incrementing to 3 is clamped back to 2 and the info is redrawn again.
                    if (value == currentDragGroupIndex) return;
                    if (currentDragGroups == null)
                    {
                        currentDragGroupIndex = -1;
                    }
                    else if (value < 0)
                    {
                        currentDragGroupIndex = -1;
                    }
                    else if (value >= currentDragGroups.Count)
                    {
                        // An empty list clamps any non-negative index to Count - 1, that is -1, so
                        // no group is chosen.
                        currentDragGroupIndex = currentDragGroups.Count - 1;
                    }
                    else
                    {
                        currentDragGroupIndex = value;
                    }
                    RefreshDragInfo();
                }
                catch (Exception exception)
                {
                    Logger.ErrorException(exception);
                }
            }
        }

        private void HandleLabelXPathClick(object sender, MouseEventArgs e)
        {
            try
            {
                // Same rule as the number label: the XPath copy menu opens only on a right click
                // over non-empty text.
                if (e.Button == MouseButtons.Right && labelXPath.Visible && !string.IsNullOrEmpty(labelXPath.Text))
                {
                    ContextMenuXPath.Show(this, e.X, e.Y);
                }
            }
            catch (Exception exception)
            {
                Logger.ErrorException(exception);
            }
        }

        public BackLightColors BackLightColor
        {
            get
            {
                return backLightColor;
            }
            // Paints the status strip with a tiled background image and the matching control back
            // colour; text in the strip is black on orange and white on every other colour.
            set
            {
                backLightColor = value;
                layoutControlGroupColor.BackgroundImageVisible = true;
                layoutControlGroupColor.BackgroundImageLayout = ImageLayout.Tile;
                ForeColor = Color.Black;
                switch (value)
                {
                    case BackLightColors.Grey:
                        layoutControlGroupColor.BackgroundImage = OffBack;
                        BackColor = OffBackShade;
                        labelExtState.ForeColor = Color.White;
                        labelAht.ForeColor = Color.White;
                        break;
                    case BackLightColors.Green:
                        layoutControlGroupColor.BackgroundImage = GreenBack;
                        BackColor = GreenBackShade;
                        labelExtState.ForeColor = Color.White;
                        labelAht.ForeColor = Color.White;
                        break;
                    case BackLightColors.Orange:
                        layoutControlGroupColor.BackgroundImage = OrangeBack;
                        BackColor = OrangeBackShade;
                        labelExtState.ForeColor = Color.Black;
                        labelAht.ForeColor = Color.Black;
                        break;
                    case BackLightColors.Red:
                        layoutControlGroupColor.BackgroundImage = RedBack;
                        BackColor = RedBackShade;
                        labelExtState.ForeColor = Color.White;
                        labelAht.ForeColor = Color.White;
                        break;
                    case BackLightColors.LightRed:
                        layoutControlGroupColor.BackgroundImage = RedLightBack;
                        BackColor = RedLightBackShade;
                        labelExtState.ForeColor = Color.White;
                        labelAht.ForeColor = Color.White;
                        break;
                    case BackLightColors.DarkBlue:
                        layoutControlGroupColor.BackgroundImage = BlueDarkBack;
                        BackColor = BlueDarkBackShade;
                        labelExtState.ForeColor = Color.White;
                        labelAht.ForeColor = Color.White;
                        break;
                    // Unknown values look the same as Grey.
                    default:
                        layoutControlGroupColor.BackgroundImage = OffBack;
                        BackColor = OffBackShade;
                        labelExtState.ForeColor = Color.White;
                        labelAht.ForeColor = Color.White;
                        break;
                }
            }
        }

        /// <summary>
        /// Hides or shows the call and inquiry number and duration labels, so ShowInfo can reuse
        /// the panel for drag information.
        /// </summary>
        private bool CallDataVisible
        {
            set
            {
                labelCallNumber.Visible = value;
                labelCallDuration.Visible = value;
                labelInquiryNumber.Visible = value;
                labelInquiryDuration.Visible = value;
            }
        }

        /// <summary>
        /// Reuses the group and service number labels as two info rows while the call labels are
        /// hidden; it does not switch to the UI thread itself.
        /// </summary>
        internal void ShowInfo(string infoRow1, string infoRow2)
        {
            CallDataVisible = false;
            labelGroup.Text = infoRow1;
            labelGroup.Appearance.Options.UseImage = true;
            labelSrn.Text = infoRow2;
            labelSrn.Appearance.Options.UseImage = true;
        }

        internal void HideInfo()
        {
            try
            {
                Logger.DebugM();
                if (InvokeRequired)
                {
                    Logger.DebugM("InvokeRequired");
                    Invoke(new Action(HideInfo));
                    return;
                }
                // Redraws the call first so the group and service number labels get their call
                // values back before the call labels reappear.
                ShowCallInformations(call, group);
                CallDataVisible = true;
            }
            catch (Exception exception)
            {
                Logger.ErrorException(exception);
            }
        }

        protected override void OnDragDrop(DragEventArgs drgevent)
        {
            base.OnDragDrop(drgevent);
            try
            {
                // Only agent monitor items are handled; other dropped data is ignored.
                if (!drgevent.Data.GetDataPresent(typeof(AgentMonitorItem))) return;
                // Assigned to the field directly, bypassing the setter, so the group list and
                // index from the drag stay valid for CurrentDragTargetGroup below.
                currentAgentMonitorDragItem = drgevent.Data.GetData(typeof(AgentMonitorItem)) as AgentMonitorItem;
                if (currentAgentMonitorDragItem == null) return;
                Logger.Debug("OnAcdCallDisplay_DragDrop {0} (Control={1})", currentAgentMonitorDragItem.Name, this.GetType());
                // The target group is null when no group was chosen with Ctrl.
                var callSetupInformation = new CallSetupInformation(currentAgentMonitorDragItem, CurrentDragTargetGroup, "");

                stateController?.MakeCall(callSetupInformation, true);
                // Clearing through the setter leaves the group list in place; the next DragEnter
                // builds a new list when another item arrives.
                CurrentAgentMonitorDragItem = null;
                HideInfo();
            }
            catch (Exception exception)
            {
                Logger.ErrorException(exception);
            }
        }

        protected override void OnDragEnter(DragEventArgs drgevent)
        {
            base.OnDragEnter(drgevent);
            try
            {
                if (!drgevent.Data.GetDataPresent(typeof(AgentMonitorItem))) return;

                // The setter builds the item's group list when the item differs from the last one.
                CurrentAgentMonitorDragItem = drgevent.Data.GetData(typeof(AgentMonitorItem)) as AgentMonitorItem;
                if (currentAgentMonitorDragItem == null) return;

                currentDragDropMousePosition = new Point(drgevent.X, drgevent.Y);
                // A zero key state makes the next DragOver with Ctrl held take a fresh anchor
                // point.
                lastDragDropKeyState = 0;
                // Set on the field, skipping the setter's redraw; RefreshDragInfo just below draws
                // the info once.
                currentDragGroupIndex = -1;
                RefreshDragInfo();
                // Copy tells the drag source that a drop here is accepted.
                drgevent.Effect = DragDropEffects.Copy;
            }
            catch (Exception exception)
            {
                Logger.ErrorException(exception);
            }
        }

        protected override void OnDragLeave(EventArgs e)
        {
            base.OnDragLeave(e);
            try
            {
                // Restores the call display before clearing the dragged item.
                HideInfo();
                CurrentAgentMonitorDragItem = null;
            }
            catch (Exception exception)
            {
                Logger.ErrorException(exception);
            }
        }

        protected override void OnDragOver(DragEventArgs drgevent)
        {
            base.OnDragOver(drgevent);

            try
            {
                // Group selection works only while Ctrl is held; without Ctrl the key state is
                // just recorded.
                if ((drgevent.KeyState & KeyStateControlKey) == KeyStateControlKey)
                {
                    // On the first DragOver with Ctrl down the current point becomes the anchor
                    // and nothing steps yet.
                    if ((lastDragDropKeyState & KeyStateControlKey) != KeyStateControlKey)
                    {
                        currentDragDropMousePosition = new Point(drgevent.X, drgevent.Y);
                    }
                    else
                    {
                        int deltaX = drgevent.X - currentDragDropMousePosition.X;
                        int deltaY = drgevent.Y - currentDragDropMousePosition.Y;

                        // Horizontal movement is checked first: from an anchor at (100,100) a move
                        // to (125,104) gives deltaX 25 > 20, so the index steps up and the anchor
                        // moves to (125,104); right or down steps up, left or up steps down.
                        if (Math.Abs(deltaX) > ChangeStep)
                        {
                            if (deltaX > 0)
                            {
                                CurrentDragGroupIndex++;
                            }
                            else
                            {
                                CurrentDragGroupIndex--;
                            }
                            currentDragDropMousePosition = new Point(drgevent.X, drgevent.Y);
                        }
                        else if (Math.Abs(deltaY) > ChangeStep)
                        {
                            if (deltaY > 0)
                            {
                                CurrentDragGroupIndex++;
                            }
                            else
                            {
                                CurrentDragGroupIndex--;
                            }
                            currentDragDropMousePosition = new Point(drgevent.X, drgevent.Y);
                        }
                    }
                }

                // Stored on every event so a Ctrl press can be noticed in the next one.
                lastDragDropKeyState = drgevent.KeyState;
            }
            catch (Exception exception)
            {
                Logger.ErrorException(exception);
            }
        }

        private void HandleMouseMoveCall(object sender, MouseEventArgs args)
        {
            // Only a left-button drag over the number label with a call on display can start a
            // drag.
            if (args.Button != MouseButtons.Left) return;
            if (call == null) return;

            // A move that changes both coordinates from the stored point starts dragging the call
            // object; a move along one axis only updates the stored point.
            if (lastMouseDownPoint.X != args.X && lastMouseDownPoint.Y != args.Y)
            {
                DoDragDrop(call, DragDropEffects.All);
            }
            else
            {
                lastMouseDownPoint = new Point(args.X, args.Y);
            }
        }

        /// <summary>
        /// Measures the width left for the clock: the parent's display width minus the position of
        /// emptySpaceItem6 plus 40 pixels.
        /// </summary>
        private TimeSize CheckDisplaySize()
        {
            int buttonDispLast = 0;
            if (this.Parent != null)
            {
                // With emptySpaceItem6 at x 324 this is 364, so a parent 480 wide leaves 116
                // (Normal) and one 400 wide leaves 36 (Small).
                buttonDispLast = emptySpaceItem6.Location.X + 40;
                buttonDispLast = this.Parent.DisplayRectangle.Width - buttonDispLast;
            }

            TimeSize size;

            // More than 100 pixels gives Normal, more than 55 Medium, more than 25 Small, anything
            // else, including no parent, Non.
            if (buttonDispLast > 100)
            {
                size = TimeSize.Normal;
            }
            else if (buttonDispLast > 55)
            {
                size = TimeSize.Medium;
            }
            else if (buttonDispLast > 25)
            {
                size = TimeSize.Small;
            }
            else
            {
                size = TimeSize.Non;
            }
            return size;
        }
    }
}
