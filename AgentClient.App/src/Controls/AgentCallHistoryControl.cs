/*
 * A WinForms drop-down control that shows an agent's call history in a DevExpress grid. The
 * toolbar filters it to all, inbound, outbound or missed calls, a button column dials a row's
 * number, and a double-click opens a standing-data edit form for the row. Init must run first: it
 * attaches the controller and the call service, binds the enable flags and starts a requery. Each
 * history response, possibly raised off the UI thread, is marshalled with Invoke and stored.
 * ShowCalls then binds the grid to the controller's list for the remembered filter. Dispose
 * unhooks every subscription made here and in Init.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using AgentClient.App.DataGridViewExtensions;
using AgentClient.Core;
using AgentClient.Core.Acd.AgentCallHistory;
using AgentClient.Core.Acd.CallControl;
using AgentClient.Core.Acd.StandingData;
using AgentClient.Core.Annotations;
using AgentClient.Core.CustomEventArgs;
using AgentClient.Core.Resources;
using AgentClient.CrossCutting.Logger;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

namespace AgentClient.App.Controls
{
    /// <summary>
    /// Grid data comes from the controller's AllCalls, InboundCalls, OutboundCalls and MissedCalls
    /// lists, not from the response object itself.
    /// </summary>
    public class AgentCallHistoryControl : DropDownControl
    {
        private AgentCallHistoryController agentCallHistoryController;
        private IMakeCall makeCall;

        /// <summary>
        /// The last filter chosen; HandleAgentCallHistory reuses it, so a new response keeps the
        /// current filter instead of resetting it.
        /// </summary>
        private CallViewSelection callViewSelection;
        /// <summary>
        /// Only tested against null: ShowCalls treats a non-null value as "at least one response
        /// has arrived" before binding any controller list.
        /// </summary>
        private AgentCallsHistoryResponse lastHistoryResponse;
        private readonly DataGridViewClipBoardHelper dataGridViewClipBoardHelper;
        /// <summary>
        /// Backing field for AbleToMakeCall; starts false, so the dial button stays disabled until
        /// Init pushes the real value.
        /// </summary>
        private bool ableToMakeCall;
        /// <summary>
        /// One instance serves as the edit form for every row; HandleEditFormShowing reloads it
        /// each time the form opens.
        /// </summary>
        private readonly StandingDataDetailsControl standingDataDetailsControl;

        /// <summary>
        /// Captions set below come from the Captions resources and run after InitializeComponent,
        /// so they replace the designer's resource texts.
        /// </summary>
        public AgentCallHistoryControl()
        {
            InitializeComponent();
            toolStrip.Renderer = new CustomToolStripRenderer();

            // The helper works on the main gridView; its menu is exposed through
            // GetContextMenuStrip.
            dataGridViewClipBoardHelper = new DataGridViewClipBoardHelper(gridView);

            // RowCellClick fires for every cell, so the handler itself filters for the dial
            // column.
            gridView.RowCellClick += ColumnDialButtonButtonClicked;

            columnStatusTime.Caption = Captions.Date;
            columnSrn.Caption = Captions.SRN;
            columnGroupName.Caption = Captions.Gruppe;
            columnCostCenterName.Caption = Captions.CostCenter;
            columnCompanyName.Caption = Captions.Company;
            columnLastName.Caption = Captions.LastName;
            columnFirstName.Caption = Captions.FirstName;
            columnPhoneNumber.Caption = Captions.Rufnummer;

            refreshToolStripLabel.Text = Captions.Aktualisieren;

            allToolStripButton.Text = Captions.Alle_Anrufe;
            allToolStripButton.ToolTipText = Captions.Alle_Anrufe;

            inboundToolStripButton.Text = Captions.Eingehende_Anr;
            inboundToolStripButton.ToolTipText = Captions.Eingehende_Anr;

            // Unlike the other filter buttons, this one gets no ToolTipText here.
            outboundToolStripButton.Text = Captions.Ausgehende_Anr;

            missedToolStripButton.Text = Captions.Entgangene_Anr;
            missedToolStripButton.ToolTipText = Captions.Entgangene_Anr;

            gridView.OptionsSelection.EnableAppearanceFocusedCell = false;
            gridView.OptionsSelection.MultiSelect = true;
            gridView.FocusRectStyle = DrawFocusRectStyle.CellFocus;
            gridView.OptionsView.ShowIndicator = false;
            gridView.OptionsView.ShowGroupPanel = false;
            gridView.OptionsView.EnableAppearanceEvenRow = true;
            gridView.OptionsMenu.EnableGroupPanelMenu = false;
            gridView.OptionsMenu.EnableFooterMenu = false;


            // FormCanClose from the details control closes the grid's edit form via
            // HandleVisibleChanged.
            standingDataDetailsControl = new StandingDataDetailsControl();
            standingDataDetailsControl.FormCanClose += HandleVisibleChanged;

            // The grid hosts the details control as its edit form: a double-click opens it, no
            // Update/Cancel panel is shown, and pending changes are saved when the focused row
            // changes.
            gridView.OptionsEditForm.CustomEditFormLayout = standingDataDetailsControl;
            gridView.OptionsEditForm.BindingMode = EditFormBindingMode.Direct;
            gridView.OptionsEditForm.ActionOnModifiedRowChange
                = EditFormModifiedAction.Save;
            gridView.OptionsEditForm.ShowUpdateCancelPanel = DefaultBoolean.False;
            gridView.OptionsEditForm.ShowOnDoubleClick = DefaultBoolean.True;
            gridView.OptionsBehavior.EditingMode = GridEditingMode.EditForm;
            gridView.OptionsDetail.EnableMasterViewMode = false;
            // Editors activate on the first click, so a single click on the dial column reaches
            // its button.
            gridView.OptionsBehavior.EditorShowMode = EditorShowMode.Click;
            gridView.EditFormShowing += HandleEditFormShowing;
        }

        /// <summary>
        /// Fills the shared details control just before the grid shows it for a row. A call with no
        /// linked standing-data entry gets a fresh entry whose Number1 is the call's phone number;
        /// a linked entry is passed as is. Personal changes are always switched off here.
        /// </summary>
        private void HandleEditFormShowing(object sender, EditFormShowingEventArgs e)
        {

            var entry
                = gridView.GetRow(e.RowHandle) as AgentCallHistoryEntry;

            StandingDataEntry standingDataEntry;
            if (entry.StandingDataEntry == null)
            {
                standingDataEntry = new StandingDataEntry();
                standingDataEntry.Number1 = entry.PhoneNumber;
            }
            else
            {
                standingDataEntry = entry.StandingDataEntry;
            }

            // Without a controller the details control keeps whatever PhoneBookController it had
            // before.
            if (agentCallHistoryController != null)
                standingDataDetailsControl.PhoneBookController = agentCallHistoryController.PhoneBookController;
            standingDataDetailsControl.Entry = standingDataEntry;
            standingDataDetailsControl.AbleToMakeCall = AbleToMakeCall;
            standingDataDetailsControl.PersonallyChangeAble = false;
            standingDataDetailsControl.MakeCall = makeCall;
        }


        private void HandleVisibleChanged(object sender, EventArgs e)
        {
            gridView.CloseEditForm();
        }

        /// <summary>
        /// Dials the clicked row: builds a CallSetupInformation from the history entry with an
        /// empty string and hands it to the call service with true. Cells of other columns return
        /// at once.
        /// </summary>
        private void ColumnDialButtonButtonClicked(object sender, RowCellClickEventArgs e)
        {
            if (e.Column != columnDialButton)
                return;

            Logger.TraceUserAction(this, e.Column.Name);

            var row = gridView.GetRow(e.RowHandle);
            var entry = row as AgentCallHistoryEntry;

            var setupInformation = new CallSetupInformation(entry, "");
            makeCall.MakeCall(setupInformation, true);
        }

        /// <summary>
        /// Wiring order matters. The controller setter subscribes to its events, AbleToMakeCall and
        /// AbleToRefresh are bound to the source objects, and only then is the first requery issued
        /// so its response finds the handlers attached. Any exception is logged and swallowed,
        /// which can leave the control partly wired.
        /// </summary>
        internal void Init(AgentCallHistoryController agentCallHistoryController, IMakeCall makeCall)
        {
            try
            {
                Logger.Debug("{0}.{1}", MethodInfo.GetCurrentMethod().DeclaringType.Name,
                    MethodInfo.GetCurrentMethod().Name);

                AgentCallHistoryController = agentCallHistoryController;
                this.makeCall = makeCall;

                // The binding reads makeCall.AbleToMakeCall by name and writes it into this
                // control's AbleToMakeCall property.
                this.DataBindings.Add("AbleToMakeCall", makeCall, "AbleToMakeCall");

                RegisterEventHandler();
                toolStrip.Enabled = true;
                this.DataBindings.Add("AbleToRefresh", agentCallHistoryController, "AbleToRequery");
                agentCallHistoryController.Requery();

                // Pushed again explicitly because the AbleToMakeCall setter does nothing when the
                // value is unchanged. If the bound value is false, the setter never touches the
                // editor or the details control.
                repositoryItemButtonEdit.Enabled = AbleToMakeCall;
                if (standingDataDetailsControl != null)
                {
                    standingDataDetailsControl.AbleToMakeCall = AbleToMakeCall;
                }
            }
            catch (Exception e)
            {
                Logger.ErrorException(e);
            }
        }

        /// <summary>
        /// Deregistering first keeps repeated calls from attaching the resize handlers twice;
        /// removing an unattached handler is a no-op.
        /// </summary>
        internal  void RegisterEventHandler()
        {
            DeregisterEventHandler();

            Logger.Debug("#{2} {0}.{1}", MethodInfo.GetCurrentMethod().DeclaringType.Name, MethodInfo.GetCurrentMethod().Name, 153);

            statusStripForResize.MouseDown += HandleResizeBegin;
            statusStripForResize.MouseLeave += HandleResizeMouseLeave;
            statusStripForResize.MouseMove += HandleResizeControl;
            statusStripForResize.MouseUp += HandleResizeEnd;


        }

        internal void DeregisterEventHandler()
        {

            Logger.Debug("#{2} {0}.{1}", MethodInfo.GetCurrentMethod().DeclaringType.Name, MethodInfo.GetCurrentMethod().Name, 154);

            statusStripForResize.MouseDown -= HandleResizeBegin;
            statusStripForResize.MouseLeave -= HandleResizeMouseLeave;
            statusStripForResize.MouseMove -= HandleResizeControl;
            statusStripForResize.MouseUp -= HandleResizeEnd;
        }

        /// <summary>
        /// Set by the data binding added in Init. A change enables or disables the dial button
        /// editor and the details control's call option.
        /// </summary>
        [UsedImplicitly]
        public bool AbleToMakeCall
        {
            get { return ableToMakeCall; }
            set
            {
                if (ableToMakeCall != value)
                {
                    ableToMakeCall = value;
                    repositoryItemButtonEdit.Enabled = ableToMakeCall;
                    if (standingDataDetailsControl != null)
                    {
                        standingDataDetailsControl.AbleToMakeCall = ableToMakeCall;
                    }
                }
            }
        }

        /// <summary>
        /// Write-only. Swapping controllers first unhooks both events from the old one, so no stale
        /// controller can still update this grid. Null just detaches. A new controller gets this
        /// control as its SynchronizingObject.
        /// </summary>
        private AgentCallHistoryController AgentCallHistoryController
        {
            set
            {
                if (agentCallHistoryController != null)
                {
                    agentCallHistoryController.HistoryResponseReceived -= HandleAgentCallHistory;
                    agentCallHistoryController.DataChanged -= OnAgentCallHistoryControllerOnChanged;
                }

                agentCallHistoryController = value;

                if (agentCallHistoryController == null)
                    return;

                agentCallHistoryController.SynchronizingObject = this;
                agentCallHistoryController.HistoryResponseReceived += HandleAgentCallHistory;
                agentCallHistoryController.DataChanged += OnAgentCallHistoryControllerOnChanged;
            }
        }


        /// <summary>
        /// DataChanged only re-reads the current data source; it does not switch lists or touch the
        /// filter buttons.
        /// </summary>
        private void OnAgentCallHistoryControllerOnChanged(object sender, EventArgs e)
        {
            agentCallHistoryView.RefreshDataSource();
        }

        internal
            ContextMenuStrip
            GetContextMenuStrip
        {
            get
            {
                return dataGridViewClipBoardHelper != null ? dataGridViewClipBoardHelper.Menu : null;
            }
        }

        /// <summary>
        /// Marshals to the UI thread, then re-enters itself there. With no response yet, it clears
        /// the grid and requeries. For example, clicking Missed before the first response stores
        /// Missed and requeries; when the response arrives, HandleAgentCallHistory calls back with
        /// Missed, and MissedCalls gets bound.
        /// </summary>
        private void ShowCalls(CallViewSelection callViewSelection)
        {
            try
            {
                if (InvokeRequired)
                    Invoke(new Action<CallViewSelection>(ShowCalls),
                        callViewSelection);
                else
                {
                    Logger.Debug("{0}.{1}, CallViewSelection: {2}",
                        MethodInfo.GetCurrentMethod().DeclaringType.Name,
                        MethodInfo.GetCurrentMethod().Name,
                        callViewSelection);
                    // Stored before the null check so the choice survives until a response makes
                    // it visible.
                    this.callViewSelection = callViewSelection;
                    if (lastHistoryResponse != null)
                    {
                        // A selection outside these four cases leaves the previous data source in
                        // place but still recolors the buttons.
                        switch (callViewSelection)
                        {
                            case CallViewSelection.All:
                                agentCallHistoryView.DataSource = agentCallHistoryController.AllCalls;
                                break;
                            case CallViewSelection.Missed:
                                agentCallHistoryView.DataSource = agentCallHistoryController.MissedCalls;
                                break;
                            case CallViewSelection.Inbound:
                                agentCallHistoryView.DataSource = agentCallHistoryController.InboundCalls;
                                break;
                            case CallViewSelection.Outbound:
                                agentCallHistoryView.DataSource = agentCallHistoryController.OutboundCalls;
                                break;
                        }

                        // A button turns white when its Tag text equals the selection's enum name,
                        // such as Tag "Inbound" for CallViewSelection.Inbound. Every other button
                        // gets the strip's grey, the same colour used for statusStripForResize.
                        foreach (var control in toolStrip.Items)
                        {
                            var button = control as ToolStripButton;
                            if (button != null)
                            {
                                button.BackColor = button.Tag.ToString() == callViewSelection.ToString() ? Color.White : Color.FromArgb(211, 217, 222);
                            }
                        }
                    }
                    else
                    {
                        agentCallHistoryView.DataSource = null;
                        agentCallHistoryController.Requery();
                    }
                }
            }
            catch (Exception e)
            {
                Logger.ErrorException(e);
            }
        }

        /// <summary>
        /// Records the response and redraws only while the grid is in its normal state. While an
        /// edit form or editor is active, the response is only stored, and the grid keeps its
        /// current list until the next ShowCalls.
        /// </summary>
        private void HandleAgentCallHistory(object sender, AgentCallHistoryEventArgs args)
        {
            try
            {
                if (InvokeRequired)
                    Invoke(new Action<object, AgentCallHistoryEventArgs>(HandleAgentCallHistory),
                        sender, args);
                else
                {
                    Logger.Debug("{0}.{1}", MethodInfo.GetCurrentMethod().DeclaringType.Name,
                        MethodInfo.GetCurrentMethod().Name);
                    lastHistoryResponse = args.HistoryResponse;

                    if (gridView.State == GridState.Normal)
                    {
                        ShowCalls(callViewSelection);
                    }
                }
            }
            catch (Exception e)
            {
                Logger.ErrorException(e);
            }
        }

        /// <summary>
        /// The reply arrives later through HistoryResponseReceived rather than from this call.
        /// </summary>
        private void RefreshToolStripButtonClick(object sender, EventArgs args)
        {
            Logger.TraceUserPressed(this, refreshToolStripLabel);
            agentCallHistoryController.Requery();
        }

        private void AllToolStripButtonClick(object sender, EventArgs args)
        {
            Logger.TraceUserPressed(this, allToolStripButton);
            ShowCalls(CallViewSelection.All);
        }

        private void MissedToolStripButtonClick(object sender, EventArgs args)
        {
            Logger.TraceUserPressed(this, missedToolStripButton);
            ShowCalls(CallViewSelection.Missed);
        }

        private void InboundToolStripButtonClick(object sender, EventArgs args)
        {
            Logger.TraceUserPressed(this, inboundToolStripButton);
            ShowCalls(CallViewSelection.Inbound);
        }

        private void OutboundToolStripButtonClick(object sender, EventArgs e)
        {
            Logger.TraceUserPressed(this, outboundToolStripButton);
            ShowCalls(CallViewSelection.Outbound);
        }

        /// <summary>
        /// Null-safe entry point for callers outside; a call before Init does nothing.
        /// </summary>
        internal void Requery()
        {
            if (agentCallHistoryController != null) agentCallHistoryController.Requery();
        }

        internal GridView GridView
        {
            get
            {
                return gridView;
            }
        }

        /// <summary>
        /// Bound in Init to the controller's AbleToRequery. It enables or disables the whole tool
        /// strip, so the filter buttons follow the refresh state too.
        /// </summary>
        [UsedImplicitly]
        public bool AbleToRefresh
        {
            get { return toolStrip.Enabled; }
            set { toolStrip.Enabled = value; }
        }

        /// <summary>
        /// Docks the control and its resize strip to the same side, then makes the strip 18 pixels
        /// thick across that side. For example, Left sets the strip's width to 18, while Top or
        /// Bottom sets its height to 18.
        /// </summary>
        internal void SetGripStyle(DockStyle dockStyle)
        {
            DockStyle = dockStyle;

            statusStripForResize.Visible = true;
            statusStripForResize.AllowItemReorder = true;
            statusStripForResize.Cursor = Cursors.SizeAll;
            statusStripForResize.Dock = dockStyle;


            if (dockStyle == DockStyle.Right || dockStyle == DockStyle.Left)
                statusStripForResize.Width = 18;
            else {
                statusStripForResize.Height = 18;
            }
        }

        /// <summary>
        /// Event unhooking runs whether or not disposing is true; only the designer container waits
        /// for disposing.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            DeregisterEventHandler();

            if (gridView != null)
            {
                gridView.RowCellClick -= ColumnDialButtonButtonClicked;
                gridView.EditFormShowing -= HandleEditFormShowing;
            }

            if (standingDataDetailsControl != null)
            {
                standingDataDetailsControl.FormCanClose -= HandleVisibleChanged;
            }

            if (agentCallHistoryController != null)
            {
                agentCallHistoryController.HistoryResponseReceived -= HandleAgentCallHistory;
                agentCallHistoryController.DataChanged -= OnAgentCallHistoryControllerOnChanged;
                // Cleared so a later Requery or setter call no longer reaches the old controller.
                agentCallHistoryController = null;
            }

            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        private void agentCallHistoryView_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Builds the grid with two views. gridView is the MainView and holds the ten visible
        /// columns; gridView1 has three columns and is only registered. Column FieldNames bind to
        /// history entry properties. The dial column shows PhoneNumber through a button editor
        /// whose text editing is disabled. Each filter button's Tag matches a CallViewSelection
        /// name, and ShowCalls relies on that when colouring.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AgentCallHistoryControl));
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject1 = new DevExpress.Utils.SerializableAppearanceObject();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColumn1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn3 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.agentCallHistoryView = new DevExpress.XtraGrid.GridControl();
            this.gridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.columnHistoryEntryColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.columnStatusTime = new DevExpress.XtraGrid.Columns.GridColumn();
            this.columnSrn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.columnGroupName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.columnCostCenterName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.columnCompanyName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.columnLastName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.columnFirstName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.columnPhoneNumber = new DevExpress.XtraGrid.Columns.GridColumn();
            this.columnDialButton = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemButtonEdit = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.toolStrip = new System.Windows.Forms.ToolStrip();
            this.refreshToolStripLabel = new System.Windows.Forms.ToolStripButton();
            this.allToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.inboundToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.outboundToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.missedToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.statusStripForResize = new System.Windows.Forms.StatusStrip();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.agentCallHistoryView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemButtonEdit)).BeginInit();
            this.toolStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // gridView1
            // 
            this.gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn1,
            this.gridColumn2,
            this.gridColumn3});
            this.gridView1.GridControl = this.agentCallHistoryView;
            this.gridView1.Name = "gridView1";
            // 
            // gridColumn1
            // 
            resources.ApplyResources(this.gridColumn1, "gridColumn1");
            this.gridColumn1.FieldName = "StatusTime";
            this.gridColumn1.Name = "gridColumn1";
            // 
            // gridColumn2
            // 
            resources.ApplyResources(this.gridColumn2, "gridColumn2");
            this.gridColumn2.Name = "gridColumn2";
            // 
            // gridColumn3
            // 
            resources.ApplyResources(this.gridColumn3, "gridColumn3");
            this.gridColumn3.Name = "gridColumn3";
            // 
            // agentCallHistoryView
            // 
            resources.ApplyResources(this.agentCallHistoryView, "agentCallHistoryView");
            this.agentCallHistoryView.MainView = this.gridView;
            this.agentCallHistoryView.Name = "agentCallHistoryView";
            this.agentCallHistoryView.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemButtonEdit});
            this.agentCallHistoryView.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView,
            this.gridView1});
            this.agentCallHistoryView.Click += new System.EventHandler(this.agentCallHistoryView_Click);
            // 
            // gridView
            // 
            this.gridView.Appearance.ColumnFilterButton.BackColor = ((System.Drawing.Color)(resources.GetObject("gridView.Appearance.ColumnFilterButton.BackColor")));
            this.gridView.Appearance.ColumnFilterButton.Options.UseBackColor = true;
            this.gridView.Appearance.EvenRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gridView.Appearance.EvenRow.BackColor")));
            this.gridView.Appearance.EvenRow.Options.UseBackColor = true;
            this.gridView.Appearance.FocusedRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gridView.Appearance.FocusedRow.BackColor")));
            this.gridView.Appearance.FocusedRow.Options.UseBackColor = true;
            this.gridView.Appearance.GroupRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gridView.Appearance.GroupRow.BackColor")));
            this.gridView.Appearance.GroupRow.Options.UseBackColor = true;
            this.gridView.Appearance.HideSelectionRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gridView.Appearance.HideSelectionRow.BackColor")));
            this.gridView.Appearance.HideSelectionRow.Options.UseBackColor = true;
            this.gridView.Appearance.OddRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gridView.Appearance.OddRow.BackColor")));
            this.gridView.Appearance.OddRow.Options.UseBackColor = true;
            this.gridView.Appearance.SelectedRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gridView.Appearance.SelectedRow.BackColor")));
            this.gridView.Appearance.SelectedRow.Options.UseBackColor = true;
            this.gridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.columnHistoryEntryColumn,
            this.columnStatusTime,
            this.columnSrn,
            this.columnGroupName,
            this.columnCostCenterName,
            this.columnCompanyName,
            this.columnLastName,
            this.columnFirstName,
            this.columnPhoneNumber,
            this.columnDialButton});
            this.gridView.GridControl = this.agentCallHistoryView;
            this.gridView.Name = "gridView";
            this.gridView.OptionsView.EnableAppearanceEvenRow = true;
            this.gridView.OptionsView.EnableAppearanceOddRow = true;
            // 
            // columnHistoryEntryColumn
            // 
            resources.ApplyResources(this.columnHistoryEntryColumn, "columnHistoryEntryColumn");
            this.columnHistoryEntryColumn.FieldName = "DisplayedCallStatus";
            this.columnHistoryEntryColumn.Name = "columnHistoryEntryColumn";
            // 
            // columnStatusTime
            // 
            resources.ApplyResources(this.columnStatusTime, "columnStatusTime");
            this.columnStatusTime.DisplayFormat.FormatString = "g";
            this.columnStatusTime.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.columnStatusTime.FieldName = "StateTime";
            this.columnStatusTime.Name = "columnStatusTime";
            // 
            // columnSrn
            // 
            resources.ApplyResources(this.columnSrn, "columnSrn");
            this.columnSrn.FieldName = "ServiceNumberName";
            this.columnSrn.Name = "columnSrn";
            // 
            // columnGroupName
            // 
            resources.ApplyResources(this.columnGroupName, "columnGroupName");
            this.columnGroupName.FieldName = "GroupName";
            this.columnGroupName.Name = "columnGroupName";
            // 
            // columnCostCenterName
            // 
            resources.ApplyResources(this.columnCostCenterName, "columnCostCenterName");
            this.columnCostCenterName.FieldName = "CostCenterName";
            this.columnCostCenterName.Name = "columnCostCenterName";
            // 
            // columnCompanyName
            // 
            resources.ApplyResources(this.columnCompanyName, "columnCompanyName");
            this.columnCompanyName.FieldName = "CompanyName";
            this.columnCompanyName.Name = "columnCompanyName";
            // 
            // columnLastName
            // 
            resources.ApplyResources(this.columnLastName, "columnLastName");
            this.columnLastName.FieldName = "LastName";
            this.columnLastName.Name = "columnLastName";
            // 
            // columnFirstName
            // 
            resources.ApplyResources(this.columnFirstName, "columnFirstName");
            this.columnFirstName.FieldName = "FirstName";
            this.columnFirstName.Name = "columnFirstName";
            // 
            // columnPhoneNumber
            // 
            resources.ApplyResources(this.columnPhoneNumber, "columnPhoneNumber");
            this.columnPhoneNumber.FieldName = "PhoneNumber";
            this.columnPhoneNumber.Name = "columnPhoneNumber";
            // 
            // columnDialButton
            // 
            resources.ApplyResources(this.columnDialButton, "columnDialButton");
            this.columnDialButton.ColumnEdit = this.repositoryItemButtonEdit;
            this.columnDialButton.FieldName = "PhoneNumber";
            this.columnDialButton.Name = "columnDialButton";
            // 
            // repositoryItemButtonEdit
            // 
            resources.ApplyResources(this.repositoryItemButtonEdit, "repositoryItemButtonEdit");
            this.repositoryItemButtonEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemButtonEdit.Buttons"))), resources.GetString("repositoryItemButtonEdit.Buttons1"), ((int)(resources.GetObject("repositoryItemButtonEdit.Buttons2"))), ((bool)(resources.GetObject("repositoryItemButtonEdit.Buttons3"))), ((bool)(resources.GetObject("repositoryItemButtonEdit.Buttons4"))), ((bool)(resources.GetObject("repositoryItemButtonEdit.Buttons5"))), ((DevExpress.XtraEditors.ImageLocation)(resources.GetObject("repositoryItemButtonEdit.Buttons6"))), global::AgentClient.App.Properties.Resources.anrufen_Size18, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject1, resources.GetString("repositoryItemButtonEdit.Buttons7"), resources.GetObject("repositoryItemButtonEdit.Buttons8"), ((DevExpress.Utils.SuperToolTip)(resources.GetObject("repositoryItemButtonEdit.Buttons9"))), ((bool)(resources.GetObject("repositoryItemButtonEdit.Buttons10"))))});
            this.repositoryItemButtonEdit.Name = "repositoryItemButtonEdit";
            this.repositoryItemButtonEdit.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // toolStrip
            // 
            this.toolStrip.BackColor = System.Drawing.Color.Transparent;
            this.toolStrip.BackgroundImage = global::AgentClient.App.Properties.Resources.ToolStripBackground;
            resources.ApplyResources(this.toolStrip, "toolStrip");
            this.toolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.refreshToolStripLabel,
            this.allToolStripButton,
            this.inboundToolStripButton,
            this.outboundToolStripButton,
            this.missedToolStripButton});
            this.toolStrip.Name = "toolStrip";
            this.toolStrip.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            // 
            // refreshToolStripLabel
            // 
            this.refreshToolStripLabel.BackColor = System.Drawing.Color.Transparent;
            this.refreshToolStripLabel.ForeColor = System.Drawing.Color.Black;
            resources.ApplyResources(this.refreshToolStripLabel, "refreshToolStripLabel");
            this.refreshToolStripLabel.Margin = new System.Windows.Forms.Padding(0, 0, 0, 3);
            this.refreshToolStripLabel.Name = "refreshToolStripLabel";
            this.refreshToolStripLabel.Padding = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.refreshToolStripLabel.Tag = "Refresh";
            this.refreshToolStripLabel.Click += new System.EventHandler(this.RefreshToolStripButtonClick);
            // 
            // allToolStripButton
            // 
            this.allToolStripButton.BackColor = System.Drawing.Color.Transparent;
            this.allToolStripButton.ForeColor = System.Drawing.Color.Black;
            resources.ApplyResources(this.allToolStripButton, "allToolStripButton");
            this.allToolStripButton.Margin = new System.Windows.Forms.Padding(0, 0, 0, 3);
            this.allToolStripButton.Name = "allToolStripButton";
            this.allToolStripButton.Tag = "All";
            this.allToolStripButton.Click += new System.EventHandler(this.AllToolStripButtonClick);
            // 
            // inboundToolStripButton
            // 
            this.inboundToolStripButton.ForeColor = System.Drawing.Color.Black;
            resources.ApplyResources(this.inboundToolStripButton, "inboundToolStripButton");
            this.inboundToolStripButton.Margin = new System.Windows.Forms.Padding(0, 0, 0, 3);
            this.inboundToolStripButton.Name = "inboundToolStripButton";
            this.inboundToolStripButton.Tag = "Inbound";
            this.inboundToolStripButton.Click += new System.EventHandler(this.InboundToolStripButtonClick);
            // 
            // outboundToolStripButton
            // 
            this.outboundToolStripButton.ForeColor = System.Drawing.Color.Black;
            resources.ApplyResources(this.outboundToolStripButton, "outboundToolStripButton");
            this.outboundToolStripButton.Margin = new System.Windows.Forms.Padding(0, 0, 0, 3);
            this.outboundToolStripButton.Name = "outboundToolStripButton";
            this.outboundToolStripButton.Tag = "Outbound";
            this.outboundToolStripButton.Click += new System.EventHandler(this.OutboundToolStripButtonClick);
            // 
            // missedToolStripButton
            // 
            this.missedToolStripButton.ForeColor = System.Drawing.Color.Black;
            resources.ApplyResources(this.missedToolStripButton, "missedToolStripButton");
            this.missedToolStripButton.Margin = new System.Windows.Forms.Padding(0, 0, 0, 3);
            this.missedToolStripButton.Name = "missedToolStripButton";
            this.missedToolStripButton.Tag = "Missed";
            this.missedToolStripButton.Click += new System.EventHandler(this.MissedToolStripButtonClick);
            // 
            // statusStripForResize
            // 
            resources.ApplyResources(this.statusStripForResize, "statusStripForResize");
            this.statusStripForResize.BackColor = System.Drawing.Color.FromArgb(211, 217, 222);
            this.statusStripForResize.Name = "statusStripForResize";
            // 
            // AgentCallHistoryControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.agentCallHistoryView);
            this.Controls.Add(this.toolStrip);
            this.Controls.Add(this.statusStripForResize);
            this.DoubleBuffered = true;
            this.Name = "AgentCallHistoryControl";
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.agentCallHistoryView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemButtonEdit)).EndInit();
            this.toolStrip.ResumeLayout(false);
            this.toolStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.ToolStrip toolStrip;
        private System.Windows.Forms.ToolStripButton refreshToolStripLabel;
        private System.Windows.Forms.ToolStripButton allToolStripButton;
        private System.Windows.Forms.ToolStripButton inboundToolStripButton;
        private System.Windows.Forms.ToolStripButton outboundToolStripButton;
        private System.Windows.Forms.ToolStripButton missedToolStripButton;
        private DevExpress.XtraGrid.GridControl agentCallHistoryView;
        private System.Windows.Forms.StatusStrip statusStripForResize;
        /// <summary>
        /// Main view; all constructor settings, handlers and the clipboard helper target this view,
        /// not gridView1.
        /// </summary>
        private DevExpress.XtraGrid.Views.Grid.GridView gridView;
        private DevExpress.XtraGrid.Columns.GridColumn columnHistoryEntryColumn;
        private DevExpress.XtraGrid.Columns.GridColumn columnStatusTime;
        private DevExpress.XtraGrid.Columns.GridColumn columnSrn;
        private DevExpress.XtraGrid.Columns.GridColumn columnGroupName;
        private DevExpress.XtraGrid.Columns.GridColumn columnCostCenterName;
        private DevExpress.XtraGrid.Columns.GridColumn columnCompanyName;
        private DevExpress.XtraGrid.Columns.GridColumn columnLastName;
        private DevExpress.XtraGrid.Columns.GridColumn columnFirstName;
        private DevExpress.XtraGrid.Columns.GridColumn columnPhoneNumber;
        /// <summary>
        /// Identified by reference in ColumnDialButtonButtonClicked; its field name PhoneNumber
        /// only sets the text shown beside the button.
        /// </summary>
        private DevExpress.XtraGrid.Columns.GridColumn columnDialButton;
        /// <summary>
        /// Its Enabled flag is the only gate on dialing from the grid, kept in step with
        /// AbleToMakeCall.
        /// </summary>
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit repositoryItemButtonEdit;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn1;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn2;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn3;
        private System.ComponentModel.IContainer components = null;
    }
}
