/*
 * Shows a contact's call-outcome counts and four retry lamps in a right-aligned tool strip.
 * FillContactStatistic(context) stores the context and renders it, and HandleHistoryChanged later
 * renders that same stored context again. The counts come from context.History and the lamps from
 * context.NewCall: a lamp is green when a retry is allowed and red when it is not. Only the no
 * answer, answering machine, busy and other reasons captions have lamps.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using AgentClient.Core.Dialer.ToGo;
using AgentClient.Core.Resources;

namespace AgentClient.App.Controls {
  /// <summary>
  /// Strip of call counters with retry lamps. The items are right-aligned and added in reverse, so
  /// they read left to right starting with no answer.
  /// </summary>
  internal class ContactStatistic : UserControl {

    /// <summary>
    /// Shared by all instances and never disposed here.
    /// </summary>
    private static readonly Image greenLed = Properties.Resources.Led_Green_Embedded_17;
    /// <summary>
    /// Shown when the matching retry flag is false. It is shared and not disposed, like greenLed.
    /// </summary>
    private static readonly Image redLed =   Properties.Resources.Led_Red_Embedded_17;
    /// <summary>
    /// Null until the first FillContactStatistic(context) call, and replaced on each later call.
    /// </summary>
    private NewCallContext context;

    private ToolStrip statusStrip;
    private ToolStripLabel labelNoAnswer;
    private ToolStripLabel labelAnsweringMachine;
    private ToolStripLabel labelBusySignal;
    private ToolStripLabel labelOtherReasons;
    private ToolStripLabel labelDropped;
    private ToolStripLabel labelConnected;
    private ToolStripLabel labelOverallCalls;
    private ToolStripLabel labelNoAnswerValue;
    private ToolStripLabel labelAnsweringMachineValue;
    private ToolStripLabel labelBusySignalValue;
    private ToolStripLabel labelOtherReasonsValue;
    private ToolStripLabel labelDroppedValue;
    private ToolStripLabel labelConnectedValue;
    private ToolStripLabel labelOverallCallsValue;
    private IContainer components = null;

    internal ContactStatistic() {
      this.InitializeComponent();
    }

    /// <summary>
    /// Keeps the context so that HandleHistoryChanged can redraw without being given it again. A
    /// null context throws as soon as History is read.
    /// </summary>
    internal void FillContactStatistic(NewCallContext context) {
      this.context = context;
      this.FillContactStatistic();
    }

    private void FillContactStatistic() {
      // With no history the counts are cleared, so a new contact without history shows none of the
      // last contact's numbers.
      if (this.context.History != null) {
        NewCallHistory history = this.context.History;
        // Invariant culture keeps the digits free of locale grouping, so 1234 shows as "1234".
        this.labelNoAnswerValue.Text =          history.NoAnswerCount.ToString(CultureInfo.InvariantCulture);
        this.labelAnsweringMachineValue.Text =  history.VoiceBoxCount.ToString(CultureInfo.InvariantCulture);
        this.labelBusySignalValue.Text =        history.BusyCount.ToString(CultureInfo.InvariantCulture);
        this.labelOtherReasonsValue.Text =      history.OtherCount.ToString(CultureInfo.InvariantCulture);
        this.labelDroppedValue.Text =           history.DroppedCount.ToString(CultureInfo.InvariantCulture);
        this.labelConnectedValue.Text =         history.ConnectedCount.ToString(CultureInfo.InvariantCulture);
        // The total is read from the history as given, not summed from the six counts above.
        this.labelOverallCallsValue.Text =      history.TotalCount.ToString(CultureInfo.InvariantCulture);
      } else {
        this.labelNoAnswerValue.Text =          string.Empty;
        this.labelAnsweringMachineValue.Text =  string.Empty;
        this.labelBusySignalValue.Text =        string.Empty;
        this.labelOtherReasonsValue.Text =      string.Empty;
        this.labelDroppedValue.Text =           string.Empty;
        this.labelConnectedValue.Text =         string.Empty;
        this.labelOverallCallsValue.Text =      string.Empty;
      }
      // Lamps are refreshed even when History is null, so NewCall must not be null here. Until the
      // first fill they show the grey image set in InitializeComponent.
      this.labelNoAnswer.Image =          this.context.NewCall.AbleToTryAgainOnNoAnswer ? greenLed : redLed;
      // For example, AbleToTryAgainOnVoiceBox being true gives the answering machine caption the
      // green lamp.
      this.labelAnsweringMachine.Image =  this.context.NewCall.AbleToTryAgainOnVoiceBox ? greenLed : redLed;
      this.labelBusySignal.Image =        this.context.NewCall.AbleToTryAgainOnBusy ? greenLed : redLed;
      this.labelOtherReasons.Image =      this.context.NewCall.AbleToTryAgainOnOther ? greenLed : redLed;
    }

    /// <summary>
    /// Re-reads the stored context and needs an earlier FillContactStatistic(context) call. Before
    /// that, context is null and this throws.
    /// </summary>
    internal void HandleHistoryChanged() {
      this.FillContactStatistic();
    }

    protected override void Dispose(bool disposing) {
      // Disposes components only when it exists and only on an explicit dispose, then lets the
      // base class release the strip and its items.
      if (disposing && this.components != null) {
        this.components.Dispose();
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// Each value label is added just before its caption. With right alignment, a later item lands
    /// further left, so every caption sits to the left of its number. The 16-pixel right margin on
    /// the total keeps the strip off the right edge. The grey lamp images set here stay until the
    /// first fill.
    /// </summary>
    private void InitializeComponent() {
      ComponentResourceManager resources = new ComponentResourceManager(typeof(ContactStatistic));
      this.statusStrip = new ToolStrip();
      this.labelOverallCallsValue = new ToolStripLabel();
      this.labelOverallCalls = new ToolStripLabel();
      this.labelConnectedValue = new ToolStripLabel();
      this.labelConnected = new ToolStripLabel();
      this.labelDroppedValue = new ToolStripLabel();
      this.labelDropped = new ToolStripLabel();
      this.labelOtherReasonsValue = new ToolStripLabel();
      this.labelOtherReasons = new ToolStripLabel();
      this.labelBusySignalValue = new ToolStripLabel();
      this.labelBusySignal = new ToolStripLabel();
      this.labelAnsweringMachineValue = new ToolStripLabel();
      this.labelAnsweringMachine = new ToolStripLabel();
      this.labelNoAnswerValue = new ToolStripLabel();
      this.labelNoAnswer = new ToolStripLabel();
      this.statusStrip.SuspendLayout();
      this.SuspendLayout();

      resources.ApplyResources(this.statusStrip, "statusStrip");
      this.statusStrip.BackColor = Properties.Settings.Default.FormBackColor;
      this.statusStrip.BackgroundImage = Properties.Resources.BackgroundImage;
      this.statusStrip.GripMargin = new Padding(0);
      this.statusStrip.GripStyle = ToolStripGripStyle.Hidden;
      this.statusStrip.Items.AddRange(new ToolStripItem[] {
        this.labelOverallCallsValue,
        this.labelOverallCalls,
        this.labelConnectedValue,
        this.labelConnected,
        this.labelDroppedValue,
        this.labelDropped,
        this.labelOtherReasonsValue,
        this.labelOtherReasons,
        this.labelBusySignalValue,
        this.labelBusySignal,
        this.labelAnsweringMachineValue,
        this.labelAnsweringMachine,
        this.labelNoAnswerValue,
        this.labelNoAnswer});
      this.statusStrip.Name = "statusStrip";

      resources.ApplyResources(this.labelOverallCallsValue, "labelOverallCallsValue");
      this.labelOverallCallsValue.Alignment = ToolStripItemAlignment.Right;
      this.labelOverallCallsValue.BackColor = Color.Transparent;
      this.labelOverallCallsValue.DisplayStyle = ToolStripItemDisplayStyle.Text;
      this.labelOverallCallsValue.ForeColor = Color.FromArgb(64, 64, 64);
      this.labelOverallCallsValue.Margin = new Padding(0, 0, 16, 0);
      this.labelOverallCallsValue.Name = "labelOverallCallsValue";

      resources.ApplyResources(this.labelOverallCalls, "labelOverallCalls");
      this.labelOverallCalls.Text = Captions.Anrufe_Gesamt_Doppelpunkt;
      this.labelOverallCalls.Alignment = ToolStripItemAlignment.Right;
      this.labelOverallCalls.BackColor = Color.Transparent;
      this.labelOverallCalls.ForeColor = Color.FromArgb(64, 64, 64);
      this.labelOverallCalls.Margin = new Padding(0);
      this.labelOverallCalls.Name = "labelOverallCalls";
      this.labelOverallCalls.Padding = new Padding(10, 0, 0, 0);

      resources.ApplyResources(this.labelConnectedValue, "labelConnectedValue");
      this.labelConnectedValue.Alignment = ToolStripItemAlignment.Right;
      this.labelConnectedValue.BackColor = Color.Transparent;
      this.labelConnectedValue.DisplayStyle = ToolStripItemDisplayStyle.Text;
      this.labelConnectedValue.ForeColor = Color.FromArgb(64, 64, 64);
      this.labelConnectedValue.Margin = new Padding(0);
      this.labelConnectedValue.Name = "labelConnectedValue";

      resources.ApplyResources(this.labelConnected, "labelConnected");
      this.labelConnected.Text = Captions.Verbunden_Doppelpunkt;
      this.labelConnected.Alignment = ToolStripItemAlignment.Right;
      this.labelConnected.BackColor = Color.Transparent;
      this.labelConnected.ForeColor = Color.FromArgb(64, 64, 64);
      this.labelConnected.Margin = new Padding(0);
      this.labelConnected.Name = "labelConnected";
      this.labelConnected.Padding = new Padding(10, 0, 0, 0);

      resources.ApplyResources(this.labelDroppedValue, "labelDroppedValue");
      this.labelDroppedValue.Alignment = ToolStripItemAlignment.Right;
      this.labelDroppedValue.BackColor = Color.Transparent;
      this.labelDroppedValue.DisplayStyle = ToolStripItemDisplayStyle.Text;
      this.labelDroppedValue.ForeColor = Color.FromArgb(64, 64, 64);
      this.labelDroppedValue.Margin = new Padding(0);
      this.labelDroppedValue.Name = "labelDroppedValue";

      resources.ApplyResources(this.labelDropped, "labelDropped");
      this.labelDropped.Text = Captions.Dropped_Doppelpunkt;
      this.labelDropped.Alignment = ToolStripItemAlignment.Right;
      this.labelDropped.BackColor = Color.Transparent;
      this.labelDropped.ForeColor = Color.FromArgb(64, 64, 64);
      this.labelDropped.Margin = new Padding(0);
      this.labelDropped.Name = "labelDropped";
      this.labelDropped.Padding = new Padding(10, 0, 0, 0);

      resources.ApplyResources(this.labelOtherReasonsValue, "labelOtherReasonsValue");
      this.labelOtherReasonsValue.Alignment = ToolStripItemAlignment.Right;
      this.labelOtherReasonsValue.BackColor = Color.Transparent;
      this.labelOtherReasonsValue.DisplayStyle = ToolStripItemDisplayStyle.Text;
      this.labelOtherReasonsValue.ForeColor = Color.FromArgb(64, 64, 64);
      this.labelOtherReasonsValue.Margin = new Padding(0);
      this.labelOtherReasonsValue.Name = "labelOtherReasonsValue";

      resources.ApplyResources(this.labelOtherReasons, "labelOtherReasons");
      this.labelOtherReasons.Text = Captions.Andere_Gründe_Doppelpunkt;
      this.labelOtherReasons.Alignment = ToolStripItemAlignment.Right;
      this.labelOtherReasons.BackColor = Color.Transparent;
      this.labelOtherReasons.ForeColor = Color.FromArgb(64, 64, 64);
      this.labelOtherReasons.Image = Properties.Resources.Led_Grey_Embedded_17;
      this.labelOtherReasons.Margin = new Padding(0);
      this.labelOtherReasons.Name = "labelOtherReasons";
      this.labelOtherReasons.Padding = new Padding(10, 0, 0, 0);

      resources.ApplyResources(this.labelBusySignalValue, "labelBusySignalValue");
      this.labelBusySignalValue.Alignment = ToolStripItemAlignment.Right;
      this.labelBusySignalValue.BackColor = Color.Transparent;
      this.labelBusySignalValue.DisplayStyle = ToolStripItemDisplayStyle.Text;
      this.labelBusySignalValue.ForeColor = Color.FromArgb(64, 64, 64);
      this.labelBusySignalValue.Margin = new Padding(0);
      this.labelBusySignalValue.Name = "labelBusySignalValue";

      resources.ApplyResources(this.labelBusySignal, "labelBusySignal");
      this.labelBusySignal.Text = Captions.Besetzt_Doppelpunkt;
      this.labelBusySignal.Alignment = ToolStripItemAlignment.Right;
      this.labelBusySignal.BackColor = Color.Transparent;
      this.labelBusySignal.ForeColor = Color.FromArgb(64, 64, 64);
      this.labelBusySignal.Image = Properties.Resources.Led_Grey_Embedded_17;
      this.labelBusySignal.Margin = new Padding(0);
      this.labelBusySignal.Name = "labelBusySignal";
      this.labelBusySignal.Padding = new Padding(10, 0, 0, 0);

      resources.ApplyResources(this.labelAnsweringMachineValue, "labelAnsweringMachineValue");
      this.labelAnsweringMachineValue.Alignment = ToolStripItemAlignment.Right;
      this.labelAnsweringMachineValue.BackColor = Color.Transparent;
      this.labelAnsweringMachineValue.DisplayStyle = ToolStripItemDisplayStyle.Text;
      this.labelAnsweringMachineValue.ForeColor = Color.FromArgb(64, 64, 64);
      this.labelAnsweringMachineValue.Margin = new Padding(0);
      this.labelAnsweringMachineValue.Name = "labelAnsweringMachineValue";

      resources.ApplyResources(this.labelAnsweringMachine, "labelAnsweringMachine");
      this.labelAnsweringMachine.Text = Captions.Anrufbeantworter_Doppelpunkt;
      this.labelAnsweringMachine.Alignment = ToolStripItemAlignment.Right;
      this.labelAnsweringMachine.BackColor = Color.Transparent;
      this.labelAnsweringMachine.ForeColor = Color.FromArgb(64, 64, 64);
      this.labelAnsweringMachine.Image = Properties.Resources.Led_Grey_Embedded_17;
      this.labelAnsweringMachine.Margin = new Padding(0);
      this.labelAnsweringMachine.Name = "labelAnsweringMachine";
      this.labelAnsweringMachine.Padding = new Padding(10, 0, 0, 0);

      resources.ApplyResources(this.labelNoAnswerValue, "labelNoAnswerValue");
      this.labelNoAnswerValue.Alignment = ToolStripItemAlignment.Right;
      this.labelNoAnswerValue.BackColor = Color.Transparent;
      this.labelNoAnswerValue.DisplayStyle = ToolStripItemDisplayStyle.Text;
      this.labelNoAnswerValue.ForeColor = Color.FromArgb(64, 64, 64);
      this.labelNoAnswerValue.Margin = new Padding(0);
      this.labelNoAnswerValue.Name = "labelNoAnswerValue";

      resources.ApplyResources(this.labelNoAnswer, "labelNoAnswer");
      this.labelNoAnswer.Text = Captions.Keine_Antwort_Doppelpunkt;
      this.labelNoAnswer.Alignment = ToolStripItemAlignment.Right;
      this.labelNoAnswer.BackColor = Color.Transparent;
      this.labelNoAnswer.ForeColor = Color.FromArgb(64, 64, 64);
      this.labelNoAnswer.Image = Properties.Resources.Led_Grey_Embedded_17;
      this.labelNoAnswer.Margin = new Padding(0);
      this.labelNoAnswer.Name = "labelNoAnswer";
      this.labelNoAnswer.Padding = new Padding(1, 0, 0, 0);

      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = AutoScaleMode.Font;
      this.Controls.Add(this.statusStrip);
      this.Name = "ContactStatistic";
      this.statusStrip.ResumeLayout(false);
      this.statusStrip.PerformLayout();
      this.ResumeLayout(false);
    }
  }
}
