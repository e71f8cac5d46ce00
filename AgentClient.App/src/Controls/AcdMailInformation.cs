/*
 * Shows the mail or chat message an agent is working on, together with the agent's current state,
 * as a colored panel. InitMessageDispatcher hooks the control to an EmsController and a
 * StateController, whose events feed the handlers below; the internal Handle methods are called
 * directly by the owner. Each state change passes through IllustrateState, which picks the panel
 * color, the state label and whether the progress bar shows, and keeps a copy of the state.
 * ShowMessageInformations, the wrap-up handler and the state-timer tick read that stored copy.
 * While processing with ten seconds or less left, a separate timer flashes the panel red.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using AgentClient.Core.Acd;
using AgentClient.Core.Acd.Ums;
using AgentClient.Core.CustomEventArgs;
using AgentClient.Core.Enums;
using AgentClient.Core.Resources;
using AgentClient.Core.Session;
using AgentClient.Core.Ums;
using AgentClient.CrossCutting;
using AgentClient.CrossCutting.Logger;
using DevExpress.XtraEditors;

namespace AgentClient.App.Controls
{
    public partial class AcdMailInformation : AcdDisplayBase
    {
        /// <summary>
        /// Starts as a default instance, so code that reads it before the first IllustrateState
        /// call does not hit null.
        /// </summary>
        private AcdSimplifiedAgentState state = new AcdSimplifiedAgentState();

        /// <summary>
        /// Threshold in seconds: FlashIfNeeded compares it with RemainingTime, which is also turned
        /// into a TimeSpan as seconds.
        /// </summary>
        private const int RemainingTimeWarning = 10;

        /// <summary>
        /// May be null; RegisterEventHandler, DeregisterEventHandler and InitMessageDispatcher
        /// check it first, but ShowMessageInformations does not.
        /// </summary>
        private EmsController emsController;

        /// <summary>
        /// Message now on display; cleared by CleanUpMessage and compared by id in
        /// HandleInboundMessage to skip repeats.
        /// </summary>
        private UmsInboundMessage currentMessage;

        private Core.Acd.GroupData.AcdGroup currentGroup;

        private StateController stateController;
        
        /// <summary>
        /// Text for the extended state, reset to empty by each IllustrateState call; while empty,
        /// HandleStateTimerTick leaves labelUmsState alone.
        /// </summary>
        private string extStateText;

        /// <summary>
        /// A Windows Forms timer, so flashTicker runs on the UI thread and may change layout
        /// properties directly.
        /// </summary>
        private Timer flashTimer = new Timer();

        internal AcdMailInformation()
        {
            // The labels only exist after InitializeComponent, so CleanUpMessage must follow it.
            InitializeComponent();
            CleanUpMessage();
            // Starts the base timer whose ticks reach OnTimerTick and refresh the clock label.
            timer.Enabled = true;
        }

        internal void InitMessageDispatcher(EmsController emsController, StateController stateController)
        {
            this.stateController = stateController;
            this.emsController = emsController;
            // The fields are set first because RegisterEventHandler subscribes to whatever the
            // fields hold.
            RegisterEventHandler();
            if (emsController != null)
            {
                currentMessage = emsController.CurrentMessage;
                currentGroup = emsController.CurrentGroup;
            }
            // Passes null values through when there is no EmsController, which makes
            // ShowMessageInformations blank the labels.
            ShowMessageInformations(currentMessage, currentGroup);
            if (stateController != null)
            {
                // Draws the state only after the message labels are filled, so a new message
                // waiting in the controller turns the panel red at once.
                IllustrateState(stateController.GetSimplifiedAgentState(), currentMessage != null && currentMessage.IsNewMessage);
            }
        }

        private void RegisterEventHandler()
        {
            // Removing the handlers before adding them means calling this twice with the same
            // controllers does not subscribe twice.
            DeregisterEventHandler();
            Logger.DebugM();
            if (stateController != null)
            {
                stateController.ExtendedAgentStateChanged += HandleExtendedAgentStateChanged;
            }
            if (emsController != null)
            {
                emsController.ElapsedDurationTimeChanged += HandleWrapUpTimeChanged;
                emsController.TransactionReceived += HandleTransaction;
            }
        }

        private void DeregisterEventHandler()
        {
            Logger.DebugM();
            if (stateController != null)
            {
                stateController.ExtendedAgentStateChanged -= HandleExtendedAgentStateChanged;
            }
            if (emsController != null)
            {
                emsController.ElapsedDurationTimeChanged -= HandleWrapUpTimeChanged;
                emsController.TransactionReceived -= HandleTransaction;
            }
        }
        
        #region EventHandler

        internal void HandleExtendedAgentStateChanged(object sender, ExtendedStateEventArgs state)
        {
            // Only a real change resets the elapsed-time counter; repeated identical states keep
            // it running.
            if (!CompareStates(state.AcdSimplifiedAgentState, this.state))
            {
                stateTimer.Stop();
                // StateTimeSpan counts elapsed time as DateTime.MinValue plus one second per tick,
                // so after 75 ticks "HH:mm:ss" shows 00:01:15; after 24 hours the hour display
                // starts again at 00.
                StateTimeSpan = DateTime.MinValue;
                IllustrateState(state.AcdSimplifiedAgentState, currentMessage != null && currentMessage.IsNewMessage);
            }
        }

        public override void HandleStateTimerTick(object sender, EventArgs args)
        {
            // The tick can arrive off the UI thread, so it is re-sent through Invoke before any
            // label is touched.
            if (InvokeRequired)
            {
                Logger.DebugM("InvokeRequired");
                Invoke(new StandardAction<EventArgs>(HandleStateTimerTick), sender, args);
            }
            else
            {
                StateTimeSpan = StateTimeSpan.AddSeconds(1);
                // An empty extStateText comes from the Idle/Offline and NotReady branches of
                // IllustrateState and from extended states it does not list; their label then
                // stays as IllustrateState left it.
                if (!String.IsNullOrEmpty(extStateText))
                {
                    try
                    {
                        // While on a non-web-chat message with a UMS state set, the label shows
                        // the UMS phase; only ProcessingUms carries the running time, and UMS
                        // values not listed leave the text unchanged.
                        if (state.Value == Core.Supervisor.SimplifiedAgentStateValues.OnMessage && (currentMessage == null || currentMessage.UmsChannel != UmsInboundChannels.WebChat) && state.UmsStateValue != UmsStateValues.None)
                        {
                            switch (state.UmsStateValue)
                            {
                                case UmsStateValues.ProcessingUms:
                                    labelUmsState.Text = String.Format(Captions.BusyUms + " ( {0} )", StateTimeSpan.ToString("HH:mm:ss", new System.Globalization.CultureInfo(Captions.SpecificCulture)));
                                    break;
                                case UmsStateValues.ReservedForMessage:
                                    labelUmsState.Text = Captions.Reserviert;
                                    break;
                                case UmsStateValues.MessageSent:
                                    labelUmsState.Text = Captions.MessageSent;
                                    break;
                            }
                        }
                        else
                        {
                            // Otherwise the description is fetched again each second, so a change
                            // in its wording appears on the next tick.
                            extStateText = AcdAgentStateView.GetExtendedDescription(state);
                            labelUmsState.Text = String.Format(extStateText + " ( {0} )", StateTimeSpan.ToString("HH:mm:ss", new System.Globalization.CultureInfo(Captions.SpecificCulture)));
                        }
                    }
                    catch (Exception e)
                    {
                        Logger.ErrorException(e);
                    }
                }
            }
        }

        internal void HandleReleaseMessage(UmsInboundHandlerEventArgs args)
        {
            try
            {
                // Exceptions are logged rather than thrown, so an error while clearing does not
                // reach the caller.
                CleanUp();
            }
            catch (Exception e)
            {
                Logger.ErrorException(e);
            }
        }

        internal void HandleGroupConfigChanged(AcdGroupConfigEventArgs args)
        {
            try
            {
                // Redraws with the stored message and group; with either one null this clears the
                // labels instead.
                ShowMessageInformations(currentMessage, currentGroup);
            }
            catch (Exception e)
            {
                Logger.ErrorException(e);
            }
        }

        internal void HandleInboundMessage(UmsInboundHandlerEventArgs args)
        {
            try
            {
                // The same message arriving again is ignored, so its labels and flash state are
                // not redrawn.
                if (currentMessage != null && currentMessage.UmsMessageId == args.Message.UmsMessageId) return;
                currentMessage = args.Message;
                currentGroup = args.Group;
                // Labels are filled before IllustrateState runs, so ShowMessageInformations still
                // sees the previous stored state's UMS value.
                ShowMessageInformations(currentMessage, currentGroup);
                // A null stateController or a null args.Message throws here and is only logged.
                IllustrateState(stateController.GetSimplifiedAgentState(), currentMessage != null && currentMessage.IsNewMessage);
            }
            catch (Exception e)
            {
                Logger.ErrorException(e);
            }
        }

        private void HandleTransaction(object sender, EmsTransactionEventArgs e)
        {
            // Picks the icon for the source-address label by channel type; unlisted types get the
            // mail icon. For Mail-channel messages ShowMessageInformations later sets the mail
            // icon again.
            switch (e.EmsTransaction.ChannelSimpleType)
            {
                case EmsChannelSimpleType.chat:
                    labelSourceAddress.Appearance.Image = Properties.Resources.icon_chat;
                    break;

                case EmsChannelSimpleType.mail:
                    labelSourceAddress.Appearance.Image = Properties.Resources.icon_process;
                    break;

                case EmsChannelSimpleType.whatsapp:
                    labelSourceAddress.Appearance.Image = Properties.Resources.icon_whatsapp;
                    break;

                default:
                    labelSourceAddress.Appearance.Image = Properties.Resources.icon_email;
                    break;
            }
        }


        private void HandleWrapUpTimeChanged(object sender, WrapUpTimeEventArgs args)
        {
            try
            {
                // With no UMS state the duration labels are blanked and the progress bar is left
                // as it was.
                if (state.UmsStateValue == UmsStateValues.None)
                {
                    labelDuration.Text = string.Empty;
                    labelDisplayDuration.Text = string.Empty;
                    labelDisplayDuration.Appearance.Options.UseImage = false;
                }
                else
                {
                    // Seconds are shown as a TimeSpan, so RemainingTime 95 gives "00:01:35".
                    labelDuration.Text = string.Format("{0}: {1}", Captions.TimeLeft, new TimeSpan(0, 0, args.RemainingTime));
                    labelDisplayDuration.Text = string.Format("{0}", new TimeSpan(0, 0, args.ElapsedDurationTime));
                    labelDisplayDuration.Appearance.Options.UseImage = true;
                    percentBarExtStatus.Position = args.RemainingTimeInPercent;
                    // Called on every update, so flashing starts and stops as the remaining time
                    // crosses the threshold.
                    FlashIfNeeded(args.RemainingTime);
                }
            }
            catch (Exception e)
            {
                Logger.ErrorException(e);
            }
        }

        private void FlashIfNeeded(int remainingTime)
        {
            // Both conditions are needed: RemainingTime 10 while ProcessingUms flashes, 11 stops
            // it, and any other UMS state stops it whatever the time.
            if (remainingTime <= RemainingTimeWarning && state.UmsStateValue == UmsStateValues.ProcessingUms)
            {
                StartFlash();
            }
            else
            {
                StopFlash();
            }
        }

        #endregion

        private void CleanUp()
        {
            // Unlike CleanUpMessage, this also redraws the state, with isNewMessage false, so the
            // panel color no longer reflects a message.
            CleanUpMessage();
            if (stateController != null)
            {
                IllustrateState(stateController.GetSimplifiedAgentState());
            }
        }

        private void CleanUpMessage()
        {
            // Only the message is cleared; currentGroup and the stored state are kept.
            currentMessage = null;
            labelSourceAddress.Text = string.Empty;
            labelSourceAddress.Appearance.Options.UseImage = false;
            labelDuration.Text = string.Empty;
            labelDisplayDuration.Text = string.Empty;
            labelDisplayDuration.Appearance.Options.UseImage = false;
            labelGroup.Text = string.Empty;
            labelGroup.Appearance.Options.UseImage = false;
            labelSubject.Text = string.Empty;
            labelSubject.Appearance.Options.UseImage = false;
            labelEntrance.Text = string.Empty;
            labelEntrance.Appearance.Options.UseImage = false;
        }

        private void ShowMessageInformations(UmsInboundMessage message, Core.Acd.GroupData.Group group)
        {
            // Either value missing clears everything, so a message without a group is never half
            // shown.
            if (message == null || group == null)
            {
                CleanUp();
            }
            else
            {
                // A message not yet opened shows only a placeholder subject; sender, group and
                // entrance stay hidden.
                if (message.IsNewMessage)
                {
                    labelSourceAddress.Text = string.Empty;
                    labelSourceAddress.Appearance.Options.UseImage = false;
                    labelGroup.Text = string.Empty;
                    labelGroup.Appearance.Options.UseImage = false;
                    labelEntrance.Text = string.Empty;
                    labelEntrance.Appearance.Options.UseImage = false;
                    labelSubject.Text = Captions.Neue_Nachricht;
                    labelSubject.Appearance.Options.UseImage = true;
                    // Reads the stored state from the last IllustrateState call, not the state
                    // that will follow this message.
                    if (state.UmsStateValue == UmsStateValues.None)
                    {
                        labelDuration.Text = string.Empty;
                        labelDisplayDuration.Text = string.Empty;
                        labelDisplayDuration.Appearance.Options.UseImage = false;
                    }
                    else
                    {
                        // UmsDurationTime may be null; the duration labels then keep their
                        // previous text.
                        if (emsController.UmsDurationTime != null)
                        {
                            labelDuration.Text = string.Format("{0}: {1}", Captions.TimeLeft, new TimeSpan(0, 0, emsController.UmsDurationTime.RemainingTime));
                            labelDisplayDuration.Text = string.Format("{0}", new TimeSpan(0, 0, emsController.UmsDurationTime.ElapsedDurationTime));
                            labelDisplayDuration.Appearance.Options.UseImage = true;
                            percentBarExtStatus.Position = emsController.UmsDurationTime.RemainingTimeInPercent;
                            FlashIfNeeded(emsController.UmsDurationTime.RemainingTime);
                        }
                    }
                }
                else
                {
                    // A destination address "x" becomes "(x)", appended to the entrance label; an
                    // empty one adds nothing.
                    string entranceText = string.IsNullOrEmpty(message.DestinationAddress) ? string.Empty : "(" + message.DestinationAddress + ")";
                    labelSourceAddress.Text = message.SourceAddress;
                    labelSourceAddress.Appearance.Options.UseImage = true;
                    if (message.UmsChannel == UmsInboundChannels.Mail)
                    {
                        labelSourceAddress.Appearance.Image = global::AgentClient.App.Properties.Resources.icon_email;
                    }
                    // This text is replaced below, so the group label ends up as the group text
                    // alone or with the waiting time, without the entrance part.
                    labelGroup.Text = string.Format("{0} {1}", emsController.GetGroupText(message.GroupId, group.Name), entranceText);
                    string groupText = emsController.GetGroupText(message.GroupId, group.Name);
                    labelEntrance.Text = string.Format("{0} {1}", message.EntranceName, entranceText);
                    labelEntrance.Appearance.Options.UseImage = true;
                    if (group != null)
                    {
                        // The EmsController decides whether the waiting time is appended after a
                        // slash.
                        if (emsController.GetWaitingTimeVisible())
                        {
                            labelGroup.Text = groupText + " / " + string.Format("{0}: {1}", Captions.Wartezeit, message.GetFormatWaitingTime());
                        }
                        else
                        {
                            labelGroup.Text = groupText;
                        }
                    }
                    labelGroup.Appearance.Options.UseImage = true;
                    labelSubject.Text = message.Subject;
                    labelSubject.Appearance.Options.UseImage = true;
                    // Same duration update as the wrap-up handler, so a redraw shows current times
                    // without waiting for the next event.
                    if (emsController.UmsDurationTime != null)
                    {
                        labelDuration.Text = string.Format("{0}: {1}", Captions.TimeLeft, new TimeSpan(0, 0, emsController.UmsDurationTime.RemainingTime));
                        labelDisplayDuration.Text = string.Format("{0}", new TimeSpan(0, 0, emsController.UmsDurationTime.ElapsedDurationTime));
                        labelDisplayDuration.Appearance.Options.UseImage = true;
                        percentBarExtStatus.Position = emsController.UmsDurationTime.RemainingTimeInPercent;
                        FlashIfNeeded(emsController.UmsDurationTime.RemainingTime);
                    }
                }
            }
        }

        
        private void IllustrateState(AcdSimplifiedAgentState state, bool isNewMessage = false)
        {
            // The stored copy is what the other methods read as the current state; a null state is
            // stored too, and the method returns before drawing.
            this.state = state?.Clone();
            if (state == null) return;
            // Reset so only the ACD and HelperState branches give the state timer text to refresh.
            extStateText = String.Empty;
            switch (state.ExtendedStateValue)
            {
                // ACD state: dark blue with the running time, unless a UMS phase is active on a
                // non-chat message, in which case control falls through and the code below
                // recolors the panel.
                case ExtendedStateValues.ACD:
                    stateTimer.Start();
                    BackLightColor = BackLightColors.DarkBlue;
                    layoutItemPercentBarExtStatus.ContentVisible = false;
                    StopFlash();
                    extStateText = AcdAgentStateView.GetExtendedDescription(state);
                    labelUmsState.Text = String.Format(extStateText + " ( {0} )", StateTimeSpan.ToString("HH:mm:ss", new System.Globalization.CultureInfo(Captions.SpecificCulture)));
                    // Chat and web-chat messages keep the dark blue ACD look whatever their UMS
                    // state.
                    if (currentMessage?.UmsChannel == UmsInboundChannels.Chat || currentMessage?.UmsChannel == UmsInboundChannels.WebChat)
                    {
                        return;
                    }
                    if (state.UmsStateValue != UmsStateValues.MessageSent && state.UmsStateValue != UmsStateValues.ProcessingUms && state.UmsStateValue != UmsStateValues.ReservedForMessage)
                    {
                        return;
                    }
                    break;

                // Helper state keeps the current color and only sets the text, then falls through
                // to the message-based coloring below.
                case ExtendedStateValues.HelperState:
                    stateTimer.Start();
                    extStateText = AcdAgentStateView.GetExtendedDescription(state);
                    break;

                // Both grey states return without starting stateTimer, and extStateText stays
                // empty, so the label has no running time.
                case ExtendedStateValues.IdleOffline:
                case ExtendedStateValues.NotReady:
                    BackLightColor = BackLightColors.Grey;
                    layoutItemPercentBarExtStatus.ContentVisible = false;
                    StopFlash();
                    labelUmsState.Text = AcdAgentStateView.GetExtendedDescription(state);
                    return;
            }
            // A new, unopened message wins over the UMS state: red, with the bar shown only if a
            // UMS state exists.
            if (isNewMessage)
            {
                BackLightColor = BackLightColors.Red;
                layoutItemPercentBarExtStatus.ContentVisible = state.UmsStateValue != UmsStateValues.None;
                labelUmsState.Text = Captions.Processing;
            }
            else
            {
                switch (state.UmsStateValue)
                {
                    case UmsStateValues.MessageSent:
                        BackLightColor = BackLightColors.Orange;
                        layoutItemPercentBarExtStatus.ContentVisible = false;
                        StopFlash();
                        labelUmsState.Text = Captions.MessageSent;
                        break;
                    // No StopFlash here, so a flash already started by FlashIfNeeded carries on.
                    case UmsStateValues.ProcessingUms:
                        BackLightColor = BackLightColors.Red;
                        layoutItemPercentBarExtStatus.ContentVisible = true;
                        labelUmsState.Text = Captions.Processing;
                        labelDuration.Visible = true;
                        break;
                    case UmsStateValues.ReservedForMessage:      
                        BackLightColor = BackLightColors.Orange;
                        layoutItemPercentBarExtStatus.ContentVisible = false;
                        StopFlash();
                        labelUmsState.Text = Captions.Reserviert;
                        break;
                    // No UMS phase: green with the running state time; when extStateText is empty
                    // the label shows only the bracketed time.
                    default:
                        BackLightColor = BackLightColors.Green;
                        stateTimer.Start();
                        layoutItemPercentBarExtStatus.ContentVisible = false;
                        StopFlash();
                        labelUmsState.Text = String.Format(extStateText + " ( {0} )", StateTimeSpan.ToString("HH:mm:ss", new System.Globalization.CultureInfo(Captions.SpecificCulture)));
                        break;
                }
            }
        }

        /// <summary>
        /// Setting this restyles the color group and the two bottom labels; the images and shade
        /// colors come from the base class.
        /// </summary>
        public BackLightColors BackLightColor
        {
            get => backLightColor;
            set
            {
                backLightColor = value;
                layoutControlGroupColor.BackgroundImageVisible = true;
                layoutControlGroupColor.BackgroundImageLayout = ImageLayout.Tile;
                // Reset each time so each color starts from black text on the control itself.
                ForeColor = Color.Black;
                switch (value)
                {
                    case BackLightColors.Grey:
                        layoutControlGroupColor.BackgroundImage = OffBack;
                        BackColor = OffBackShade;
                        labelUmsState.ForeColor = Color.White;
                        labelDuration.ForeColor = Color.White;
                        break;

                    case BackLightColors.Green:
                        layoutControlGroupColor.BackgroundImage = GreenBack;
                        BackColor = GreenBackShade;
                        labelUmsState.ForeColor = Color.White;
                        labelDuration.ForeColor = Color.White;
                        break;

                    // Orange is the only color that uses black text on the state and duration
                    // labels; all others use white.
                    case BackLightColors.Orange:
                        layoutControlGroupColor.BackgroundImage = OrangeBack;
                        BackColor = OrangeBackShade;
                        labelUmsState.ForeColor = Color.Black;
                        labelDuration.ForeColor = Color.Black;
                        break;

                    case BackLightColors.Red:
                        layoutControlGroupColor.BackgroundImage = RedBack;
                        BackColor = RedBackShade;
                        labelUmsState.ForeColor = Color.White;
                        labelDuration.ForeColor = Color.White;
                        break;

                    case BackLightColors.LightRed:
                        layoutControlGroupColor.BackgroundImage = RedLightBack;
                        BackColor = RedLightBackShade;
                        labelUmsState.ForeColor = Color.White;
                        labelDuration.ForeColor = Color.White;
                        break;

                    case BackLightColors.DarkBlue:
                        layoutControlGroupColor.BackgroundImage = BlueDarkBack;
                        BackColor = BlueDarkBackShade;
                        labelUmsState.ForeColor = Color.White;
                        labelDuration.ForeColor = Color.White;
                        break;

                    // Values not listed fall back to the grey look.
                    default:
                        layoutControlGroupColor.BackgroundImage = OffBack;
                        BackColor = OffBackShade;
                        labelUmsState.ForeColor = Color.White;
                        labelDuration.ForeColor = Color.White;
                        break;
                }
            }
        }
        
        private void StartFlash()
        {
            // Returns early when already running, so calling it on each wrap-up update does not
            // restart the cycle.
            if (flashTimer.Enabled) return;
            // The panel alternates every 350 ms, so one full dark-and-light cycle takes 700 ms.
            flashTimer.Interval = 350;

            percentBarExtStatus.BackgroundImage = null;
            // Removing before adding keeps exactly one handler even after several start and stop
            // cycles.
            flashTimer.Tick -= flashTicker;
            flashTimer.Tick += flashTicker;
            flashTimer.Start();
        }

        private void flashTicker(object sender, EventArgs e)
        {
            // Toggles between the two red images; any other image showing at the first tick is
            // replaced by RedBack.
            if (layoutControlGroupColor.BackgroundImage == RedBack)
            {
                layoutControlGroupColor.BackgroundImage = RedDarkBack;
            }
            else
            {
                layoutControlGroupColor.BackgroundImage = RedBack;
            }
        }

        private void StopFlash()
        {
            // Puts back the normal red if the flash stopped in its dark phase, so the panel never
            // stays dark.
            if (layoutControlGroupColor.BackgroundImage == RedDarkBack)
            {
                layoutControlGroupColor.BackgroundImage = RedBack;
            }
            if (flashTimer.Enabled)
            {
                flashTimer.Stop();
                // Only reset when a flash was actually running.
                percentBarExtStatus.BackColor = Color.Transparent;
            }
        }

        protected override void OnTimerTick(object sender, EventArgs e)
        {
            // Converts the machine's local time to the user's time before showing it; "H" has no
            // leading zero, and the day name follows the current culture.
            DateTime currentTime = AcdSession.GetUserTimeFromLocalTime(DateTime.Now);
            labelTime.Text = currentTime.ToString("H:mm:ss ddd, dd.MM.yyyy");
        }
    }
}
