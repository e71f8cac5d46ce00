/*
 * Shows the agent's campaigns in a DevExpress grid grouped by gridColumnActive and keeps it in
 * step with a CampaignBlockingController. The parameterised constructor first runs the
 * parameterless one, which builds the designer controls and sets captions and grid options, and
 * then assigns the controller. Each Changed event from the controller is moved onto the UI thread
 * and rebinds the grid to CampaignInformations, keeping the focus and one selected row. Cell
 * clicks go to the controller for selection and only-appointments changes, or, when a
 * DialerDemoSession is set, to its new-call controller, whose announced calls open owned FormCall
 * windows. Styling and custom-draw handlers mark out-of-window times in red and set the state of
 * the demo button, and Dispose or the finaliser detaches every subscription.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using AgentClient.Core.Annotations;
using AgentClient.Core.CustomEventArgs;
using AgentClient.Core.Dialer.CampaignBlocking;
using AgentClient.Core.Dialer.ToGo;
using AgentClient.Core.Resources;
using AgentClient.Core.Session;
using AgentClient.CrossCutting;
using AgentClient.CrossCutting.Logger;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace AgentClient.App.Forms {  
  /// <summary>
  /// Derives from FormSettings and hands that base its grid view through the GridView property.
  /// </summary>
  public class FormCampaignList : FormSettings {

    /// <summary>
    /// Set only through the BlockingController setter and cleared on disposal or finalisation; the
    /// refresh handler skips its call while this is null.
    /// </summary>
    private CampaignBlockingController blockingController;

    /// <summary>
    /// Passed to every FormCall opened for an announced call; it stays null when only the
    /// parameterless constructor runs.
    /// </summary>
    private readonly AgentClientApplicationInfo applicationInfo;

    /// <summary>
    /// Non-null only in demo mode; demo-button drawing, demo clicks and the DataCheckController
    /// handed to FormCall all come from it.
    /// </summary>
    private DialerDemoSession dialerDemoSession;

    /// <summary>
    /// Chaining to this() means every column, caption and grid option already exists before the
    /// handlers are attached and the controller's setter removes columns.
    /// </summary>
    public FormCampaignList(CampaignBlockingController blockingController, AgentClientApplicationInfo applicationInfo)
      : this() {
      try {
        // Cell drawing sets the demo button's caption and state, and cell clicks route selection,
        // only-appointments and demo requests.
        gridView.CustomDrawCell += HandleHoverDataGridViewCellFormatting;
        gridView.RowCellClick += HandleHoverDataGridViewCellClick;
        // The setter removes unsupported columns, subscribes to Changed and fills the grid
        // straight away.
        BlockingController = blockingController;
        // Binds the refresh button's enabled state to the controller's
        // AbleToRefreshAgentsCampaigns, so the button follows the controller without separate
        // code. This relies on the controller passed in, not on the property set above.
        DataBindings.Add("AbleToRefreshCampaigns", blockingController, "AbleToRefreshAgentsCampaigns");
        // Assigned last inside the try, so if an earlier step throws and is logged, this field is
        // left unset.
        this.applicationInfo = applicationInfo;
      } catch (Exception exception) {
        Logger.ErrorException(exception);
      }
    }

    /// <summary>
    /// Builds the designer controls, then replaces designer captions with localised Captions values
    /// and fixes the grid's look and behaviour.
    /// </summary>
    public FormCampaignList() {
      try {
        // Constructor work is wrapped so that a failure is logged instead of stopping the form
        // from being created.
        Logger.Debug("{0}.{1}", MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);

        // ReSharper disable DoNotCallOverridableMethodsInConstructor
        InitializeComponent();
        Text = Captions.Kampagnenauswahl;
        refreshToolStripButton.Caption = Captions.Aktualisieren;
        percentToGoReadyColumn.Caption = Captions.Bearbeitete_Datensätze;
        togoColumn.Caption = Captions.Bearbeitete_Datensätze_Anz;
        todaysPhoneTimeColumn.Caption = Captions.Telefonzeit;
        // The phone-time column keeps its designer width of 80 because resizing is turned off.
        todaysPhoneTimeColumn.OptionsColumn.AllowSize = false;
        quoteColumn.Caption = Captions.Quote;
        runtimeColumn.Caption = Captions.Laufzeit;
        dialingModeDataGridViewTextBoxColumn.Caption = Captions.Wählverfahren;
        groupColumn.Caption = Captions.Gruppe;
        demoNewCallColumn.Caption = Captions.Leerzeichen;
        gridColumnActive.Caption = Captions.Kampagne_aktiv;
        // ReSharper restore DoNotCallOverridableMethodsInConstructor

        campaignNameColumn.Caption = Captions.Kampagne;
        onlyAppointmentsColumn.Caption = Captions.Nur_Termine;
        // The two clickable columns cannot be resized, sorted or filtered; the designer fixes
        // their width with MinWidth and MaxWidth of 80.
        onlyAppointmentsColumn.OptionsFilter.AllowFilter = false;
        onlyAppointmentsColumn.OptionsColumn.AllowSize = false;
        onlyAppointmentsColumn.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
        selectColumn.Caption = Captions.Auswahl;
        selectColumn.OptionsFilter.AllowFilter = false;
        selectColumn.OptionsColumn.AllowSize = false;
        selectColumn.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;

        // Switches on the alternating even and odd row colours defined in InitializeComponent.
        gridView.OptionsView.EnableAppearanceEvenRow = true;
        gridView.OptionsView.EnableAppearanceOddRow = true;
        gridView.OptionsSelection.EnableAppearanceFocusedCell = false;
        gridView.OptionsSelection.EnableAppearanceFocusedRow = true;
        gridView.OptionsSelection.MultiSelect = false;
        gridView.FocusRectStyle = DrawFocusRectStyle.CellFocus;
        // With editing off, the Selected and OnlyAppointments values change only through
        // RowCellClick forwarding to the controller, never by in-place editing.
        gridView.OptionsBehavior.Editable = false;
        gridView.OptionsView.RowAutoHeight = true;
        gridView.OptionsView.ShowIndicator = false;

        // Hiding the group panel and its menus keeps the user from changing the single grouping by
        // gridColumnActive set up in InitializeComponent.
        gridView.OptionsView.ShowGroupPanel = false;
        gridView.OptionsMenu.EnableGroupPanelMenu = false;
        gridView.OptionsMenu.EnableFooterMenu = false;
        gridView.OptionsFilter.AllowFilterEditor = false;

        GridView = gridView;

        // Shown expands the groups once; RowCellStyle then colours the time cells whenever they
        // are styled.
        Shown += HandleShown;
        gridView.RowCellStyle += HandleCellValueChanged;
      } catch (Exception exception) {
        Logger.ErrorException(exception);
      }
    }

    /// <summary>
    /// Sealed so that setting Text from the constructor cannot reach an override in a derived
    /// class.
    /// </summary>
    public override sealed string Text {
      get {
        return base.Text;
      }
      set {
        base.Text = value;
      }
    }

    /// <summary>
    /// Runs for each data cell as its style is worked out; only the phone-time and runtime columns
    /// are changed.
    /// </summary>
    private void HandleCellValueChanged(object sender, RowCellStyleEventArgs args) {
      try {
        // Negative handles belong to group rows, which carry no CampaignInformation, so they are
        // skipped before any row is read.
        if (args.RowHandle < 0) {
          return;
        }
        var gridView = sender as GridView;
        if (gridView == null) {
          return;
        }

        // The row object is one of the CampaignInformation items from the controller's
        // CampaignInformations list bound as the data source.
        var campaignInformation = gridView.GetRow(args.RowHandle) as CampaignInformation;
        if (args.Column == todaysPhoneTimeColumn) {
          // Today's phone time is shown red on white whenever the current moment lies outside
          // today's start and end. Inside the window only the fore colour is set, so the row's
          // even, odd or selected background stays as it is.
          if (DateTime.Now < campaignInformation.TodaysStartTime || DateTime.Now > campaignInformation.TodaysEndTime) {
            // For a window of 08:00 to 20:00, a cell styled at 21:15 takes this branch, while one
            // styled at 12:00 takes the else branch.
            args.Appearance.BackColor = Color.Red;
            args.Appearance.ForeColor = Color.White;
          } else {
            args.Appearance.ForeColor = Color.Black;
          }
        } else if (args.Column == runtimeColumn) {
          // The runtime cell is only marked when a runtime is activated for the campaign. Without
          // it the start and stop bounds are ignored and the cell keeps the normal colours.
          if (campaignInformation.RunTimeActivated && (DateTime.Now < campaignInformation.CampaignStart || DateTime.Now > campaignInformation.CampaignStop)) {
            // Each column checks only its own bounds, so a campaign whose CampaignStop has passed
            // is red here even while today's phone window is still open.
            args.Appearance.BackColor = Color.Red;
            args.Appearance.ForeColor = Color.White;
          } else {
            args.Appearance.ForeColor = Color.Black;
          }
        }
      } catch (Exception exception) {
        Logger.ErrorException(exception);
      }
    }

    /// <summary>
    /// Runs once when the form is first shown; later rebinds call ResetGroupRows instead.
    /// </summary>
    private void HandleShown(object sender, EventArgs e) {
      try {
        // Group rows have negative handles starting at -1, so walking down from -1 until the
        // handle turns invalid reaches every group row. Expanding them on first show means the
        // grid opens with all status groups visible rather than collapsed.
        for (var row = -1; gridView.IsValidRowHandle(row); row--) {
          if (gridView.IsGroupRow(row)) {
            gridView.ExpandGroupRow(row);
          }
        }
      } catch (Exception exception) {
        Logger.ErrorException(exception);
      }
    }

    /// <summary>
    /// The finaliser detaches from the controller's Changed event if the form was never disposed in
    /// a way that did so. Dispose with disposing set to true unsubscribes as well.
    /// </summary>
    ~FormCampaignList() {
      if (blockingController == null) {
        return;
      }

      blockingController.Changed -= HandleBlockingControllerChanged;
      blockingController = null;
    }

    /// <summary>
    /// Handles CustomDrawCell for each painted cell but never sets Handled, so the default painting
    /// still runs with the altered button view info.
    /// </summary>
    private void HandleHoverDataGridViewCellFormatting(object sender, RowCellCustomDrawEventArgs args) {
      try {
        var campaignInformation = gridView.GetRow(args.RowHandle) as CampaignInformation;
        if (args.Column == demoNewCallColumn) {
          // The button caption and enabled state are set while drawing, so the button is greyed
          // out for any campaign whose demo call is already in use.
          if (dialerDemoSession != null) {
            // This assumes the demo column's cell is drawn by the button editor from
            // repositoryItemButtonEdit, which has exactly one right button.
            var editInfo = (DevExpress.XtraEditors.ViewInfo.ButtonEditViewInfo)((GridCellInfo)args.Cell).ViewInfo;
            editInfo.RightButtons[0].Button.Caption = Captions.Demo_anzeigen;
            // The same CurrentlyDemoInUse check is repeated in the click handler before a new demo
            // call is requested.
            editInfo.RightButtons[0].Button.Enabled = !dialerDemoSession.NewCallController.CurrentlyDemoInUse(campaignInformation.CampaignId);
          }
        }

      } catch (Exception exception) {
        Logger.ErrorException(exception);
      }
    }

    /// <summary>
    /// At most one branch acts on a click, chosen by column; clicks on other columns do nothing.
    /// </summary>
    private void HandleHoverDataGridViewCellClick(object sender, RowCellClickEventArgs args) {
      Logger.Debug("{0}.{1}", MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);
      try {
        var campaignInformation = gridView.GetRow(args.RowHandle) as CampaignInformation;
        if (args.Column == demoNewCallColumn) {
          // The click handler does not check dialerDemoSession for null, so it relies on the demo
          // column having been removed whenever no demo session is set.
          if (!dialerDemoSession.NewCallController.CurrentlyDemoInUse(campaignInformation.CampaignId)) {
            dialerDemoSession.NewCallController.RequireNewCallDemo(campaignInformation.CampaignId);
          }
        } else if (args.Column == selectColumn && blockingController.BlockingAllowed) {
          blockingController.ChangeCampaignSelection(campaignInformation);
        } else if(args.Column == onlyAppointmentsColumn && blockingController.OnlyAppointmentsSupported) {
          blockingController.ChangeCampaignOnlyAppointmentsSelection(campaignInformation);
        }
      } catch (Exception exception) {
        Logger.ErrorException(exception);
      }
    }

    /// <summary>
    /// Private and used only by the constructor; assigning null detaches from the old controller
    /// and leaves the columns as they are.
    /// </summary>
    private CampaignBlockingController BlockingController {
      set {
        // The handler is detached from the previous controller first, so replacing the controller
        // never leaves two subscriptions raising updates on this form.
        if (blockingController != null) {
          blockingController.Changed -= HandleBlockingControllerChanged;
        }

        blockingController = value;

        if (blockingController == null) {
          return;
        }

        // Columns for features the controller does not support are taken out of the view, not just
        // hidden. The click handler additionally checks the matching flag before passing a click
        // on.
        if (!blockingController.OnlyAppointmentsSupported) {
          // The field keeps its reference after removal, so the click handler's column comparison
          // can no longer match it.
          gridView.Columns.Remove(onlyAppointmentsColumn);
        }

        if (!blockingController.BlockCampaignsSupported) {
          gridView.Columns.Remove(selectColumn);
        }

        // The controller is told to raise its events through this form, and the handler is called
        // once by hand so the grid is filled right away instead of waiting for the first Changed
        // event.
        blockingController.SynchronizingObject = this;
        blockingController.Changed += HandleBlockingControllerChanged;
        HandleBlockingControllerChanged(this, EventArgs.Empty);
      }
    }

    /// <summary>
    /// Detaches both new-call handlers from any previous session before the new value is stored, as
    /// the blocking controller setter does.
    /// </summary>
    internal DialerDemoSession DialerDemoSession {
      set {
        if (dialerDemoSession != null) {
          dialerDemoSession.NewCallController.NewCallAnnounced -= HandleNewCallAnnounced;
          dialerDemoSession.NewCallController.Changed -= HandleNewCallControllerChanged;
        }

        dialerDemoSession = value;

        // In demo mode the group and demo columns are shown and the new-call events are
        // subscribed. Without a demo session both columns are removed from the view.
        if (dialerDemoSession != null) {
          demoNewCallColumn.Visible = true;
          groupColumn.Visible = true;
          dialerDemoSession.NewCallController.NewCallAnnounced += HandleNewCallAnnounced;
          dialerDemoSession.NewCallController.Changed += HandleNewCallControllerChanged;
        } else {
          // This setter never adds these columns back, even if a session is assigned later.
          gridView.Columns.Remove(groupColumn);
          gridView.Columns.Remove(demoNewCallColumn);
        }
      }
    }

    /// <summary>
    /// Re-reads the existing data source with RefreshDataSource rather than assigning a new one as
    /// HandleBlockingControllerChanged does.
    /// </summary>
    private void HandleNewCallControllerChanged(object sender, EventArgs args) {
      // Controller events may arrive on another thread. Invoke marshals the same handler onto the
      // UI thread, and only that second call touches the grid.
      if (InvokeRequired) {
        Invoke(new Action<object, EventArgs>(HandleNewCallControllerChanged), sender, args);
      } else {
        try {
          // Sets the same update flag around the refresh as the controller handler does, and here
          // too it stays set if the refresh throws.
          UpdateInProgress = true;
          hoverDataGridView.RefreshDataSource();
          ResetGroupRows();
          UpdateInProgress = false;
        } catch (Exception exception) {
          Logger.ErrorException(exception);
        }
      }
    }

    private void HandleNewCallAnnounced(object sender, NewCallContextEventArgs args) {
      try {
        // Each announced call opens its own non-modal FormCall owned by this form, so the call
        // window stays above the list and is closed together with it.
        if (InvokeRequired) {
          // Invoke waits until the UI thread has created and shown the call form, so the thread
          // raising the event is held for that time.
          Invoke(new StandardAction<NewCallContextEventArgs>(HandleNewCallAnnounced), sender, args);
        } else {
          // Measures creating, showing and laying out the call form together.
          var stopWatch = new System.Diagnostics.Stopwatch();
          stopWatch.Start();
          NewCallContext newCallContext = args.NewCallContext;
          // dialerDemoSession is non-null here because this handler is subscribed only while a
          // session is set.
          var formCall = new FormCall(
            newCallContext, 
            dialerDemoSession.DataCheckController, 
            this.applicationInfo);
          // Layout is suspended while the call form is shown, and the elapsed milliseconds are
          // logged per campaign id.
          formCall.SuspendAllLayout();
          formCall.Owner = this;
          formCall.Show();
          formCall.ResumeAllLayout();
          stopWatch.Stop();
          Logger.Debug("FormCampaignList.HandleNewCallAnnouncedCampaignId={0} FormCall created in {1} ms", newCallContext.CampaignId, stopWatch.ElapsedMilliseconds);         
        }
      } catch (Exception exception) {
        Logger.ErrorException(exception);
      }
    }

    /// <summary>
    /// Reached both from the controller's Changed event and directly from the BlockingController
    /// setter for the first fill.
    /// </summary>
    private void HandleBlockingControllerChanged(object sender, EventArgs args) {
      if (InvokeRequired) {
        Invoke(new Action<object, EventArgs>(HandleBlockingControllerChanged), sender, args);
      } else {
        try {
          // The label shows the local time of the last update as a long time string, for example
          // 14:05:09.
          timeStampLabel.Caption = DateTime.Now.ToString("T");

          // UpdateInProgress stays true while the data source is replaced and the groups are
          // reset. If something throws, the catch logs it and the flag is left set.
          UpdateInProgress = true;

          // Row handles are positions, so the selection and focus are restored by position rather
          // than by campaign.
          var selectedRows = gridView.GetSelectedRows();
          var focusedRowHandle = gridView.FocusedRowHandle;

          // Assigning the data source rebuilds the rows, which loses selection and focus. That is
          // why both are read beforehand and put back afterwards.
          hoverDataGridView.DataSource = blockingController.CampaignInformations;

          // Each pass clears the selection before selecting one row, so at most the last
          // previously selected row survives. This matches MultiSelect being turned off in the
          // constructor.
          foreach (var row in selectedRows) {
            gridView.ClearSelection();
            gridView.SelectRows(row, row);
          }

          gridView.FocusedRowHandle = focusedRowHandle;

          ResetGroupRows();

          UpdateInProgress = false;
        } catch (Exception exception) {
          Logger.ErrorException(exception);
        }
      }
    }

    /// <summary>
    /// Logs the user's press before asking the controller to reload; the button's enabled state
    /// follows the controller through the data binding.
    /// </summary>
    private void HandleRefreshToolStripButtonClick(object sender, EventArgs args) {
      try {
        Logger.TraceUserPressed(this, refreshToolStripButton);
        if (blockingController != null) {
          blockingController.RefreshAgentsCampaigns();
        }
      } catch (Exception exception) {
        Logger.ErrorException(exception);
      }
    }

    /// <summary>
    /// Read and written by name through the constructor's data binding, which is why nothing in
    /// this class calls it.
    /// </summary>
    [UsedImplicitly]
    public bool AbleToRefreshCampaigns {
      get {
        return refreshToolStripButton.Enabled;
      }
      set {
        refreshToolStripButton.Enabled = value;
      }
    }

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing) {
      // Bindings are cleared first so the controller stops pushing values into the button while
      // the form is being torn down.
      if (disposing) {
        DataBindings.Clear();
        if (blockingController != null) {
          blockingController.Changed -= HandleBlockingControllerChanged;
          // Clearing SynchronizingObject stops the controller from marshalling its events through
          // this form once it is gone.
          blockingController.SynchronizingObject = null;
          blockingController = null;
        }
        if (dialerDemoSession != null) {
          dialerDemoSession.NewCallController.NewCallAnnounced -= HandleNewCallAnnounced;
          dialerDemoSession.NewCallController.Changed -= HandleNewCallControllerChanged;
          dialerDemoSession = null;
        }
      }
      // The container owns the bar manager, which was created with it in InitializeComponent.
      if (disposing && (components != null)) {
        components.Dispose();
      }
      // The base class is disposed last, after every handler on the controllers has been removed.
      base.Dispose(disposing);
    }


    #region Windows Form Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent() {
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormCampaignList));
      this.hoverDataGridView = new DevExpress.XtraGrid.GridControl();
      this.gridView = new DevExpress.XtraGrid.Views.Grid.GridView();
      this.gridColumnActive = new DevExpress.XtraGrid.Columns.GridColumn();
      this.onlyAppointmentsColumn = new DevExpress.XtraGrid.Columns.GridColumn();
      this.selectColumn = new DevExpress.XtraGrid.Columns.GridColumn();
      this.campaignNameColumn = new DevExpress.XtraGrid.Columns.GridColumn();
      this.dialingModeDataGridViewTextBoxColumn = new DevExpress.XtraGrid.Columns.GridColumn();
      this.groupColumn = new DevExpress.XtraGrid.Columns.GridColumn();
      this.runtimeColumn = new DevExpress.XtraGrid.Columns.GridColumn();
      this.todaysPhoneTimeColumn = new DevExpress.XtraGrid.Columns.GridColumn();
      this.togoColumn = new DevExpress.XtraGrid.Columns.GridColumn();
      this.percentToGoReadyColumn = new DevExpress.XtraGrid.Columns.GridColumn();
      this.repositoryItemProgressBar = new DevExpress.XtraEditors.Repository.RepositoryItemProgressBar();
      this.quoteColumn = new DevExpress.XtraGrid.Columns.GridColumn();
      this.demoNewCallColumn = new DevExpress.XtraGrid.Columns.GridColumn();
      this.repositoryItemButtonEdit = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
      this.barManager = new DevExpress.XtraBars.BarManager(this.components);
      this.toolStrip = new DevExpress.XtraBars.Bar();
      this.refreshToolStripButton = new DevExpress.XtraBars.BarButtonItem();
      this.timeStampLabel = new DevExpress.XtraBars.BarStaticItem();
      this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
      this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
      this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
      this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
      ((System.ComponentModel.ISupportInitialize)(this.hoverDataGridView)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.gridView)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.repositoryItemProgressBar)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.repositoryItemButtonEdit)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.barManager)).BeginInit();
      this.SuspendLayout();
      // 
      // hoverDataGridView
      // 
      this.hoverDataGridView.Cursor = System.Windows.Forms.Cursors.Default;
      this.hoverDataGridView.Dock = System.Windows.Forms.DockStyle.Fill;
      this.hoverDataGridView.Location = new System.Drawing.Point(0, 26);
      this.hoverDataGridView.MainView = this.gridView;
      this.hoverDataGridView.Margin = new System.Windows.Forms.Padding(0);
      this.hoverDataGridView.Name = "hoverDataGridView";
      this.hoverDataGridView.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemProgressBar,
            this.repositoryItemButtonEdit});
      this.hoverDataGridView.Size = new System.Drawing.Size(654, 307);
      this.hoverDataGridView.TabIndex = 7;
      this.hoverDataGridView.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView});
      // 
      // gridView
      // 
      this.gridView.Appearance.ColumnFilterButton.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(120)))));
      this.gridView.Appearance.ColumnFilterButton.Options.UseBackColor = true;
      this.gridView.Appearance.EvenRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(210)))));
      this.gridView.Appearance.EvenRow.Options.UseBackColor = true;
      this.gridView.Appearance.FocusedRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(130)))));
      this.gridView.Appearance.FocusedRow.Options.UseBackColor = true;
      this.gridView.Appearance.GroupRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(245)))), ((int)(((byte)(250)))));
      this.gridView.Appearance.GroupRow.Options.UseBackColor = true;
      this.gridView.Appearance.HideSelectionRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(130)))));
      this.gridView.Appearance.HideSelectionRow.Options.UseBackColor = true;
      this.gridView.Appearance.OddRow.BackColor = System.Drawing.Color.White;
      this.gridView.Appearance.OddRow.Options.UseBackColor = true;
      this.gridView.Appearance.SelectedRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(130)))));
      this.gridView.Appearance.SelectedRow.Options.UseBackColor = true;
      this.gridView.ColumnPanelRowHeight = 20;
      this.gridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumnActive,
            this.onlyAppointmentsColumn,
            this.selectColumn,
            this.campaignNameColumn,
            this.dialingModeDataGridViewTextBoxColumn,
            this.groupColumn,
            this.runtimeColumn,
            this.todaysPhoneTimeColumn,
            this.togoColumn,
            this.percentToGoReadyColumn,
            this.quoteColumn,
            this.demoNewCallColumn});
      this.gridView.GridControl = this.hoverDataGridView;
      this.gridView.GroupCount = 1;
      this.gridView.GroupRowHeight = 20;
      this.gridView.Name = "gridView";
      this.gridView.OptionsView.EnableAppearanceEvenRow = true;
      this.gridView.OptionsView.EnableAppearanceOddRow = true;
      this.gridView.RowHeight = 20;
      this.gridView.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.gridColumnActive, DevExpress.Data.ColumnSortOrder.Ascending)});
      // 
      // gridColumnActive
      // 
      this.gridColumnActive.Caption = "DisplayActive";
      this.gridColumnActive.FieldName = "DisplayActive";
      this.gridColumnActive.Name = "gridColumnActive";
      this.gridColumnActive.Visible = true;
      this.gridColumnActive.VisibleIndex = 0;
      // 
      // onlyAppointmentsColumn
      // 
      this.onlyAppointmentsColumn.Caption = "ShowOnlyAppointments";
      this.onlyAppointmentsColumn.FieldName = "OnlyAppointments";
      this.onlyAppointmentsColumn.MaxWidth = 80;
      this.onlyAppointmentsColumn.MinWidth = 80;
      this.onlyAppointmentsColumn.Name = "onlyAppointmentsColumn";
      this.onlyAppointmentsColumn.Visible = true;
      this.onlyAppointmentsColumn.VisibleIndex = 0;
      this.onlyAppointmentsColumn.Width = 101;
      // 
      // selectColumn
      // 
      this.selectColumn.Caption = "ShowSelected";
      this.selectColumn.FieldName = "Selected";
      this.selectColumn.MaxWidth = 80;
      this.selectColumn.MinWidth = 80;
      this.selectColumn.Name = "selectColumn";
      this.selectColumn.Visible = true;
      this.selectColumn.VisibleIndex = 1;
      this.selectColumn.Width = 80;
      // 
      // campaignNameColumn
      // 
      this.campaignNameColumn.Caption = "CampaignName";
      this.campaignNameColumn.FieldName = "CampaignName";
      this.campaignNameColumn.Name = "campaignNameColumn";
      this.campaignNameColumn.Visible = true;
      this.campaignNameColumn.VisibleIndex = 2;
      this.campaignNameColumn.Width = 58;
      // 
      // dialingModeDataGridViewTextBoxColumn
      // 
      this.dialingModeDataGridViewTextBoxColumn.Caption = "DisplayDialingMode";
      this.dialingModeDataGridViewTextBoxColumn.FieldName = "DisplayDialingMode";
      this.dialingModeDataGridViewTextBoxColumn.Name = "dialingModeDataGridViewTextBoxColumn";
      this.dialingModeDataGridViewTextBoxColumn.Visible = true;
      this.dialingModeDataGridViewTextBoxColumn.VisibleIndex = 3;
      this.dialingModeDataGridViewTextBoxColumn.Width = 58;
      // 
      // groupColumn
      // 
      this.groupColumn.Caption = "GroupName";
      this.groupColumn.FieldName = "GroupName";
      this.groupColumn.Name = "groupColumn";
      this.groupColumn.Visible = true;
      this.groupColumn.VisibleIndex = 4;
      this.groupColumn.Width = 58;
      // 
      // runtimeColumn
      // 
      this.runtimeColumn.Caption = "DisplayRuntime";
      this.runtimeColumn.FieldName = "DisplayRuntime";
      this.runtimeColumn.Name = "runtimeColumn";
      this.runtimeColumn.Visible = true;
      this.runtimeColumn.VisibleIndex = 5;
      this.runtimeColumn.Width = 58;
      // 
      // todaysPhoneTimeColumn
      // 
      this.todaysPhoneTimeColumn.Caption = "TodaysPhoneTime";
      this.todaysPhoneTimeColumn.FieldName = "TodaysPhoneTime";
      this.todaysPhoneTimeColumn.Name = "todaysPhoneTimeColumn";
      this.todaysPhoneTimeColumn.Visible = true;
      this.todaysPhoneTimeColumn.VisibleIndex = 6;
      this.todaysPhoneTimeColumn.Width = 80;
      // 
      // togoColumn
      // 
      this.togoColumn.Caption = "DisplayToGoFinished";
      this.togoColumn.FieldName = "DisplayToGoFinished";
      this.togoColumn.Name = "togoColumn";
      this.togoColumn.Visible = true;
      this.togoColumn.VisibleIndex = 7;
      this.togoColumn.Width = 58;
      // 
      // percentToGoReadyColumn
      // 
      this.percentToGoReadyColumn.Caption = "PercentToGoReady";
      this.percentToGoReadyColumn.ColumnEdit = this.repositoryItemProgressBar;
      this.percentToGoReadyColumn.FieldName = "PercentToGoReady";
      this.percentToGoReadyColumn.Name = "percentToGoReadyColumn";
      this.percentToGoReadyColumn.Visible = true;
      this.percentToGoReadyColumn.VisibleIndex = 8;
      this.percentToGoReadyColumn.Width = 58;
      // 
      // repositoryItemProgressBar
      // 
      this.repositoryItemProgressBar.EndColor = System.Drawing.Color.LightCoral;
      this.repositoryItemProgressBar.Name = "repositoryItemProgressBar";
      this.repositoryItemProgressBar.ShowTitle = true;
      this.repositoryItemProgressBar.StartColor = System.Drawing.Color.LightCoral;
      this.repositoryItemProgressBar.Step = 1;
      // 
      // quoteColumn
      // 
      this.quoteColumn.Caption = "DisplayQuote";
      this.quoteColumn.FieldName = "DisplayQuote";
      this.quoteColumn.Name = "quoteColumn";
      this.quoteColumn.Visible = true;
      this.quoteColumn.VisibleIndex = 9;
      this.quoteColumn.Width = 58;
      // 
      // demoNewCallColumn
      // 
      this.demoNewCallColumn.Caption = "demoNewCallColumn";
      this.demoNewCallColumn.ColumnEdit = this.repositoryItemButtonEdit;
      this.demoNewCallColumn.MaxWidth = 100;
      this.demoNewCallColumn.MinWidth = 100;
      this.demoNewCallColumn.Name = "demoNewCallColumn";
      this.demoNewCallColumn.Visible = true;
      this.demoNewCallColumn.VisibleIndex = 10;
      this.demoNewCallColumn.Width = 100;
      // 
      // repositoryItemButtonEdit
      // 
      this.repositoryItemButtonEdit.AutoHeight = false;
      this.repositoryItemButtonEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph)});
      this.repositoryItemButtonEdit.Name = "repositoryItemButtonEdit";
      this.repositoryItemButtonEdit.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
      // 
      // barManager
      // 
      this.barManager.AllowCustomization = false;
      this.barManager.AllowMoveBarOnToolbar = false;
      this.barManager.AllowQuickCustomization = false;
      this.barManager.AllowShowToolbarsPopup = false;
      this.barManager.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.toolStrip});
      this.barManager.DockControls.Add(this.barDockControlTop);
      this.barManager.DockControls.Add(this.barDockControlBottom);
      this.barManager.DockControls.Add(this.barDockControlLeft);
      this.barManager.DockControls.Add(this.barDockControlRight);
      this.barManager.Form = this;
      this.barManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.refreshToolStripButton,
            this.timeStampLabel});
      this.barManager.MainMenu = this.toolStrip;
      this.barManager.MaxItemId = 2;
      // 
      // toolStrip
      // 
      this.toolStrip.BarName = "Hauptmenü";
      this.toolStrip.DockCol = 0;
      this.toolStrip.DockRow = 0;
      this.toolStrip.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
      this.toolStrip.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.refreshToolStripButton, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(this.timeStampLabel)});
      this.toolStrip.OptionsBar.AllowQuickCustomization = false;
      this.toolStrip.OptionsBar.DisableClose = true;
      this.toolStrip.OptionsBar.DisableCustomization = true;
      this.toolStrip.OptionsBar.DrawDragBorder = false;
      this.toolStrip.OptionsBar.MultiLine = true;
      this.toolStrip.OptionsBar.UseWholeRow = true;
      this.toolStrip.Text = "Hauptmenü";
      // 
      // refreshToolStripButton
      // 
      this.refreshToolStripButton.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Left;
      this.refreshToolStripButton.Caption = "Aktualisieren";
      this.refreshToolStripButton.Glyph = global::AgentClient.App.Properties.Resources.refresh_18x18;
      this.refreshToolStripButton.Id = 0;
      this.refreshToolStripButton.LargeGlyph = global::AgentClient.App.Properties.Resources.refresh_18x18;
      this.refreshToolStripButton.Name = "refreshToolStripButton";
      this.refreshToolStripButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.HandleRefreshToolStripButtonClick);
      // 
      // timeStampLabel
      // 
      this.timeStampLabel.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
      this.timeStampLabel.Caption = "00:00:00";
      this.timeStampLabel.Id = 1;
      this.timeStampLabel.Name = "timeStampLabel";
      this.timeStampLabel.RightIndent = 5;
      this.timeStampLabel.TextAlignment = System.Drawing.StringAlignment.Near;
      // 
      // barDockControlTop
      // 
      this.barDockControlTop.CausesValidation = false;
      this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
      this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
      this.barDockControlTop.Size = new System.Drawing.Size(654, 26);
      // 
      // barDockControlBottom
      // 
      this.barDockControlBottom.CausesValidation = false;
      this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
      this.barDockControlBottom.Location = new System.Drawing.Point(0, 333);
      this.barDockControlBottom.Size = new System.Drawing.Size(654, 0);
      // 
      // barDockControlLeft
      // 
      this.barDockControlLeft.CausesValidation = false;
      this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
      this.barDockControlLeft.Location = new System.Drawing.Point(0, 26);
      this.barDockControlLeft.Size = new System.Drawing.Size(0, 307);
      // 
      // barDockControlRight
      // 
      this.barDockControlRight.CausesValidation = false;
      this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
      this.barDockControlRight.Location = new System.Drawing.Point(654, 26);
      this.barDockControlRight.Size = new System.Drawing.Size(0, 307);
      // 
      // FormCampaignList
      // 
      this.Appearance.Options.UseFont = true;
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.AutoScroll = true;
      this.AutoScrollMinSize = new System.Drawing.Size(640, 0);
      this.ClientSize = new System.Drawing.Size(654, 333);
      this.Controls.Add(this.hoverDataGridView);
      this.Controls.Add(this.barDockControlLeft);
      this.Controls.Add(this.barDockControlRight);
      this.Controls.Add(this.barDockControlBottom);
      this.Controls.Add(this.barDockControlTop);
      this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
      this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
      this.Name = "FormCampaignList";
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
      this.Text = "Kampagnenauswahl";
      ((System.ComponentModel.ISupportInitialize)(this.hoverDataGridView)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.gridView)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.repositoryItemProgressBar)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.repositoryItemButtonEdit)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.barManager)).EndInit();
      this.ResumeLayout(false);

    }
    #endregion
    /// <summary>
    /// Holds the components built by InitializeComponent, such as the bar manager, so Dispose
    /// releases them together.
    /// </summary>
    private IContainer components = null;
    /// <summary>
    /// The GridControl whose main view, gridView, carries the columns and raises every grid event
    /// handled above.
    /// </summary>
    private GridControl hoverDataGridView;
    private GridView gridView;
    private GridColumn selectColumn;
    private GridColumn onlyAppointmentsColumn;
    private GridColumn campaignNameColumn;
    private GridColumn groupColumn;
    private GridColumn runtimeColumn;
    private GridColumn todaysPhoneTimeColumn;
    private GridColumn togoColumn;
    private GridColumn percentToGoReadyColumn;
    private GridColumn quoteColumn;
    /// <summary>
    /// Has no FieldName; it only hosts the button editor that drawing and clicks work with.
    /// </summary>
    private GridColumn demoNewCallColumn;
    private GridColumn dialingModeDataGridViewTextBoxColumn;
    /// <summary>
    /// Draws PercentToGoReady as a progress bar with its title shown.
    /// </summary>
    private RepositoryItemProgressBar repositoryItemProgressBar;
    /// <summary>
    /// The column the grid sorts and groups by, so each group row corresponds to one of its values.
    /// </summary>
    private GridColumn gridColumnActive;
    /// <summary>
    /// Has a single glyph button, which custom drawing reaches as RightButtons[0].
    /// </summary>
    private RepositoryItemButtonEdit repositoryItemButtonEdit;
    private DevExpress.XtraBars.BarManager barManager;
    private DevExpress.XtraBars.Bar toolStrip;
    private DevExpress.XtraBars.BarButtonItem refreshToolStripButton;
    /// <summary>
    /// Shows the local time of the last controller update, starting as 00:00:00 until the first
    /// fill.
    /// </summary>
    private DevExpress.XtraBars.BarStaticItem timeStampLabel;
    private DevExpress.XtraBars.BarDockControl barDockControlTop;
    private DevExpress.XtraBars.BarDockControl barDockControlBottom;
    private DevExpress.XtraBars.BarDockControl barDockControlLeft;
    private DevExpress.XtraBars.BarDockControl barDockControlRight;
  }
}
