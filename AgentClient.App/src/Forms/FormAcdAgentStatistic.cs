/*
 * Shows one agent's ACD figures for the current interval in a docked window. The top holds a
 * reachability gauge and two doughnut charts, one for inbound and one for outbound calls; below
 * them sit an e-mail count and a grouped grid of time categories with totals, averages and
 * percentage bars. The public constructor stores a controller, wires events and builds the grid
 * template. Data is requested when the window is shown, when F5 is pressed, or when the one-minute
 * timer finds the interval over, and each AgentStatisticDataUpdated event redraws everything on
 * the UI thread. Visibility flags, loaded from a serialised string or toggled in the context menu,
 * decide which rows and charts appear and feed the percentage base and the gauge.
 */
namespace AgentClient.App.Forms
{
  using AgentClient.App.Controls.OutlookGrid;
  using Resources = AgentClient.Core.Resources;

  /// <summary>
  /// Row visibility for the grid lives in plain bool fields. Chart, gauge and e-mail visibility
  /// live in the layout items themselves. Code that needs the current state reads each from its own
  /// source, and the menu check marks and toggles follow the same split.
  /// </summary>
  public class FormAcdAgentStatistic : DockingDockContent
  {
    /// <summary>
    /// Seconds that every percentage bar is measured against. Only SetRows writes it, before any
    /// row is built, and MakePercent reads it. A value of zero makes every bar show 0.
    /// </summary>
    private int totalOverAll;
    /// <summary>
    /// Supplies every figure on the form. It is assigned through the StatisticController setter so
    /// that SynchronizingObject is set as well. The form disposes it when the window closes.
    /// </summary>
    private AgentClient.Core.Acd.Statistic.AcdAgentStatisticController statisticController;
    /// <summary>
    /// All eleven grid-row flags start as true, so every category is listed until a stored
    /// selection or a menu click turns one off.
    /// </summary>
    private bool isAhtIncomingCallsVisible = true;
    private bool isAhtOutgoingCallsVisible = true;
    /// <summary>
    /// The two pause flags share one combined break total in SetRows. Hiding only one of them still
    /// leaves the whole break time in the percentage base.
    /// </summary>
    private bool isPauseProductiveVisible = true;
    private bool isPauseRestVisible = true;
    private bool isInCallDialogVisible = true;
    private bool isOutCallDialogVisible = true;
    private bool isEmailVisible = true;
    private bool isInCallFinishingVisible = true;
    private bool isOutCallFinishingVisible = true;
    /// <summary>
    /// Besides showing or hiding the waiting row, this flag decides whether the waiting remainder
    /// is added to totalOverAll.
    /// </summary>
    private bool isHoldingTimeVisible = true;
    private bool isConnectTimeVisible = true;
    /// <summary>
    /// The timer, context menu, look-and-feel, bar manager and tooltip controller are created with
    /// this container in InitializeComponent, so disposing it releases them together.
    /// </summary>
    private System.ComponentModel.IContainer components = null;
    private DevExpress.XtraEditors.LabelControl titleEmails;
    /// <summary>
    /// Ticks every 60 000 ms as set in InitializeComponent. HandleFormShown enables it and
    /// HandleFormClosed disables it.
    /// </summary>
    private System.Windows.Forms.Timer timerRefresh;
    private System.Windows.Forms.ContextMenuStrip contextMenuStrip;
    private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemInCalls;
    private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemOutCalls;
    private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemEmailsReceived;
    private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemAhtIncomingCalls;
    private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemAhtOutgoingCalls;
    private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemPauseProductive;
    private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemPauseRest;
    private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemInCallDialog;
    private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemOutCallDialog;
    private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemEmail;
    private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemInCallFinishing;
    private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemOutCallFinishing;
    private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemHoldingTime;
    private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemConnectTime;
    /// <summary>
    /// Six columns in fixed order: group caption, sort code, name, total, average, percent. SetRows
    /// addresses the first two by index 0 and 1, so reordering columns changes grouping and
    /// sorting.
    /// </summary>
    private AgentClient.App.Controls.OutlookGrid.OutlookGrid statisticGrid;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
    private System.Windows.Forms.DataGridViewTextBoxColumn groupColumn;
    private System.Windows.Forms.DataGridViewTextBoxColumn groupSortColumn;
    private System.Windows.Forms.DataGridViewTextBoxColumn stateColumn;
    private System.Windows.Forms.DataGridViewTextBoxColumn allColumn;
    private System.Windows.Forms.DataGridViewTextBoxColumn avgColumn;
    /// <summary>
    /// Receives a PercentBarValue in each row that has a bar. The red image set in the designer is
    /// replaced by blue in CreateGrid.
    /// </summary>
    private AgentClient.App.DataGridViewExtensions.DataGridViewProgressBarColumn percentColumn;
    private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemServiceLevel;
    private DevExpress.LookAndFeel.DefaultLookAndFeel defaultLookAndFeel;
    private DevExpress.XtraGauges.Win.GaugeControl gaugeControl1;
    private DevExpress.XtraCharts.ChartControl pieChartOutCalls;
    private DevExpress.XtraCharts.ChartControl pieChartInCalls;
    private DevExpress.XtraGauges.Win.Gauges.Circular.CircularGauge circularGauge1;
    private DevExpress.XtraGauges.Win.Gauges.Circular.ArcScaleBackgroundLayerComponent arcScaleBackgroundLayerComponent1;
    /// <summary>
    /// A 0–100 scale split into three coloured ranges at 20 and 80. GenerateStatistic writes its
    /// Value, and SetNamesAndValues reads that value back for the label text.
    /// </summary>
    private DevExpress.XtraGauges.Win.Gauges.Circular.ArcScaleComponent aquaGaugeServiceLevel;
    private DevExpress.XtraGauges.Win.Base.LabelComponent labelComponent1;
    private DevExpress.XtraGauges.Win.Base.LabelComponent labelComponentServicelevel;
    private DevExpress.XtraGauges.Win.Gauges.Circular.ArcScaleNeedleComponent arcScaleNeedleComponent1;
    private DevExpress.XtraBars.BarManager barManager;
    private DevExpress.XtraBars.Bar bar2;
    /// <summary>
    /// The three status items are recaptioned on every refresh: login duration in SetRows, interval
    /// and time stamp in SetNamesAndValues.
    /// </summary>
    private DevExpress.XtraBars.BarStaticItem barStaticItemOnlineTime;
    private DevExpress.XtraBars.BarStaticItem barStaticItemStatisticTime;
    private DevExpress.XtraBars.BarStaticItem barStaticItemTimeState;
    private DevExpress.XtraBars.BarDockControl barDockControlTop;
    private DevExpress.XtraBars.BarDockControl barDockControlBottom;
    private DevExpress.XtraBars.BarDockControl barDockControlLeft;
    private DevExpress.XtraBars.BarDockControl barDockControlRight;
    private DevExpress.XtraBars.BarLargeButtonItem barLargeButtonItem1;
    private DevExpress.XtraEditors.SplitContainerControl splitContainerControl1;
    private DevExpress.XtraLayout.LayoutControl layoutControl2;
    private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup2;
    private DevExpress.XtraLayout.LayoutControlItem layoutControlItemServiceLevelGauge;
    private DevExpress.XtraLayout.LayoutControlItem layoutControlItemOutCalls;
    private DevExpress.XtraLayout.LayoutControlItem layoutControlItemInCalls;
    private DevExpress.XtraLayout.LayoutControl layoutControl3;
    private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup3;
    private DevExpress.XtraLayout.LayoutControlItem layoutControlItem5;
    private DevExpress.XtraLayout.LayoutControlItem layoutControlItem7;
    /// <summary>
    /// Its Visibility is the switch for the received-e-mail block. titleEmails.Visible is then read
    /// back as the current state by the menu code.
    /// </summary>
    private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroupEmail;
    private DevExpress.XtraBars.BarStaticItem barStaticItemInfo;
    /// <summary>
    /// Attached to the bar manager. Its 60 000 ms AutoPopDelay keeps the help tooltip open for up
    /// to a minute.
    /// </summary>
    private DevExpress.Utils.ToolTipController toolTipController;
    /// <summary>
    /// Builds only the controls and the localised texts. The public constructor adds the controller
    /// and the data.
    /// </summary>
    private FormAcdAgentStatistic()
    {
      // Must run first, because every control field used below is created inside it and is null
      // until then.
      this.InitializeComponent();
      // Depends on barStaticItemInfo, which exists only after InitializeComponent.
      this.CreateHelpTooltip();

      // These lines overwrite the fixed texts from the designer with resource captions, so what is
      // shown follows the loaded resource set.
      this.layoutControlGroupEmail.Text = Resources.Captions.E_Mails;
      this.allColumn.HeaderText = Resources.Captions.Gesamt;
      this.avgColumn.HeaderText = Resources.Captions.Durchschnitt;
      this.percentColumn.HeaderText = Resources.Captions.Prozent;
      this.Text = Resources.Captions.Statistik;
      // Resets the chart title fonts after InitializeComponent, so both charts use the same font
      // however the skin is set up.
      this.pieChartInCalls.Titles[0].Font = new System.Drawing.Font("Arial", 9.75F);
      this.pieChartOutCalls.Titles[0].Font = new System.Drawing.Font("Arial", 9.75F);
    }
    /// <summary>
    /// Sealed so the Text assignment in the constructor does not call an override in a derived
    /// class.
    /// </summary>
    public sealed override string Text { get => base.Text; set => base.Text = value; }
    /// <summary>
    /// Order matters: the controller must be set before handlers are attached and before the grid
    /// template is built. The first GenerateStatistic then reads that controller.
    /// </summary>
    public FormAcdAgentStatistic(AgentClient.Core.Acd.Statistic.AcdAgentStatisticController statisticController)
      : this()
    {
      this.StatisticController = statisticController;
      // Runs after the controller is assigned, so the controller event is attached to that
      // instance.
      this.RegisterEventHandler();
      this.CreateGrid();
      // The first request goes out only in HandleFormShown. This first pass therefore shows
      // whatever the controller already holds.
      this.GenerateStatistic();
    }

    /// <summary>
    /// Builds a four-part super tooltip for the info bar item: a title, the help text, a separator,
    /// and a hint line. Both formatted texts receive Environment.NewLine as argument {0}, so the
    /// resource strings decide where line breaks go.
    /// </summary>
    private void CreateHelpTooltip()
    {
      DevExpress.Utils.SuperToolTip superToolTip = new DevExpress.Utils.SuperToolTip();
      DevExpress.Utils.ToolTipTitleItem toolTipTitleItem1 = new DevExpress.Utils.ToolTipTitleItem();
      DevExpress.Utils.ToolTipItem toolTipItem1 = new DevExpress.Utils.ToolTipItem();
      DevExpress.Utils.ToolTipSeparatorItem toolTipSeparatorItem1 = new DevExpress.Utils.ToolTipSeparatorItem();
      DevExpress.Utils.ToolTipTitleItem toolTipTitleItem2 = new DevExpress.Utils.ToolTipTitleItem();
      toolTipTitleItem1.Text = Resources.Captions.Statistik;
      toolTipItem1.LeftIndent = 6;
      toolTipItem1.Text = string.Format(Resources.Captions.Help_Statistic, System.Environment.NewLine);
      toolTipTitleItem2.LeftIndent = 6;
      toolTipTitleItem2.Text = string.Format(Resources.Captions.Help_Hint_Statistic, System.Environment.NewLine);

      superToolTip.Items.Add(toolTipTitleItem1);
      superToolTip.Items.Add(toolTipItem1);
      superToolTip.Items.Add(toolTipSeparatorItem1);
      superToolTip.Items.Add(toolTipTitleItem2);
      
      // The popup timing for this tooltip comes from toolTipController, which is assigned to the
      // bar manager.
      this.barStaticItemInfo.SuperTip = superToolTip;
    }

    /// <summary>
    /// Internal so the host can re-attach handlers. The timer Tick and the context-menu handlers
    /// are wired in InitializeComponent instead and are not touched here.
    /// </summary>
    internal void RegisterEventHandler()
    {
      // Detaching first means calling this method twice does not subscribe the handlers twice. It
      // also makes it safe to call after the controller has changed.
      this.DeregisterEventHandler();
      // Writes the calling method's name at debug level, which gives a trace of when handlers are
      // attached.
      AgentClient.CrossCutting.Logger.Logger.Debug(AgentClient.CrossCutting.Logger.Logger.GetMyFullName());

      this.FormClosed += this.HandleFormClosed;
      this.KeyDown += this.HandleFormKeyDown;
      this.Shown += this.HandleFormShown;

      // With no controller, only the form events are wired.
      if (this.statisticController != null)
      {
        this.statisticController.AgentStatisticDataUpdated += this.HandleAgentStatisticDataUpdated;
      }
    }

    /// <summary>
    /// Removing a form event handler that was not attached has no effect, so RegisterEventHandler
    /// can call this before every attach. Dispose calls it as well.
    /// </summary>
    internal void DeregisterEventHandler()
    {
      AgentClient.CrossCutting.Logger.Logger.Debug(AgentClient.CrossCutting.Logger.Logger.GetMyFullName());

      this.FormClosed -= this.HandleFormClosed;
      this.KeyDown -= this.HandleFormKeyDown;
      this.Shown -= this.HandleFormShown;

      if (this.statisticController != null)
      {
        // Detaches from whichever controller the field holds at the moment of the call.
        this.statisticController.AgentStatisticDataUpdated -= this.HandleAgentStatisticDataUpdated;
      }
    }

    /// <summary>
    /// Called once from the public constructor. The template object built here is reused by every
    /// later SetRows through GroupTemplate.Column.
    /// </summary>
    private void CreateGrid()
    {
      // Overrides the red bar image set in the designer.
      this.percentColumn.ProgressImage = AgentClient.App.ExtendedControls.ProgressBarEx.ProgressImage.Blue;
      // The group template needs the controller, so this must run after StatisticController has
      // been set in the constructor.
      this.statisticGrid.GroupTemplate = new StatisticGridDefaultGroup(statisticController);
    }

    /// <summary>
    /// Rebuilds the grid in four steps: sum the visible and hidden category times, derive the
    /// waiting remainder, fix the percentage base, then add one row per visible category. Each row
    /// carries a group caption, a numeric sort code, a name, a total, an average and an optional
    /// bar, and the grid is finally grouped on column 0 and sorted on column 1. GenerateStatistic
    /// calls it between the label update and the chart drawing, and HandleFormShown calls it as
    /// well.
    /// </summary>
    private void SetRows()
    {
      // The controller can raise updates off the UI thread. Grid and label changes have to run on
      // the thread that owns the form.
      if (this.InvokeRequired)
      {
        // Invoke blocks until the UI thread has finished the rebuild, so callers see the finished
        // grid.
        this.Invoke(new System.Action(this.SetRows));
      }
      else
      {
        if (this.statisticController == null)
        {
          // With no controller the grid is left exactly as it was.
          return;
        }

        // Rows are added by hand below. A bound DataSource must be cleared first, because rows
        // cannot be added manually to a data-bound grid.
        this.statisticGrid.DataSource = null;
        
        // sum collects the seconds of the categories that are currently shown.
        int sum = 0;
        // Holds the hidden categories' seconds first and is reused below for the waiting
        // remainder.
        int sumIvisible = 0;
        // One combined break total covers both pause rows. It counts as visible if either pause
        // row is shown, so hiding just one pause row does not move break time into the waiting
        // remainder.
        if (this.isPauseProductiveVisible || this.isPauseRestVisible)
        {
          sum += this.statisticController.BreakTimeComplete;
        }
        else
        {
          sumIvisible += this.statisticController.BreakTimeComplete;
        }
        // Each remaining category goes into exactly one of the two sums, so sum plus sumIvisible
        // always equals the seven totals read here. The handling-time figures are not in either
        // sum, and their rows carry no bar.
        if (this.isInCallDialogVisible)
        {
          sum += this.statisticController.CallTimeIn;
        }
        else
        {
          sumIvisible += this.statisticController.CallTimeIn;
        }
        if (this.isOutCallDialogVisible)
        {
          sum += this.statisticController.CallTimeOut;
        }
        else
        {
          sumIvisible += this.statisticController.CallTimeOut;
        }
        if (this.isInCallFinishingVisible)
        {
          sum += this.statisticController.WrapUpTimeIn;
        }
        else
        {
          sumIvisible += this.statisticController.WrapUpTimeIn;
        }
        if (this.isOutCallFinishingVisible)
        {
          sum += this.statisticController.WrapUpTimeOut;
        }
        else
        {
          sumIvisible += this.statisticController.WrapUpTimeOut;
        }
        if (this.isEmailVisible)
        {
          sum += this.statisticController.UmsTimeCompleteIn;
        }
        else
        {
          sumIvisible += this.statisticController.UmsTimeCompleteIn;
        }
        if (this.isConnectTimeVisible)
        {
          // Connect time counts under the connect-time flag, through AlertingTime.
          sum += this.statisticController.AlertingTime;
        }
        else
        {
          sumIvisible += this.statisticController.AlertingTime;
        }

        // Waiting time is not delivered directly. It is whatever login time is left after every
        // other category, shown or hidden. Example: login 3600 s, visible categories 2000 s,
        // hidden 400 s gives 1200 s of waiting time. From here on, sumIvisible holds that
        // remainder, not the hidden total.
        sumIvisible = this.statisticController.LoginTimeComplete - sum - sumIvisible;
        
        // The percentage base includes only what the grid shows. With the example above it is 3200
        // s while the waiting row is visible and 2000 s otherwise. Hidden categories therefore
        // drop out of the base, and the visible bars add up to about 100 %.
        this.totalOverAll = this.isHoldingTimeVisible ? sum + sumIvisible : sum;
        // Uses the full login time whatever the flags are. It goes through DateTimeToString, so
        // the same 24-hour wrap applies.
        this.barStaticItemOnlineTime.Caption = string.Format(Resources.Captions.Anmeldedauer_0, DateTimeToString(this.statisticController.LoginTimeComplete));

        // Clearing only when rows exist avoids touching an empty collection.
        if (this.statisticGrid.RowCount > 0)
        {
          this.statisticGrid.Rows.Clear();
        }

        // Layout is suspended while up to eleven rows are rebuilt, so the grid lays out once at
        // the end and not after every row.
        this.statisticGrid.SuspendLayout();

        // Every later block creates a fresh OutlookGridRow, because a row object that already
        // belongs to the grid cannot be added a second time.
        OutlookGridRow outlookGridRow = new AgentClient.App.Controls.OutlookGrid.OutlookGridRow();
        if (this.isAhtIncomingCallsVisible)
        {
          // The CreateCells arguments follow the column order: group caption, sort code, name,
          // total, average. This handling-time row passes no bar value, so its percent cell stays
          // empty.
          outlookGridRow.CreateCells(
            this.statisticGrid,
            Resources.Captions.Handling_Time,
            101,
            Resources.Captions.Eingehende_Anrufe,
            DateTimeToString(this.statisticController.TimeIncomingAht),
            DateTimeToString(this.statisticController.TimeAverageIncomingAht));
          this.statisticGrid.Rows.Add(outlookGridRow);
        }

        if (this.isAhtOutgoingCallsVisible)
        {
          outlookGridRow = new AgentClient.App.Controls.OutlookGrid.OutlookGridRow();
          outlookGridRow.CreateCells(
            this.statisticGrid,
            Resources.Captions.Handling_Time,
            102,
            Resources.Captions.Ausgehende_Anrufe,
            DateTimeToString(this.statisticController.TimeOutgoingAht),
            DateTimeToString(this.statisticController.TimeAverageOutgoingAht));
          this.statisticGrid.Rows.Add(outlookGridRow);
        }

        if (this.isPauseProductiveVisible)
        {
          outlookGridRow = new AgentClient.App.Controls.OutlookGrid.OutlookGridRow();
          // Pause rows pass an empty average, so only their total and bar are shown.
          outlookGridRow.CreateCells(
            this.statisticGrid,
            Resources.Captions.Pausenzeit,
            111,
            Resources.Captions.Produktive_Pause,
            DateTimeToString(this.statisticController.BreakTimeProductive),
            string.Empty,
            new PercentBarValue(this.MakePercent(this.statisticController.BreakTimeProductive)));
          this.statisticGrid.Rows.Add(outlookGridRow);
        }

        if (this.isPauseRestVisible)
        {
          outlookGridRow = new AgentClient.App.Controls.OutlookGrid.OutlookGridRow();
          outlookGridRow.CreateCells(
            this.statisticGrid,
            Resources.Captions.Pausenzeit,
            112,
            Resources.Captions.Sonstige_Pausen,
            DateTimeToString(this.statisticController.BreakTimeRest),
            string.Empty,
            new PercentBarValue(this.MakePercent(this.statisticController.BreakTimeRest)));
          this.statisticGrid.Rows.Add(outlookGridRow);
        }

        if (this.isInCallDialogVisible)
        {
          outlookGridRow = new AgentClient.App.Controls.OutlookGrid.OutlookGridRow();
          // Talk-time rows show the controller's average call time beside the total. Their bar is
          // the share of totalOverAll.
          outlookGridRow.CreateCells(
            this.statisticGrid,
            Resources.Captions.Gesprächszeit,
            121,
            Resources.Captions.Eingehende_Anrufe,
            DateTimeToString(this.statisticController.CallTimeIn),
            DateTimeToString(this.statisticController.AvrInboundCallTime),
            new PercentBarValue(this.MakePercent(this.statisticController.CallTimeIn)));
          this.statisticGrid.Rows.Add(outlookGridRow);
        }

        if (this.isOutCallDialogVisible)
        {
          outlookGridRow = new AgentClient.App.Controls.OutlookGrid.OutlookGridRow();
          outlookGridRow.CreateCells(
            this.statisticGrid,
            Resources.Captions.Gesprächszeit,
            123,
            Resources.Captions.Ausgehende_Anrufe,
            DateTimeToString(this.statisticController.CallTimeOut),
            DateTimeToString(this.statisticController.AvrOutboundCallTime),
            new PercentBarValue(this.MakePercent(this.statisticController.CallTimeOut)));
          this.statisticGrid.Rows.Add(outlookGridRow);
        }

        if (this.isEmailVisible)
        {
          outlookGridRow = new AgentClient.App.Controls.OutlookGrid.OutlookGridRow();
          // The group caption and the row name use the same caption here, so the e-mail row forms
          // its own group.
          outlookGridRow.CreateCells(
            this.statisticGrid,
            Resources.Captions.E_Mail_Bearbeitung,
            131,
            Resources.Captions.E_Mail_Bearbeitung,
            DateTimeToString(this.statisticController.UmsTimeCompleteIn),
            DateTimeToString(this.statisticController.AvrUmsProcessingTime),
            new PercentBarValue(this.MakePercent(this.statisticController.UmsTimeCompleteIn)));
          this.statisticGrid.Rows.Add(outlookGridRow);
        }

        if (this.isInCallFinishingVisible)
        {
          outlookGridRow = new AgentClient.App.Controls.OutlookGrid.OutlookGridRow();
          outlookGridRow.CreateCells(
            this.statisticGrid,
            Resources.Captions.Nacharbeitszeit,
            141,
            Resources.Captions.Eingehende_Anrufe,
            DateTimeToString(this.statisticController.WrapUpTimeIn),
            DateTimeToString(this.statisticController.AvrWrapUpTimeIn),
            new PercentBarValue(this.MakePercent(this.statisticController.WrapUpTimeIn)));
          this.statisticGrid.Rows.Add(outlookGridRow);
        }

        if (this.isOutCallFinishingVisible)
        {
          outlookGridRow = new AgentClient.App.Controls.OutlookGrid.OutlookGridRow();
          outlookGridRow.CreateCells(
            this.statisticGrid,
            Resources.Captions.Nacharbeitszeit,
            142,
            Resources.Captions.Ausgehende_Anrufe,
            DateTimeToString(this.statisticController.WrapUpTimeOut),
            DateTimeToString(this.statisticController.AvrWrapUpTimeOut),
            new PercentBarValue(this.MakePercent(this.statisticController.WrapUpTimeOut)));
          this.statisticGrid.Rows.Add(outlookGridRow);
        }

        if (this.isHoldingTimeVisible)
        {
          outlookGridRow = new AgentClient.App.Controls.OutlookGrid.OutlookGridRow();
          // Both the total and the bar of the waiting row come from the remainder computed above.
          // Only its average comes from a controller field.
          outlookGridRow.CreateCells(
            this.statisticGrid,
            Resources.Captions.Wartezeit,
            151,
            Resources.Captions.Wartezeit,
            DateTimeToString(sumIvisible),
            DateTimeToString(this.statisticController.AvrWaitingTime),
            new PercentBarValue(this.MakePercent(sumIvisible)));
          this.statisticGrid.Rows.Add(outlookGridRow);
        }

        if (this.isConnectTimeVisible)
        {
          outlookGridRow = new AgentClient.App.Controls.OutlookGrid.OutlookGridRow();
          // Connect time uses the same caption for group and row name, so it also forms a group of
          // one.
          outlookGridRow.CreateCells(
            this.statisticGrid,
            Resources.Captions.Verbindungsausfbau_und_Reaktionszeit,
            161,
            Resources.Captions.Verbindungsausfbau_und_Reaktionszeit,
            DateTimeToString(this.statisticController.AlertingTime),
            DateTimeToString(this.statisticController.AvrAlertingTime),
            new PercentBarValue(this.MakePercent(this.statisticController.AlertingTime)));
          this.statisticGrid.Rows.Add(outlookGridRow);
        }

        // Column 0 holds the group caption that the grid groups by. Column 1 holds the numeric
        // codes (101, 102, 111 … 161), which fix the row order independent of insertion order.
        this.statisticGrid.GroupTemplate.Column = this.statisticGrid.Columns[0];

        // Both helper columns stay hidden. Only the name, total, average and percentage columns
        // are meant for display.
        this.statisticGrid.Columns[0].Visible = false;
        this.statisticGrid.Columns[1].Visible = false;
        // Sorting by the codes keeps related rows together: handling, break, talk, e-mail,
        // wrap-up, waiting, connect.
        this.statisticGrid.Sort(statisticGrid.Columns[1], System.ComponentModel.ListSortDirection.Ascending);

        // Pairs with the SuspendLayout above. The grid is laid out once for all rows added in this
        // pass.
        this.statisticGrid.ResumeLayout();
        // Forces that layout at once, so grouping and sorting are visible without waiting for the
        // next layout pass.
        this.statisticGrid.PerformLayout();
      }
    }

    /// <summary>
    /// Converts a seconds value into a share of totalOverAll. Example: 600 of 3200 gives 18.75. A
    /// base of zero gives 0 instead of a division by zero. Because p * 100 is computed in int
    /// arithmetic, p must stay below int.MaxValue / 100 (about 21 million seconds).
    /// </summary>
    private float MakePercent(int p)
    {
      float percent;
      // With every category hidden but the waiting row shown, the base equals the waiting
      // remainder, so that row shows 100.
      if (this.totalOverAll > 0)
      {
        // The cast to float happens before the division, so fractions are kept. 600 * 100 / 3200
        // gives 18.75, not 18.
        percent = (float)(p * 100) / this.totalOverAll;
      }
      else
      {
        percent = 0F;
      }

      return percent;
    }

    /// <summary>
    /// Private and set-only. The constructor is its only user, and the setter also hands the form
    /// to the controller as SynchronizingObject.
    /// </summary>
    private AgentClient.Core.Acd.Statistic.AcdAgentStatisticController StatisticController
    {
      set
      {
        this.statisticController = value;
        if (this.statisticController != null)
        {
          // Lets the controller marshal its events onto this form's thread.
          this.statisticController.SynchronizingObject = this;
        }
      }
    }

    /// <summary>
    /// Null until a selection string is set or the first menu click happens. Keys are menu item
    /// Names and values the wanted visibility. Only keys present override the flag defaults.
    /// </summary>
    private System.Collections.Generic.Dictionary<string, bool> visibleStatisticValues;

    /// <summary>
    /// Round-trips the visibility selection as a single string. The getter is private and feeds
    /// HandleColumnSelectionChanged after menu clicks.
    /// </summary>
    internal string VisibleStatisticValues
    {
      private get
      {
        // With an empty dictionary the loop never runs, and the getter returns null, not an empty
        // string.
        string result = null;
        foreach (System.Collections.Generic.KeyValuePair<string, bool> visibleStatisticValue in this.visibleStatisticValues)
        {
          // Serialised form is "key;value:" per entry, for example
          // "toolStripMenuItemInCalls;True:". The setter below splits on ':' and then ';', so keys
          // and values must not contain either character.
          result += string.Format("{0};{1}:", visibleStatisticValue.Key, visibleStatisticValue.Value);
        }

        return result;
      }

      // The setter only records the selection. The flags and layout items change when
      // ChangeVisibility runs, which the shown-event handler does.
      set
      {
        // Replaces the whole selection. Entries missing from the new string are not carried over
        // from the previous one.
        this.visibleStatisticValues = new System.Collections.Generic.Dictionary<string, bool>();

        // Example: "a;True:b;False:" splits into "a;True", "b;False" and an empty last element.
        string[] wordPairs = value.Split(':');
        foreach (string wordPair in wordPairs)
        {
          // The trailing ':' leaves an empty last element, and it is skipped here.
          if (string.IsNullOrEmpty(wordPair))
          {
            continue;
          }

          AgentClient.Core.Communication.DataItems dataItems =
            new AgentClient.Core.Communication.DataItems(wordPair.Split(';'));
          // Keys are the menu item Names. Renaming a menu item in the designer makes stored
          // selections for it stop matching.
          string key = dataItems[0].GetString(string.Empty);
          // True is passed as the default here, matching the flags' initial visible state.
          bool boolVal = dataItems[1].GetBool(true);
          // The indexer overwrites, so a key that appears twice keeps its last value.
          this.visibleStatisticValues[key] = boolVal;
        }

        // Passes on the raw string as received, so the host sees the same selection it set.
        this.HandleColumnSelectionChanged(value);
      }
    }

    /// <summary>
    /// Defaults to false, so the context menu stays closed until the host sets the property to
    /// true.
    /// </summary>
    private bool columnSelectionPermitted;

    /// <summary>
    /// Write-only from the host. ContextMenuStripOpening is its only reader.
    /// </summary>
    internal bool ColumnSelectionPermitted
    {
      set { this.columnSelectionPermitted = value; }
    }

    private void HandleFormShown(object sender, System.EventArgs args)
    {
      if (this.InvokeRequired)
      {
        // Re-raises the same handler on the UI thread with the original sender and arguments.
        this.Invoke(new System.Action<object, System.EventArgs>(this.HandleFormShown), sender, args);
      }
      // Any exception is logged and swallowed. If the request throws, the timer is never enabled
      // and the later steps are skipped.
      try
      {
        // Scrolls back to the top each time the window is shown.
        this.VerticalScroll.Value = 0;
        // The first data request happens when the window is shown, and the refresh timer starts
        // only after that.
        this.statisticController.RequestAcdAgentStatistic();
        this.timerRefresh.Enabled = true;
        // Stored visibility must be applied before SetRows, so the first grid already reflects the
        // agent's choice.
        this.ChangeVisibility();
        this.SetRows();
      }
      catch (System.Exception ex)
      {
        AgentClient.CrossCutting.Logger.Logger.ErrorException(ex);
      }
    }

    /// <summary>
    /// Stops polling and disposes the controller passed to the constructor, so a caller must not
    /// use that controller after the window closes.
    /// </summary>
    private void HandleFormClosed(object sender, System.Windows.Forms.FormClosedEventArgs args)
    {
      try
      {
        // The timer is stopped before the controller is disposed, so no tick can request data from
        // a disposed controller.
        this.timerRefresh.Enabled = false;
        this.statisticController.Dispose();
      }
      catch (System.Exception ex)
      {
        AgentClient.CrossCutting.Logger.Logger.ErrorException(ex); 
      }
    }

    /// <summary>
    /// Listens on the form's KeyDown. Keys other than F5 are ignored.
    /// </summary>
    private void HandleFormKeyDown(object sender, System.Windows.Forms.KeyEventArgs args)
    {
      try
      {
        // F5 requests data at once, bypassing the 15-minute wait used by the timer. The grid
        // updates later through AgentStatisticDataUpdated.
        if (args.KeyCode == System.Windows.Forms.Keys.F5)
        {
          this.statisticController.RequestAcdAgentStatistic();
        }
      }
      catch (System.Exception ex)
      {
        AgentClient.CrossCutting.Logger.Logger.ErrorException(ex);
      }
    }

    /// <summary>
    /// Raised by the controller after new data arrives, and the place where requested data turns
    /// into a redraw.
    /// </summary>
    private void HandleAgentStatisticDataUpdated(object sender, System.EventArgs eventArgs)
    {
      if (this.InvokeRequired)
      {
        // The whole refresh runs on the UI thread: gauge, labels, grid and charts.
        this.Invoke(new System.Action(this.GenerateStatistic));
        // Returning here keeps GenerateStatistic from running a second time on the calling thread.
        return;
      }

      this.GenerateStatistic();
    }

    private void HandleRefreshTimerTick(object sender, System.EventArgs args)
    {
      // The timer fires every 60 s but asks for new data only once the current interval has ended.
      // That is 15 minutes after IntervalStopLocalTime, the same 15 the caption below adds. In
      // between, ticks do nothing.
      if (this.statisticController.IntervalStopLocalTime.AddMinutes(15) < System.DateTime.Now)
      {
        // Logs at trace level each time a tick triggers a request.
        AgentClient.CrossCutting.Logger.Logger.Trace("HandleRefreshTimer_Tick -> Refresh");
        // The condition is checked again on every tick, so requests repeat each minute for as long
        // as IntervalStopLocalTime plus 15 minutes lies in the past.
        this.statisticController.RequestAcdAgentStatistic();
      }
    }

    /// <summary>
    /// Refreshes the whole display from the controller. It runs from the constructor, from each
    /// data update and after each menu click, and computes the gauge value before the texts, grid
    /// and charts that follow.
    /// </summary>
    private void GenerateStatistic()
    {
      try
      {
        // avrCallsPerAgent sums connected calls and avrCallsCountPerAgent sums offered calls, each
        // only for the directions whose chart is shown.
        int avrCallsPerAgent = 0;
        int avrCallsCountPerAgent = 0;

        // The gauge follows chart visibility, so toggling a chart in the menu also changes the
        // reachability figure.
        if (this.layoutControlItemInCalls.ContentVisible)
        {
          // Example: 5 connected of 6 inbound plus 2 of 3 outbound gives 7 of 9 when both charts
          // are visible. With the outbound chart hidden it gives 5 of 6, shown as 83.
          avrCallsPerAgent += this.statisticController.CallsCountConnectedInbound;
          avrCallsCountPerAgent += this.statisticController.CallsCountInbound;
        }

        if (this.layoutControlItemOutCalls.ContentVisible)
        {
          avrCallsPerAgent += this.statisticController.CallsCountConnectedOutbound;
          avrCallsCountPerAgent += this.statisticController.CallsCountOutbound;
        }

        // Reachability is connected calls over offered calls, counting only the directions whose
        // chart is shown. Integer division truncates: 7 of 9 gives 77, not 77.8. If both charts
        // are hidden, or nothing was offered, the gauge shows 0.
        this.aquaGaugeServiceLevel.Value = (avrCallsCountPerAgent > 0 ? (avrCallsPerAgent * 100) / avrCallsCountPerAgent : 0);

        // Order matters: the reachability label reads the gauge value set just above. The grid
        // then recomputes totalOverAll before the charts are drawn.
        this.SetNamesAndValues();
        this.SetRows();
        this.DrawPieCharts();
      }
      catch (System.Exception ex)
      {
        AgentClient.CrossCutting.Logger.Logger.ErrorException(ex); 
      }
    }

    /// <summary>
    /// Draws the inbound chart first, then the outbound one. Each call rebuilds its chart's series
    /// from the controller counts.
    /// </summary>
    private void DrawPieCharts()
    {
      this.DrawPieChart(this.pieChartInCalls, true);
      this.DrawPieChart(this.pieChartOutCalls, false);
    }

    /// <summary>
    /// Updates the gauge label, both chart titles, the e-mail count, the time stamp and the
    /// interval caption.
    /// </summary>
    private void SetNamesAndValues()
    {
      if (this.InvokeRequired)
      {
        this.Invoke(new System.Action(this.SetNamesAndValues));
      }
      else
      {
        // Matches the 15 minutes the refresh timer waits. The caption shows the interval end as
        // stop time plus this length.
        int intervalMinutes = 15;
        this.labelComponentServicelevel.Text = string.Format(Resources.Captions.Erreichbarkeit_0_Prozent, this.aquaGaugeServiceLevel.Value);
        // The titles show the offered counts. The chart points show the connected and lost counts
        // separately.
        this.pieChartInCalls.Titles[0].Text = string.Format(Resources.Captions._0_eingehende_Anrufe, this.statisticController.CallsCountInbound);
        this.pieChartOutCalls.Titles[0].Text = string.Format(Resources.Captions._0_ausgehende_Anrufe, this.statisticController.CallsCountOutbound);
        this.titleEmails.Text = string.Format(Resources.Captions._0_Empfangene_Emails, this.statisticController.UmsCountProcessingIn);

        // The time stamp is converted into the user's session time. The interval bounds below are
        // shown in local time as the controller delivers them.
        this.barStaticItemTimeState.Caption = AgentClient.Core.Session.AcdSession.GetUserTimeFromLocalTime(System.DateTime.Now).ToString("HH:mm:ss");
        // The caption itself becomes a format string for the next line, so a brace in the resource
        // text would change the formatting.
        this.barStaticItemStatisticTime.Caption = Resources.Captions.Statistik + ": {0} - {1}";
        // Example: start 10:00 and stop 10:15 display as "10:00 - 10:30", because the stop time
        // gets another 15 minutes added.
        this.barStaticItemStatisticTime.Caption = string.Format(barStaticItemStatisticTime.Caption, this.statisticController.IntervalStartLocalTime.ToString("HH:mm"), this.statisticController.IntervalStopLocalTime.AddMinutes(intervalMinutes).ToString("HH:mm"));
      }
    }

    /// <summary>
    /// Turns a number of seconds into "HH:mm:ss" by adding it to DateTime.MinValue. Hours wrap at
    /// 24, so 90061 s shows as "01:01:01" and the day is dropped. Negative input throws in
    /// AddSeconds, and GenerateStatistic catches and logs that.
    /// </summary>
    internal static string DateTimeToString(int value)
    {
      System.DateTime dateTime = default(System.DateTime).AddSeconds(value);
      // HH is the 24-hour field, so 3 661 s shows as "01:01:01".
      return string.Format("{0:HH}:{0:mm}:{0:ss}", dateTime);
    }

    /// <summary>
    /// The inbound flag chooses between the inbound and outbound counts. Through
    /// DrawPieChartDelegate, Invoke re-runs this same method on the UI thread with both arguments.
    /// </summary>
    private void DrawPieChart(DevExpress.XtraCharts.ChartControl pieChartControl, bool inbound)
    {
      if (this.InvokeRequired)
      {
        this.Invoke(new DrawPieChartDelegate(this.DrawPieChart), pieChartControl, inbound);
      }
      else
      {
        // The series is rebuilt on every refresh, replacing the designer series, so old points
        // never pile up.
        pieChartControl.Series.Clear();

        // The Pie type given to the constructor is replaced by the doughnut view assigned below.
        DevExpress.XtraCharts.Series series = new DevExpress.XtraCharts.Series("A Pie Series", DevExpress.XtraCharts.ViewType.Pie);
        if (inbound)
        {
          // Answered comes first and missed second. This matches the two palette entries, green
          // then red.
          series.Points.Add(new DevExpress.XtraCharts.SeriesPoint(string.Format(Resources.Captions._0__angenommen, this.statisticController.CallsCountConnectedInbound), this.statisticController.CallsCountConnectedInbound));
          // The second point is the lost count, which takes the second palette colour.
          series.Points.Add(new DevExpress.XtraCharts.SeriesPoint(string.Format(Resources.Captions._0_entgangen, this.statisticController.CallsCountLostInbound), this.statisticController.CallsCountLostInbound));
        }
        else
        {
          series.Points.Add(new DevExpress.XtraCharts.SeriesPoint(string.Format(Resources.Captions._0__angenommen, this.statisticController.CallsCountConnectedOutbound), this.statisticController.CallsCountConnectedOutbound));
          series.Points.Add(new DevExpress.XtraCharts.SeriesPoint(string.Format(Resources.Captions._0_entgangen, this.statisticController.CallsCountLostOutbound), this.statisticController.CallsCountLostOutbound));
        }

        // Labels are hidden. Counts appear only in the legend texts formatted into the point
        // names.
        series.LabelsVisibility = DevExpress.Utils.DefaultBoolean.False;
        // A 50 percent hole matches the hole radius the designer gives the original series.
        DevExpress.XtraCharts.DoughnutSeriesView chartView = new DevExpress.XtraCharts.DoughnutSeriesView();
        chartView.HoleRadiusPercent = 50;
        // Turning RuntimeExploding off stops users from pulling slices out with the mouse.
        chartView.RuntimeExploding = false;
        // Sweeps counterclockwise, so the first point, connected calls, starts the ring in that
        // direction.
        chartView.SweepDirection = DevExpress.XtraCharts.PieSweepDirection.Counterclockwise;
        series.View = chartView;
        // {A} is the point argument, the formatted name, which would be used if labels were
        // switched on.
        series.Label.TextPattern = "{A}";

        pieChartControl.Series.Add(series);
      }
    }

    /// <summary>
    /// Texts and check marks are set anew every time the menu opens, so they always match the
    /// current resources and state.
    /// </summary>
    private void ContextMenuStripOpening(object sender, System.ComponentModel.CancelEventArgs e)
    {
      // The menu opens only if the host has allowed column selection. Otherwise the right-click
      // does nothing.
      if (!this.columnSelectionPermitted)
      {
        e.Cancel = true;
        return;
      }

      this.toolStripMenuItemInCalls.Text = Resources.Captions.Eingehende_Anrufe;
      // Check marks come from the current display state, not from the stored dictionary. They stay
      // right even if no selection was ever stored.
      this.toolStripMenuItemInCalls.Checked = this.layoutControlItemInCalls.ContentVisible;
      this.toolStripMenuItemOutCalls.Text = Resources.Captions.Ausgehende_Anrufe;
      this.toolStripMenuItemOutCalls.Checked = this.layoutControlItemOutCalls.ContentVisible;
      this.toolStripMenuItemServiceLevel.Text = Resources.Captions.Tacho_Erreichbarkeit;
      this.toolStripMenuItemServiceLevel.Checked = this.layoutControlItemServiceLevelGauge.ContentVisible;
      this.toolStripMenuItemEmailsReceived.Text = Resources.Captions.Empfangene_Emails;
      // The e-mail state is read from titleEmails.Visible, which follows the visibility of
      // layoutControlGroupEmail.
      this.toolStripMenuItemEmailsReceived.Checked = this.titleEmails.Visible;
      this.toolStripMenuItemAhtIncomingCalls.Text = Resources.Captions.HT_eingehende_Anrufe;
      // From here on the check marks come from the row flags, because the grid rows have no layout
      // item to query.
      this.toolStripMenuItemAhtIncomingCalls.Checked = this.isAhtIncomingCallsVisible;
      this.toolStripMenuItemAhtOutgoingCalls.Text = Resources.Captions.HT_ausgehende_Anrufe;
      this.toolStripMenuItemAhtOutgoingCalls.Checked = this.isAhtOutgoingCallsVisible;
      this.toolStripMenuItemPauseProductive.Text = Resources.Captions.Pausenzeit_produktive_Pausen;
      this.toolStripMenuItemPauseProductive.Checked = this.isPauseProductiveVisible;
      this.toolStripMenuItemPauseRest.Text = Resources.Captions.Pausenzeit_sonstige_Pausen;
      this.toolStripMenuItemPauseRest.Checked = this.isPauseRestVisible;
      this.toolStripMenuItemInCallDialog.Text = Resources.Captions.Gesprächszeit_eingehende_Anrufe;
      this.toolStripMenuItemInCallDialog.Checked = this.isInCallDialogVisible;
      this.toolStripMenuItemOutCallDialog.Text = Resources.Captions.Gesprächszeit_ausgehende_Anrufe;
      this.toolStripMenuItemOutCallDialog.Checked = this.isOutCallDialogVisible;
      this.toolStripMenuItemEmail.Text = Resources.Captions.E_Mail_Bearbeitung;
      this.toolStripMenuItemEmail.Checked = this.isEmailVisible;
      this.toolStripMenuItemInCallFinishing.Text = Resources.Captions.Nacharbeitszeit_eingehende_Anrufe;
      this.toolStripMenuItemInCallFinishing.Checked = this.isInCallFinishingVisible;
      this.toolStripMenuItemOutCallFinishing.Text = Resources.Captions.Nacharbeitszeit_ausgehende_Anrufe;
      this.toolStripMenuItemOutCallFinishing.Checked = this.isOutCallFinishingVisible;
      this.toolStripMenuItemHoldingTime.Text = Resources.Captions.Wartezeit;
      this.toolStripMenuItemHoldingTime.Checked = this.isHoldingTimeVisible;
      this.toolStripMenuItemConnectTime.Text = Resources.Captions.Verbindungsausfbau_und_Reaktionszeit;
      this.toolStripMenuItemConnectTime.Checked = this.isConnectTimeVisible;
    }

    /// <summary>
    /// Applies the stored dictionary to the flags and layout items. Each key is matched against the
    /// menu item Names, and the value is looked up again under that same name.
    /// </summary>
    private void ChangeVisibility()
    {
      if (this.InvokeRequired)
      {
        this.Invoke(new System.Action(this.ChangeVisibility));
      }

      // Without a stored selection every figure keeps its default, which is visible.
      if (this.visibleStatisticValues == null)
      {
        return;
      }

      // Keys that match no menu item are ignored.
      foreach (System.Collections.Generic.KeyValuePair<string, bool> item in this.visibleStatisticValues)
      {
        if (item.Key.Equals(this.toolStripMenuItemInCalls.Name))
        {
          this.ChangeVisibilityInCalls(this.visibleStatisticValues[this.toolStripMenuItemInCalls.Name]);
        }
        else if (item.Key.Equals(this.toolStripMenuItemOutCalls.Name))
        {
          this.ChangeVisibilityOutCalls(this.visibleStatisticValues[this.toolStripMenuItemOutCalls.Name]);
        }
        else if (item.Key.Equals(this.toolStripMenuItemServiceLevel.Name))
        {
          this.ChangeVisibilityTacho(this.visibleStatisticValues[this.toolStripMenuItemServiceLevel.Name]);
        }
        else if (item.Key.Equals(this.toolStripMenuItemEmailsReceived.Name))
        {
          this.ChangeVisibilityEMailsReceived(this.visibleStatisticValues[toolStripMenuItemEmailsReceived.Name]);
        }
        else if (item.Key.Equals(this.toolStripMenuItemAhtIncomingCalls.Name))
        {
          this.ChangeVisibilityAhtIncomingCalls(this.visibleStatisticValues[this.toolStripMenuItemAhtIncomingCalls.Name]);
        }
        else if (item.Key.Equals(this.toolStripMenuItemAhtOutgoingCalls.Name))
        {
          this.ChangeVisibilityAhtOutgoingCalls(this.visibleStatisticValues[this.toolStripMenuItemAhtOutgoingCalls.Name]);
        }
        else if (item.Key.Equals(this.toolStripMenuItemPauseProductive.Name))
        {
          this.ChangeVisibilityPauseProductive(this.visibleStatisticValues[this.toolStripMenuItemPauseProductive.Name]);
        }
        else if (item.Key.Equals(this.toolStripMenuItemPauseRest.Name))
        {
          this.ChangeVisibilityPauseRest(this.visibleStatisticValues[this.toolStripMenuItemPauseRest.Name]);
        }
        else if (item.Key.Equals(this.toolStripMenuItemInCallDialog.Name))
        {
          this.ChangeVisibilityInCallDialog(this.visibleStatisticValues[this.toolStripMenuItemInCallDialog.Name]);
        }
        else if (item.Key.Equals(this.toolStripMenuItemOutCallDialog.Name))
        {
          this.ChangeVisibilityOutCallDialog(this.visibleStatisticValues[this.toolStripMenuItemOutCallDialog.Name]);
        }
        else if (item.Key.Equals(this.toolStripMenuItemEmail.Name))
        {
          this.ChangeVisibilityEMail(this.visibleStatisticValues[this.toolStripMenuItemEmail.Name]);
        }
        else if (item.Key.Equals(this.toolStripMenuItemInCallFinishing.Name))
        {
          this.ChangeVisibilityInCallFinishing(this.visibleStatisticValues[this.toolStripMenuItemInCallFinishing.Name]);
        }
        else if (item.Key.Equals(this.toolStripMenuItemOutCallFinishing.Name))
        {
          this.ChangeVisibilityOutCallFinishing(this.visibleStatisticValues[this.toolStripMenuItemOutCallFinishing.Name]);
        }
        else if (item.Key.Equals(this.toolStripMenuItemHoldingTime.Name))
        {
          this.ChangeVisibilityHoldingTime(this.visibleStatisticValues[this.toolStripMenuItemHoldingTime.Name]);
        }
        else if (item.Key.Equals(this.toolStripMenuItemConnectTime.Name))
        {
          this.ChangeVisibilityConnectTime(this.visibleStatisticValues[this.toolStripMenuItemConnectTime.Name]);
        }
      }
    }

    /// <summary>
    /// Toggles the figure for the clicked item, records the new state under the item's Name,
    /// reports the selection, then redraws. An item that matches no branch changes nothing, but the
    /// selection is still reported and the statistic redrawn.
    /// </summary>
    private void ContextMenuStripItemClicked(object sender, System.Windows.Forms.ToolStripItemClickedEventArgs e)
    {
      System.Windows.Forms.ToolStripItem toolStripItem = e.ClickedItem;

      // The first click without a stored selection starts an empty dictionary. From then on, only
      // clicked items are recorded.
      if (this.visibleStatisticValues == null)
      {
        this.visibleStatisticValues = new System.Collections.Generic.Dictionary<string, bool>();
      }

      if (toolStripItem.Equals(toolStripMenuItemInCalls))
      {
        // The new value is the opposite of what is shown now, so each click toggles.
        this.visibleStatisticValues[this.toolStripMenuItemInCalls.Name] = !this.layoutControlItemInCalls.ContentVisible;
        this.ChangeVisibilityInCalls(this.visibleStatisticValues[this.toolStripMenuItemInCalls.Name]);
      }
      else if (toolStripItem.Equals(toolStripMenuItemOutCalls))
      {
        this.visibleStatisticValues[this.toolStripMenuItemOutCalls.Name] = !this.layoutControlItemOutCalls.ContentVisible;
        this.ChangeVisibilityOutCalls(this.visibleStatisticValues[this.toolStripMenuItemOutCalls.Name]);
      }
      else if (toolStripItem.Equals(toolStripMenuItemServiceLevel))
      {
        this.visibleStatisticValues[this.toolStripMenuItemServiceLevel.Name] = !this.layoutControlItemServiceLevelGauge.ContentVisible;
        this.ChangeVisibilityTacho(this.visibleStatisticValues[this.toolStripMenuItemServiceLevel.Name]);
      }
      else if (toolStripItem.Equals(toolStripMenuItemEmailsReceived))
      {
        // The current state is read from titleEmails.Visible, which follows the e-mail group's
        // visibility.
        this.visibleStatisticValues[toolStripMenuItemEmailsReceived.Name] = !this.titleEmails.Visible;
        this.ChangeVisibilityEMailsReceived(this.visibleStatisticValues[toolStripMenuItemEmailsReceived.Name]);
      }
      else if (toolStripItem.Equals(toolStripMenuItemAhtIncomingCalls))
      {
        // For grid rows the toggle inverts the flag field, not a layout property.
        this.visibleStatisticValues[toolStripMenuItemAhtIncomingCalls.Name] = !this.isAhtIncomingCallsVisible;
        this.ChangeVisibilityAhtIncomingCalls(this.visibleStatisticValues[this.toolStripMenuItemAhtIncomingCalls.Name]);
      }
      else if (toolStripItem.Equals(toolStripMenuItemAhtOutgoingCalls))
      {
        this.visibleStatisticValues[toolStripMenuItemAhtOutgoingCalls.Name] = !this.isAhtOutgoingCallsVisible;
        this.ChangeVisibilityAhtOutgoingCalls(this.visibleStatisticValues[this.toolStripMenuItemAhtOutgoingCalls.Name]);
      }
      else if (toolStripItem.Equals(toolStripMenuItemPauseProductive))
      {
        this.visibleStatisticValues[toolStripMenuItemPauseProductive.Name] = !this.isPauseProductiveVisible;
        this.ChangeVisibilityPauseProductive(this.visibleStatisticValues[this.toolStripMenuItemPauseProductive.Name]);
      }
      else if (toolStripItem.Equals(toolStripMenuItemPauseRest))
      {
        this.visibleStatisticValues[toolStripMenuItemPauseRest.Name] = !this.isPauseRestVisible;
        this.ChangeVisibilityPauseRest(this.visibleStatisticValues[this.toolStripMenuItemPauseRest.Name]);
      }
      else if (toolStripItem.Equals(toolStripMenuItemInCallDialog))
      {
        this.visibleStatisticValues[toolStripMenuItemInCallDialog.Name] = !this.isInCallDialogVisible;
        this.ChangeVisibilityInCallDialog(this.visibleStatisticValues[this.toolStripMenuItemInCallDialog.Name]);
      }
      else if (toolStripItem.Equals(toolStripMenuItemOutCallDialog))
      {
        this.visibleStatisticValues[toolStripMenuItemOutCallDialog.Name] = !this.isOutCallDialogVisible;
        this.ChangeVisibilityOutCallDialog(this.visibleStatisticValues[this.toolStripMenuItemOutCallDialog.Name]);
      }
      else if (toolStripItem.Equals(toolStripMenuItemEmail))
      {
        this.visibleStatisticValues[toolStripMenuItemEmail.Name] = !this.isEmailVisible;
        this.ChangeVisibilityEMail(this.visibleStatisticValues[this.toolStripMenuItemEmail.Name]);
      }
      else if (toolStripItem.Equals(toolStripMenuItemInCallFinishing))
      {
        this.visibleStatisticValues[toolStripMenuItemInCallFinishing.Name] = !this.isInCallFinishingVisible;
        this.ChangeVisibilityInCallFinishing(this.visibleStatisticValues[this.toolStripMenuItemInCallFinishing.Name]);
      }
      else if (toolStripItem.Equals(toolStripMenuItemOutCallFinishing))
      {
        this.visibleStatisticValues[toolStripMenuItemOutCallFinishing.Name] = !this.isOutCallFinishingVisible;
        this.ChangeVisibilityOutCallFinishing(this.visibleStatisticValues[this.toolStripMenuItemOutCallFinishing.Name]);
      }
      else if (toolStripItem.Equals(toolStripMenuItemHoldingTime))
      {
        this.visibleStatisticValues[toolStripMenuItemHoldingTime.Name] = !this.isHoldingTimeVisible;
        this.ChangeVisibilityHoldingTime(this.visibleStatisticValues[this.toolStripMenuItemHoldingTime.Name]);
      }
      else if (toolStripItem.Equals(toolStripMenuItemConnectTime))
      {
        this.visibleStatisticValues[toolStripMenuItemConnectTime.Name] = !this.isConnectTimeVisible;
        this.ChangeVisibilityConnectTime(this.visibleStatisticValues[this.toolStripMenuItemConnectTime.Name]);
      }

      // The new selection is reported first and then the statistic is redrawn. Percentages and
      // waiting time depend on which rows are visible.
      this.HandleColumnSelectionChanged(this.VisibleStatisticValues);
      // A full redraw also recomputes the gauge, because chart toggles change which directions it
      // counts.
      this.GenerateStatistic();
    }

    /// <summary>
    /// These flag setters only change a field. The effect appears at the next SetRows, which
    /// GenerateStatistic runs after each click.
    /// </summary>
    private void ChangeVisibilityConnectTime(bool visible)
    {
      this.isConnectTimeVisible = visible;
    }

    /// <summary>
    /// Also moves the waiting remainder into or out of the percentage base.
    /// </summary>
    private void ChangeVisibilityHoldingTime(bool visible)
    {
      this.isHoldingTimeVisible = visible;
    }

    private void ChangeVisibilityOutCallFinishing(bool visible)
    {
      this.isOutCallFinishingVisible = visible;
    }

    private void ChangeVisibilityInCallFinishing(bool visible)
    {
      this.isInCallFinishingVisible = visible;
    }

    private void ChangeVisibilityEMail(bool visible)
    {
      this.isEmailVisible = visible;
    }

    private void ChangeVisibilityOutCallDialog(bool visible)
    {
      this.isOutCallDialogVisible = visible;
    }

    private void ChangeVisibilityInCallDialog(bool visible)
    {
      this.isInCallDialogVisible = visible;
    }

    private void ChangeVisibilityPauseRest(bool visible)
    {
      this.isPauseRestVisible = visible;
    }

    /// <summary>
    /// Hiding only this row keeps the combined break time in the base while the other pause row
    /// stays shown.
    /// </summary>
    private void ChangeVisibilityPauseProductive(bool visible)
    {
      this.isPauseProductiveVisible = visible;
    }

    private void ChangeVisibilityAhtOutgoingCalls(bool visible)
    {
      this.isAhtOutgoingCallsVisible = visible;
    }

    private void ChangeVisibilityAhtIncomingCalls(bool visible)
    {
      this.isAhtIncomingCallsVisible = visible;
    }

    private void ChangeVisibilityEMailsReceived(bool visible)
    {
      // Hides the whole e-mail group, caption included, not only the label.
      this.layoutControlGroupEmail.Visibility = visible ? DevExpress.XtraLayout.Utils.LayoutVisibility.Always : DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
    }

    private void ChangeVisibilityInCalls(bool visible)
    {
      // ContentVisible hides the chart but keeps its layout slot, so the other items do not shift.
      this.layoutControlItemInCalls.ContentVisible = visible;
    }

    /// <summary>
    /// Hiding this chart also removes outbound calls from the gauge value at the next
    /// GenerateStatistic.
    /// </summary>
    private void ChangeVisibilityOutCalls(bool visible)
    {
      this.layoutControlItemOutCalls.ContentVisible = visible;
    }

    private void ChangeVisibilityTacho(bool visible)
    {
      // Hiding the gauge does not change how its value is computed. The label and value are still
      // updated on every refresh.
      this.layoutControlItemServiceLevelGauge.ContentVisible = visible;
    }

    /// <summary> 
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing)
    {
      // Detaches from the controller, so a disposed form no longer receives its update events.
      this.DeregisterEventHandler();
      // Releases the timer, menu, bar manager and the other components registered with the
      // container.
      if (disposing && (this.components != null))
      {
        this.components.Dispose();
      }
      // Runs after the form's own cleanup, so the base class disposes the controls last.
      base.Dispose(disposing);
    }

    /// <summary>
    /// Builds the layout: a split container with the charts and gauge in the top panel (splitter at
    /// 115) and the e-mail group above the grid in the bottom panel. It also creates the six grid
    /// columns, the gauge scale with ranges at 20 and 80, both chart palettes and the status bar.
    /// The timer Tick and both context-menu handlers are attached here, outside
    /// RegisterEventHandler, so DeregisterEventHandler leaves them in place.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
      System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
      DevExpress.XtraGauges.Core.Model.ArcScaleRange arcScaleRange1 = new DevExpress.XtraGauges.Core.Model.ArcScaleRange();
      DevExpress.XtraGauges.Core.Model.ArcScaleRange arcScaleRange2 = new DevExpress.XtraGauges.Core.Model.ArcScaleRange();
      DevExpress.XtraGauges.Core.Model.ArcScaleRange arcScaleRange3 = new DevExpress.XtraGauges.Core.Model.ArcScaleRange();
      DevExpress.XtraCharts.SimpleDiagram simpleDiagram1 = new DevExpress.XtraCharts.SimpleDiagram();
      DevExpress.XtraCharts.Series series1 = new DevExpress.XtraCharts.Series();
      DevExpress.XtraCharts.DoughnutSeriesLabel doughnutSeriesLabel1 = new DevExpress.XtraCharts.DoughnutSeriesLabel();
      DevExpress.XtraCharts.DoughnutSeriesView doughnutSeriesView1 = new DevExpress.XtraCharts.DoughnutSeriesView();
      DevExpress.XtraCharts.DoughnutSeriesView doughnutSeriesView2 = new DevExpress.XtraCharts.DoughnutSeriesView();
      DevExpress.XtraCharts.ChartTitle chartTitle1 = new DevExpress.XtraCharts.ChartTitle();
      DevExpress.XtraCharts.SimpleDiagram simpleDiagram2 = new DevExpress.XtraCharts.SimpleDiagram();
      DevExpress.XtraCharts.Series series2 = new DevExpress.XtraCharts.Series();
      DevExpress.XtraCharts.DoughnutSeriesLabel doughnutSeriesLabel2 = new DevExpress.XtraCharts.DoughnutSeriesLabel();
      DevExpress.XtraCharts.DoughnutSeriesView doughnutSeriesView3 = new DevExpress.XtraCharts.DoughnutSeriesView();
      DevExpress.XtraCharts.DoughnutSeriesView doughnutSeriesView4 = new DevExpress.XtraCharts.DoughnutSeriesView();
      DevExpress.XtraCharts.ChartTitle chartTitle2 = new DevExpress.XtraCharts.ChartTitle();
      System.ComponentModel.ComponentResourceManager resourceManager = new System.ComponentModel.ComponentResourceManager(typeof(FormAcdAgentStatistic));
      this.statisticGrid = new AgentClient.App.Controls.OutlookGrid.OutlookGrid();
      this.groupColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.groupSortColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.stateColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.allColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.avgColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.percentColumn = new AgentClient.App.DataGridViewExtensions.DataGridViewProgressBarColumn();
      this.splitContainerControl1 = new DevExpress.XtraEditors.SplitContainerControl();
      this.layoutControl2 = new DevExpress.XtraLayout.LayoutControl();
      this.gaugeControl1 = new DevExpress.XtraGauges.Win.GaugeControl();
      this.circularGauge1 = new DevExpress.XtraGauges.Win.Gauges.Circular.CircularGauge();
      this.arcScaleBackgroundLayerComponent1 = new DevExpress.XtraGauges.Win.Gauges.Circular.ArcScaleBackgroundLayerComponent();
      this.aquaGaugeServiceLevel = new DevExpress.XtraGauges.Win.Gauges.Circular.ArcScaleComponent();
      this.labelComponent1 = new DevExpress.XtraGauges.Win.Base.LabelComponent();
      this.labelComponentServicelevel = new DevExpress.XtraGauges.Win.Base.LabelComponent();
      this.arcScaleNeedleComponent1 = new DevExpress.XtraGauges.Win.Gauges.Circular.ArcScaleNeedleComponent();
      this.pieChartInCalls = new DevExpress.XtraCharts.ChartControl();
      this.pieChartOutCalls = new DevExpress.XtraCharts.ChartControl();
      this.layoutControlGroup2 = new DevExpress.XtraLayout.LayoutControlGroup();
      this.layoutControlItemServiceLevelGauge = new DevExpress.XtraLayout.LayoutControlItem();
      this.layoutControlItemOutCalls = new DevExpress.XtraLayout.LayoutControlItem();
      this.layoutControlItemInCalls = new DevExpress.XtraLayout.LayoutControlItem();
      this.layoutControl3 = new DevExpress.XtraLayout.LayoutControl();
      this.titleEmails = new DevExpress.XtraEditors.LabelControl();
      this.layoutControlGroup3 = new DevExpress.XtraLayout.LayoutControlGroup();
      this.layoutControlItem5 = new DevExpress.XtraLayout.LayoutControlItem();
      this.layoutControlGroupEmail = new DevExpress.XtraLayout.LayoutControlGroup();
      this.layoutControlItem7 = new DevExpress.XtraLayout.LayoutControlItem();
      this.contextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
      this.toolStripMenuItemInCalls = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripMenuItemOutCalls = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripMenuItemServiceLevel = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripMenuItemEmailsReceived = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
      this.toolStripMenuItemAhtIncomingCalls = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripMenuItemAhtOutgoingCalls = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripMenuItemPauseProductive = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripMenuItemPauseRest = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripMenuItemInCallDialog = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripMenuItemOutCallDialog = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripMenuItemEmail = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripMenuItemInCallFinishing = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripMenuItemOutCallFinishing = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripMenuItemHoldingTime = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripMenuItemConnectTime = new System.Windows.Forms.ToolStripMenuItem();
      this.timerRefresh = new System.Windows.Forms.Timer(this.components);
      this.defaultLookAndFeel = new DevExpress.LookAndFeel.DefaultLookAndFeel(this.components);
      this.barManager = new DevExpress.XtraBars.BarManager(this.components);
      this.bar2 = new DevExpress.XtraBars.Bar();
      this.barStaticItemOnlineTime = new DevExpress.XtraBars.BarStaticItem();
      this.barStaticItemStatisticTime = new DevExpress.XtraBars.BarStaticItem();
      this.barStaticItemTimeState = new DevExpress.XtraBars.BarStaticItem();
      this.barStaticItemInfo = new DevExpress.XtraBars.BarStaticItem();
      this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
      this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
      this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
      this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
      this.barLargeButtonItem1 = new DevExpress.XtraBars.BarLargeButtonItem();
      this.toolTipController = new DevExpress.Utils.ToolTipController(this.components);
      ((System.ComponentModel.ISupportInitialize)(this.statisticGrid)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl1)).BeginInit();
      this.splitContainerControl1.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.layoutControl2)).BeginInit();
      this.layoutControl2.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.circularGauge1)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.arcScaleBackgroundLayerComponent1)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.aquaGaugeServiceLevel)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.labelComponent1)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.labelComponentServicelevel)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.arcScaleNeedleComponent1)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.pieChartInCalls)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(simpleDiagram1)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(series1)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(doughnutSeriesLabel1)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(doughnutSeriesView1)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(doughnutSeriesView2)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.pieChartOutCalls)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(simpleDiagram2)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(series2)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(doughnutSeriesLabel2)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(doughnutSeriesView3)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(doughnutSeriesView4)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup2)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemServiceLevelGauge)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemOutCalls)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemInCalls)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.layoutControl3)).BeginInit();
      this.layoutControl3.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup3)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem5)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupEmail)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem7)).BeginInit();
      this.contextMenuStrip.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.barManager)).BeginInit();
      this.SuspendLayout();

      // statisticGrid
      this.statisticGrid.AllowUserToAddRows = false;
      this.statisticGrid.AllowUserToDeleteRows = false;
      this.statisticGrid.AllowUserToResizeRows = false;
      this.statisticGrid.AlternatingRowsCellStyleBackColor = System.Drawing.Color.WhiteSmoke;
      this.statisticGrid.AlternatingRowsCellStyleForeColor = System.Drawing.Color.Black;
      this.statisticGrid.AlternatingRowsCellStyleSelectionBackColor = System.Drawing.Color.FromArgb(255, 238, 174);
      dataGridViewCellStyle1.BackColor = System.Drawing.Color.WhiteSmoke;
      dataGridViewCellStyle1.ForeColor = System.Drawing.Color.Black;
      dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.FromArgb(255, 238, 174);
      dataGridViewCellStyle1.SelectionForeColor = System.Drawing.Color.Black;
      this.statisticGrid.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
      this.statisticGrid.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
      this.statisticGrid.BackgroundColor = System.Drawing.Color.White;
      this.statisticGrid.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
      this.statisticGrid.ClipboardCopyMode = System.Windows.Forms.DataGridViewClipboardCopyMode.EnableWithoutHeaderText;
      this.statisticGrid.ColumnHeadersHeight = 25;
      this.statisticGrid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
        this.groupColumn,
        this.groupSortColumn,
        this.stateColumn,
        this.allColumn,
        this.avgColumn,
        this.percentColumn});
      this.statisticGrid.Decorator = null;
      this.statisticGrid.DrawCellsWithNullValue = false;
      this.statisticGrid.GridColor = System.Drawing.Color.FromArgb(227, 228, 229);
      this.statisticGrid.Location = new System.Drawing.Point(2, 62);
      this.statisticGrid.Margin = new System.Windows.Forms.Padding(0);
      this.statisticGrid.Name = "statisticGrid";
      this.statisticGrid.ReadOnly = true;
      this.statisticGrid.RowHeadersVisible = false;
      this.statisticGrid.RowsCellStyleBackColor = System.Drawing.Color.White;
      this.statisticGrid.RowsCellStyleForeColor = System.Drawing.Color.Black;
      this.statisticGrid.RowsCellStyleSelectionBackColor = System.Drawing.Color.FromArgb(255, 247, 218);
      this.statisticGrid.RowsCellStyleSelectionForeColor = System.Drawing.Color.Black;
      dataGridViewCellStyle2.BackColor = System.Drawing.Color.White;
      dataGridViewCellStyle2.ForeColor = System.Drawing.Color.Black;
      dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.FromArgb(255, 247, 218);
      dataGridViewCellStyle2.SelectionForeColor = System.Drawing.Color.Black;
      this.statisticGrid.RowsDefaultCellStyle = dataGridViewCellStyle2;
      this.statisticGrid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
      this.statisticGrid.ShowCellErrors = false;
      this.statisticGrid.ShowEditingIcon = false;
      this.statisticGrid.ShowRowErrors = false;
      this.statisticGrid.Size = new System.Drawing.Size(782, 470);
      this.statisticGrid.TabIndex = 0;

      // groupColumn
      this.groupColumn.HeaderText = "";
      this.groupColumn.Name = "groupColumn";
      this.groupColumn.ReadOnly = true;
      this.groupColumn.Visible = false;

      // groupSortColumn
      this.groupSortColumn.HeaderText = "";
      this.groupSortColumn.Name = "groupSortColumn";
      this.groupSortColumn.ReadOnly = true;
      this.groupSortColumn.Visible = false;

      // stateColumn
      this.stateColumn.HeaderText = "";
      this.stateColumn.Name = "stateColumn";
      this.stateColumn.ReadOnly = true;
      this.stateColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;

      // allColumn
      this.allColumn.HeaderText = "Gesamt";
      this.allColumn.Name = "allColumn";
      this.allColumn.ReadOnly = true;
      this.allColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;

      // avgColumn
      this.avgColumn.HeaderText = "Durchschnitt";
      this.avgColumn.Name = "avgColumn";
      this.avgColumn.ReadOnly = true;
      this.avgColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;

      // percentColumn
      this.percentColumn.ActiveForeColor = System.Drawing.Color.Black;
      this.percentColumn.BackgroundColor = System.Drawing.Color.Transparent;
      this.percentColumn.BorderColor = System.Drawing.Color.Transparent;
      this.percentColumn.FontHeightProgressBar = 13;
      this.percentColumn.FontProgressBar = new System.Drawing.Font("Arial", 8F);
      this.percentColumn.HeaderText = "Prozent";
      this.percentColumn.Name = "percentColumn";
      this.percentColumn.PassiveForeColor = System.Drawing.Color.Black;
      this.percentColumn.ProgressImage = AgentClient.App.ExtendedControls.ProgressBarEx.ProgressImage.Red;
      this.percentColumn.ReadOnly = true;
      this.percentColumn.Resizable = System.Windows.Forms.DataGridViewTriState.True;
      this.percentColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
      this.percentColumn.TextBehindPercentNumber = "%";

      // splitContainerControl1
      this.splitContainerControl1.CollapsePanel = DevExpress.XtraEditors.SplitCollapsePanel.Panel1;
      this.splitContainerControl1.Dock = System.Windows.Forms.DockStyle.Fill;
      this.splitContainerControl1.Horizontal = false;
      this.splitContainerControl1.Location = new System.Drawing.Point(0, 26);
      this.splitContainerControl1.Name = "splitContainerControl1";
      this.splitContainerControl1.Panel1.Controls.Add(this.layoutControl2);
      this.splitContainerControl1.Panel1.Text = "Panel1";
      this.splitContainerControl1.Panel2.Controls.Add(this.layoutControl3);
      this.splitContainerControl1.Panel2.Text = "Panel2";
      this.splitContainerControl1.Size = new System.Drawing.Size(786, 654);
      this.splitContainerControl1.SplitterPosition = 115;
      this.splitContainerControl1.TabIndex = 47;
      this.splitContainerControl1.Text = "splitContainerControl1";

      // layoutControl2
      this.layoutControl2.AllowCustomization = false;
      this.layoutControl2.Controls.Add(this.gaugeControl1);
      this.layoutControl2.Controls.Add(this.pieChartInCalls);
      this.layoutControl2.Controls.Add(this.pieChartOutCalls);
      this.layoutControl2.Dock = System.Windows.Forms.DockStyle.Fill;
      this.layoutControl2.Location = new System.Drawing.Point(0, 0);
      this.layoutControl2.Name = "layoutControl2";
      this.layoutControl2.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(55, 203, 250, 350);
      this.layoutControl2.Root = this.layoutControlGroup2;
      this.layoutControl2.Size = new System.Drawing.Size(786, 115);
      this.layoutControl2.TabIndex = 0;
      this.layoutControl2.Text = "layoutControl2";

      // gaugeControl1
      this.gaugeControl1.AutoLayout = false;
      this.gaugeControl1.Gauges.AddRange(new DevExpress.XtraGauges.Base.IGauge[] {
        this.circularGauge1});
      this.gaugeControl1.Location = new System.Drawing.Point(370, 2);
      this.gaugeControl1.Margin = new System.Windows.Forms.Padding(0);
      this.gaugeControl1.MaximumSize = new System.Drawing.Size(0, 100);
      this.gaugeControl1.MinimumSize = new System.Drawing.Size(0, 100);
      this.gaugeControl1.Name = "gaugeControl1";
      this.gaugeControl1.Size = new System.Drawing.Size(414, 100);
      this.gaugeControl1.TabIndex = 44;

      // circularGauge1
      this.circularGauge1.AutoSize = DevExpress.Utils.DefaultBoolean.True;
      this.circularGauge1.BackgroundLayers.AddRange(new DevExpress.XtraGauges.Win.Gauges.Circular.ArcScaleBackgroundLayerComponent[] {
        this.arcScaleBackgroundLayerComponent1});
      this.circularGauge1.Bounds = new System.Drawing.Rectangle(2, 1, 185, 98);
      this.circularGauge1.Labels.AddRange(new DevExpress.XtraGauges.Win.Base.LabelComponent[] {
        this.labelComponent1,
        this.labelComponentServicelevel});
      this.circularGauge1.Name = "circularGauge1";
      this.circularGauge1.Needles.AddRange(new DevExpress.XtraGauges.Win.Gauges.Circular.ArcScaleNeedleComponent[] {
        this.arcScaleNeedleComponent1});
      this.circularGauge1.Scales.AddRange(new DevExpress.XtraGauges.Win.Gauges.Circular.ArcScaleComponent[] {
        this.aquaGaugeServiceLevel});

      // arcScaleBackgroundLayerComponent1
      this.arcScaleBackgroundLayerComponent1.ArcScale = this.aquaGaugeServiceLevel;
      this.arcScaleBackgroundLayerComponent1.Name = "bg";
      this.arcScaleBackgroundLayerComponent1.ScaleCenterPos = new DevExpress.XtraGauges.Core.Base.PointF2D(0.5F, 0.99F);
      this.arcScaleBackgroundLayerComponent1.ShapeType = DevExpress.XtraGauges.Core.Model.BackgroundLayerShapeType.CircularHalf_Style12;
      this.arcScaleBackgroundLayerComponent1.Size = new System.Drawing.SizeF(200F, 102F);
      this.arcScaleBackgroundLayerComponent1.ZOrder = 1000;

      // aquaGaugeServiceLevel
      this.aquaGaugeServiceLevel.AppearanceMajorTickmark.BorderBrush = new DevExpress.XtraGauges.Core.Drawing.SolidBrushObject("Color:White");
      this.aquaGaugeServiceLevel.AppearanceMajorTickmark.ContentBrush = new DevExpress.XtraGauges.Core.Drawing.SolidBrushObject("Color:White");
      this.aquaGaugeServiceLevel.AppearanceMinorTickmark.BorderBrush = new DevExpress.XtraGauges.Core.Drawing.SolidBrushObject("Color:White");
      this.aquaGaugeServiceLevel.AppearanceMinorTickmark.ContentBrush = new DevExpress.XtraGauges.Core.Drawing.SolidBrushObject("Color:White");
      this.aquaGaugeServiceLevel.AppearanceTickmarkText.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold);
      this.aquaGaugeServiceLevel.AppearanceTickmarkText.TextBrush = new DevExpress.XtraGauges.Core.Drawing.SolidBrushObject("Color:Black");
      this.aquaGaugeServiceLevel.Center = new DevExpress.XtraGauges.Core.Base.PointF2D(125F, 159F);
      this.aquaGaugeServiceLevel.EndAngle = 0F;
      this.aquaGaugeServiceLevel.MajorTickCount = 6;
      this.aquaGaugeServiceLevel.MajorTickmark.AllowTickOverlap = true;
      this.aquaGaugeServiceLevel.MajorTickmark.FormatString = "{0:F0}";
      this.aquaGaugeServiceLevel.MajorTickmark.ShapeOffset = -2F;
      this.aquaGaugeServiceLevel.MajorTickmark.ShapeType = DevExpress.XtraGauges.Core.Model.TickmarkShapeType.Circular_Style12_1;
      this.aquaGaugeServiceLevel.MajorTickmark.TextOffset = 18F;
      this.aquaGaugeServiceLevel.MajorTickmark.TextOrientation = DevExpress.XtraGauges.Core.Model.LabelOrientation.LeftToRight;
      this.aquaGaugeServiceLevel.MaxValue = 100F;
      this.aquaGaugeServiceLevel.MinorTickCount = 4;
      this.aquaGaugeServiceLevel.MinorTickmark.ShapeOffset = 4F;
      this.aquaGaugeServiceLevel.MinorTickmark.ShapeType = DevExpress.XtraGauges.Core.Model.TickmarkShapeType.Circular_Style12_1;
      this.aquaGaugeServiceLevel.MinorTickmark.ShowTick = false;
      this.aquaGaugeServiceLevel.Name = "scale1";
      this.aquaGaugeServiceLevel.RadiusX = 101F;
      this.aquaGaugeServiceLevel.RadiusY = 101F;
      arcScaleRange1.AppearanceRange.ContentBrush = new DevExpress.XtraGauges.Core.Drawing.SolidBrushObject("Color:#E73141");
      arcScaleRange1.EndThickness = 22F;
      arcScaleRange1.EndValue = 20F;
      arcScaleRange1.Name = "Range0";
      arcScaleRange1.ShapeOffset = -4F;
      arcScaleRange1.StartThickness = 22F;
      arcScaleRange2.AppearanceRange.ContentBrush = new DevExpress.XtraGauges.Core.Drawing.SolidBrushObject("Color:#F4F56B");
      arcScaleRange2.EndThickness = 22F;
      arcScaleRange2.EndValue = 80F;
      arcScaleRange2.Name = "Range1";
      arcScaleRange2.ShapeOffset = -4F;
      arcScaleRange2.StartThickness = 22F;
      arcScaleRange2.StartValue = 20F;
      arcScaleRange3.AppearanceRange.ContentBrush = new DevExpress.XtraGauges.Core.Drawing.SolidBrushObject("Color:#9BBB59");
      arcScaleRange3.EndThickness = 22F;
      arcScaleRange3.EndValue = 100F;
      arcScaleRange3.Name = "Range2";
      arcScaleRange3.ShapeOffset = -4F;
      arcScaleRange3.StartThickness = 22F;
      arcScaleRange3.StartValue = 80F;
      this.aquaGaugeServiceLevel.Ranges.AddRange(new DevExpress.XtraGauges.Core.Model.IRange[] {
        arcScaleRange1,
        arcScaleRange2,
        arcScaleRange3});
      this.aquaGaugeServiceLevel.StartAngle = -180F;
      this.aquaGaugeServiceLevel.Value = 80F;

      // labelComponent1
      this.labelComponent1.AppearanceText.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold);
      this.labelComponent1.AppearanceText.TextBrush = new DevExpress.XtraGauges.Core.Drawing.SolidBrushObject("Color:Black");
      this.labelComponent1.Name = "circularGauge1_Label2";
      this.labelComponent1.Position = new DevExpress.XtraGauges.Core.Base.PointF2D(130F, 120F);
      this.labelComponent1.Text = "%";
      this.labelComponent1.ZOrder = -1001;

      // labelComponentServicelevel
      this.labelComponentServicelevel.AppearanceText.Font = new System.Drawing.Font("Arial", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
      this.labelComponentServicelevel.AppearanceText.TextBrush = new DevExpress.XtraGauges.Core.Drawing.SolidBrushObject("Color:Black");
      this.labelComponentServicelevel.Name = "circularGauge1_Label3";
      this.labelComponentServicelevel.Position = new DevExpress.XtraGauges.Core.Base.PointF2D(117F, 25F);
      this.labelComponentServicelevel.Size = new System.Drawing.SizeF(250F, 30F);
      this.labelComponentServicelevel.Text = "Erreichbarkeit";

      // arcScaleNeedleComponent1
      this.arcScaleNeedleComponent1.ArcScale = this.aquaGaugeServiceLevel;
      this.arcScaleNeedleComponent1.EndOffset = 8F;
      this.arcScaleNeedleComponent1.Name = "needle";
      this.arcScaleNeedleComponent1.ShapeType = DevExpress.XtraGauges.Core.Model.NeedleShapeType.CircularFull_Style5;
      this.arcScaleNeedleComponent1.StartOffset = -6F;
      this.arcScaleNeedleComponent1.ZOrder = -50;

      // pieChartInCalls
      this.pieChartInCalls.AppearanceNameSerializable = "Nature Colors";
      this.pieChartInCalls.BorderOptions.Color = System.Drawing.Color.White;
      simpleDiagram1.EqualPieSize = false;
      this.pieChartInCalls.Diagram = simpleDiagram1;
      this.pieChartInCalls.Legend.AlignmentHorizontal = DevExpress.XtraCharts.LegendAlignmentHorizontal.LeftOutside;
      this.pieChartInCalls.Legend.AlignmentVertical = DevExpress.XtraCharts.LegendAlignmentVertical.Center;
      this.pieChartInCalls.Legend.Margins.Bottom = 0;
      this.pieChartInCalls.Legend.Margins.Left = 0;
      this.pieChartInCalls.Legend.Margins.Right = 0;
      this.pieChartInCalls.Legend.Margins.Top = 0;
      this.pieChartInCalls.Legend.Visibility = DevExpress.Utils.DefaultBoolean.True;
      this.pieChartInCalls.Location = new System.Drawing.Point(2, 2);
      this.pieChartInCalls.Margin = new System.Windows.Forms.Padding(0);
      this.pieChartInCalls.MaximumSize = new System.Drawing.Size(180, 100);
      this.pieChartInCalls.MinimumSize = new System.Drawing.Size(180, 100);
      this.pieChartInCalls.Name = "pieChartInCalls";
      this.pieChartInCalls.PaletteName = "Farbpalette1";
      this.pieChartInCalls.PaletteRepository.Add("Farbpalette1", new DevExpress.XtraCharts.Palette("Farbpalette1", DevExpress.XtraCharts.PaletteScaleMode.Repeat, new DevExpress.XtraCharts.PaletteEntry[] {
        new DevExpress.XtraCharts.PaletteEntry(System.Drawing.Color.FromArgb(155, 187, 89), System.Drawing.Color.FromArgb(155, 187, 89)),
        new DevExpress.XtraCharts.PaletteEntry(System.Drawing.Color.FromArgb(231, 49, 65), System.Drawing.Color.FromArgb(231, 49, 65))}));
      this.pieChartInCalls.PivotGridDataSourceOptions.AutoBindingSettingsEnabled = false;
      this.pieChartInCalls.PivotGridDataSourceOptions.AutoLayoutSettingsEnabled = false;
      doughnutSeriesLabel1.Position = DevExpress.XtraCharts.PieSeriesLabelPosition.Inside;
      series1.Label = doughnutSeriesLabel1;
      series1.LabelsVisibility = DevExpress.Utils.DefaultBoolean.False;
      doughnutSeriesView1.HoleRadiusPercent = 50;
      series1.View = doughnutSeriesView1;
      this.pieChartInCalls.SeriesSerializable = new DevExpress.XtraCharts.Series[] {
        series1};
      this.pieChartInCalls.SeriesTemplate.View = doughnutSeriesView2;
      this.pieChartInCalls.Size = new System.Drawing.Size(180, 100);
      this.pieChartInCalls.TabIndex = 46;
      chartTitle1.Font = new System.Drawing.Font("Arial", 9.75F);
      chartTitle1.Visibility = DevExpress.Utils.DefaultBoolean.True;
      this.pieChartInCalls.Titles.AddRange(new DevExpress.XtraCharts.ChartTitle[] {
        chartTitle1});

      // pieChartOutCalls
      this.pieChartOutCalls.AppearanceNameSerializable = "Nature Colors";
      this.pieChartOutCalls.BorderOptions.Color = System.Drawing.Color.White;
      simpleDiagram2.EqualPieSize = false;
      this.pieChartOutCalls.Diagram = simpleDiagram2;
      this.pieChartOutCalls.Legend.AlignmentHorizontal = DevExpress.XtraCharts.LegendAlignmentHorizontal.LeftOutside;
      this.pieChartOutCalls.Legend.AlignmentVertical = DevExpress.XtraCharts.LegendAlignmentVertical.Center;
      this.pieChartOutCalls.Legend.Margins.Bottom = 0;
      this.pieChartOutCalls.Legend.Margins.Left = 0;
      this.pieChartOutCalls.Legend.Margins.Right = 0;
      this.pieChartOutCalls.Legend.Margins.Top = 0;
      this.pieChartOutCalls.Legend.Visibility = DevExpress.Utils.DefaultBoolean.True;
      this.pieChartOutCalls.Location = new System.Drawing.Point(186, 2);
      this.pieChartOutCalls.Margin = new System.Windows.Forms.Padding(0);
      this.pieChartOutCalls.MaximumSize = new System.Drawing.Size(180, 100);
      this.pieChartOutCalls.MinimumSize = new System.Drawing.Size(180, 100);
      this.pieChartOutCalls.Name = "pieChartOutCalls";
      this.pieChartOutCalls.PaletteName = "Farbpalette1";
      this.pieChartOutCalls.PaletteRepository.Add("Farbpalette1", new DevExpress.XtraCharts.Palette("Farbpalette1", DevExpress.XtraCharts.PaletteScaleMode.Repeat, new DevExpress.XtraCharts.PaletteEntry[] {
        new DevExpress.XtraCharts.PaletteEntry(System.Drawing.Color.FromArgb(155, 187, 89), System.Drawing.Color.FromArgb(155, 187, 89)),
        new DevExpress.XtraCharts.PaletteEntry(System.Drawing.Color.FromArgb(231, 49, 65), System.Drawing.Color.FromArgb(231, 49, 65))}));
      this.pieChartOutCalls.PivotGridDataSourceOptions.AutoBindingSettingsEnabled = false;
      this.pieChartOutCalls.PivotGridDataSourceOptions.AutoLayoutSettingsEnabled = false;
      doughnutSeriesLabel2.Position = DevExpress.XtraCharts.PieSeriesLabelPosition.Inside;
      series2.Label = doughnutSeriesLabel2;
      series2.LabelsVisibility = DevExpress.Utils.DefaultBoolean.False;
      doughnutSeriesView3.HoleRadiusPercent = 50;
      series2.View = doughnutSeriesView3;
      this.pieChartOutCalls.SeriesSerializable = new DevExpress.XtraCharts.Series[] {
        series2};
      this.pieChartOutCalls.SeriesTemplate.View = doughnutSeriesView4;
      this.pieChartOutCalls.Size = new System.Drawing.Size(180, 100);
      this.pieChartOutCalls.TabIndex = 45;
      chartTitle2.Font = new System.Drawing.Font("Arial", 9.75F);
      chartTitle2.Visibility = DevExpress.Utils.DefaultBoolean.True;
      this.pieChartOutCalls.Titles.AddRange(new DevExpress.XtraCharts.ChartTitle[] {
        chartTitle2});

      // layoutControlGroup2
      this.layoutControlGroup2.CustomizationFormText = "layoutControlGroup2";
      this.layoutControlGroup2.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
      this.layoutControlGroup2.GroupBordersVisible = false;
      this.layoutControlGroup2.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
        this.layoutControlItemServiceLevelGauge,
        this.layoutControlItemOutCalls,
        this.layoutControlItemInCalls});
      this.layoutControlGroup2.Location = new System.Drawing.Point(0, 0);
      this.layoutControlGroup2.Name = "Root";
      this.layoutControlGroup2.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
      this.layoutControlGroup2.Size = new System.Drawing.Size(786, 115);
      this.layoutControlGroup2.TextVisible = false;

      // layoutControlItemServiceLevelGauge
      this.layoutControlItemServiceLevelGauge.Control = this.gaugeControl1;
      this.layoutControlItemServiceLevelGauge.CustomizationFormText = "layoutControlItemServiceLevelGauge";
      this.layoutControlItemServiceLevelGauge.Location = new System.Drawing.Point(368, 0);
      this.layoutControlItemServiceLevelGauge.Name = "layoutControlItemServiceLevelGauge";
      this.layoutControlItemServiceLevelGauge.Size = new System.Drawing.Size(418, 115);
      this.layoutControlItemServiceLevelGauge.TextSize = new System.Drawing.Size(0, 0);
      this.layoutControlItemServiceLevelGauge.TextVisible = false;

      // layoutControlItemOutCalls
      this.layoutControlItemOutCalls.Control = this.pieChartOutCalls;
      this.layoutControlItemOutCalls.CustomizationFormText = "layoutControlItemOutCalls";
      this.layoutControlItemOutCalls.Location = new System.Drawing.Point(184, 0);
      this.layoutControlItemOutCalls.Name = "layoutControlItemOutCalls";
      this.layoutControlItemOutCalls.Size = new System.Drawing.Size(184, 115);
      this.layoutControlItemOutCalls.TextSize = new System.Drawing.Size(0, 0);
      this.layoutControlItemOutCalls.TextVisible = false;

      // layoutControlItemInCalls
      this.layoutControlItemInCalls.Control = this.pieChartInCalls;
      this.layoutControlItemInCalls.CustomizationFormText = "layoutControlItemInCalls";
      this.layoutControlItemInCalls.Location = new System.Drawing.Point(0, 0);
      this.layoutControlItemInCalls.Name = "layoutControlItemInCalls";
      this.layoutControlItemInCalls.Size = new System.Drawing.Size(184, 115);
      this.layoutControlItemInCalls.TextSize = new System.Drawing.Size(0, 0);
      this.layoutControlItemInCalls.TextVisible = false;

      // layoutControl3
      this.layoutControl3.AllowCustomization = false;
      this.layoutControl3.Controls.Add(this.statisticGrid);
      this.layoutControl3.Controls.Add(this.titleEmails);
      this.layoutControl3.Dock = System.Windows.Forms.DockStyle.Fill;
      this.layoutControl3.Location = new System.Drawing.Point(0, 0);
      this.layoutControl3.Name = "layoutControl3";
      this.layoutControl3.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(-772, 419, 507, 350);
      this.layoutControl3.Root = this.layoutControlGroup3;
      this.layoutControl3.Size = new System.Drawing.Size(786, 534);
      this.layoutControl3.TabIndex = 0;
      this.layoutControl3.Text = "layoutControl3";

      // titleEmails
      this.titleEmails.ImeMode = System.Windows.Forms.ImeMode.NoControl;
      this.titleEmails.Location = new System.Drawing.Point(14, 33);
      this.titleEmails.Margin = new System.Windows.Forms.Padding(4, 3, 4, 0);
      this.titleEmails.Name = "titleEmails";
      this.titleEmails.Size = new System.Drawing.Size(47, 13);
      this.titleEmails.StyleController = this.layoutControl3;
      this.titleEmails.TabIndex = 20;
      this.titleEmails.Text = "titleEmails";

      // layoutControlGroup3
      this.layoutControlGroup3.CustomizationFormText = "layoutControlGroup3";
      this.layoutControlGroup3.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
      this.layoutControlGroup3.GroupBordersVisible = false;
      this.layoutControlGroup3.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
        this.layoutControlItem5,
        this.layoutControlGroupEmail});
      this.layoutControlGroup3.Location = new System.Drawing.Point(0, 0);
      this.layoutControlGroup3.Name = "layoutControlGroup3";
      this.layoutControlGroup3.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
      this.layoutControlGroup3.Size = new System.Drawing.Size(786, 534);
      this.layoutControlGroup3.TextVisible = false;

      // layoutControlItem5
      this.layoutControlItem5.Control = this.statisticGrid;
      this.layoutControlItem5.CustomizationFormText = "layoutControlItem5";
      this.layoutControlItem5.Location = new System.Drawing.Point(0, 60);
      this.layoutControlItem5.Name = "layoutControlItem5";
      this.layoutControlItem5.Size = new System.Drawing.Size(786, 474);
      this.layoutControlItem5.TextSize = new System.Drawing.Size(0, 0);
      this.layoutControlItem5.TextVisible = false;

      // layoutControlGroupEmail
      this.layoutControlGroupEmail.CustomizationFormText = "E-Mails";
      this.layoutControlGroupEmail.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
        this.layoutControlItem7});
      this.layoutControlGroupEmail.Location = new System.Drawing.Point(0, 0);
      this.layoutControlGroupEmail.Name = "layoutControlGroupEmail";
      this.layoutControlGroupEmail.Size = new System.Drawing.Size(786, 60);
      this.layoutControlGroupEmail.Text = "E-Mails";

      // layoutControlItem7
      this.layoutControlItem7.Control = this.titleEmails;
      this.layoutControlItem7.CustomizationFormText = "layoutControlItem7";
      this.layoutControlItem7.Location = new System.Drawing.Point(0, 0);
      this.layoutControlItem7.Name = "layoutControlItem7";
      this.layoutControlItem7.Size = new System.Drawing.Size(762, 17);
      this.layoutControlItem7.TextSize = new System.Drawing.Size(0, 0);
      this.layoutControlItem7.TextVisible = false;

      // contextMenuStrip
      this.contextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
        this.toolStripMenuItemInCalls,
        this.toolStripMenuItemOutCalls,
        this.toolStripMenuItemServiceLevel,
        this.toolStripMenuItemEmailsReceived,
        this.toolStripSeparator2,
        this.toolStripMenuItemAhtIncomingCalls,
        this.toolStripMenuItemAhtOutgoingCalls,
        this.toolStripMenuItemPauseProductive,
        this.toolStripMenuItemPauseRest,
        this.toolStripMenuItemInCallDialog,
        this.toolStripMenuItemOutCallDialog,
        this.toolStripMenuItemEmail,
        this.toolStripMenuItemInCallFinishing,
        this.toolStripMenuItemOutCallFinishing,
        this.toolStripMenuItemHoldingTime,
        this.toolStripMenuItemConnectTime});
      this.contextMenuStrip.Name = "contextMenuStrip";
      this.contextMenuStrip.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
      this.contextMenuStrip.Size = new System.Drawing.Size(270, 340);
      this.contextMenuStrip.Opening += this.ContextMenuStripOpening;
      this.contextMenuStrip.ItemClicked += this.ContextMenuStripItemClicked;

      // toolStripMenuItemInCalls
      this.toolStripMenuItemInCalls.Name = "toolStripMenuItemInCalls";
      this.toolStripMenuItemInCalls.Size = new System.Drawing.Size(269, 22);
      this.toolStripMenuItemInCalls.Text = "toolStripMenuItemInCalls";

      // toolStripMenuItemOutCalls
      this.toolStripMenuItemOutCalls.Name = "toolStripMenuItemOutCalls";
      this.toolStripMenuItemOutCalls.Size = new System.Drawing.Size(269, 22);
      this.toolStripMenuItemOutCalls.Text = "toolStripMenuItemOutCalls";

      // toolStripMenuItemServiceLevel
      this.toolStripMenuItemServiceLevel.Name = "toolStripMenuItemServiceLevel";
      this.toolStripMenuItemServiceLevel.Size = new System.Drawing.Size(269, 22);
      this.toolStripMenuItemServiceLevel.Text = "aquaGaugeServiceLevel";

      // toolStripMenuItemEmailsReceived
      this.toolStripMenuItemEmailsReceived.Name = "toolStripMenuItemEmailsReceived";
      this.toolStripMenuItemEmailsReceived.Size = new System.Drawing.Size(269, 22);
      this.toolStripMenuItemEmailsReceived.Text = "toolStripMenuItemEmailsReceived";

      // toolStripSeparator2
      this.toolStripSeparator2.Name = "toolStripSeparator2";
      this.toolStripSeparator2.Size = new System.Drawing.Size(266, 6);

      // toolStripMenuItemAhtIncomingCalls
      this.toolStripMenuItemAhtIncomingCalls.Name = "toolStripMenuItemAhtIncomingCalls";
      this.toolStripMenuItemAhtIncomingCalls.Size = new System.Drawing.Size(269, 22);
      this.toolStripMenuItemAhtIncomingCalls.Text = "toolStripMenuItemAhtIncomingCalls";

      // toolStripMenuItemAhtOutgoingCalls
      this.toolStripMenuItemAhtOutgoingCalls.Name = "toolStripMenuItemAhtOutgoingCalls";
      this.toolStripMenuItemAhtOutgoingCalls.Size = new System.Drawing.Size(269, 22);
      this.toolStripMenuItemAhtOutgoingCalls.Text = "toolStripMenuItemAhtOutgoingCalls";

      // toolStripMenuItemPauseProductive
      this.toolStripMenuItemPauseProductive.Name = "toolStripMenuItemPauseProductive";
      this.toolStripMenuItemPauseProductive.Size = new System.Drawing.Size(269, 22);
      this.toolStripMenuItemPauseProductive.Text = "toolStripMenuItemPauseProductive";

      // toolStripMenuItemPauseRest
      this.toolStripMenuItemPauseRest.Name = "toolStripMenuItemPauseRest";
      this.toolStripMenuItemPauseRest.Size = new System.Drawing.Size(269, 22);
      this.toolStripMenuItemPauseRest.Text = "toolStripMenuItemPauseRest";

      // toolStripMenuItemInCallDialog
      this.toolStripMenuItemInCallDialog.Name = "toolStripMenuItemInCallDialog";
      this.toolStripMenuItemInCallDialog.Size = new System.Drawing.Size(269, 22);
      this.toolStripMenuItemInCallDialog.Text = "toolStripMenuItemInCallDialog";

      // toolStripMenuItemOutCallDialog
      this.toolStripMenuItemOutCallDialog.Name = "toolStripMenuItemOutCallDialog";
      this.toolStripMenuItemOutCallDialog.Size = new System.Drawing.Size(269, 22);
      this.toolStripMenuItemOutCallDialog.Text = "toolStripMenuItemOutCallDialog";

      // toolStripMenuItemEmail
      this.toolStripMenuItemEmail.Name = "toolStripMenuItemEmail";
      this.toolStripMenuItemEmail.Size = new System.Drawing.Size(269, 22);
      this.toolStripMenuItemEmail.Text = "toolStripMenuItemEmail";

      // toolStripMenuItemInCallFinishing
      this.toolStripMenuItemInCallFinishing.Name = "toolStripMenuItemInCallFinishing";
      this.toolStripMenuItemInCallFinishing.Size = new System.Drawing.Size(269, 22);
      this.toolStripMenuItemInCallFinishing.Text = "toolStripMenuItemInCallFinishing";

      // toolStripMenuItemOutCallFinishing
      this.toolStripMenuItemOutCallFinishing.Name = "toolStripMenuItemOutCallFinishing";
      this.toolStripMenuItemOutCallFinishing.Size = new System.Drawing.Size(269, 22);
      this.toolStripMenuItemOutCallFinishing.Text = "toolStripMenuItemOutCallFinishing";

      // toolStripMenuItemHoldingTime
      this.toolStripMenuItemHoldingTime.Name = "toolStripMenuItemHoldingTime";
      this.toolStripMenuItemHoldingTime.Size = new System.Drawing.Size(269, 22);
      this.toolStripMenuItemHoldingTime.Text = "toolStripMenuItemHoldingTime";

      // toolStripMenuItemConnectTime
      this.toolStripMenuItemConnectTime.Name = "toolStripMenuItemConnectTime";
      this.toolStripMenuItemConnectTime.Size = new System.Drawing.Size(269, 22);
      this.toolStripMenuItemConnectTime.Text = "toolStripMenuItemConnectTime";

      // timerRefresh
      this.timerRefresh.Interval = 60000;
      this.timerRefresh.Tick += this.HandleRefreshTimerTick;

      // defaultLookAndFeel
      this.defaultLookAndFeel.LookAndFeel.SkinName = "AgentClient-Skin";

      // barManager
      this.barManager.AllowCustomization = false;
      this.barManager.AllowMoveBarOnToolbar = false;
      this.barManager.AllowQuickCustomization = false;
      this.barManager.AllowShowToolbarsPopup = false;
      this.barManager.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
        this.bar2});
      this.barManager.DockControls.Add(this.barDockControlTop);
      this.barManager.DockControls.Add(this.barDockControlBottom);
      this.barManager.DockControls.Add(this.barDockControlLeft);
      this.barManager.DockControls.Add(this.barDockControlRight);
      this.barManager.Form = this;
      this.barManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
        this.barStaticItemOnlineTime,
        this.barStaticItemStatisticTime,
        this.barStaticItemTimeState,
        this.barLargeButtonItem1,
        this.barStaticItemInfo});
      this.barManager.MainMenu = this.bar2;
      this.barManager.MaxItemId = 7;
      this.barManager.ToolTipController = this.toolTipController;

      // bar2
      this.bar2.BarName = "Hauptmenü";
      this.bar2.CanDockStyle = DevExpress.XtraBars.BarCanDockStyle.Top;
      this.bar2.DockCol = 0;
      this.bar2.DockRow = 0;
      this.bar2.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
      this.bar2.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
        new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.barStaticItemOnlineTime, "", true, true, true, 0, null, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
        new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.barStaticItemStatisticTime, "", true, true, true, 0, null, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
        new DevExpress.XtraBars.LinkPersistInfo(this.barStaticItemTimeState),
        new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.barStaticItemInfo, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph)});
      this.bar2.OptionsBar.AllowQuickCustomization = false;
      this.bar2.OptionsBar.DisableClose = true;
      this.bar2.OptionsBar.DisableCustomization = true;
      this.bar2.OptionsBar.DrawDragBorder = false;
      this.bar2.OptionsBar.MultiLine = true;
      this.bar2.OptionsBar.UseWholeRow = true;
      this.bar2.Text = "Hauptmenü";

      // barStaticItemOnlineTime
      this.barStaticItemOnlineTime.Caption = "Anmeldezeit: Zeit";
      this.barStaticItemOnlineTime.Id = 0;
      this.barStaticItemOnlineTime.LargeGlyph = (System.Drawing.Image)resourceManager.GetObject("barStaticItemOnlineTime.LargeGlyph");
      this.barStaticItemOnlineTime.LeftIndent = 5;
      this.barStaticItemOnlineTime.Name = "barStaticItemOnlineTime";
      this.barStaticItemOnlineTime.TextAlignment = System.Drawing.StringAlignment.Near;

      // barStaticItemStatisticTime
      this.barStaticItemStatisticTime.Caption = "Statistik: Zeit";
      this.barStaticItemStatisticTime.Glyph = AgentClient.App.Properties.Resources.statistic_25x25;
      this.barStaticItemStatisticTime.Id = 1;
      this.barStaticItemStatisticTime.LargeGlyph = (System.Drawing.Image)resourceManager.GetObject("barStaticItemStatisticTime.LargeGlyph");
      this.barStaticItemStatisticTime.LeftIndent = 5;
      this.barStaticItemStatisticTime.Name = "barStaticItemStatisticTime";
      this.barStaticItemStatisticTime.TextAlignment = System.Drawing.StringAlignment.Near;

      // barStaticItemTimeState
      this.barStaticItemTimeState.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
      this.barStaticItemTimeState.Caption = "Stand: Zeit";
      this.barStaticItemTimeState.Id = 2;
      this.barStaticItemTimeState.Name = "barStaticItemTimeState";
      this.barStaticItemTimeState.RightIndent = 5;
      this.barStaticItemTimeState.TextAlignment = System.Drawing.StringAlignment.Near;

      // barStaticItemInfo
      this.barStaticItemInfo.Glyph = AgentClient.App.Properties.Resources.Information_8x18;
      this.barStaticItemInfo.Id = 6;
      this.barStaticItemInfo.LargeGlyph = AgentClient.App.Properties.Resources.Information_8x18;
      this.barStaticItemInfo.LeftIndent = 5;
      this.barStaticItemInfo.Name = "barStaticItemInfo";
      this.barStaticItemInfo.RightIndent = 5;
      this.barStaticItemInfo.TextAlignment = System.Drawing.StringAlignment.Near;

      // barDockControlTop
      this.barDockControlTop.CausesValidation = false;
      this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
      this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
      this.barDockControlTop.Size = new System.Drawing.Size(786, 26);

      // barDockControlBottom
      this.barDockControlBottom.CausesValidation = false;
      this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
      this.barDockControlBottom.Location = new System.Drawing.Point(0, 680);
      this.barDockControlBottom.Size = new System.Drawing.Size(786, 0);

      // barDockControlLeft
      this.barDockControlLeft.CausesValidation = false;
      this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
      this.barDockControlLeft.Location = new System.Drawing.Point(0, 26);
      this.barDockControlLeft.Size = new System.Drawing.Size(0, 654);

      // barDockControlRight
      this.barDockControlRight.CausesValidation = false;
      this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
      this.barDockControlRight.Location = new System.Drawing.Point(786, 26);
      this.barDockControlRight.Size = new System.Drawing.Size(0, 654);

      // barLargeButtonItem1
      this.barLargeButtonItem1.Caption = "barLargeButtonItem1";
      this.barLargeButtonItem1.Id = 4;
      this.barLargeButtonItem1.Name = "barLargeButtonItem1";

      // toolTipController
      this.toolTipController.AutoPopDelay = 60000;

      // FormAcdAgentStatistic
      this.Appearance.Options.UseFont = true;
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.AutoScroll = true;
      this.AutoScrollMinSize = new System.Drawing.Size(550, 680);
      this.AutoSize = true;
      this.ClientSize = new System.Drawing.Size(803, 429);
      this.ContextMenuStrip = this.contextMenuStrip;
      this.Controls.Add(this.splitContainerControl1);
      this.Controls.Add(this.barDockControlLeft);
      this.Controls.Add(this.barDockControlRight);
      this.Controls.Add(this.barDockControlBottom);
      this.Controls.Add(this.barDockControlTop);
      this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
      this.Icon = (System.Drawing.Icon)resourceManager.GetObject("$this.Icon");
      this.Name = "FormAcdAgentStatistic";
      this.Text = "Statistik";
      ((System.ComponentModel.ISupportInitialize)(this.statisticGrid)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl1)).EndInit();
      this.splitContainerControl1.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.layoutControl2)).EndInit();
      this.layoutControl2.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.circularGauge1)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.arcScaleBackgroundLayerComponent1)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.aquaGaugeServiceLevel)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.labelComponent1)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.labelComponentServicelevel)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.arcScaleNeedleComponent1)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(simpleDiagram1)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(doughnutSeriesLabel1)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(doughnutSeriesView1)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(series1)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(doughnutSeriesView2)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.pieChartInCalls)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(simpleDiagram2)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(doughnutSeriesLabel2)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(doughnutSeriesView3)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(series2)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(doughnutSeriesView4)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.pieChartOutCalls)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup2)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemServiceLevelGauge)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemOutCalls)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemInCalls)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.layoutControl3)).EndInit();
      this.layoutControl3.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup3)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem5)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupEmail)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem7)).EndInit();
      this.contextMenuStrip.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.barManager)).EndInit();
      this.ResumeLayout(false);
    }
  }
}
