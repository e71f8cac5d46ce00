/*
 * Shows live per-group monitoring figures in a read-only DevExpress grid hosted in a drop-down
 * control. It colours threshold cells and keeps each row's Blocked flag current. A
 * GroupMonitorController supplies the item list and raises DataReceived, which is marshalled to
 * the UI thread and answered with a grid refresh. A GroupBlockController raises Changed, which
 * recomputes Blocked on every item from that controller. Visibility drives the monitor
 * controller's Paused flag through OnVisibleChanged, OnLoad and the MonitorController setter.
 * MonitorController should be set before block changes arrive, because the item list is only taken
 * in that setter.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using AgentClient.Core;
using AgentClient.Core.Acd.GroupBlocking;
using AgentClient.Core.Acd.GroupMonitor;
using AgentClient.Core.Common;
using AgentClient.Core.Enums;
using AgentClient.Core.Resources;
using AgentClient.CrossCutting.Logger;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Localization;
using DevExpress.XtraGrid.Menu;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

namespace AgentClient.App.Controls
{
    /// <summary>
    /// Derives from DropDownControl and reuses its DockStyle member and its resize mouse handlers,
    /// which are wired to the grip strip in the constructor.
    /// </summary>
    public class GroupMonitorControl : DropDownControl
    {
        /// <summary>
        /// Null until the MonitorController setter runs; OnLoad, OnVisibleChanged and Dispose all
        /// check it before use.
        /// </summary>
        private GroupMonitorController monitorController;
        /// <summary>
        /// Optional; while it is null, IsGroupBlocked reports every group as not blocked.
        /// </summary>
        private GroupBlockController groupBlockController;
        /// <summary>
        /// The list returned by monitorController.Items, bound as the grid's DataSource; the block
        /// handler writes Blocked into these items in place.
        /// </summary>
        private List<GroupMonitorItem> groupMonitorView;
        private StatusStrip statusStripForResize;
        /// <summary>
        /// The grid control itself; gridView is its main and only view, and RefreshDataSource calls
        /// go through this object.
        /// </summary>
        private GridControl hoverDataGridView;
        private GridView gridView;
        /// <summary>
        /// Bound to GroupActive, grouped and sorted ascending by the designer code, and hidden from
        /// the column chooser; ResetGrouping restores grouping by it.
        /// </summary>
        private GridColumn activeColumn;
        private GridColumn groupNameColumn;
        private GridColumn currentContactsCountColumn;
        private GridColumn queueSlotsCountColumn;
        private GridColumn longestWaitingColumn;
        private GridColumn transferAttemptsCountColumn;
        private GridColumn inProcessCountColumn;
        /// <summary>
        /// This and the next three columns, together with queueSlotsCountColumn and
        /// agentsAvailableCountColumn, bind to a WarningValue's DisplayValue and are the cells
        /// HandleCellValueChanged colours.
        /// </summary>
        private GridColumn currentServiceLevelSinceDayBeginColumn;
        private GridColumn currentServiceLevelPercentColumn;
        private GridColumn currentAvailableSinceDayBeginColumn;
        private GridColumn currentAvailablePercentColumn;
        private GridColumn agentsAvailableCountColumn;
        private GridColumn agentsWrapUpCountColumn;
        private GridColumn agentsPauseCountColumn;
        private GridColumn agentsReservedCountColumn;
        private GridColumn agentsBusyCountColumn;
        private GridColumn agentsLoggedInCountColumn;
        private GridColumn averageWrapUpDurationColumn;
        private GridColumn averageHandlingTimeColumn;
        /// <summary>
        /// Created without Visible = true, so it only carries GroupId and is never shown.
        /// </summary>
        private GridColumn groupIdColumn;
        private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox repositoryItemImageComboBox1;
        private DevExpress.XtraEditors.Repository.RepositoryItemImageEdit repositoryItemImageEdit1;
        /// <summary>
        /// Starts hidden and kept out of the chooser; only a controller with
        /// SpecialMonitoringValues set makes it selectable.
        /// </summary>
        private GridColumn CallsSinceMidnight;
        private GridColumn HandledCallsSinceMidnight;

        /// <summary>
        /// When true, OnResize and OnVisibleChanged skip BestFitColumns. The constructor resets it
        /// to false, so a host must set it after construction.
        /// </summary>
        public bool IsUsedFromDockview { get; set; }

        /// <summary>
        /// Freed in Dispose only when it is not null and disposing is true.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// InitializeComponent must run first, because every column object captioned and configured
        /// below is created there.
        /// </summary>
        public GroupMonitorControl()
        {
            // Logs the declaring type and method name at debug level to trace control creation.
            Logger.Debug("{0}.{1}", MethodBase.GetCurrentMethod().DeclaringType.Name,
                MethodBase.GetCurrentMethod().Name);

            // This call is required by the Windows Forms Designer.
            InitializeComponent();

            IsUsedFromDockview = false;

            // Hidden strip that serves as a drag grip for resizing. SetGripStyle shows it and
            // docks it on one edge.
            statusStripForResize = new StatusStrip();
            statusStripForResize.Visible = false;
            Controls.Add(statusStripForResize);

            // Localised captions from the Captions resources replace the placeholder captions that
            // InitializeComponent assigns.
            Text = Captions.Gruppen_Monitor;
            activeColumn.Caption = Captions.Typ;
            groupNameColumn.Caption = Captions.Gruppen;
            queueSlotsCountColumn.Caption = Captions.Warteplätze_Anz;
            currentServiceLevelSinceDayBeginColumn.Caption = Captions.Servicel_00_00;
            currentServiceLevelPercentColumn.Caption = Captions.Servicel_zzt;
            currentAvailableSinceDayBeginColumn.Caption = Captions.Erreichb_00_00;
            currentAvailablePercentColumn.Caption = Captions.Erreichbarkeit__zzt;
            agentsAvailableCountColumn.Caption = Captions.User_frei_Anz;
            // The agent count columns start hidden; users can add them through the column chooser.
            agentsAvailableCountColumn.Visible = false;
            currentContactsCountColumn.Caption = Captions.Kontakte_zurzeit_Anz;
            transferAttemptsCountColumn.Caption = Captions.Vermittlungsvers_Anz;
            inProcessCountColumn.Caption = Captions.In_Bearbeitung_Anz;
            longestWaitingColumn.Caption = Captions.Längste_Wartezeit_hh_mm_ss;
            agentsWrapUpCountColumn.Caption = Captions.User_Nachbearb_Anz;
            agentsWrapUpCountColumn.Visible = false;
            agentsPauseCountColumn.Caption = Captions.User_Pause_Anz;
            agentsPauseCountColumn.Visible = false;
            agentsReservedCountColumn.Caption = Captions.User_reserviert_Anz;
            agentsReservedCountColumn.Visible = false;
            agentsBusyCountColumn.Caption = Captions.User_belegt_Anz;
            agentsBusyCountColumn.Visible = false;
            agentsLoggedInCountColumn.Caption = Captions.User_angem_Anz;
            agentsLoggedInCountColumn.Visible = false;
            averageHandlingTimeColumn.Caption = Captions.Zeit_Bearbeitung_s;
            averageWrapUpDurationColumn.Caption = Captions.Dauer_Nachbearb_s;

            // The resource text takes a placeholder that is filled with a line break, so the
            // caption wraps over two lines.
            CallsSinceMidnight.Caption = string.Format(Captions.Kontakte_seit_0Uhr, "\n");
            // Kept out of the chooser until a controller with SpecialMonitoringValues enables it.
            CallsSinceMidnight.OptionsColumn.ShowInCustomizationForm = false;
            CallsSinceMidnight.Visible = false;
            HandledCallsSinceMidnight.Caption = string.Format(Captions.Kontakte_angenommen_seit_0Uhr, "\n");
            HandledCallsSinceMidnight.OptionsColumn.ShowInCustomizationForm = false;
            HandledCallsSinceMidnight.Visible = false;

            // Row-level highlighting only: the focused row is tinted but no individual cell gets a
            // focus appearance, and several rows may be selected at once.
            gridView.OptionsSelection.EnableAppearanceFocusedCell = false;
            gridView.OptionsSelection.EnableAppearanceFocusedRow = true;
            gridView.OptionsSelection.MultiSelect = true;
            gridView.FocusRectStyle = DrawFocusRectStyle.RowFocus;
            // The grid is display-only; cells cannot be edited, so the bound items change only
            // through the controllers.
            gridView.OptionsBehavior.Editable = false;
            gridView.OptionsView.ShowIndicator = false;
            gridView.OptionsView.ShowGroupPanel = false;
            // Filtering stays possible through ActiveFilterString, but the filter panel itself is
            // never shown.
            gridView.OptionsView.ShowFilterPanelMode = ShowFilterPanelMode.Never;
            gridView.OptionsMenu.EnableGroupPanelMenu = false;
            gridView.OptionsMenu.EnableFooterMenu = false;
            // Header auto-height lets the captions formatted with a line break above show on two
            // lines.
            gridView.OptionsView.ColumnHeaderAutoHeight = DevExpress.Utils.DefaultBoolean.True;
            gridView.OptionsView.ColumnAutoWidth = true;
            // Despite its name, the handler runs for each cell the view styles, not when a value
            // changes.
            gridView.RowCellStyle += HandleCellValueChanged;
            // Show and hide are paired so CustomizingColumns tracks whether the column chooser is
            // open.
            gridView.ShowCustomizationForm += HandleShowCustomizationForm;
            gridView.HideCustomizationForm += HandleHideCustomizationForm;

            gridView.PopupMenuShowing += GridViewOnPopupMenuShowing;

            // These four handlers come from the DropDownControl base class; they only take effect
            // after SetGripStyle makes the strip visible.
            statusStripForResize.MouseDown += HandleResizeBegin;
            statusStripForResize.MouseLeave += HandleResizeMouseLeave;
            statusStripForResize.MouseMove += HandleResizeControl;
            statusStripForResize.MouseUp += HandleResizeEnd;
            // Each size change of the control refits the column widths, unless the control is
            // hosted in a dock view.
            Resize += OnResize;

            // Sorting and grouping read these companion fields, not the shown display text, so
            // columns with formatted strings sort by their raw value. Both contact columns share
            // one sort field, so sorting by queue slots orders rows by current contacts.
            currentContactsCountColumn.FieldNameSortGroup = "DisplayCurrentContactsCountSortValue";
            queueSlotsCountColumn.FieldNameSortGroup = "DisplayCurrentContactsCountSortValue";
            longestWaitingColumn.FieldNameSortGroup = "LongestWaitingSortValue";
            inProcessCountColumn.FieldNameSortGroup = "DisplayInProcessCountSortValue";
            currentAvailableSinceDayBeginColumn.FieldNameSortGroup = "CurrentAvailableSinceDayBeginSortValue";
            currentAvailablePercentColumn.FieldNameSortGroup = "CurrentAvailablePercentSortValue";
            agentsAvailableCountColumn.FieldNameSortGroup = "AgentsAvailableCountSortValue";
            agentsWrapUpCountColumn.FieldNameSortGroup = "DisplayAgentsWrapUpCountSortValue";
            agentsPauseCountColumn.FieldNameSortGroup = "DisplayAgentsPauseCountSortValue";
            agentsReservedCountColumn.FieldNameSortGroup = "DisplayAgentsReservedCountSortValue";
            agentsBusyCountColumn.FieldNameSortGroup = "DisplayAgentsBusyCountSortValue";
            agentsLoggedInCountColumn.FieldNameSortGroup = "DisplayAgentsLoggedInCountSortValue";
            agentsAvailableCountColumn.FieldNameSortGroup = "AgentsAvailableCountSortValue";
            averageHandlingTimeColumn.FieldNameSortGroup = "DisplayAverageHandlingTimeSortValue";

            // Scroll bars appear once the control is smaller than 500 x 200.
            AutoScrollMinSize = new Size(500, 200);
            // With AutoScroll on, the minimum scroll size above takes effect and the content
            // scrolls rather than shrinking below it.
            AutoScroll = true;
        }

        /// <summary>
        /// Limits the header context menu to sorting, grouping, column chooser, best fit and footer
        /// summary entries.
        /// </summary>
        private void GridViewOnPopupMenuShowing(object sender, PopupMenuShowingEventArgs e)
        {
            // Only column header menus are trimmed. Row and other menus pass through unchanged.
            if (!(e.Menu is GridViewColumnMenu menu)) return;

            foreach (var item in menu.Items)
            {
                // Entries that are not DXMenuItem are left as they are.
                if (!(item is DevExpress.Utils.Menu.DXMenuItem dxMenuItem)) continue;

                // Whitelist of menu entries; every other built-in entry, including ones added by
                // the grid library, is hidden. A Tag that is not a GridStringId would throw on
                // this cast.
                switch ((GridStringId)dxMenuItem.Tag)
                {
                    case GridStringId.MenuColumnSortAscending:
                    case GridStringId.MenuColumnSortDescending:
                    case GridStringId.MenuColumnGroup:
                    case GridStringId.MenuColumnGroupBox:
                    case GridStringId.MenuColumnColumnCustomization:
                    case GridStringId.MenuColumnBestFit:
                    // Footer menus are disabled in the constructor, so this entry only matters if
                    // a header menu contains it.
                    case GridStringId.MenuFooterSumSubMenu:
                        dxMenuItem.Visible = true;
                        break;
                    default:
                        dxMenuItem.Visible = false;
                        break;
                }
            }
        }

        /// <summary>
        /// Runs on every Resize event of this control.
        /// </summary>
        private void OnResize(object sender, EventArgs eventArgs)
        {
            // When hosted in a dock view the dock manages sizes, and auto-fitting here would fight
            // it.
            if (!IsUsedFromDockview)
            {
                gridView.BestFitColumns();
            }
        }

        /// <summary>
        /// Colours threshold cells. Only the six columns backed by a WarningValue are checked; all
        /// other cells keep the default row colours.
        /// </summary>
        private void HandleCellValueChanged(object sender, RowCellStyleEventArgs args)
        {
            // Any exception while styling is logged and swallowed, so a faulty item leaves the
            // cell uncoloured instead of breaking grid painting.
            try
            {
                // Negative handles are group rows, which have no GroupMonitorItem behind them.
                if (args.RowHandle < 0) return;

                var view = sender as GridView;
                if (view == null) return;

                // Rows whose data object is not a GroupMonitorItem get default styling.
                var item = view.GetRow(args.RowHandle) as GroupMonitorItem;
                if (item != null)
                {
                    // Columns are matched by object reference, so only these six column instances
                    // receive warning colours.
                    if (args.Column == queueSlotsCountColumn)
                    {
                        GetValue(args, item.QueueSlotsCount);
                    }
                    else if (args.Column == currentServiceLevelSinceDayBeginColumn)
                    {
                        GetValue(args, item.CurrentServiceLevelSinceDayBegin);
                    }
                    else if (args.Column == currentServiceLevelPercentColumn)
                    {
                        GetValue(args, item.CurrentServiceLevelPercent);
                    }
                    else if (args.Column == currentAvailableSinceDayBeginColumn)
                    {
                        GetValue(args, item.CurrentAvailableSinceDayBegin);
                    }
                    else if (args.Column == currentAvailablePercentColumn)
                    {
                        GetValue(args, item.CurrentAvailablePercent);
                    }
                    else if (args.Column == agentsAvailableCountColumn)
                    {
                        GetValue(args, item.AgentsAvailableCount);
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.ErrorException(ex);
            }
        }

        /// <summary>
        /// Green or any other light leaves the appearance unchanged. Red also switches the text to
        /// white so it stays readable on the red background.
        /// </summary>
        private static void GetValue(RowCellStyleEventArgs args, WarningValue warningValue)
        {
            // Only Yellow and Red change the appearance; other colours fall through the switch
            // without a default branch.
            switch (warningValue.LightColor)
            {
                case WarningLightColor.Yellow:
                    args.Appearance.BackColor = Color.Yellow;
                    break;
                case WarningLightColor.Red:
                    args.Appearance.BackColor = Color.Red;
                    args.Appearance.ForeColor = Color.White;
                    break;
            }
        }

        /// <summary>
        /// Set true by HandleShowCustomizationForm once the chooser is placed, and false again when
        /// the chooser closes.
        /// </summary>
        public bool CustomizingColumns { get; set; }

        /// <summary>
        /// Pauses or resumes the controller as visibility changes and refits the columns when the
        /// control is not docked.
        /// </summary>
        protected override void OnVisibleChanged(EventArgs args)
        {
            Logger.Debug("FormGroupMonitor.OnVisibleChanged visible={0}", Visible);
            if (monitorController != null)
            {
                // Polling runs only while the panel is visible, so hidden panels cost no updates.
                monitorController.Paused = !Visible;
                if (!IsUsedFromDockview)
                {
                    gridView.BestFitColumns();
                }
            }
            // The base call comes last, so VisibleChanged subscribers already see the updated
            // Paused state.
            base.OnVisibleChanged(args);
        }

        /// <summary>
        /// Resumes polling when the control loads with a controller already assigned.
        /// </summary>
        protected override void OnLoad(EventArgs args)
        {
            // Without a controller base.OnLoad is skipped as well, so the Load event is not
            // raised.
            if (monitorController == null) return;

            monitorController.Paused = false;
            base.OnLoad(args);
        }

        /// <summary>
        /// Re-evaluates Blocked for every monitored group whenever the block controller reports a
        /// change.
        /// </summary>
        private void HandleGroupBlockControllerChanged(object sender, EventArgs args)
        {
            if (InvokeRequired)
            {
                // The block controller may raise Changed off the UI thread even though
                // SynchronizingObject is set, so marshal before touching the items and the grid.
                Invoke(new Action<object, EventArgs>(HandleGroupBlockControllerChanged), sender, args);
            }
            else
            {
                try
                {
                    // groupMonitorView is only assigned by the MonitorController setter. A Changed
                    // event before a monitor controller is set throws here and is only logged.
                    foreach (var item in groupMonitorView)
                    {
                        // Every item is recomputed, not only changed ones, so groups that were
                        // unblocked are reset to false as well.
                        item.Blocked = IsGroupBlocked(item.GroupId);
                    }
                    // Redraws the grid so the new Blocked values show.
                    hoverDataGridView.RefreshDataSource();
                }
                catch (Exception ex)
                {
                    Logger.ErrorException(ex);
                }
            }
        }

        /// <summary>
        /// Places the column chooser just below the grid and marks customisation as active.
        /// </summary>
        private void HandleShowCustomizationForm(object sender, EventArgs e)
        {
            // This local shadows the gridView field; it is the view that raised the event.
            var gridView = sender as GridView;
            if (gridView != null)
            {
                // A zero width means the grid is not laid out yet; the form then keeps its default
                // place and CustomizingColumns stays false.
                if (hoverDataGridView.Width > 0)
                {
                    // The form is placed below the grid. y is in screen coordinates, but x is
                    // taken from Location relative to the parent, so x = parent-relative left +
                    // width / 2.
                    var y = hoverDataGridView.PointToScreen(Point.Empty).Y;
                    // Example: with the grid at parent-relative X 10, width 400, top at screen Y
                    // 300 and height 200, the chooser opens at (210, 500).
                    var x = hoverDataGridView.Location.X + hoverDataGridView.Width / 2;
                    var y2 = hoverDataGridView.Height + y;

                    gridView.CustomizationForm.Location = new Point(x, y2);
                    // TopMost keeps the column chooser from falling behind the floating drop-down.
                    gridView.CustomizationForm.TopMost = true;

                    CustomizingColumns = true;
                }
            }
        }

        private void HandleHideCustomizationForm(object sender, EventArgs e)
        {
            CustomizingColumns = false;
        }

        /// <summary>
        /// Answers false whenever no block controller is set, so without one the grid never shows a
        /// group as blocked.
        /// </summary>
        private bool IsGroupBlocked(int groupId)
        {
            return groupBlockController != null && groupBlockController.IsGroupBlocked(groupId);
        }

        /// <summary>
        /// Binds the grid to the controller's items, applies the controller's optional columns, and
        /// subscribes to its DataReceived event.
        /// </summary>
        public GroupMonitorController MonitorController
        {
            get { return monitorController; }
            set
            {
                monitorController = value;
                if (monitorController != null)
                {
                    // These two columns can only be chosen when the controller provides the extra
                    // values.
                    CallsSinceMidnight.OptionsColumn.ShowInCustomizationForm = monitorController.SpecialMonitoringValues;
                    // Only availability in the chooser changes here; both columns stay hidden
                    // until the user adds them.
                    HandledCallsSinceMidnight.OptionsColumn.ShowInCustomizationForm = monitorController.SpecialMonitoringValues;
                }
                // A null controller leaves the old data source and subscriptions in place.
                if (monitorController == null) return;

                // Unsubscribe before subscribing, so setting the same controller twice leaves only
                // one handler. A previously assigned controller is not unsubscribed here and keeps
                // calling into this control.
                monitorController.DataReceived -= HandleDataReceived;

                groupMonitorView = monitorController.Items;
                // The grid binds to the same list object the controller returns, so later
                // refreshes show whatever the controller has put into it.
                hoverDataGridView.DataSource = groupMonitorView;
                // The grid is built with GroupCount 1 on activeColumn; expand the groups so rows
                // are visible without clicking.
                gridView.ExpandAllGroups();

                // Unpause only if shown now; otherwise OnVisibleChanged or OnLoad unpauses later.
                if (Visible) monitorController.Paused = false;

                // Subscribing after the data source is bound means the first DataReceived always
                // finds the grid attached to the items.
                monitorController.DataReceived += HandleDataReceived;
            }
        }

        /// <summary>
        /// Refreshes the grid after each update from the monitor controller.
        /// </summary>
        private void HandleDataReceived(object sender, EventArgs e)
        {
            if (InvokeRequired)
            {
                // DataReceived may be raised on a worker thread. Invoke marshals it to the UI
                // thread and blocks the sender until the grid has handled it.
                Invoke(new Action<object, EventArgs>(HandleDataReceived), sender, e);
            }
            else
            {
                // Refresh only while the grid is idle. Reloading the source during a column drag,
                // resize or filter edit would disturb that interaction; those ticks are dropped
                // until the next one.
                if (gridView.State == GridState.Normal)
                {
                    // Example: if a tick arrives while a column is being dragged, the state is not
                    // Normal and that tick draws nothing; the next tick after the drag refreshes.
                    hoverDataGridView.RefreshDataSource();
                }
            }
        }

        /// <summary>
        /// Lets hosts force a redraw of the bound items outside the DataReceived cycle.
        /// </summary>
        public void RefreshDataSource()
        {
            hoverDataGridView.RefreshDataSource();
        }

        /// <summary>
        /// Write-only; detaches the handler from the previous block controller before attaching it
        /// to the new one, so changing controllers never leaves two subscriptions.
        /// </summary>
        public GroupBlockController GroupBlockController
        {
            set
            {
                // Assigning null detaches the old controller and leaves IsGroupBlocked returning
                // false.
                if (groupBlockController != null) groupBlockController.Changed -= HandleGroupBlockControllerChanged;

                groupBlockController = value;
                if (groupBlockController == null) return;

                // Events from the block controller can then be raised through this control.
                groupBlockController.SynchronizingObject = this;
                groupBlockController.Changed += HandleGroupBlockControllerChanged;
            }
        }

        /// <summary>
        /// Reads and writes the view's filter expression, so a host can save a filter and apply it
        /// again later.
        /// </summary>
        public string ActiveFilterString
        {
            get { return gridView.ActiveFilterString; }
            set { gridView.ActiveFilterString = value; }
        }

        /// <summary>
        /// Shows the hidden strip as a resize grip docked on the given edge and sets the same edge
        /// on the base DropDownControl.
        /// </summary>
        internal void SetGripStyle(DockStyle dockStyle)
        {
            // DockStyle here refers to the member of the DropDownControl base class.
            DockStyle = dockStyle;
            statusStripForResize.Visible = true;
            statusStripForResize.AllowItemReorder = true;
            statusStripForResize.Cursor = Cursors.SizeAll;
            statusStripForResize.Dock = dockStyle;
            // Left and Right grips get an 18-pixel width; Top, Bottom and any other DockStyle fall
            // to the else branch and get an 18-pixel height.
            if (dockStyle == DockStyle.Right || dockStyle == DockStyle.Left)
                statusStripForResize.Width = 18;
            else
            {
                statusStripForResize.Height = 18;
            }
        }

        /// <summary>
        /// Exposes the view, so hosts can read or change its layout and options.
        /// </summary>
        public GridView GridView
        {
            get { return gridView; }
        }

        /// <summary>
        /// Restores the default grouping by activeColumn if the user has removed it.
        /// </summary>
        internal void ResetGrouping()
        {
            // Regroup only if the user removed activeColumn's grouping; an existing grouping by
            // that column stays as it is.
            if (activeColumn.GroupIndex == -1)
            {
                // Other groupings are cleared first, so activeColumn becomes the only grouping
                // level again.
                gridView.ClearGrouping();
                activeColumn.Group();
                gridView.ExpandAllGroups();
            }
        }

        /// <summary>
        /// Handlers are detached whether disposing is true or false; only components depends on
        /// disposing.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (gridView != null)
            {
                // Detach from the grid and controller so the controller does not keep this
                // disposed control alive through its DataReceived event.
                gridView.RowCellStyle -= HandleCellValueChanged;
                gridView.ShowCustomizationForm -= HandleShowCustomizationForm;
                gridView.HideCustomizationForm -= HandleHideCustomizationForm;
            }
            // Removes this control from the controller's DataReceived event, so the controller no
            // longer calls into this control.
            if (monitorController != null) monitorController.DataReceived -= HandleDataReceived;
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            // Base disposal runs last, after every handler on this control has been detached.
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer-built layout that creates each column and binds it by FieldName, where names
        /// such as QueueSlotsCount.DisplayValue read a nested property. It also sets the
        /// alternating row colours, the single grouping level sorted ascending by activeColumn, and
        /// the 500 x 200 minimum size. Every column except groupIdColumn is made visible here; the
        /// constructor then hides several of them and replaces the placeholder captions.
        /// </summary>
        private void InitializeComponent()
        {
            hoverDataGridView = new DevExpress.XtraGrid.GridControl();
            gridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            activeColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            groupNameColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            currentContactsCountColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            queueSlotsCountColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            longestWaitingColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            transferAttemptsCountColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            inProcessCountColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            currentServiceLevelSinceDayBeginColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            currentServiceLevelPercentColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            currentAvailableSinceDayBeginColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            currentAvailablePercentColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            CallsSinceMidnight = new DevExpress.XtraGrid.Columns.GridColumn();
            HandledCallsSinceMidnight = new DevExpress.XtraGrid.Columns.GridColumn();
            agentsAvailableCountColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            agentsWrapUpCountColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            agentsPauseCountColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            agentsReservedCountColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            agentsBusyCountColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            agentsLoggedInCountColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            averageWrapUpDurationColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            averageHandlingTimeColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            groupIdColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            repositoryItemImageComboBox1 = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            repositoryItemImageEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemImageEdit();
            ((System.ComponentModel.ISupportInitialize)(hoverDataGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(gridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(repositoryItemImageComboBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(repositoryItemImageEdit1)).BeginInit();
            SuspendLayout();
            // 
            // hoverDataGridView
            // 
            hoverDataGridView.Cursor = System.Windows.Forms.Cursors.Default;
            hoverDataGridView.Dock = System.Windows.Forms.DockStyle.Fill;
            hoverDataGridView.Location = new System.Drawing.Point(0, 0);
            hoverDataGridView.MainView = gridView;
            hoverDataGridView.MinimumSize = new System.Drawing.Size(400, 0);
            hoverDataGridView.Name = "hoverDataGridView";
            hoverDataGridView.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            repositoryItemImageComboBox1,
            repositoryItemImageEdit1});
            hoverDataGridView.Size = new System.Drawing.Size(1000, 200);
            hoverDataGridView.TabIndex = 1;
            hoverDataGridView.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            gridView});
            // 
            // gridView
            // 
            gridView.Appearance.ColumnFilterButton.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(120)))));
            gridView.Appearance.ColumnFilterButton.Options.UseBackColor = true;
            gridView.Appearance.EvenRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(210)))));
            gridView.Appearance.EvenRow.Options.UseBackColor = true;
            gridView.Appearance.FocusedRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(130)))));
            gridView.Appearance.FocusedRow.Options.UseBackColor = true;
            gridView.Appearance.GroupRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(245)))), ((int)(((byte)(250)))));
            gridView.Appearance.GroupRow.Options.UseBackColor = true;
            gridView.Appearance.HideSelectionRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(130)))));
            gridView.Appearance.HideSelectionRow.Options.UseBackColor = true;
            gridView.Appearance.OddRow.BackColor = System.Drawing.Color.White;
            gridView.Appearance.OddRow.Options.UseBackColor = true;
            gridView.Appearance.SelectedRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(130)))));
            gridView.Appearance.SelectedRow.Options.UseBackColor = true;
            gridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            activeColumn,
            groupNameColumn,
            currentContactsCountColumn,
            queueSlotsCountColumn,
            longestWaitingColumn,
            transferAttemptsCountColumn,
            inProcessCountColumn,
            currentServiceLevelSinceDayBeginColumn,
            currentServiceLevelPercentColumn,
            currentAvailableSinceDayBeginColumn,
            currentAvailablePercentColumn,
            CallsSinceMidnight,
            HandledCallsSinceMidnight,
            agentsAvailableCountColumn,
            agentsWrapUpCountColumn,
            agentsPauseCountColumn,
            agentsReservedCountColumn,
            agentsBusyCountColumn,
            agentsLoggedInCountColumn,
            averageWrapUpDurationColumn,
            averageHandlingTimeColumn,
            groupIdColumn});
            gridView.GridControl = hoverDataGridView;
            gridView.GroupCount = 1;
            gridView.Name = "gridView";
            gridView.OptionsView.EnableAppearanceEvenRow = true;
            gridView.OptionsView.EnableAppearanceOddRow = true;
            gridView.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(activeColumn, DevExpress.Data.ColumnSortOrder.Ascending)});
            // 
            // activeColumn
            // 
            activeColumn.Caption = "GroupActive";
            activeColumn.FieldName = "GroupActive";
            activeColumn.Name = "activeColumn";
            activeColumn.OptionsColumn.ShowInCustomizationForm = false;
            activeColumn.Visible = true;
            activeColumn.VisibleIndex = 0;
            // 
            // groupNameColumn
            // 
            groupNameColumn.Caption = "GroupName";
            groupNameColumn.FieldName = "GroupName";
            groupNameColumn.Name = "groupNameColumn";
            groupNameColumn.Visible = true;
            groupNameColumn.VisibleIndex = 0;
            // 
            // currentContactsCountColumn
            // 
            currentContactsCountColumn.Caption = "DisplayCurrentContactsCount";
            currentContactsCountColumn.FieldName = "DisplayCurrentContactsCount";
            currentContactsCountColumn.Name = "currentContactsCountColumn";
            currentContactsCountColumn.Visible = true;
            currentContactsCountColumn.VisibleIndex = 1;
            // 
            // queueSlotsCountColumn
            // 
            queueSlotsCountColumn.Caption = "QueueSlotsCountDisplayValue";
            queueSlotsCountColumn.FieldName = "QueueSlotsCount.DisplayValue";
            queueSlotsCountColumn.Name = "queueSlotsCountColumn";
            queueSlotsCountColumn.Visible = true;
            queueSlotsCountColumn.VisibleIndex = 2;
            // 
            // longestWaitingColumn
            // 
            longestWaitingColumn.Caption = "LongestWaitingString";
            longestWaitingColumn.FieldName = "LongestWaitingString";
            longestWaitingColumn.Name = "longestWaitingColumn";
            longestWaitingColumn.Visible = true;
            longestWaitingColumn.VisibleIndex = 3;
            // 
            // transferAttemptsCountColumn
            // 
            transferAttemptsCountColumn.Caption = "DisplayTransferAttemptsCount";
            transferAttemptsCountColumn.FieldName = "DisplayTransferAttemptsCount";
            transferAttemptsCountColumn.Name = "transferAttemptsCountColumn";
            transferAttemptsCountColumn.Visible = true;
            transferAttemptsCountColumn.VisibleIndex = 4;
            // 
            // inProcessCountColumn
            // 
            inProcessCountColumn.Caption = "DisplayInProcessCount";
            inProcessCountColumn.FieldName = "DisplayInProcessCount";
            inProcessCountColumn.Name = "inProcessCountColumn";
            inProcessCountColumn.Visible = true;
            inProcessCountColumn.VisibleIndex = 5;
            // 
            // currentServiceLevelSinceDayBeginColumn
            // 
            currentServiceLevelSinceDayBeginColumn.Caption = "CurrentServiceLevelSinceDayBeginDisplayValue";
            currentServiceLevelSinceDayBeginColumn.FieldName = "CurrentServiceLevelSinceDayBegin.DisplayValue";
            currentServiceLevelSinceDayBeginColumn.Name = "currentServiceLevelSinceDayBeginColumn";
            currentServiceLevelSinceDayBeginColumn.Visible = true;
            currentServiceLevelSinceDayBeginColumn.VisibleIndex = 6;
            // 
            // currentServiceLevelPercentColumn
            // 
            currentServiceLevelPercentColumn.Caption = "CurrentServiceLevelPercentDisplayValue";
            currentServiceLevelPercentColumn.FieldName = "CurrentServiceLevelPercent.DisplayValue";
            currentServiceLevelPercentColumn.Name = "currentServiceLevelPercentColumn";
            currentServiceLevelPercentColumn.Visible = true;
            currentServiceLevelPercentColumn.VisibleIndex = 7;
            // 
            // currentAvailableSinceDayBeginColumn
            // 
            currentAvailableSinceDayBeginColumn.Caption = "CurrentAvailableSinceDayBeginDisplayValue";
            currentAvailableSinceDayBeginColumn.FieldName = "CurrentAvailableSinceDayBegin.DisplayValue";
            currentAvailableSinceDayBeginColumn.Name = "currentAvailableSinceDayBeginColumn";
            currentAvailableSinceDayBeginColumn.Visible = true;
            currentAvailableSinceDayBeginColumn.VisibleIndex = 8;
            // 
            // currentAvailablePercentColumn
            // 
            currentAvailablePercentColumn.Caption = "CurrentAvailablePercentDisplayValue";
            currentAvailablePercentColumn.FieldName = "CurrentAvailablePercent.DisplayValue";
            currentAvailablePercentColumn.Name = "currentAvailablePercentColumn";
            currentAvailablePercentColumn.Visible = true;
            currentAvailablePercentColumn.VisibleIndex = 9;

            CallsSinceMidnight.Caption = "gridColumn2";
            CallsSinceMidnight.FieldName = "CallsSinceMidnight";
            CallsSinceMidnight.Name = "CallsSinceMidnight";
            CallsSinceMidnight.Visible = true;
            CallsSinceMidnight.VisibleIndex = 11;
            // 
            // HandledCallsSinceMidnight
            // 
            HandledCallsSinceMidnight.Caption = "gridColumn1";
            HandledCallsSinceMidnight.FieldName = "HandledCallsSinceMidnight";
            HandledCallsSinceMidnight.Name = "HandledCallsSinceMidnight";
            HandledCallsSinceMidnight.Visible = true;
            HandledCallsSinceMidnight.VisibleIndex = 12;

            // 
            // agentsAvailableCountColumn
            // 
            agentsAvailableCountColumn.Caption = "AgentsAvailableCountDisplayValue";
            agentsAvailableCountColumn.FieldName = "AgentsAvailableCount.DisplayValue";
            agentsAvailableCountColumn.Name = "agentsAvailableCountColumn";
            agentsAvailableCountColumn.Visible = true;
            agentsAvailableCountColumn.VisibleIndex = 10;
            // 
            // agentsWrapUpCountColumn
            // 
            agentsWrapUpCountColumn.Caption = "DisplayAgentsWrapUpCount";
            agentsWrapUpCountColumn.FieldName = "DisplayAgentsWrapUpCount";
            agentsWrapUpCountColumn.Name = "agentsWrapUpCountColumn";
            agentsWrapUpCountColumn.Visible = true;
            agentsWrapUpCountColumn.VisibleIndex = 13;
            // 
            // agentsPauseCountColumn
            // 
            agentsPauseCountColumn.Caption = "DisplayAgentsPauseCount";
            agentsPauseCountColumn.FieldName = "DisplayAgentsPauseCount";
            agentsPauseCountColumn.Name = "agentsPauseCountColumn";
            agentsPauseCountColumn.Visible = true;
            agentsPauseCountColumn.VisibleIndex = 14;
            // 
            // agentsReservedCountColumn
            // 
            agentsReservedCountColumn.Caption = "DisplayAgentsReservedCount";
            agentsReservedCountColumn.FieldName = "DisplayAgentsReservedCount";
            agentsReservedCountColumn.Name = "agentsReservedCountColumn";
            agentsReservedCountColumn.Visible = true;
            agentsReservedCountColumn.VisibleIndex = 15;
            // 
            // agentsBusyCountColumn
            // 
            agentsBusyCountColumn.Caption = "DisplayAgentsBusyCount";
            agentsBusyCountColumn.FieldName = "DisplayAgentsBusyCount";
            agentsBusyCountColumn.Name = "agentsBusyCountColumn";
            agentsBusyCountColumn.Visible = true;
            agentsBusyCountColumn.VisibleIndex = 16;
            // 
            // agentsLoggedInCountColumn
            // 
            agentsLoggedInCountColumn.Caption = "DisplayAgentsLoggedInCount";
            agentsLoggedInCountColumn.FieldName = "DisplayAgentsLoggedInCount";
            agentsLoggedInCountColumn.Name = "agentsLoggedInCountColumn";
            agentsLoggedInCountColumn.Visible = true;
            agentsLoggedInCountColumn.VisibleIndex = 17;
            // 
            // averageWrapUpDurationColumn
            // 
            averageWrapUpDurationColumn.Caption = "DisplayAverageWrapUpDuration";
            averageWrapUpDurationColumn.FieldName = "DisplayAverageWrapUpDuration";
            averageWrapUpDurationColumn.Name = "averageWrapUpDurationColumn";
            averageWrapUpDurationColumn.Visible = true;
            averageWrapUpDurationColumn.VisibleIndex = 18;
            // 
            // averageHandlingTimeColumn
            // 
            averageHandlingTimeColumn.Caption = "DisplayAverageHandlingTime";
            averageHandlingTimeColumn.FieldName = "DisplayAverageHandlingTime";
            averageHandlingTimeColumn.Name = "averageHandlingTimeColumn";
            averageHandlingTimeColumn.Visible = true;
            averageHandlingTimeColumn.VisibleIndex = 19;
            // 
            // groupIdColumn
            // 
            groupIdColumn.Caption = "GroupId";
            groupIdColumn.FieldName = "GroupId";
            groupIdColumn.Name = "groupIdColumn";
            // 
            // repositoryItemImageComboBox1
            // 
            repositoryItemImageComboBox1.AutoHeight = false;
            repositoryItemImageComboBox1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            repositoryItemImageComboBox1.Items.AddRange(new DevExpress.XtraEditors.Controls.ImageComboBoxItem[] {
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", null, -1),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", null, -1),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", null, -1),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", null, -1),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", null, -1)});
            repositoryItemImageComboBox1.Name = "repositoryItemImageComboBox1";
            repositoryItemImageComboBox1.ShowDropDown = DevExpress.XtraEditors.Controls.ShowDropDown.Never;
            // 
            // repositoryItemImageEdit1
            // 
            repositoryItemImageEdit1.AutoHeight = false;
            repositoryItemImageEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            repositoryItemImageEdit1.Name = "repositoryItemImageEdit1";
            // 
            // GroupMonitorControl
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            AutoSize = true;
            AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            Controls.Add(hoverDataGridView);
            MinimumSize = new System.Drawing.Size(500, 200);
            Name = "GroupMonitorControl";
            Size = new System.Drawing.Size(500, 200);
            ((System.ComponentModel.ISupportInitialize)(hoverDataGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(gridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(repositoryItemImageComboBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(repositoryItemImageEdit1)).EndInit();
            ResumeLayout(false);
        }
    }
}
