using AgentClient.Core.Enums;

namespace AgentClient.App.Controls
{
    using Resources = AgentClient.App.Properties.Resources;

    #region Using Directives
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Windows.Forms;
    using AgentClient.Core.Acd;
    using AgentClient.Core.Acd.CallControl;
    using AgentClient.Core.Acd.Ums;
    using AgentClient.Core.Annotations;
    using AgentClient.Core.CustomEventArgs;
    using AgentClient.Core.Enums;
    using AgentClient.CrossCutting;
    using AgentClient.App.Properties;
    using DevExpress.Utils;
    using DevExpress.XtraEditors;
    using Form = DevExpress.XtraEditors.XtraForm;

    #endregion

    /// <summary>
    /// Object, welches einen Anzeigebereich darstellt, in de gegebenenfalls der Anrufstatus (Alarmierung, Aktiv, 
    /// Gehalten), die Gesprächsdauer, der BIX/Statuswechsel, die Richtung des Anrufes (Eingehend/Ausgehend), Externen
    /// und gegenbenenfalls auch die Anrufernummer (Name) aufuehrt.
    /// </summary>
    public class AcdDisplayBase : UserControl
    {
        #region Constructon

        protected AcdDisplayBase()
        {
            // The display timer ticks every 500 ms, for example twice per second of call duration,
            // and the state timer once per second. Both are created here but not started; derived
            // classes decide when to run them.
            this.timer = new System.Windows.Forms.Timer();
            this.timer.Interval = 500;
            this.timer.Tick += this.OnTimerTick;
            this.stateTimer = new System.Windows.Forms.Timer { Interval = 1000 };
            this.stateTimer.Tick += this.HandleStateTimerTick;
        }
        /// <summary>
        /// Empty in the base; derived displays override it to refresh the status time on each state
        /// timer tick.
        /// </summary>
        public virtual void HandleStateTimerTick(object sender, System.EventArgs e)
        {
        }
        #endregion

        /// <summary>
        /// I'ts just a reference/copy of the call dispatcher.
        /// </summary>
        [NotNull]
        internal IAcdCallDispatcher callDispatcher;

        /// <summary>
        /// Delegat
        /// </summary>
        protected GetDateTimeDelegate getDateTime;

        /// <summary>
        /// Internal generate and set the timer.
        /// </summary>
        protected readonly System.Windows.Forms.Timer timer;

        /// <summary>
        /// Backlight colors of this AcdDisplayBase object.
        /// </summary>
        public enum BackLightColors
        {
            /// <summary>Backlight grey.</summary>
            Grey,

            /// <summary>Backlight green.</summary>
            Green,

            /// <summary>Backlight orange.</summary>
            Orange,

            /// <summary>Backlight red.</summary>
            Red,

            /// <summary>Backlight red light.</summary>
            LightRed,

            /// <summary>Backlight blue dark.</summary>
            DarkBlue
        }

        #region Fields and Properties Color (Farbwerte)

        /// <summary>
        /// Each backlight pairs a solid image for the strong tone with a lighter shade colour of
        /// the same hue.
        /// </summary>
        protected readonly Image OffBack = ImageFromColor(Color.FromArgb(124, 140, 141));
        protected readonly Color OffBackShade = Color.FromArgb(222, 226, 226);

        protected readonly Image OrangeBack = ImageFromColor(Color.FromArgb(255, 204, 51));
        protected readonly Color OrangeBackShade = Color.FromArgb(255, 242, 204);

        protected readonly Image RedBack = ImageFromColor(Color.FromArgb(207, 0, 14));
        protected readonly Color RedBackShade = Color.FromArgb(243, 191, 194);

        protected readonly Image RedLightBack = ImageFromColor(Color.FromArgb(228, 117, 19));
        protected readonly Color RedLightBackShade = Color.FromArgb(248, 220, 196);

        protected readonly Image GreenBack = ImageFromColor(Color.FromArgb(0, 151, 58));
        protected readonly Color GreenBackShade = Color.FromArgb(191, 229, 205);

        protected readonly Image BlueDarkBack = ImageFromColor(Color.FromArgb(41, 128, 185));
        protected readonly Color BlueDarkBackShade = Color.FromArgb(201, 223, 237);

        /// <summary>
        /// Unlike the other backlights this image has no matching shade colour.
        /// </summary>
        protected readonly Image RedDarkBack = ImageFromColor(Color.FromArgb(255, 200, 0));

        protected AcdDisplayBase.BackLightColors backLightColor;

        private System.DateTime stateTimeSpan;
        protected System.Windows.Forms.Timer stateTimer;

        public DateTime StateTimeSpan
        {
            get => stateTimeSpan;
            set => this.stateTimeSpan = value;
        }

        #endregion

        [NotNull, ItemNotNull]
        private static readonly Image envelopeClosedImage = Resources.eMail_24x24;

        [NotNull, ItemNotNull]
        private static readonly Image envelopeOpenedImage = Resources.envelopeopened30x30;

        [NotNull, ItemNotNull]
        private static readonly Image dataSetOpenedImage = Resources.vorgang_start;

        internal bool CompareStates(AcdSimplifiedAgentState state, AcdSimplifiedAgentState lastState)
        {
            // Two null states count as equal. A null last state with a non-null state gives false
            // through the null-conditional, and a non-null last state defers to CompareTo, which
            // receives the current state even when it is null. A pause with a new break reason is
            // a new state.
            if (lastState == null && state == null) return true;
            else if (lastState?.CompareTo(state) == 0 && Equals(lastState.BreakReason, state.BreakReason)) return true;
            else return false;
        }

        private bool numberToName;

        internal bool NumberToName
        {
            get => this.numberToName;
            set => this.numberToName = value;
        }

        /// <summary>
        /// Font sizes for time.
        /// </summary>
        public enum TimeSize
        {
            /// <summary>Font size non.</summary>
            Non = 0,

            /// <summary>Font size small.</summary>
            Small = 1,

            /// <summary>Font size medium.</summary>
            Medium = 2,

            /// <summary>Font size normal.</summary>
            Normal = 3
        }

        #region base methods

        /// <summary>
        /// Handler and generate the timer, when he is active.
        /// </summary>
        protected virtual void OnTimerTick(object sender, EventArgs e)
        {
        }

        private static Image ImageFromColor(Color color)
        {
            // Builds a 10 x 10 single-colour bitmap used as a backlight tile. It is created once
            // per instance, for each backlight colour field.
            Bitmap color_graphic = new Bitmap(10, 10);
            Graphics graphics = Graphics.FromImage(color_graphic);

            // The graphics object and the brush are not disposed here.
            graphics.FillRectangle(new SolidBrush(color), new Rectangle(0, 0, 10, 10));
            return color_graphic;
        }

        protected void InitializeCallDispatcher(IAcdCallDispatcher dispatcher)
        {
            // Drops the handlers from any previous dispatcher first, so re-initialising never
            // leaves this control subscribed twice or still bound to an old dispatcher that would
            // keep it alive.
            DeregisterEventHandler();

            this.callDispatcher = dispatcher;

            // A null dispatcher is allowed: the old handlers are already removed and the control
            // simply stops following call events.
            if (this.callDispatcher == null) return;

            // Inbound and outbound calls share one handler, so derived classes tell the direction
            // apart from the event arguments.
            this.callDispatcher.InboundCall += HandleCall;

            this.callDispatcher.OutboundCall += HandleCall;

            this.callDispatcher.CallReleased += HandleCallReleased;

            this.callDispatcher.InquiryCall += HandleInquiryCall;

            this.callDispatcher.InquiryReleased += HandleInquiryReleased;

            this.callDispatcher.ContactDataResponse += HandleContactDataResponse;
        }

        private void DeregisterEventHandler()
        {
            if (this.callDispatcher == null) return;

            this.callDispatcher.InboundCall -= HandleCall;
            this.callDispatcher.OutboundCall -= HandleCall;
            this.callDispatcher.CallReleased -= HandleCallReleased;
            this.callDispatcher.InquiryCall -= HandleInquiryCall;
            this.callDispatcher.InquiryReleased -= HandleInquiryReleased;
            this.callDispatcher.ContactDataResponse -= HandleContactDataResponse;
        }


        /// <summary>
        /// The call event handlers are empty here; derived displays override only the ones they
        /// need, and the base wiring in InitializeCallDispatcher calls them.
        /// </summary>
        protected virtual void HandleInquiryReleased(object sender, CallHandlerEventArgs e)
        {
        }

        protected virtual void HandleInquiryCall(object sender, CallHandlerEventArgs e)
        {
        }


        protected virtual void HandleCallReleased(object sender, CallHandlerEventArgs e)
        {
        }

        protected virtual void HandleContactDataResponse(object sender, CallHandlerEventArgs e)
        {
        }

        protected virtual void HandleCall(object sender, CallHandlerEventArgs e)
        {
        }

        /// <summary>
        /// Get symbol for a message based on his state value and his channel.
        /// </summary>
        /// <param name="stateValue">Unread or read.</param>
        /// <param name="message">Message from type UmsInboundMessage.</param>
        /// <returns>The desired image.</returns>
        protected Image GetSymbol(UmsStateValues stateValue, UmsInboundMessage message)
        {
            // A null message always yields no image, whatever the state value.
            if (message == null) return null;

            switch (stateValue)
            {
                // Both unread variants share one symbol. Web form messages always show the data
                // set image, read or not; every other channel shows a closed envelope.
                case UmsStateValues.Unread:
                case UmsStateValues.UnreadAndReceived:
                    return message.UmsChannel == UmsInboundChannels.WebForm ? dataSetOpenedImage : envelopeClosedImage;
                case UmsStateValues.Read:
                    return message.UmsChannel == UmsInboundChannels.WebForm ? dataSetOpenedImage : envelopeOpenedImage;
                // Any state other than unread, unread-and-received or read gets no image, so
                // callers must handle null.
                default:
                    return null;
            }
        }

        #endregion

        #region IDisposable

        /// <summary>
        /// Releases unmanaged and, optionally, managed resources.
        /// </summary>
        /// <param name="disposing"><c>true</c> to release both managed and unmanaged resources; 
        /// <c>false</c> to release only unmanaged resources.</param>
        protected override void Dispose(bool disposing)
        {
            // Stops the state timer from calling the overridable tick handler while the control is
            // being torn down; the display timer keeps its handler but is stopped and disposed
            // below.
            this.stateTimer.Tick -= HandleStateTimerTick;
            // Unsubscribes from the dispatcher so it holds no reference to this control and raises
            // no events into a disposed control.
            DeregisterEventHandler();
            this.timer.Stop();
            this.stateTimer.Stop();
            this.timer.Dispose();
            this.stateTimer.Dispose();
            base.Dispose(disposing);
        }

        #endregion
    }
}
