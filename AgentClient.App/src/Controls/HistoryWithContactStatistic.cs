/*
 * Shows a contact's call history in one grid, with the contact statistics below it, and can show a
 * second grid of the same number's records in other campaigns. Initialize must be called before
 * anything else. It stores the context that every handler reads, binds the history list,
 * subscribes to HistoryChanged and, when the campaign config allows it, starts an asynchronous
 * search whose reply fills the overview grid. Each later history change rebinds the grid,
 * refreshes the statistics and the campaign column, and runs the search again. Clicking the button
 * column of an overview row sends an edit request for that record to the controller, unless the
 * controller already has it in use.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils.Menu;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Localization;
using DevExpress.XtraGrid.Menu;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using AgentClient.Core.CustomEventArgs;
using AgentClient.Core.Dialer.ToGo;
using AgentClient.Core.Enums;
using AgentClient.Core.Resources;
using AgentClient.CrossCutting;
using AgentClient.CrossCutting.Logger;
using ToGoState = AgentClient.Core.Enums.ToGoState;

namespace AgentClient.App.Controls
{
    /// <summary>
    /// Shows the contact's call history with its statistics below. When the campaign allows search
    /// over campaigns, a second grid beside it lists the same number's records in other campaigns,
    /// and each can be opened to view or edit.
    /// </summary>
    internal class HistoryWithContactStatistic : UserControl
    {
        /// <summary>
        /// Null until Initialize assigns it. Every handler dereferences it, and Dispose only
        /// detaches from it when it has been set.
        /// </summary>
        private NewCallContext context;
        private DevExpress.XtraGrid.GridControl historyDataGridView;
        private ContactStatistic contactStatistic;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView;
        private DevExpress.XtraGrid.Columns.GridColumn statusTimeColumn;
        private DevExpress.XtraGrid.Columns.GridColumn agentNameColumn;
        private DevExpress.XtraGrid.Columns.GridColumn campaignColumn;
        private DevExpress.XtraGrid.Columns.GridColumn durationColumn;
        private DevExpress.XtraGrid.Columns.GridColumn phoneNumberColumn;
        private DevExpress.XtraGrid.Columns.GridColumn resultColumn;
        private DevExpress.XtraGrid.Columns.GridColumn resultCommentColumn;
        /// <summary>
        /// Grid for the cross-campaign search results. Initialize takes it out of the layout when
        /// the campaign config does not allow that search.
        /// </summary>
        private DevExpress.XtraGrid.GridControl campaignOverview;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnCampaign;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnEdit;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        /// <summary>
        /// The designer sets this as gridColumnEdit's default editor. GridView1CustomDrawCell then
        /// picks this one or repositoryItemShow for each row.
        /// </summary>
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit repositoryItemEdit;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit repositoryItemShow;
        /// <summary>
        /// Created with the control, so it already exists when the first CustomRowCellEdit event
        /// asks it for a disabled editor.
        /// </summary>
        private readonly DisabledRepositoryItems disabledRepositoryItems = new DisabledRepositoryItems();

        /// <summary>
        /// Handlers are attached to the inner history GridView, so subscribers receive that view as
        /// sender, not this control.
        /// </summary>
        public event EventHandler CellDoubleClick
        {
            add => gridView.DoubleClick += value;
            remove => gridView.DoubleClick -= value;
        }

        /// <summary>
        /// InitializeComponent never assigns this container, so it stays null and the
        /// null-conditional Dispose call has nothing to release.
        /// </summary>
        private IContainer components = null;

        public HistoryWithContactStatistic()
        {
            // Must run first, because the lines below set captions and options on objects that it
            // creates.
            InitializeComponent();

            // These assignments run after the designer's ApplyResources calls, so these captions
            // replace the resource captions.
            gridColumnCampaign.Caption      = Captions.Kampagne;
            gridColumnEdit.Caption          = Captions.Leerzeichen;
            // Index 0 is safe: the designer adds exactly one button to each of the two button
            // editors.
            repositoryItemEdit.Buttons[0].Caption = Captions.Bearbeiten;
            repositoryItemShow.Buttons[0].Caption  = Captions.Anzeigen;

            // These settings run after InitializeComponent and make the history grid read-only,
            // with row highlighting and multi-select.
            gridView.OptionsSelection.EnableAppearanceFocusedCell = false;
            gridView.OptionsSelection.EnableAppearanceFocusedRow = true;
            gridView.OptionsSelection.MultiSelect = true;
            gridView.FocusRectStyle = DrawFocusRectStyle.CellFocus;
            gridView.OptionsBehavior.Editable     = false;
            gridView.OptionsView.ShowIndicator    = false;
            gridView.OptionsView.ShowGroupPanel   = false;
            gridView.OptionsMenu.EnableGroupPanelMenu = false;
            gridView.OptionsMenu.EnableFooterMenu     = false;
            // Hooked once in the constructor. The overview grid's handlers are hooked in
            // Initialize instead.
            gridView.PopupMenuShowing += HandlePopupMenuShowing;

            // Same read-only and selection settings for the overview grid, but without a popup
            // menu handler.
            gridView1.OptionsSelection.EnableAppearanceFocusedCell = false;
            gridView1.OptionsSelection.EnableAppearanceFocusedRow = true;
            gridView1.OptionsSelection.MultiSelect      = true;
            gridView1.FocusRectStyle                    = DrawFocusRectStyle.CellFocus;
            gridView1.OptionsBehavior.Editable          = false;
            gridView1.OptionsView.ShowIndicator         = false;
            gridView1.OptionsView.ShowGroupPanel        = false;
            gridView1.OptionsMenu.EnableGroupPanelMenu  = false;
            gridView1.OptionsMenu.EnableFooterMenu      = false;
        }

        protected override void Dispose(bool disposing)
        {
            // Removes the two handlers that Initialize added, then disposes the overview grid and
            // its view.
            if (gridView1 != null)
            {
                gridView1.RowCellClick -= HandleHoverDataGridViewCellClick;
                gridView1.CustomRowCellEdit -= GridView1CustomDrawCell;
                gridView1.GridControl?.Dispose();
                gridView1.Dispose();
            }

            if (gridView != null)
            {
                gridView.PopupMenuShowing -= HandlePopupMenuShowing;
            }

            // Detach so later history changes from the context no longer reach this control once
            // it is disposed.
            if (context != null)
            {
                context.HistoryChanged -= HandleHistoryChanged;
            }

            // The designer container is released only on the disposing path.
            if (disposing)
            {
                components?.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Call once per context: every call adds another subscription to the grid events and to
        /// HistoryChanged.
        /// </summary>
        internal void Initialize(NewCallContext context)
        {
            // Stored first, because the handlers subscribed below read it.
            this.context = context;

            gridView1.RowCellClick += HandleHoverDataGridViewCellClick;
            gridView1.CustomRowCellEdit += GridView1CustomDrawCell;
            
            // The history columns bind by FieldName: StatusTime, AgentName, Campaign,
            // ConnectedTime, PhoneNumber, FormattedResult and ResultComment.
            historyDataGridView.DataSource = context.HistoryItems;
            
            // Fills the statistics from the same context. HandleHistoryChanged refreshes them
            // later.
            contactStatistic.FillContactStatistic(context);            
            this.context.HistoryChanged += HandleHistoryChanged;
            // Without search over campaigns, the overview grid is removed and the history grid
            // takes both layout columns.
            if (context.CampaignConfig == null || !context.CampaignConfig.AllowSearchOverCampaign)
            {
                campaignOverview.Visible = false;
                tableLayoutPanel1.Controls.Remove(campaignOverview);
                // The designer already spans contactStatistic across both columns, so after this
                // both rows use the full width.
                tableLayoutPanel1.SetColumnSpan(historyDataGridView, 2);
            }            
            // With no history, the campaign column keeps its designer visibility.
            if(context.History != null)
            {
                // Both flags must be true. For example, MultipleCampaigns true with
                // HistoryCampaignColumnVisible false hides the column.
                gridView.Columns["Campaign"].Visible = context.History.MultipleCampaigns && context.HistoryCampaignColumnVisible;
            }

            // The cross-campaign search runs only when the campaign config allows it, which is the
            // same condition that kept the overview grid.
            if (!(context.CampaignConfig?.AllowSearchOverCampaign ?? false)) return;

            // Starts from the currently selected number and sets both widening flags.
            // HandleHistoryChanged builds the same filter, so changes here should be made there as
            // well.
            var searchRequest = new SearchToGoFilter
                                {
                                    ToGoPhoneNumber         = context.CurrentSelectedPhoneNumber,
                                    SearchAllPhoneNumbers   = true,
                                    SearchAlsoInNewDataSets = true
                                };
            // The result arrives through HandleToGoResponseHandler, which marshals itself onto the
            // UI thread.
            context.NewCallController.SearchToGo(searchRequest, false, HandleToGoResponseHandler);
        }

        // Only allow some defined commands in this form
        private void HandlePopupMenuShowing(object sender, PopupMenuShowingEventArgs e)
        {
            // Of the column menu, only the footer summary items and clear sorting stay visible.
            // Every other entry is hidden.
            if (!(e.Menu is GridViewColumnMenu gridViewColumnMenu)) return;

            // Items that are not DXMenuItem are skipped and keep their current visibility.
            foreach (object currentMenuItem in gridViewColumnMenu.Items)
            {
                if (!(currentMenuItem is DXMenuItem dxMenuItem)) continue;
                
                // Each menu item's Tag holds its GridStringId, and that value picks the item's
                // visibility.
                switch ((GridStringId)(dxMenuItem.Tag))
                {
                    case GridStringId.MenuFooterCount:
                    case GridStringId.MenuFooterAverage:
                    case GridStringId.MenuFooterMax:
                    case GridStringId.MenuFooterMin:
                    case GridStringId.MenuFooterSum:
                    case GridStringId.MenuColumnClearSorting:
                        dxMenuItem.Visible = true;
                        break;
                    default:
                        dxMenuItem.Visible = false;
                        break;
                }
            }
        }

        /// <summary>
        /// Can be raised on a non-UI thread, so control access waits for the UI-thread branch.
        /// </summary>
        private void HandleHistoryChanged(object sender, EventArgs e)
        {
            // Invoke blocks the raising thread until the UI thread has handled the change.
            if (InvokeRequired)
            {
                // Re-enters this method on the UI thread with the same arguments. That call then
                // takes the else branch.
                Invoke(new StandardAction<EventArgs>(HandleHistoryChanged), sender, e);
            }
            else
            {
                contactStatistic.HandleHistoryChanged();
                // Rebinding picks up the new history list. The campaign column and the
                // cross-campaign list are then refreshed to match it.
                historyDataGridView.DataSource = context.HistoryItems;
                // Same rule as in Initialize, but here both outcomes are set explicitly, so a
                // column shown earlier can be hidden again.
                if (context.History.MultipleCampaigns && context.HistoryCampaignColumnVisible)
                {
                    gridView.Columns["Campaign"].Visible = true;
                }
                else
                {
                    gridView.Columns["Campaign"].Visible = false;
                }

                if (context.CampaignConfig != null && context.CampaignConfig.AllowSearchOverCampaign)
                {
                    var searchRequest = new SearchToGoFilter
                                        {
                                            ToGoPhoneNumber = context.CurrentSelectedPhoneNumber,
                                            SearchAllPhoneNumbers = true,
                                            SearchAlsoInNewDataSets = true
                                        };
                    // Every history change starts a new search. Each reply replaces the overview's
                    // DataSource, so the reply handled last decides what is shown.
                    context.NewCallController.SearchToGo(searchRequest, false, HandleToGoResponseHandler);
                }
            }
        }

        /// <summary>
        /// Picks the button for each row: Show for rows that are not editable or are finished,
        /// otherwise Edit. The button is disabled while the controller has that record in use.
        /// </summary>
        private void GridView1CustomDrawCell(object sender, CustomRowCellEditEventArgs args)
        {
            // Fires for every cell, and all columns except the button column keep their editors.
            if (args.Column != gridColumnEdit) return;
            
            var row = gridView1.GetRow(args.RowHandle) as SearchToGoEntry;
            // Example: Editable true with state Closed gets Show, while Editable true with any
            // other state gets Edit.
            if (!row.Editable || row.ToGoState == ToGoState.Closed)
                args.RepositoryItem = repositoryItemShow;
            else args.RepositoryItem = repositoryItemEdit;

            // A row in use gets a disabled copy of the shared editor, so the other rows keep theirs.
            if (context.NewCallController.CurrentlyInUse(row.Id))
                args.RepositoryItem = disabledRepositoryItems.Get(args.RepositoryItem, campaignOverview);
        }

        /// <summary>
        /// Callback passed to SearchToGo by Initialize and HandleHistoryChanged. It may run off the
        /// UI thread.
        /// </summary>
        private void HandleToGoResponseHandler(object sender, SearchToGoEventArgs args)
        {
            try
            {
                if (InvokeRequired)
                {
                    // The re-entered call has its own try block, so its exceptions are logged
                    // there.
                    Invoke(new StandardAction<SearchToGoEventArgs>(HandleToGoResponseHandler), sender, args);
                }
                else
                {
                    // Any exception here is logged and swallowed, so the overview keeps its
                    // previous rows.
                    Logger.DebugM("Entry count: {0}", args.SearchToGoResult.SearchToGoEntrys.Count);

                    // The record open in this context is left out, so only the number's other
                    // records are listed.
                    campaignOverview.DataSource = args.SearchToGoResult.SearchToGoEntrys.Where(x => x.Id != context.ToGoId).ToList();
                    // Group rows are expanded first, so BestFitColumns sizes the columns to the
                    // newly bound rows.
                    gridView1.ExpandAllGroups();
                    gridView1.BestFitColumns();
                }
            }
            catch (Exception e)
            {
                // Logged and not rethrown, so a failed reply does not reach the controller's
                // callback path.
                Logger.ErrorException(e);
            }
        }


        /// <summary>
        /// Wired to the overview grid's RowCellClick in Initialize.
        /// </summary>
        private void HandleHoverDataGridViewCellClick(object sender, RowCellClickEventArgs args)
        {
            try
            {
                // Only clicks on the button column open a record.
                if (args.Column != gridColumnEdit) return;

                // A handle that does not yield a SearchToGoEntry, such as a group row, gives no
                // match and the click is ignored.
                if (gridView1.GetRow(args.RowHandle) is SearchToGoEntry entry)
                {
                    
                    // A record the controller already has in use is not opened a second time.
                    if (context.NewCallController.CurrentlyInUse(entry.Id)) return;

                    // CellValue is the row's Editable field, the column's FieldName.
                    Logger.TraceUserPressed(ParentForm, (bool)args.CellValue ? repositoryItemEdit : repositoryItemShow);
                    Logger.InfoM("Entry: {0}", entry);
                    // The customer config must also allow edits, so a row showing Edit can still
                    // open read-only.
                    var editable = context.NewCallController.CustomerConfig.ToGoDataEditable && entry.Editable && entry.ToGoState != ToGoState.Closed;
                    // The request carries the record id, its campaign id and the combined editable
                    // flag.
                    var dataToEdit = new NewCallEditRequestData(entry.Id, entry.CampaignId, editable, Service.Agent);
                    context.NewCallController.RequireNewCallEdit(dataToEdit);
                }
            }
            catch (Exception e)
            {
                Logger.ErrorException(e);
            }
        }


        /// <summary>
        /// Multi-select is enabled, but only the first selected row is returned. Returns null when
        /// nothing is selected.
        /// </summary>
        internal NewCallHistoryItem GetSelectedHistoryItem()
        {
            // An empty selection skips the loop and falls through to null. A handle that is not a
            // NewCallHistoryItem also gives null through the as cast.
            var selRows = gridView.GetSelectedRows();
            foreach (int row in selRows)
            {
                return gridView.GetRow(row) as NewCallHistoryItem;
            }

            return null;
        }

        #region DesignerCode
        /// <summary>
        /// Builds both grids and their columns, then places the history grid at cell (0,0), the
        /// overview grid at (1,0) and the statistics at (0,1) across two columns. The duration
        /// format "# s;;--" shows 42 as "42 s" and zero as "--", and its empty middle section lets
        /// negative values use the first section.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(HistoryWithContactStatistic));
            this.historyDataGridView = new DevExpress.XtraGrid.GridControl();
            this.gridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.contactStatistic = new AgentClient.App.Controls.ContactStatistic();
            this.statusTimeColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.agentNameColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.campaignColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.durationColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.phoneNumberColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.resultColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.resultCommentColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.campaignOverview = new DevExpress.XtraGrid.GridControl();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColumnCampaign = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnEdit = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemEdit = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.repositoryItemShow = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            ((System.ComponentModel.ISupportInitialize)(this.historyDataGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.campaignOverview)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemShow)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // historyDataGridView
            // 
            this.historyDataGridView.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.historyDataGridView, "historyDataGridView");
            this.historyDataGridView.MainView = this.gridView;
            this.historyDataGridView.Name = "historyDataGridView";
            this.historyDataGridView.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView});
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
            this.statusTimeColumn,
            this.agentNameColumn,
            this.campaignColumn,
            this.durationColumn,
            this.phoneNumberColumn,
            this.resultColumn,
            this.resultCommentColumn});
            this.gridView.GridControl = this.historyDataGridView;
            this.gridView.Name = "gridView";
            this.gridView.OptionsMenu.EnableColumnMenu = false;
            this.gridView.OptionsMenu.EnableFooterMenu = false;
            this.gridView.OptionsMenu.EnableGroupPanelMenu = false;
            this.gridView.OptionsMenu.ShowAddNewSummaryItem = DevExpress.Utils.DefaultBoolean.False;
            this.gridView.OptionsMenu.ShowAutoFilterRowItem = false;
            this.gridView.OptionsMenu.ShowDateTimeGroupIntervalItems = false;
            this.gridView.OptionsMenu.ShowGroupSortSummaryItems = false;
            this.gridView.OptionsMenu.ShowSplitItem = false;
            this.gridView.OptionsView.EnableAppearanceEvenRow = true;
            this.gridView.OptionsView.EnableAppearanceOddRow = true;
            this.gridView.OptionsView.ShowGroupPanel = false;
            // 
            // statusTimeColumn
            // 
            resources.ApplyResources(this.statusTimeColumn, "statusTimeColumn");
            this.statusTimeColumn.DisplayFormat.FormatString = "G";
            this.statusTimeColumn.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.statusTimeColumn.FieldName = "StatusTime";
            this.statusTimeColumn.Name = "statusTimeColumn";
            this.statusTimeColumn.Caption = AgentClient.Core.Resources.Captions.Zeitpunkt;
            // 
            // agentNameColumn
            // 
            resources.ApplyResources(this.agentNameColumn, "agentNameColumn");
            this.agentNameColumn.FieldName = "AgentName";
            this.agentNameColumn.Name = "agentNameColumn";
            this.agentNameColumn.Caption = AgentClient.Core.Resources.Captions.User;
            // 
            // campaignColumn
            // 
            resources.ApplyResources(this.campaignColumn, "campaignColumn");
            this.campaignColumn.FieldName = "Campaign";
            this.campaignColumn.Name = "campaignColumn";
            this.campaignColumn.Caption = AgentClient.Core.Resources.Captions.Kampagne ;
            // 
            // durationColumn
            // 
            resources.ApplyResources(this.durationColumn, "durationColumn");
            this.durationColumn.DisplayFormat.FormatString = "# s;;--";
            this.durationColumn.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
            this.durationColumn.FieldName = "ConnectedTime";
            this.durationColumn.Name = "durationColumn";
            this.durationColumn.Caption = AgentClient.Core.Resources.Captions.Duration;
            // 
            // phoneNumberColumn
            // 
            resources.ApplyResources(this.phoneNumberColumn, "phoneNumberColumn");
            this.phoneNumberColumn.FieldName = "PhoneNumber";
            this.phoneNumberColumn.Name = "phoneNumberColumn";
            this.phoneNumberColumn.Caption = AgentClient.Core.Resources.Captions.Telefonnummer;
            // 
            // resultColumn
            // 
            resources.ApplyResources(this.resultColumn, "resultColumn");
            this.resultColumn.FieldName = "FormattedResult";
            this.resultColumn.Name = "resultColumn";
            this.resultColumn.Caption = AgentClient.Core.Resources.Captions.Ergebnis;
            // 
            // resultCommentColumn
            // 
            resources.ApplyResources(this.resultCommentColumn, "resultCommentColumn");
            this.resultCommentColumn.FieldName = "ResultComment";
            this.resultCommentColumn.Name = "resultCommentColumn";
            this.resultCommentColumn.Caption = AgentClient.Core.Resources.Captions.Bemerkung;
            // 
            // contactStatistic
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.contactStatistic, 2);
            resources.ApplyResources(this.contactStatistic, "contactStatistic");
            this.contactStatistic.Name = "contactStatistic";
            // 
            // campaignOverview
            // 
            this.campaignOverview.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.campaignOverview, "campaignOverview");
            this.campaignOverview.MainView = this.gridView1;
            this.campaignOverview.Name = "campaignOverview";
            this.campaignOverview.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemEdit,
            this.repositoryItemShow});
            this.campaignOverview.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView1});
            // 
            // gridView1
            // 
            this.gridView1.Appearance.ColumnFilterButton.BackColor = ((System.Drawing.Color)(resources.GetObject("gridView1.Appearance.ColumnFilterButton.BackColor")));
            this.gridView1.Appearance.ColumnFilterButton.Options.UseBackColor = true;
            this.gridView1.Appearance.EvenRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gridView1.Appearance.EvenRow.BackColor")));
            this.gridView1.Appearance.EvenRow.Options.UseBackColor = true;
            this.gridView1.Appearance.FocusedRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gridView1.Appearance.FocusedRow.BackColor")));
            this.gridView1.Appearance.FocusedRow.Options.UseBackColor = true;
            this.gridView1.Appearance.GroupRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gridView1.Appearance.GroupRow.BackColor")));
            this.gridView1.Appearance.GroupRow.Options.UseBackColor = true;
            this.gridView1.Appearance.HideSelectionRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gridView1.Appearance.HideSelectionRow.BackColor")));
            this.gridView1.Appearance.HideSelectionRow.Options.UseBackColor = true;
            this.gridView1.Appearance.OddRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gridView1.Appearance.OddRow.BackColor")));
            this.gridView1.Appearance.OddRow.Options.UseBackColor = true;
            this.gridView1.Appearance.SelectedRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gridView1.Appearance.SelectedRow.BackColor")));
            this.gridView1.Appearance.SelectedRow.Options.UseBackColor = true;
            this.gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumnCampaign,
            this.gridColumnEdit});
            this.gridView1.GridControl = this.campaignOverview;
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsMenu.EnableColumnMenu = false;
            this.gridView1.OptionsMenu.EnableFooterMenu = false;
            this.gridView1.OptionsMenu.EnableGroupPanelMenu = false;
            this.gridView1.OptionsMenu.ShowAutoFilterRowItem = false;
            this.gridView1.OptionsMenu.ShowDateTimeGroupIntervalItems = false;
            this.gridView1.OptionsMenu.ShowGroupSortSummaryItems = false;
            this.gridView1.OptionsMenu.ShowSplitItem = false;
            this.gridView1.OptionsView.EnableAppearanceEvenRow = true;
            this.gridView1.OptionsView.EnableAppearanceOddRow = true;
            this.gridView1.OptionsView.ShowGroupPanel = false;
            // 
            // gridColumnCampaign
            // 
            resources.ApplyResources(this.gridColumnCampaign, "gridColumnCampaign");
            this.gridColumnCampaign.FieldName = "CampaignName";
            this.gridColumnCampaign.Name = "gridColumnCampaign";
            this.gridColumnCampaign.OptionsFilter.AllowFilter = false;
            // 
            // gridColumnEdit
            // 
            this.gridColumnEdit.ColumnEdit = this.repositoryItemEdit;
            this.gridColumnEdit.Name = "gridColumnEdit";
            this.gridColumnEdit.FieldName = "Editable";
            this.gridColumnEdit.OptionsFilter.AllowFilter = false;
            resources.ApplyResources(this.gridColumnEdit, "gridColumnEdit");
            // 
            // repositoryItemEdit
            // 
            resources.ApplyResources(this.repositoryItemEdit, "repositoryItemEdit");
            this.repositoryItemEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemEdit.Buttons"))))});
            this.repositoryItemEdit.Name = "repositoryItemEdit";
            this.repositoryItemEdit.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // repositoryItemShow
            // 
            resources.ApplyResources(this.repositoryItemShow, "repositoryItemShow");
            this.repositoryItemShow.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemShow.Buttons"))))});
            this.repositoryItemShow.Name = "repositoryItemShow";
            this.repositoryItemShow.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.historyDataGridView, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.contactStatistic, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.campaignOverview, 1, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "HistoryWithContactStatistic";

            ((System.ComponentModel.ISupportInitialize)(this.historyDataGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.campaignOverview)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemShow)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion      
    }
}
