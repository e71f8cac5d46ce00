/*
 * Renders the supervisor's connection states as coloured signal lights and caption texts in a
 * four-row tool-strip panel. The constructor draws the initial NotConnected state for the agent,
 * audio and video rows and fills in the row captions. UpdateSupervisorConnectionToolStripItem
 * takes one event argument that holds all four states. It compares each state to the value last
 * drawn and calls the matching Display method only for those that changed. Each Display method
 * maps its state to a light colour, sometimes blinking, and to a caption, then records that state
 * as the one now shown. DeactivateAgentTalk hides the agent conversation row.
 */
using System.Reflection;
using System.Windows.Forms;

using AgentClient.Core.CustomEventArgs;
using AgentClient.Core.Enums;
using AgentClient.Core.Resources;
using AgentClient.CrossCutting.Logger;

namespace AgentClient.App.Controls
{
    internal partial class SupervisorToolstripStatusDisplay : UserControl
    {
        /// <summary>
        /// Last state drawn for each row; the update method redraws a row only when the incoming
        /// state differs from the value held here.
        /// </summary>
        private DisplayedAgentSupervisorConnection displayedAgentSupervisorConnection;
        private DisplayedSupervisorAudioConnection displayedSupervisorAudioConnection;
        private DisplayedSupervisorVideoConnection displayedSupervisorVideoConnection;
        /// <summary>
        /// The constructor never sets the C2C value, so it starts at the enum's default value. The
        /// light keeps its designer colour until an update carries a different state.
        /// </summary>
        private DisplayedSupervisorC2CConnection displayedSupervisorC2CConnection;

        internal SupervisorToolstripStatusDisplay()
        {
            // InitializeComponent must run first, because the Display calls below write to the
            // labels and lights it creates.
            InitializeComponent();
            DisplayAgentSupervisorConnection(DisplayedAgentSupervisorConnection.NotConnected);
            DisplaySupervisorAudioConnection(DisplayedSupervisorAudioConnection.NotConnected);
            DisplaySupervisorVideoConnection(DisplayedSupervisorVideoConnection.NotConnected);

            // Captions come from the resource class with a colon appended, and they replace
            // whatever text the designer's resources gave these labels.
            label1.Text = Captions.Audiomonitoring + @":";
            label2.Text = Captions.Screenmonitoring + @":";
            label3.Text = Captions.Usergespräch + @":";
        }

        /// <summary>
        /// Example: if only the audio state moves from Connecting to Connected, the other three
        /// comparisons are equal and only DisplaySupervisorAudioConnection runs. Unchanged lights
        /// keep their colour and blinking state. Passing null args throws NullReferenceException at
        /// the first comparison.
        /// </summary>
        internal void UpdateSupervisorConnectionToolStripItem(SupervisorAgentConnectionChangedEventArgs args)
        {
            if (displayedAgentSupervisorConnection != args.DisplayedAgentSupervisorConnection)
                DisplayAgentSupervisorConnection(args.DisplayedAgentSupervisorConnection);

            if (displayedSupervisorAudioConnection != args.DisplayedSupervisorAudioConnection)
                DisplaySupervisorAudioConnection(args.DisplayedSupervisorAudioConnection);

            if (displayedSupervisorVideoConnection != args.DisplayedSupervisorVideoConnection)
                DisplaySupervisorVideoConnection(args.DisplayedSupervisorVideoConnection);

            if (displayedSupervisorC2CConnection != args.DisplayedSupervisorC2CConnection)
                DisplaySupervisorC2CConnection(args.DisplayedSupervisorC2CConnection);
        }

        private void DisplaySupervisorC2CConnection(DisplayedSupervisorC2CConnection connection)
        {
            // Logs the declaring class name and the method name, both found by reflection.
            Logger.Debug("{0}.{1}", MethodBase.GetCurrentMethod().DeclaringType.Name,
                MethodBase.GetCurrentMethod().Name);
            // Ringing and Connecting both show yellow and differ only in blinking. The C2C row has
            // no caption text, so only the light changes.
            switch (connection)
            {
                case DisplayedSupervisorC2CConnection.NotConnected:
                    signalLightInfoC2CConnection.LightColor = SignalLightColor.Blue;
                    signalLightInfoC2CConnection.Blinking = false;
                    break;
                case DisplayedSupervisorC2CConnection.Ringing:
                    signalLightInfoC2CConnection.LightColor = SignalLightColor.Yellow;
                    signalLightInfoC2CConnection.Blinking = true;
                    break;
                case DisplayedSupervisorC2CConnection.Rejected:
                    signalLightInfoC2CConnection.LightColor = SignalLightColor.Red;
                    signalLightInfoC2CConnection.Blinking = false;
                    break;
                case DisplayedSupervisorC2CConnection.Connecting:
                    signalLightInfoC2CConnection.LightColor = SignalLightColor.Yellow;
                    signalLightInfoC2CConnection.Blinking = false;
                    break;
                case DisplayedSupervisorC2CConnection.Connected:
                    signalLightInfoC2CConnection.LightColor = SignalLightColor.Green;
                    signalLightInfoC2CConnection.Blinking = false;
                    break;
            }

            // The state is cached even when no case matched; the light then stays as it was.
            displayedSupervisorC2CConnection = connection;
        }

        /// <summary>
        /// The video row never touches Blinking, so the light keeps whatever blinking state it
        /// already has, which is false from the designer.
        /// </summary>
        private void DisplaySupervisorVideoConnection(
            DisplayedSupervisorVideoConnection displayedSupervisorVideoConnection)
        {
            Logger.Debug("{0}.{1}", MethodBase.GetCurrentMethod().DeclaringType.Name,
                MethodBase.GetCurrentMethod().Name);
            switch (displayedSupervisorVideoConnection)
            {
                // NotConnected and NotAvailable share the blue light and differ only in caption
                // text.
                case DisplayedSupervisorVideoConnection.NotConnected:
                    LabelInfoVideoConnection.Text = Captions.Nicht_verbunden;
                    signalLightInfoVideoConnection.LightColor = SignalLightColor.Blue;
                    break;
                case DisplayedSupervisorVideoConnection.Rejected:
                    LabelInfoVideoConnection.Text = Captions.Abgelehnt;
                    signalLightInfoVideoConnection.LightColor = SignalLightColor.Red;
                    break;
                case DisplayedSupervisorVideoConnection.NotAvailable:
                    LabelInfoVideoConnection.Text = Captions.Inaktiv;
                    signalLightInfoVideoConnection.LightColor = SignalLightColor.Blue;
                    break;
                case DisplayedSupervisorVideoConnection.Connecting:
                    LabelInfoVideoConnection.Text = Captions.Verbinden;
                    signalLightInfoVideoConnection.LightColor = SignalLightColor.Yellow;
                    break;
                case DisplayedSupervisorVideoConnection.Connected:
                    LabelInfoVideoConnection.Text = Captions.Verbunden;
                    signalLightInfoVideoConnection.LightColor = SignalLightColor.Green;
                    break;
            }

            // The parameter has the same name as the field, so this. is needed to write the field
            // rather than the parameter.
            this.displayedSupervisorVideoConnection = displayedSupervisorVideoConnection;
        }

        /// <summary>
        /// Audio states map to lights as follows: blue for NotConnected and NotAvailable, red for
        /// Rejected, green for Connected, and steady yellow for Connecting and Disconnected.
        /// ListeningNotPossible, ListeningPossible and AnotherSupervisorIsConnected show blinking
        /// yellow.
        /// </summary>
        private void DisplaySupervisorAudioConnection(DisplayedSupervisorAudioConnection connection)
        {
            Logger.Debug("{0}.{1}", MethodBase.GetCurrentMethod().DeclaringType.Name,
                MethodBase.GetCurrentMethod().Name);
            switch (connection)
            {
                case DisplayedSupervisorAudioConnection.NotConnected:
                    LabelInfoAudioConnection.Text = Captions.Nicht_verbunden;
                    signalLightInfoAudioConnection.LightColor = SignalLightColor.Blue;
                    signalLightInfoAudioConnection.Blinking = false;
                    break;
                // ListeningNotPossible and AnotherSupervisorIsConnected show the same caption and
                // light; only the latter also sets a tooltip.
                case DisplayedSupervisorAudioConnection.ListeningNotPossible:
                    LabelInfoAudioConnection.Text = Captions.Zuhören_nicht_möglich;
                    signalLightInfoAudioConnection.LightColor = SignalLightColor.Yellow;
                    signalLightInfoAudioConnection.Blinking = true;
                    break;
                case DisplayedSupervisorAudioConnection.ListeningPossible:
                    LabelInfoAudioConnection.Text = Captions.Der_User_hat_keinen_Anruf;
                    signalLightInfoAudioConnection.LightColor = SignalLightColor.Yellow;
                    signalLightInfoAudioConnection.Blinking = true;
                    break;
                case DisplayedSupervisorAudioConnection.Rejected:
                    LabelInfoAudioConnection.Text = Captions.Abgelehnt;
                    signalLightInfoAudioConnection.LightColor = SignalLightColor.Red;
                    signalLightInfoAudioConnection.Blinking = false;
                    break;
                case DisplayedSupervisorAudioConnection.NotAvailable:
                    LabelInfoAudioConnection.Text = Captions.Inaktiv;
                    signalLightInfoAudioConnection.LightColor = SignalLightColor.Blue;
                    signalLightInfoAudioConnection.Blinking = false;
                    break;
                case DisplayedSupervisorAudioConnection.Connecting:
                    LabelInfoAudioConnection.Text = Captions.Verbinden;
                    signalLightInfoAudioConnection.LightColor = SignalLightColor.Yellow;
                    signalLightInfoAudioConnection.Blinking = false;
                    break;
                case DisplayedSupervisorAudioConnection.Disconnected:
                    LabelInfoAudioConnection.Text = Captions.Beendet;
                    signalLightInfoAudioConnection.LightColor = SignalLightColor.Yellow;
                    signalLightInfoAudioConnection.Blinking = false;
                    break;
                case DisplayedSupervisorAudioConnection.Connected:
                    LabelInfoAudioConnection.Text = Captions.Verbunden;
                    signalLightInfoAudioConnection.LightColor = SignalLightColor.Green;
                    signalLightInfoAudioConnection.Blinking = false;
                    break;
                case DisplayedSupervisorAudioConnection.AnotherSupervisorIsConnected:
                    LabelInfoAudioConnection.Text = Captions.Zuhören_nicht_möglich;
                    signalLightInfoAudioConnection.LightColor = SignalLightColor.Yellow;
                    signalLightInfoAudioConnection.Blinking = true;
                    // No other case writes ToolTip, so the tooltip stays on the label after the
                    // state moves on.
                    LabelInfoAudioConnection.ToolTip = Captions.Tooltip_CoachingNotAllowedInCurrentGroup;
                    break;
            }


            displayedSupervisorAudioConnection = connection;
        }

        /// <summary>
        /// The agent row shows blue when not connected, yellow while connecting, green when
        /// connected and red once disconnected; Blinking is left as it is.
        /// </summary>
        private void DisplayAgentSupervisorConnection(DisplayedAgentSupervisorConnection connection)
        {
            Logger.Debug("{0}.{1}", MethodBase.GetCurrentMethod().DeclaringType.Name,
                MethodBase.GetCurrentMethod().Name);
            switch (connection)
            {
                case DisplayedAgentSupervisorConnection.NotConnected:
                    LabelInfoAgentConnection.Text = Captions.Nicht_verbunden;
                    signalLightInfoAgentConnection.LightColor = SignalLightColor.Blue;
                    break;
                case DisplayedAgentSupervisorConnection.Connected:
                    LabelInfoAgentConnection.Text = Captions.Verbunden;
                    signalLightInfoAgentConnection.LightColor = SignalLightColor.Green;
                    break;
                case DisplayedAgentSupervisorConnection.Connecting:
                    LabelInfoAgentConnection.Text = Captions.Verbinden;
                    signalLightInfoAgentConnection.LightColor = SignalLightColor.Yellow;
                    break;
                case DisplayedAgentSupervisorConnection.Disconnected:
                    LabelInfoAgentConnection.Text = Captions.Beendet;
                    signalLightInfoAgentConnection.LightColor = SignalLightColor.Red;
                    break;
            }

            displayedAgentSupervisorConnection = connection;
        }

        /// <summary>
        /// Hides the caption, light and status text in the table's third row; the C2C light in the
        /// first column of that row stays visible. Nothing in this class makes them visible again.
        /// </summary>
        internal void DeactivateAgentTalk()
        {
            Logger.Debug("{0}.{1}", MethodBase.GetCurrentMethod().DeclaringType.Name,
                MethodBase.GetCurrentMethod().Name);
            LabelInfoAgentConnection.Visible = false;
            signalLightInfoAgentConnection.Visible = false;
            label3.Visible = false;
        }
    }
}
