/*
 * Shows a live list of agent monitor items in a virtual-mode DataGridView. The list appears either
 * as a table with one row per item or as Small or Tile cells filled row by row. HandleDataChanged
 * is the one refresh path: it pulls filtered items from the monitor controller, reloads the
 * backing list, resizes the grid and restores the selection. It runs on controller updates, on
 * filter and display-setting changes, and on every tick of the timer that Start creates. The grid
 * stores no values; HandleCellValueNeeded maps each cell to an item through GetMonitorItem, and
 * sorting goes through a criteria string applied to a BindingListView over the same list.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using AgentClient.App.Properties;
using AgentClient.Core;
using AgentClient.Core.Acd.AgentMonitor;
using AgentClient.Core.Annotations;
using AgentClient.Core.BindingListView;
using AgentClient.Core.CustomEventArgs;
using AgentClient.Core.Resources;
using AgentClient.CrossCutting;
using AgentClient.CrossCutting.Logger;
using AgentClient.Core.Supervisor;
using AgentClient.CrossCutting.DllImports;
using System.ComponentModel;

namespace AgentClient.App.Controls.AgentMonitorGridView
{
    /// <summary>
    /// Stellt eine Ansicht für die Bearbeiter-Monitorliste dar
    /// </summary>
    public class AgentMonitorGridView : UserControl
    {
        #region Konstruktor

        /// <summary>
        /// Initialisiert eine Instanz der <see cref="AgentMonitorGridView"/>-Klasse.
        /// </summary>
        public AgentMonitorGridView()
        {
            // The shared tooltip starts inactive, and the cell enter and leave handlers switch it
            // on and off. Its AutoPopDelay of 60000 ms keeps it visible for up to a minute.
            toolTip = new System.Windows.Forms.ToolTip
            {
                AutomaticDelay = 500,
                AutoPopDelay = 60000,
                ReshowDelay = 500,
                InitialDelay = 500,
                Active = false,
                ShowAlways = true
            };

            // No timer exists yet, so this only stores the 5000 ms interval that StartRefreshTimer
            // uses later.
            RefreshRate = 5000;

            // currentItems holds the filtered items, and currentItemsView wraps it and carries the
            // sort. Cell lookups read items through the view by position.
            currentItems = new BindingListEx<MonitorItem>();
            currentItemsView = new BindingListView<MonitorItem>(currentItems);

            // The default filter is assigned to the field directly, so HandleFilterPropertyChanged
            // is not subscribed until the Filter property is set.
            filter = new AgentMonitorFilter();


            // In virtual mode the grid keeps no cell values. Every value it paints or returns
            // through Cell.Value is requested from HandleCellValueNeeded.
            dataGridView = new HoverDataGridView
                {
                    ShowCellToolTips = true,

                    AlternatingRowsCellStyleSelectionBackColor = Settings.Default.AlternatingRowCellStyleSelectionBackColor,
                    RowsCellStyleSelectionBackColor = Settings.Default.RowCellStyleSelectionBackColor,
                    RowsCellStyleSelectionForeColor = Settings.Default.RowCellStyleSelectionForeColor,

                    VirtualMode = true,
                    AutoGenerateColumns = false
                };

            // Dispose mirrors these subscriptions, so a handler added here must also be removed
            // there.
            dataGridView.CellMouseDoubleClick += HandleCellMouseDoubleClick;
            dataGridView.CellMouseClick += HandleCellMouseClick;
            dataGridView.CellMouseDown += HandleMouseDown;
            dataGridView.CellMouseUp += HandleCellMouseUp;
            dataGridView.MouseMove += HandleMouseMove;
            dataGridView.KeyDown += HandleKeyDown;
            dataGridView.KeyPress += HandleKeyPress;
            dataGridView.CellMouseEnter += HandleCellMouseEnter;
            dataGridView.CellMouseLeave += HandleCellMouseLeave;
            dataGridView.CurrentCellChanged += HandleCurrentCellChanged;
            // This handler is the only source of cell content, for every layout.
            dataGridView.CellValueNeeded += HandleCellValueNeeded;

            // A plain mouse press clears the current item. A press on a cell also raises
            // CellMouseDown, whose handler sets the item from that cell.
            dataGridView.MouseDown += DataGridViewOnMouseDown;

            ((ISupportInitialize) (dataGridView)).BeginInit();
            SuspendLayout();

            dataGridView.AllowUserToAddRows = false;
            dataGridView.AllowUserToDeleteRows = false;
            dataGridView.AllowUserToResizeColumns = false;
            dataGridView.AllowUserToResizeRows = false;
            dataGridView.BackgroundColor = Color.White;
            dataGridView.BorderStyle = BorderStyle.None;
            dataGridView.CellBorderStyle = DataGridViewCellBorderStyle.None;
            dataGridView.ClipboardCopyMode = DataGridViewClipboardCopyMode.EnableWithoutHeaderText;
            dataGridView.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            // Headers stay hidden in Small and Tile mode; only SetupTableViewMode turns them on.
            dataGridView.ColumnHeadersVisible = false;
            dataGridView.RowHeadersVisible = false;
            dataGridView.Dock = DockStyle.Fill;
            dataGridView.GridColor = Color.White;
            dataGridView.Location = new Point(0, 0);
            dataGridView.Name = "dataGridView";
            // CellSelect fits the one-item-per-cell layouts; table mode switches to FullRowSelect.
            dataGridView.SelectionMode = DataGridViewSelectionMode.CellSelect;
            dataGridView.ShowCellErrors = false;
            dataGridView.ShowEditingIcon = false;
            dataGridView.ShowRowErrors = false;
            dataGridView.TabIndex = 0;
            // Headers are visible only in table mode, so header clicks, and with them user
            // sorting, happen only there.
            dataGridView.ColumnHeaderMouseClick += HandleColumnHeaderMouseClick;
            // The grid's own cell tooltips end up switched off here, after the initializer turned
            // them on; item details appear through the shared toolTip instead.
            dataGridView.ShowCellToolTips = false;
            
            Controls.Add(dataGridView);
            Name = "AgentMonitorGridView";
            ((ISupportInitialize) (dataGridView)).EndInit();

            // These backing fields are set directly, so no column updates, refreshes or change
            // events run during construction.
            stateSymbolVisible = true;
            // ShowStateColumn still reads false until AbleShowStateColumn becomes true, which
            // happens when a supervisor controller is assigned.
            ShowStateColumn = true;

            stateDurationVisible = false;
            phoneNumberVisble = true;

            // Only the fields are set here and no criteria string is built. The view therefore
            // keeps the received order until SortColumn or SortOrder actually changes.
            sortColumn = MonitorColumnValues.Name;
            sortOrder = SortOrder.Ascending;

            // Any small setup run here rebuilds columns from the stored count, which is still
            // zero, so it adds none. ColumnCount = 4 then adds four small columns because the mode
            // is not Table.
            ViewMode = AgentMonitorGridViewMode.Small;
            ColumnCount = 4;

            ResumeLayout(false);
        }

        #endregion

        #region Felder
        /// <summary>
        /// The fixed row height in pixels for Small and Table mode; TileRowHeight forces rows to
        /// this value in both modes.
        /// </summary>
        private const int OptimalSmallRowHeight = 23;

        /// <summary>
        /// The minimum row height for Tile mode, which AllowGroupInfo switches between 60 and 75.
        /// </summary>
        internal int OptimalTileRowHeight = 60;

        /// <summary>
        /// The table-mode columns are created by SetupTableViewMode and stay referenced after
        /// leaving table mode. Width getters and visibility setters therefore only check them for
        /// null.
        /// </summary>
        private DataGridViewAgentMonitorSmallColumn nameColumn;
        private DataGridViewTextBoxColumn phoneNumberColumn;
        private DataGridViewTextBoxColumn stateDescriptionColumn;
        private DataGridViewTextBoxColumn stateDurationColumn;
        private DataGridViewTextBoxColumn stateCurrentGroupColumn;

        private bool agentSymbolVisible;
        private AgentSymbolSize agentSymbolSize;

        /// <summary>
        /// True between Start and Stop; controller listeners are registered only while it is set.
        /// </summary>
        private bool started;

        private IAgentMonitorController agentMonitorController;
        private int refreshRate;
        /// <summary>
        /// A thread-pool timer whose callback marshals each refresh onto the UI thread.
        /// </summary>
        private System.Threading.Timer refreshTimer;

        private AgentMonitorFilter filter;

        private readonly HoverDataGridView dataGridView;

        private readonly BindingListEx<MonitorItem> currentItems;
        private readonly BindingListView<MonitorItem> currentItemsView;

        /// <summary>
        /// currentMouseItem is the item last clicked, pressed or made current. currentMouseDownItem
        /// is only held from a cell press until the button is released.
        /// </summary>
        private MonitorItem currentMouseItem;
        private MonitorItem currentMouseDownItem;

        private AgentMonitorGridViewMode viewMode;

        /// <summary>
        /// The desired column count for Small and Tile mode. ColumnCount reports the actual grid
        /// columns instead: in table mode the grid has five while this field keeps the count to
        /// restore later.
        /// </summary>
        private int columnCount;

        private int tileRowHeight;

        private bool stateSymbolVisible;
        private StateSymbolSize stateSymbolSize;

        private bool stateDurationVisible;
        private bool isStateDurationDisplayAllowed;
        private bool phoneNumberVisble;

        /// <summary>
        /// The last applied sort string; the SortCriteria setter skips all work when it is
        /// unchanged.
        /// </summary>
        private string sortCriteria;
        private MonitorColumnValues sortColumn;
        private SortOrder sortOrder;

        private readonly ToolTip toolTip;

        private bool groupFilterInMonitorActive;
        /// <summary>
        /// Fill weights for table columns that do not exist yet. Once a column exists, its live
        /// FillWeight is reported instead.
        /// </summary>
        private int columnNameWidth = 100;
        private int columnPhoneNumberWidth = 50;
        private int columnStatusWidth = 50;
        private int columnStatusDurationWidth = 20;
        private int columnCurrentGroupWidth = 50;

        private bool columnStatusVisible = true;
        private bool columnCurrentGroupVisible = true;

        private bool showStateColumn;
        private bool allowGroupInfo;

        #endregion

        #region Methoden
        /// <summary>
        /// Rebuilds the grid as a table with five columns: name, phone number, state, state
        /// duration and current group. HandleCellValueNeeded and HandleColumnHeaderMouseClick
        /// identify columns by comparing against these field references, not by index.
        /// </summary>
        private void SetupTableViewMode()
        {
            dataGridView.SuspendLayout();

            dataGridView.ColumnHeadersVisible = true;

            dataGridView.Columns.Clear();

            dataGridView.SelectionMode = DataGridViewSelectionMode.FullRowSelect;

            // The name cell receives the whole MonitorItem as its value, which GetMonitorItemRow
            // relies on to find an item's row.
            nameColumn = new DataGridViewAgentMonitorSmallColumn
            {
                ReadOnly = true,
                StateSymbolSize = StateSymbolSize.Size23X20,
                StateSymbolVisible = stateSymbolVisible,

                HeaderText = Captions.Name,
                FillWeight = ColumnNameWidth,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill,
                MinimumWidth = 100,
                Resizable = DataGridViewTriState.True,
            };

            phoneNumberColumn = new DataGridViewTextBoxColumn
            {
                ReadOnly = true,

                HeaderText = Captions.Telefonnummer,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill,
                MinimumWidth = 90,
                FillWeight = ColumnPhoneNumberWidth,
                Resizable = DataGridViewTriState.True,
                Visible = this.PhoneNumberVisble
            };

            stateDescriptionColumn = new DataGridViewTextBoxColumn
            {
                ReadOnly = true,

                HeaderText = Captions.Status,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill,
                MinimumWidth = 80,
                FillWeight = ColumnStatusWidth,
                Resizable = DataGridViewTriState.True,
                Visible = ColumnStatusVisible
            };

            stateDurationColumn = new DataGridViewTextBoxColumn
            {
                ReadOnly = true,

                HeaderText = Captions.Statusdauer,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill,
                MinimumWidth = 80,
                FillWeight = ColumnStatusDurationWidth,
                Resizable = DataGridViewTriState.True,
                Visible = this.StateDurationVisible
            };

            stateCurrentGroupColumn = new DataGridViewTextBoxColumn
            {
                ReadOnly = true,

                HeaderText = Captions.Gruppe,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill,
                MinimumWidth = 80,
                FillWeight = ColumnStatusDurationWidth,
                Resizable = DataGridViewTriState.True,
                Visible = ColumnCurrentGroupVisible
            };

            dataGridView.Columns.Add(nameColumn);
            dataGridView.Columns.Add(phoneNumberColumn);
            dataGridView.Columns.Add(stateDescriptionColumn);
            dataGridView.Columns.Add(stateDurationColumn);
            dataGridView.Columns.Add(stateCurrentGroupColumn);

            // In table mode TileRowHeight turns any requested height into the small height.
            TileRowHeight = OptimalSmallRowHeight;

            dataGridView.ResumeLayout(true);
        }

        /// <summary>
        /// All columns are cleared before ColumnCount runs, so the setter sees 0 columns and adds
        /// fresh tile columns. For example, a stored count of 4 yields four new tile columns; a
        /// stored count of 0 adds none.
        /// </summary>
        private void SetupTileViewMode(int columnCount)
        {
            dataGridView.SuspendLayout();

            dataGridView.SelectionMode = DataGridViewSelectionMode.CellSelect;
            dataGridView.ColumnHeadersVisible = false;

            dataGridView.Columns.Clear();

            ColumnCount = columnCount;

            // Applying the height after the columns exist lets TileRowHeight raise it to at least
            // OptimalTileRowHeight.
            TileRowHeight = OptimalTileRowHeight;

            dataGridView.ResumeLayout(true);
        }

        /// <summary>
        /// Follows the same sequence as the tile setup, but builds small cells and uses the small
        /// row height.
        /// </summary>
        private void SetupSmallViewMode(int columnCount)
        {
            dataGridView.SuspendLayout();

            dataGridView.SelectionMode = DataGridViewSelectionMode.CellSelect;
            dataGridView.ColumnHeadersVisible = false;

            dataGridView.Columns.Clear();

            ColumnCount = columnCount;

            TileRowHeight = OptimalSmallRowHeight;

            dataGridView.ResumeLayout(true);
        }

        /// <summary>
        /// Appends one item column for the current mode and copies the current display settings
        /// onto it, so columns added later by ColumnCount match the existing ones. In Table mode
        /// nothing is added.
        /// </summary>
        private void AddColumn()
        {
            DataGridViewAgentMonitorColumn column;

            switch (viewMode)
            {
                case AgentMonitorGridViewMode.Small:
                    column = new DataGridViewAgentMonitorSmallColumn();
                    break;
                case AgentMonitorGridViewMode.Tile:
                    // ShowBreakReason is passed as a value when the tile column is constructed.
                    column = new DataGridViewAgentMonitorTileColumn(this.ShowBreakReason);
                    break;
                default:
                    return;
            }

            // The column is added before it is configured, so Columns.Count below already includes
            // it.
            dataGridView.Columns.Add(column);

            column.ReadOnly = true;

            column.AgentNameFont = new Font("Arial", 8);
            column.AgentNameColor = Color.Black;

            column.DescriptionFont = new Font("Arial", 8);
            column.DescriptionColor = Color.DimGray;

            column.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            column.MinimumWidth = 120;
            column.HeaderText = string.Empty;
            column.StateSymbolSize = this.StateSymbolSize;
            column.StateSymbolVisible = this.StateSymbolVisible;
            column.StateDurationVisible = this.StateDurationVisible;
            column.StateVisible = this.ColumnStatusVisible;
            column.PhoneNumberVisible = this.PhoneNumberVisble;
            column.CurrentGroupVisible = this.ColumnCurrentGroupVisible;

            column.AllGroups = this.AllGroups;

            // Because the count already includes this column, names run Column1, Column2 and so
            // on.
            column.Name = "Column" + dataGridView.Columns.Count;

            column.DefaultCellStyle.WrapMode = DataGridViewTriState.False;
        }

        /// <summary>
        /// Supplies every visible value of the virtual grid. In table mode the row index picks an
        /// item from the sorted view and the column reference picks the field. In the other modes
        /// the value is the whole item, or null for trailing empty cells. Exceptions are logged
        /// together with the mode and indexes instead of propagating into the grid's painting.
        /// </summary>
        private void HandleCellValueNeeded(object sender, DataGridViewCellValueEventArgs args)
        {
            try
            {
                if (ViewMode == AgentMonitorGridViewMode.Table)
                {
                    // Rows beyond the view's count leave the value unset.
                    if (args.RowIndex < currentItemsView.Count)
                    {
                        var item = currentItemsView[args.RowIndex].Object;
                        if (dataGridView.Columns[args.ColumnIndex] == nameColumn) { args.Value = item; }
                        else if (dataGridView.Columns[args.ColumnIndex] == phoneNumberColumn) { args.Value = item.PhoneNumber; }
                        else if (dataGridView.Columns[args.ColumnIndex] == stateDescriptionColumn) { args.Value = AcdAgentStateView.GetDescription(item, this.ShowBreakReason, filter.SingleSelectedGroupId); }
                        else if (dataGridView.Columns[args.ColumnIndex] == stateDurationColumn) { args.Value = Convert(item.GetStatusDuration()); }
                        else if (dataGridView.Columns[args.ColumnIndex] == stateCurrentGroupColumn) { args.Value = item.GetGroupName(); }
                    }
                }
                else
                {
                    // GetMonitorItem does the row-major position mapping and returns null past the
                    // end of the list.
                    var item = GetMonitorItem(args.RowIndex, args.ColumnIndex);
                    args.Value = item;
                }
            }
            catch (Exception e)
            {
                string message = string.Format("ViewMode: {0}, args.RowIndex: {1}, args.ColumnIndex: {2}", ViewMode, args.RowIndex, args.ColumnIndex);
                Logger.ErrorException(e, message);
            }
        }

        /// <summary>
        /// Formats the Hours, Minutes and Seconds components with two digits each; for example, 1 h
        /// 2 min 3 s becomes "01:02:03".
        /// </summary>
        private static string Convert(TimeSpan timeSpan)
        {
            return string.Format("{0}:{1}:{2}", timeSpan.Hours.ToString("00"), timeSpan.Minutes.ToString("00"), timeSpan.Seconds.ToString("00"));
        }

        /// <summary>
        /// Clicking a different header makes that column the primary sort key and keeps the current
        /// order. Clicking the current sort column flips the order.
        /// </summary>
        private void HandleColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs args)
        {
            try
            {
                MonitorColumnValues sortColumn;

                // Any column not matched by the first four comparisons is the current group
                // column, so it sorts by group name.
                if (dataGridView.Columns[args.ColumnIndex] == nameColumn) { sortColumn = MonitorColumnValues.Name; }
                else if (dataGridView.Columns[args.ColumnIndex] == phoneNumberColumn) { sortColumn = MonitorColumnValues.PhoneNumber; }
                else if (dataGridView.Columns[args.ColumnIndex] == stateDescriptionColumn) { sortColumn = MonitorColumnValues.StateDescription; }
                else if (dataGridView.Columns[args.ColumnIndex] == stateDurationColumn) { sortColumn = MonitorColumnValues.StateDuration; }
                else { sortColumn = MonitorColumnValues.GroupName; }

                // Both branches end in a setter that rebuilds the criteria string and re-sorts the
                // view.
                if (sortColumn != SortColumn) SortColumn = sortColumn;
                else InvertSortOrder();
            }
            catch (Exception e)
            {
                Logger.ErrorException(e);
            }
        }

        private void InvertSortOrder()
        {
            // Ascending becomes Descending; any other value, including None, becomes Ascending.
            SortOrder = SortOrder == SortOrder.Ascending ? SortOrder.Descending : SortOrder.Ascending;
        }

        private void InvokeFilterChanged()
        {
            // The event is raised only when there are subscribers, and delivery goes through
            // ThreadSafe.Invoke.
            if (FilterChanged != null) ThreadSafe.Invoke(FilterChanged, this, EventArgs.Empty);
        }

        /// <summary>
        /// Estimates the pixel height needed to show all rows: row height times row count, plus a
        /// header allowance of 30, or 60 in table mode. For example, Small mode with 3 rows gives
        /// 23 × 3 + 30 = 99.
        /// </summary>
        public int GetCalcHeight()
        {
            int constColumnHeaderHeight = 30;
            if (viewMode == AgentMonitorGridViewMode.Table)
            {
                constColumnHeaderHeight = 60;
            }
            return TileRowHeight * dataGridView.RowCount + constColumnHeaderHeight;
        }
        #endregion

        #region Eigenschaften
        /// <summary>
        /// Gibt die Anzahl der Spalten an.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [UsedImplicitly]
        public int ColumnCount
        {
            // Reports the actual number of grid columns rather than the stored columnCount.
            get { return dataGridView.Columns.Count; }
            set
            {
                try
                {
                    // Values of 0 or less and an unchanged count are ignored, so Shift+wheel
                    // cannot go below one column.
                    if (dataGridView.Columns.Count != value && value > 0)
                    {
                        dataGridView.SuspendLayout();
                        columnCount = value;
                        // In table mode only the stored count changes; the next Small or Tile
                        // setup uses it.
                        if (viewMode != AgentMonitorGridViewMode.Table)
                        {

                            // With 4 columns, a new value of 2 gives a difference of 2 and removes
                            // the first two columns. A new value of 6 gives -2 and appends two
                            // columns.
                            int columnDifference = dataGridView.ColumnCount - columnCount;
                            if (columnDifference > 0)
                            {
                                for (int i = columnDifference; i > 0; i--)
                                {
                                    dataGridView.Columns.RemoveAt(0);
                                }
                            }
                            else if (columnDifference < 0)
                            {
                                for (int i = columnDifference; i < 0; i++)
                                {
                                    AddColumn();
                                }
                            }
                            // The row count depends on the column count, so rows are recomputed
                            // and the selection restored.
                            HandleDataChanged();
                        }
                    }
                }
                finally
                {
                    // Layout is resumed even if a column operation throws.
                    dataGridView.ResumeLayout(true);
                }
            }
        }

        /// <summary>
        /// Gibt die Zeilenhöhe an.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        internal int TileRowHeight
        {
            get { return tileRowHeight; }
            set
            {
                // The equality check runs before clamping, so requesting the stored height again
                // changes nothing.
                if (tileRowHeight == value) return;

                // Small and Table mode ignore the requested value and always use 23 px. Ctrl+wheel
                // from 23 to 24 therefore ends back at 23.
                if (viewMode == AgentMonitorGridViewMode.Small) value = OptimalSmallRowHeight;
                if (viewMode == AgentMonitorGridViewMode.Table) value = OptimalSmallRowHeight;

                // Tile mode accepts any height at or above OptimalTileRowHeight. With an optimum
                // of 60, a request of 59 becomes 60 and a request of 80 stays 80.
                if (viewMode == AgentMonitorGridViewMode.Tile)
                    if (value < OptimalTileRowHeight) value = OptimalTileRowHeight;

                dataGridView.SuspendLayout();

                tileRowHeight = value;

                // The template sets the height for rows created later, and the loop updates the
                // rows that already exist.
                dataGridView.RowTemplate.Height = tileRowHeight;

                foreach (DataGridViewRow row in dataGridView.Rows)
                    row.Height = tileRowHeight;

                dataGridView.ResumeLayout(true);
            }
        }

        /// <summary>
        /// Gibt den Anzeigemodus an.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        internal AgentMonitorGridViewMode ViewMode
        {
            get { return viewMode; }
            set
            {
                // Setting the current mode again causes no rebuild, no refresh and no
                // ViewModeChanged.
                if (viewMode == value) return;

                // An undefined enum value falls back to Tile before any setup runs.
                if (!Enum.IsDefined(ViewMode.GetType(), value)) value = AgentMonitorGridViewMode.Tile;

                viewMode = value;

                switch (viewMode)
                {
                    case AgentMonitorGridViewMode.Small:
                        // The stored column count is passed in and set back by the setup after
                        // the columns are cleared, so the column count carries over across mode switches.
                        SetupSmallViewMode(columnCount);
                        break;
                    case AgentMonitorGridViewMode.Tile:
                        SetupTileViewMode(columnCount);
                        break;
                    // Table mode, and any other defined value not listed above, gets the table
                    // layout.
                    default:
                        SetupTableViewMode();
                        break;
                }

                // The setups only shape columns and rows; this call reloads items and the row
                // count for the new layout.
                HandleDataChanged();


                // Raised synchronously on the calling thread after the grid has been rebuilt.
                if (ViewModeChanged != null) ViewModeChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Gibt die Aktualisierungsrate des Ansichts an.
        /// </summary>
        [Category("Data")]
        [DefaultValue(typeof(int), "Low")]
        [Description("Aktualisierungsrate")]
        [UsedImplicitly]
        public int RefreshRate
        {
            get { return refreshRate; }
            set
            {
                refreshRate = value;

                // Change(0, rate) restarts the timer with an immediate tick, followed by one every
                // rate milliseconds. Before Start there is no timer, so only the value is stored.
                if (refreshTimer != null) refreshTimer.Change(0, refreshRate);
            }
        }

        /// <summary>
        /// Setzt den Monitor Controller
        /// </summary>
        /// <param name="monitorController"></param>
        internal void SetAgentMonitorController(IAgentMonitorController monitorController)
        {
            // This is the only entry point to the write-only AgentMonitorController property.
            this.AgentMonitorController = monitorController;
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        private IAgentMonitorController AgentMonitorController
        {
            set
            {
                // Listeners are removed from the previous controller before the field is replaced,
                // so that controller no longer calls this control.
                RemoveMonitorEventListener();
                agentMonitorController = value;
                // A null controller leaves the control without a data source, and
                // GetAgentMonitorItems then yields an empty list.
                if (agentMonitorController == null) return;
                // A supervisor controller enables the state column.
                if (agentMonitorController is SupervisorControllerBase) AbleShowStateColumn = true;
                StateDurationVisible = agentMonitorController.StatusTimeVisible;
                // Before Start the listeners are not registered here; Start registers them.
                if (started) RegisterMonitorEventListener();
            }
        }

        /// <summary>
        /// Gibt den Filter an.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        internal AgentMonitorFilter Filter
        {
            get { return filter; }
            set
            {
                // Null is replaced by a fresh default filter. That instance never equals the
                // current one, so assigning null always swaps filters and refreshes.
                value = value ?? new AgentMonitorFilter();

                if (filter == value) return;

                // Unsubscribing from the old filter keeps its later changes from refreshing this
                // control.
                if (filter != null) filter.PropertyChanged -= HandleFilterPropertyChanged;

                filter = value;

                filter.PropertyChanged += HandleFilterPropertyChanged;

                // Columns receive the selected group id only when grouping by group; otherwise
                // they get 0.
                SetGroupIdToColumns((this.filter.IsGroupByGroup) ? this.filter.SingleSelectedGroupId : 0);

                HandleDataChanged();

                InvokeFilterChanged();
            }
        }

        internal bool ShowAgentNumber { get; set; }

        internal bool ShowBreakReason { get; set; }

        internal bool AbleShowStateColumn { get; set; }

        internal bool ShowStateColumn
        {
            // The requested value counts only once AbleShowStateColumn is true, that is after a
            // supervisor controller was set.
            get { return showStateColumn && AbleShowStateColumn; }
            set { showStateColumn = value; }
        }

        internal List<Core.Acd.GroupData.AcdGroup> AllGroups { get; set; }

        internal bool AllowGroupInfo
        {
            get { return allowGroupInfo; }
            set
            {
                allowGroupInfo = value;
                // Only the tile minimum changes here. Rows already shown keep their height until
                // TileRowHeight is applied again, for example by the next tile setup.
                OptimalTileRowHeight = (allowGroupInfo) ? 75 : 60;
            }
        }

        /// <summary>
        /// Gibt an, ob Status-Symbole angezeigt werden sollen
        /// </summary>
        [Category("Layout")]
        [DefaultValue(true)]
        [Description("Legt fest, ob Status-Symbole angezeigt werden sollen")]
        [UsedImplicitly]
        public bool StateSymbolVisible
        {
            // Effective visibility needs both the stored flag and ShowStateColumn.
            get { return stateSymbolVisible && ShowStateColumn; }
            set
            {
                stateSymbolVisible = value;

                foreach (DataGridViewColumn column in dataGridView.Columns)
                {
                    var gridViewColumn = column as DataGridViewAgentMonitorColumn;

                    // Columns receive the flag only in combination with AbleShowStateColumn.
                    if (gridViewColumn != null) gridViewColumn.StateSymbolVisible = value && AbleShowStateColumn;
                }

                HandleDataChanged();

                if (StateSymbolVisibleChanged != null) StateSymbolVisibleChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Gibt die Größe der Status-Symbole an
        /// </summary>
        [Category("Layout")]
        [DefaultValue(true)]
        [Description("Legt die Größe der Status-Symbole fest (Nur wie gekachelte Ansicht relevant)")]
        [UsedImplicitly]
        public StateSymbolSize StateSymbolSize
        {
            get { return stateSymbolSize; }
            set
            {
                if (stateSymbolSize == value) return;

                stateSymbolSize = value;

                // Existing columns are updated only in tile mode. AddColumn still copies the size
                // onto any column it creates later.
                if (viewMode == AgentMonitorGridViewMode.Tile)
                {
                    foreach (DataGridViewColumn column in dataGridView.Columns)
                    {
                        var gridViewColumn = column as DataGridViewAgentMonitorColumn;

                        if (gridViewColumn != null) gridViewColumn.StateSymbolSize = value;
                    }
                }

                HandleDataChanged();
            }
        }

        /// <summary>
        /// Gibt an, ob Agenten-Symbole angezeigt werden sollen
        /// </summary>
        [Category("Layout")]
        [DefaultValue(true)]
        [Description("Legt fest, ob Agenten-Symbole angezeigt werden sollen")]
        [UsedImplicitly]
        public bool AgentSymbolVisible
        {
            get { return agentSymbolVisible; }
            set
            {
                agentSymbolVisible = value;

                foreach (DataGridViewColumn column in dataGridView.Columns)
                {
                    var gridViewColumn = column as DataGridViewAgentMonitorColumn;

                    if (gridViewColumn != null) gridViewColumn.AgentSymbolVisible = value;
                }

                HandleDataChanged();

                if (AgentSymbolVisibleChanged != null) AgentSymbolVisibleChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Gibt die Größe der Agenten-Symbole an
        /// </summary>
        [Category("Layout")]
        [DefaultValue(true)]
        [Description("Legt die Größe der Agenten-Symbole fest (Nur wie gekachelte Ansicht relevant)")]
        [UsedImplicitly]
        public AgentSymbolSize AgentSymbolSize
        {
            get { return agentSymbolSize; }
            set
            {
                if (agentSymbolSize == value) return;

                agentSymbolSize = value;

                // Only tile columns present at this moment receive the new size.
                if (viewMode == AgentMonitorGridViewMode.Tile)
                {
                    foreach (DataGridViewColumn column in dataGridView.Columns)
                    {
                        var gridViewColumn = column as DataGridViewAgentMonitorColumn;

                        if (gridViewColumn != null) gridViewColumn.AgentSymbolSize = value;
                    }
                }

                HandleDataChanged();

                if (AgentSymbolSizeChanged != null) AgentSymbolSizeChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Gibt an, ob Statusdauer angezeigt werden soll oder nicht.
        /// </summary>
        [Category("Layout")]
        [DefaultValue(true)]
        [Description("Legt fest, ob die Statusdauer sichtbar ist")]
        [UsedImplicitly]
        public bool StateDurationVisible
        {
            // The duration shows only when the controller allows it and it was requested. The
            // setter stores the request, and updateGirdView applies the combined value.
            get { return this.isStateDurationDisplayAllowed && stateDurationVisible; }
            set
            {
                stateDurationVisible = value;
                this.updateGirdView();
            }
        }

        public bool StateDurationDisplayIsAllowed
        {
            get { return this.isStateDurationDisplayAllowed; }
            set
            {
                // This permission is taken from the controller's StatusTimeVisible on Start and on
                // every configuration change.
                this.isStateDurationDisplayAllowed = value;
                this.updateGirdView();
            }
        }

        /// <summary>
        /// Pushes the effective duration and current-group visibility to the cell-style columns
        /// and, when they exist, to the table columns, then refreshes.
        /// </summary>
        private void updateGirdView()
        {
            foreach (DataGridViewColumn column in dataGridView.Columns)
            {
                var gridViewColumn = column as DataGridViewAgentMonitorColumn;
                if (gridViewColumn != null)
                {
                    gridViewColumn.StateDurationVisible = this.StateDurationVisible;
                    gridViewColumn.CurrentGroupVisible = this.ColumnCurrentGroupVisible;
                }
            }
            if (this.stateDurationColumn != null)
            {
                this.stateDurationColumn.Visible = this.StateDurationVisible;
            }
            if (this.stateCurrentGroupColumn != null)
            {
                this.stateCurrentGroupColumn.Visible = this.ColumnCurrentGroupVisible;
            }

            HandleDataChanged();
        }

        /// <summary>
        /// Gibt an, ob Statusdauer angezeigt werden soll oder nicht.
        /// </summary>
        [Category("Layout")]
        [DefaultValue(true)]
        [Description("Legt fest, ob die Telefonnummer sichtbar ist")]
        [UsedImplicitly]
        public bool PhoneNumberVisble
        {
            // Reads true only while ShowAgentNumber is on. The setter ignores changes while
            // ShowAgentNumber is off, so turning ShowAgentNumber on reveals the value stored
            // before.
            get { return phoneNumberVisble && ShowAgentNumber; }
            set
            {
                if (ShowAgentNumber)
                {
                    phoneNumberVisble = value;

                    foreach (DataGridViewColumn column in dataGridView.Columns)
                    {
                        var gridViewColumn = column as DataGridViewAgentMonitorColumn;

                        if (gridViewColumn != null) gridViewColumn.PhoneNumberVisible = value;
                    }
                    if (this.stateDurationColumn != null)
                    {
                        this.phoneNumberColumn.Visible = value;
                    }
                    HandleDataChanged();
                }
            }
        }

        /// <summary>
        /// Gibt die Breite der Namens-Spalte an.
        /// </summary>
        [Category("Layout")]
        [DefaultValue(100)]
        [Description("Legt die relative Breite für die Namens-Spalte in der tabellarischen Ansicht fest")]
        [UsedImplicitly]
        public int ColumnNameWidth
        {
            // Once the table column exists, its live FillWeight is returned, so any change made on
            // the column is reflected. Before that, the stored weight is returned.
            get { return (nameColumn != null) ? (int)nameColumn.FillWeight : columnNameWidth; }
            set
            {
                if (columnNameWidth == value) return;

                // Weights below 1 are raised to 1. The phone, status, duration and group widths
                // below clamp the same way.
                if (value < 1) value = 1;

                columnNameWidth = value;

                if (nameColumn != null) nameColumn.FillWeight = columnNameWidth;
            }
        }

        /// <summary>
        /// Gibt die Breite der Telefonnummer-Spalte an.
        /// </summary>
        [Category("Layout")]
        [DefaultValue(50)]
        [Description("Legt die relative Breite für die Telefonnummern-Spalte in der tabellarischen Ansicht fest")]
        [UsedImplicitly]
        public int ColumnPhoneNumberWidth
        {
            get { return (phoneNumberColumn != null) ? (int)phoneNumberColumn.FillWeight : columnPhoneNumberWidth; }
            set
            {
                if (columnPhoneNumberWidth == value) return;

                if (value < 1) value = 1;

                columnPhoneNumberWidth = value;

                if (phoneNumberColumn != null) phoneNumberColumn.FillWeight = columnPhoneNumberWidth;
            }
        }

        /// <summary>
        /// Gibt die Breite der Status-Spalte an.
        /// </summary>
        [Category("Layout")]
        [DefaultValue(50)]
        [Description("Legt die relative Breite für die Status-Spalte in der tabellarischen Ansicht fest")]
        [UsedImplicitly]
        public int ColumnStatusWidth
        {
            get { return (stateDescriptionColumn != null) ? (int)stateDescriptionColumn.FillWeight : columnStatusWidth; }
            set
            {
                if (columnStatusWidth == value) return;

                if (value < 1) value = 1;

                columnStatusWidth = value;

                if (stateDescriptionColumn != null) stateDescriptionColumn.FillWeight = columnStatusWidth;
            }
        }

        /// <summary>
        /// Gibt an ob die Statusspalte angezeigt werden soll.
        /// </summary>
        [Category("Layout")]
        [UsedImplicitly]
        public bool ColumnStatusVisible
        {
            // Needs ShowStateColumn as well as the stored flag.
            get { return columnStatusVisible && ShowStateColumn; }
            set
            {
                columnStatusVisible = value;

                foreach (DataGridViewColumn column in dataGridView.Columns)
                {
                    var gridViewColumn = column as DataGridViewAgentMonitorColumn;

                    // Cell-style columns combine the flag with ShowStateColumn, while the table
                    // column below takes the flag as given.
                    if (gridViewColumn != null) gridViewColumn.StateVisible = value && ShowStateColumn;
                }

                if (stateDescriptionColumn != null) stateDescriptionColumn.Visible = value;

                HandleDataChanged();
            }
        }

        /// <summary>
        /// Gibt die Breite der Statusdauer-Spalte an.
        /// </summary>
        [Category("Layout")]
        [DefaultValue(50)]
        [Description("Legt die relative Breite für die Statusdauer-Spalte in der tabellarischen Ansicht fest")]
        [UsedImplicitly]
        public int ColumnStatusDurationWidth
        {
            get { return (stateDurationColumn != null) ? (int)stateDurationColumn.FillWeight : columnStatusDurationWidth; }
            set
            {
                if (columnStatusDurationWidth == value) return;

                if (value < 1) value = 1;

                columnStatusDurationWidth = value;

                if (stateDurationColumn != null) stateDurationColumn.FillWeight = columnStatusDurationWidth;
            }
        }

        /// <summary>
        /// Gibt an ob die Spalte mit der aktuellen Gruppe angezeigt wird
        /// </summary>
        [Category("Layout")]
        [UsedImplicitly]
        public bool ColumnCurrentGroupVisible
        {
            // Reads true only when AllowGroupInfo is on as well as the stored flag. The setter
            // pushes the raw flag to the columns.
            get { return AllowGroupInfo && columnCurrentGroupVisible; }
            set
            {
                columnCurrentGroupVisible = value;

                foreach (DataGridViewColumn column in dataGridView.Columns)
                {
                    var gridViewColumn = column as DataGridViewAgentMonitorColumn;
                    if (gridViewColumn != null) gridViewColumn.CurrentGroupVisible = value;
                }

                if (stateCurrentGroupColumn != null) stateCurrentGroupColumn.Visible = value;

                HandleDataChanged();
            }
        }

        /// <summary>
        /// Gibt die Breite der Spalte "Aktuelle Gruppe" an.
        /// </summary>
        [Category("Layout")]
        [DefaultValue(50)]
        [Description("Legt die relative Breite für die Statusdauer-Spalte in der tabellarischen Ansicht fest")]
        [UsedImplicitly]
        public int ColumnCurrentGroupWidth
        {
            get { return (stateCurrentGroupColumn != null) ? (int)stateCurrentGroupColumn.FillWeight : columnCurrentGroupWidth; }
            set
            {
                if (columnCurrentGroupWidth == value) return;

                if (value < 1) value = 1;

                columnCurrentGroupWidth = value;

                if (stateCurrentGroupColumn != null) stateCurrentGroupColumn.FillWeight = columnCurrentGroupWidth;
            }
        }

        /// <summary>
        /// Gibt die Sortierreihenfolge an.
        /// </summary>
        [Category("Daten")]
        [DefaultValue(typeof(SortOrder), "Ascending")]
        [Description("Legt die Sortierreihenfolge fest")]
        internal SortOrder SortOrder
        {
            get { return sortOrder; }
            set
            {
                if (sortOrder == value) return;

                sortOrder = value;

                // A real change rebuilds the criteria and re-sorts through the SortCriteria setter
                // before SortOrderChanged fires.
                SortCriteria = GenerateSortCriteria();

                if (SortOrderChanged != null) SortOrderChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Gibt die Spalte an, nach der primär sortiert werden soll.
        /// </summary>
        [Category("Daten")]
        [DefaultValue(typeof(MonitorColumnValues), "Name")]
        [Description("Legt die Spalte fest, nach der primär sortiert werden soll")]
        internal MonitorColumnValues SortColumn
        {
            get { return sortColumn; }
            set
            {
                if (sortColumn == value) return;

                sortColumn = value;

                // Changing the primary column keeps the current sort order.
                SortCriteria = GenerateSortCriteria();

                if (SortColumnChanged != null) SortColumnChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Builds the sort string passed to ApplySort. The primary column carries ASC or DESC, and
        /// the remaining columns follow as tie breakers without a direction. For example,
        /// PhoneNumber descending gives "PhoneNumber DESC, Name, SimplifiedState, StatusTime".
        /// </summary>
        private string GenerateSortCriteria()
        {
            switch (sortColumn)
            {
                case MonitorColumnValues.Name:
                    return string.Format("Name {0}, PhoneNumber, SimplifiedState, StatusTime", sortOrder == SortOrder.Ascending ? "ASC" : "DESC");
                case MonitorColumnValues.PhoneNumber:
                    return string.Format("PhoneNumber {0}, Name, SimplifiedState, StatusTime", sortOrder == SortOrder.Ascending ? "ASC" : "DESC");
                case MonitorColumnValues.StateDescription:
                    return string.Format("SimplifiedState {0}, Name, PhoneNumber, StatusTime", sortOrder == SortOrder.Ascending ? "ASC" : "DESC");
                case MonitorColumnValues.StateDuration:
                    // For state duration the direction is inverted, so Ascending produces
                    // "StatusTime DESC".
                    return string.Format("StatusTime {0}, Name, PhoneNumber, SimplifiedState", sortOrder == SortOrder.Ascending ? "DESC" : "ASC");
                case MonitorColumnValues.GroupName:
                    return string.Format("GroupName {0}, Name, PhoneNumber, SimplifiedState, StatusTime", sortOrder == SortOrder.Ascending ? "ASC" : "DESC");
                // An unlisted column yields an empty string.
                default:
                    return string.Empty;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        private string SortCriteria
        {
            set
            {
                if (sortCriteria == value) return;

                // Sorting moves items to other cells, so the selection is captured as items
                // beforehand and reselected at the new positions after the refresh.
                sortCriteria = value;

                // Merke selektierte Items

                IEnumerable<MonitorItem> selectedItems = SelectedItems;

                // Wende Sort-Kriterium an

                currentItemsView.ApplySort(sortCriteria);

                // Stelle Monitor-Liste wieder her

                HandleDataChanged();

                // Markiere gemerkte Items

                SelectMonitorItemCell(selectedItems);
            }
        }

        /// <summary>
        /// Gibt die Agenten-IDs der zu ignorierenden Agenten an.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        internal List<int> BlackListAgents
        {
            get
            {
                return Filter.BlackListAgents;
            }
        }

        /// <summary>
        /// Gibt an, ob nicht angemeldete Bearbeiter angezeigt werden sollen
        /// </summary>
        [Category("Daten")]
        [DefaultValue(false)]
        [Description("Legt fest, ob angemeldete User angezeigt werden sollen")]
        internal bool OfflineAgentsVisible
        {
            get { return Filter.OfflineAgentsVisible; }
            set
            {
                Filter.OfflineAgentsVisible = value;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        internal bool IsIndividualSelection
        {
            get { return Filter.IsIndividualSelection; }
            set
            {
                Filter.IsIndividualSelection = value;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        internal bool IsSingleGroupSelection
        {
            // Reports false while grouping by group, even if the filter has single-group selection
            // set.
            get { return Filter.IsSingleGroupSelection && !Filter.IsGroupByGroup; }
            set
            {
                Filter.IsSingleGroupSelection = value;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        internal int SingleSelectedGroupId
        {
            get { return Filter.SingleSelectedGroupId; }
            set
            {
                Filter.SingleSelectedGroupId = value;
                // Unlike the Filter setter, this pushes the id to the columns regardless of
                // IsGroupByGroup.
                SetGroupIdToColumns(value);
            }
        }

        /// <summary>
        /// Public way to force the same reload that controller updates and the timer trigger.
        /// </summary>
        internal void RefreshView()
        {
            HandleDataChanged();
        }

        private void HandleFilterPropertyChanged(object sender, PropertyChangedEventArgs args)
        {
            // Every filter property change reloads the list first and then notifies FilterChanged
            // listeners.
            HandleDataChanged();

            InvokeFilterChanged();
        }

        private void HandleAgentMonitorControllerUpdated(object sender, EventArgs args)
        {
            // HandleDataChanged marshals itself onto the UI thread, but DataReceived is raised
            // afterwards on whichever thread delivered the update.
            HandleDataChanged();

            InvokeDataReceived();
        }

        private void InvokeDataReceived()
        {
            if (DataReceived != null) DataReceived(this, EventArgs.Empty);
        }

        private void HandleAgentMonitorControllerConfigurationChanged(object sender, EventArgs args)
        {
            // Configuration changes may arrive on another thread. The handler then re-invokes
            // itself on the UI thread with the same arguments before syncing the duration
            // permission and refreshing.
            if (this.InvokeRequired)
            {
                this.Invoke(new StandardAction<EventArgs>(HandleAgentMonitorControllerConfigurationChanged), sender, args);
            }
            else
            {
                if (agentMonitorController != null)
                    this.StateDurationDisplayIsAllowed = agentMonitorController.StatusTimeVisible;

                HandleDataChanged();
            }
        }

        /// <summary>
        /// The central refresh. It remembers the selected items and replaces the list contents with
        /// the controller's current filtered items. It then sets the row count for the layout,
        /// invalidates so the virtual grid re-requests its values, and reselects the remembered
        /// items. Errors are logged and swallowed, so a failed refresh does not reach the timer or
        /// the caller.
        /// </summary>
        private void HandleDataChanged()
        {
            try
            {
                if (this.InvokeRequired)
                {
                    // Invoke blocks the calling thread until the refresh has run on the UI thread.
                    this.Invoke(new Action(HandleDataChanged));
                    return;
                }

                // Merke selektierte Items

                IEnumerable<MonitorItem> selectedItems = SelectedItems;

                // Status-Update-Listeners Informieren

                currentItems.ChangeList(GetAgentMonitorItems());

                // Table mode uses one row per item. Otherwise rows are count / columns + 1 with
                // integer division: 10 items in 4 columns give 3 rows holding 12 cells, and the
                // last two stay empty. An empty list or zero columns gives no rows.
                if (viewMode == AgentMonitorGridViewMode.Table)
                {
                    dataGridView.RowCount = currentItems.Count;
                }
                else
                    if (currentItems.Count > 0 && columnCount > 0) dataGridView.RowCount = (currentItems.Count) / columnCount + 1;
                    else dataGridView.RowCount = 0;

                // Virtual mode caches nothing, so the repaint re-requests every visible value from
                // the new list.
                dataGridView.Invalidate();

                SelectMonitorItemCell(selectedItems);

                // Raised on the UI thread after the selection has been restored.
                if (DataUpdated != null) DataUpdated(this, EventArgs.Empty);
            }
            catch (Exception e)
            {
                Logger.ErrorException(e);
            }
        }

        private void SelectMonitorItemCell(IEnumerable<MonitorItem> selectedItems)
        {
            // The selection is cleared first, so items that are no longer listed simply lose it.
            dataGridView.ClearSelection();
            foreach (MonitorItem item in selectedItems) SelectMonitorItemCell(item);
        }

        private void SelectMonitorItemCell(MonitorItem item)
        {
            try
            {
                // Items not in the current list are skipped. Table rows are found by the item
                // itself, cells in other layouts by agent id.
                int index = currentItems.IndexOf(item);

                if (index <= -1) return;

                if (viewMode == AgentMonitorGridViewMode.Table)
                {
                    DataGridViewRow row = GetMonitorItemRow(item);
                    if (row != null) row.Selected = true;
                }
                else
                {
                    DataGridViewCell cell = GetMonitorItemCell(item);
                    if (cell != null) cell.Selected = true;
                }
            }
            catch (Exception e)
            {
                Logger.ErrorException(e);
            }
        }

        /// <summary>
        /// Scans every cell of every row. Reading Value in virtual mode calls HandleCellValueNeeded
        /// each time, so the cost grows with rows times columns. Matching by AgentId also finds a
        /// new item object for the same agent.
        /// </summary>
        private DataGridViewCell GetMonitorItemCell(MonitorItem item)
        {
            foreach (DataGridViewRow row in dataGridView.Rows)
            {
                foreach (DataGridViewCell cell in row.Cells)
                {
                    var monitorItem = cell.Value as MonitorItem;

                    if (monitorItem == null) continue;

                    if (monitorItem.AgentId == item.AgentId) return cell;
                }
            }

            return null;
        }

        /// <summary>
        /// Reads the name column's value, which in table mode is the item itself, and compares it
        /// with == against the given item.
        /// </summary>
        private DataGridViewRow GetMonitorItemRow(MonitorItem item)
        {
            foreach (DataGridViewRow row in dataGridView.Rows)
            {
                var monitorItem = row.Cells[nameColumn.Index].Value as MonitorItem;
                
                if (monitorItem == item ) return row;
            }

            return null;
        }

        /// <summary>
        /// Picks one controller query by precedence. No controller gives an empty list, and
        /// individual selection beats everything else. The single-group query needs the group
        /// filter active and no group-by-group; group-by-group queries the selected group with the
        /// black list; otherwise all agents minus the black list are queried. The first argument is
        /// the negation of OfflineAgentsVisible.
        /// </summary>
        private IEnumerable<MonitorItem> GetAgentMonitorItems()
        {
            if (agentMonitorController == null) return new List<MonitorItem>();
            else if (filter.IsIndividualSelection) return agentMonitorController.GenerateIndividualAgentMonitorList(filter);
            else if (filter.IsSingleGroupSelection && this.groupFilterInMonitorActive && !filter.IsGroupByGroup) return agentMonitorController.GetAgentMonitorItemsForOneGroup(!filter.OfflineAgentsVisible, filter.SingleSelectedGroupId);
            else if (filter.IsGroupByGroup)
            {
                return agentMonitorController.GetAgentMonitorItemsForOneGroupWithBlackList(!filter.OfflineAgentsVisible, filter.SingleSelectedGroupId, filter.BlackListAgents);
            }
            return agentMonitorController.GetAgentMonitorItems(!filter.OfflineAgentsVisible, filter.BlackListAgents);
        }

        private void StartRefreshTimer()
        {
            // A due time of 0 refreshes at once, then every RefreshRate ms on a thread-pool
            // thread. The instance passed as state is not read by the callback.
            refreshTimer = new System.Threading.Timer(HandleRefreshCallback, this, 0, RefreshRate);
        }

        private void StopRefreshTimer()
        {
            // Stop calls this only after Start has run, so the timer exists.
            refreshTimer.Dispose();
        }

        private void HandleRefreshCallback(object state)
        {
            try
            {
                // Created and !IsDisposed prevent invoking before the handle exists or after
                // disposal. If disposal happens after the check, Invoke throws and the exception
                // is logged.
                if (Created && !IsDisposed)
                    Invoke(new Action(HandleDataChanged));
            }
            catch (Exception e)
            {
                Logger.ErrorException(e);
            }
        }

        internal void Start()
        {
            // A second Start is ignored.
            if (started) return;

            started = true;

            // Register also removes before adding, so the controller holds at most one
            // subscription per handler.
            RemoveMonitorEventListener();

            RegisterMonitorEventListener();

            StartRefreshTimer();

            // Start expects a controller to be set, because StatusTimeVisible is read from it
            // here.
            this.StateDurationDisplayIsAllowed = agentMonitorController.StatusTimeVisible;
        }

        internal void Stop()
        {
            if (!started) return;

            started = false;

            // Controller events stop reaching this control first; the timer is disposed
            // afterwards.
            RemoveMonitorEventListener();

            StopRefreshTimer();
        }

        protected override void OnMouseWheel(MouseEventArgs args)
        {
            try
            {
                // Shift+wheel changes the column count by one per notch in Small and Tile mode.
                // Ctrl+wheel changes the row height by one pixel, which has an effect only in Tile
                // mode. Without either key the default wheel handling applies.
                if (KeyPressed.IsKeyPressed(VirtualKey.VK_SHIFT))
                {
                    int value = args.Delta > 0 ? 1 : -1;
                    if (viewMode != AgentMonitorGridViewMode.Table)
                    {
                        ColumnCount += value;
                    }
                }
                else if (KeyPressed.IsKeyPressed(VirtualKey.VK_CONTROL))
                {
                    int value = args.Delta > 0 ? 1 : -1;

                    TileRowHeight += value;
                }
                else base.OnMouseWheel(args);
            }
            catch (Exception e)
            {
                Logger.ErrorException(e);
            }
        }



        private void RegisterMonitorEventListener()
        {
            try
            {
                // Removing first keeps repeated registration from attaching the handlers twice.
                RemoveMonitorEventListener();

                if (agentMonitorController == null) return;

                agentMonitorController.ConfigurationChanged += HandleAgentMonitorControllerConfigurationChanged;
                agentMonitorController.Updated += HandleAgentMonitorControllerUpdated;
            }
            catch (Exception e)
            {
                Logger.ErrorException(e);
            }
        }

        private void RemoveMonitorEventListener()
        {
            try
            {
                if (agentMonitorController == null) return;

                agentMonitorController.ConfigurationChanged -= HandleAgentMonitorControllerConfigurationChanged;
                agentMonitorController.Updated -= HandleAgentMonitorControllerUpdated;
            }
            catch (Exception e)
            {
                Logger.ErrorException(e);
            }
        }

        internal MonitorItem CurrentMouseItem
        {
            get { return currentMouseItem; }
            set
            {
                // Assigning the same item does nothing. Null clears the grid selection without
                // raising CurrentItemChanged; any other item raises it.
                if (currentMouseItem == value) return;

                currentMouseItem = value;

                if (value == null)
                {
                    dataGridView.ClearSelection();
                }
                else
                {
                    if (CurrentItemChanged != null)
                    {
                        CurrentItemChanged(this, EventArgs.Empty);
                    }
                }
            }
        }

        /// <summary>
        /// Gibt die aktuell selektierten Agenten an.
        /// </summary>
        internal IEnumerable<MonitorItem> SelectedItems
        {
            get
            {
                // Maps each selected cell to its item. In table mode a selected row contributes
                // one entry per selected cell, so an item can appear several times, and
                // reselection simply selects the same row again.
                var selectedItems = new List<MonitorItem>();

                foreach (DataGridViewCell cell in dataGridView.SelectedCells)
                {
                    MonitorItem item = GetMonitorItem(cell.RowIndex, cell.ColumnIndex);

                    if (item != null) selectedItems.Add(item);
                }

                return selectedItems;
            }
        }

        internal bool GroupFilterInMonitorActive
        {
            // Write-only switch that GetAgentMonitorItems checks before using the single-group
            // query.
            set { this.groupFilterInMonitorActive = value; }
        }
        #endregion

        #region Event Handlers

        private void HandleCellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs args)
        {
            try
            {
                // A double-click on a header or an empty trailing cell yields no item and raises
                // nothing.
                CurrentMouseItem = GetMonitorItem(args.RowIndex, args.ColumnIndex);
                if (CurrentMouseItem == null) return;

                if (ItemDoubleClick != null) ItemDoubleClick(this, new MonitorItemEventArgs(CurrentMouseItem));
            }
            catch (Exception e)
            {
                Logger.ErrorException(e);
            }
        }

        private void DataGridViewOnMouseDown(object sender, MouseEventArgs args)
        {
            CurrentMouseItem = null;
        }

        private void HandleMouseDown(object sender, DataGridViewCellMouseEventArgs args)
        {
            try
            {
                // Negative indexes mean the press hit a header or the corner, which clears the
                // current item.
                if (args.RowIndex >= 0 && args.ColumnIndex >= 0)
                {
                    CurrentMouseItem = GetMonitorItem(args.RowIndex, args.ColumnIndex);
                    // Kept until mouse-up, so HandleMouseMove forwards movement only while a press
                    // that began on an item is held.
                    currentMouseDownItem = CurrentMouseItem;
                }
                else CurrentMouseItem = null;
            }
            catch (Exception e)
            {
                Logger.ErrorException(e);
            }
        }

        private void HandleCellMouseUp(object sender, DataGridViewCellMouseEventArgs e)
        {
            currentMouseDownItem = null;
            // Releasing the button also hides the tooltip.
            this.toolTip.Active = false;
        }

        private void HandleCellMouseClick(object sender, DataGridViewCellMouseEventArgs args)
        {
            try
            {
                if (args.RowIndex >= 0 && args.ColumnIndex >= 0) CurrentMouseItem = GetMonitorItem(args.RowIndex, args.ColumnIndex);
            }
            catch (Exception e)
            {
                Logger.ErrorException(e);
            }
        }

        private void HandleMouseMove(object sender, MouseEventArgs args)
        {
            // OnMouseMove raises this control's MouseMove event, so its listeners see grid
            // movement only during such a press.
            if (currentMouseDownItem != null) OnMouseMove(args);
        }

        private void HandleKeyDown(object sender, KeyEventArgs args)
        {
            try
            {
                // Only Return is handled. Marking it handled keeps the grid from acting on the key
                // itself, even when no item is current.
                if (args.KeyCode != Keys.Return) return;

                if (CurrentMouseItem != null && ReturnKeyDown != null) ReturnKeyDown(this, new MonitorItemEventArgs(CurrentMouseItem));

                args.Handled = true;
            }
            catch (Exception e)
            {
                Logger.ErrorException(e);
            }
        }

        /// <summary>
        /// Jumps to the next item whose name starts with the typed character, walking currentItems
        /// in the sort direction. If the current item already matches, the search starts at its
        /// neighbour, or at 0 when the neighbour does not match. With Anna, Bernd, Berta and Carl
        /// ascending and Bernd current, B starts at index 2 and selects Berta. Pressing B again
        /// starts at Carl, which fails, so the scan restarts at 0 and selects Bernd.
        /// </summary>
        private void HandleKeyPress(object sender, KeyPressEventArgs args)
        {
            try
            {
                int index = 0;

                // The typed character is upper-cased, and the loop upper-cases each name's first
                // letter before comparing.
                string keyChar = args.KeyChar.ToString(System.Globalization.CultureInfo.InvariantCulture).ToUpper();

                if (((MonitorItem)dataGridView.CurrentCell.Value).Name.StartsWith(keyChar))
                {
                    index = currentItems.IndexOf((MonitorItem)dataGridView.CurrentCell.Value);
                    index = (sortOrder == SortOrder.Ascending) ? index + 1 : index - 1;
                    if (!currentItems[index].Name.StartsWith(keyChar)) index = 0;
                }

                // These delegates let one loop walk forward or backward. StandardIntFunction takes
                // its argument by ref so the step lambda can change the loop variable.
                StandardFunction isInRange;
                StandardIntFunction step;

                if (sortOrder == SortOrder.Ascending)
                {
                    isInRange = i => i < currentItems.Count;
                    step = (ref int i) => i++;
                }
                else
                {
                    // Descending scans stop before index 0, and a start index of 0 is moved to the
                    // last item.
                    isInRange = i => i > 0;
                    step = (ref int i) => i--;
                    if (index == 0) index = currentItems.Count - 1;
                }

                for (int i = index; isInRange(i); step(ref i))
                {
                    if (keyChar != currentItems[i].Name.Substring(0, 1).ToUpper()) continue;
                    // The cell that is already current is skipped, so repeated presses move on.
                    if (dataGridView.CurrentCell == GetMonitorItemCell(currentItems[i])) continue;
                    dataGridView.ClearSelection();
                    dataGridView.CurrentCell = GetMonitorItemCell(currentItems[i]);
                    break;
                }
            }
            catch (Exception e)
            {
                Logger.ErrorException(e);
            }
        }

        /// <summary>
        /// Turns a grid position into a list index. In table mode that is the row index; otherwise
        /// it is row-major, so row 2, column 1 with 4 columns gives 2 × 4 + 1 = 9. Negative or
        /// past-the-end indexes return null, which marks header hits and empty trailing cells, and
        /// the item is read from the sorted view.
        /// </summary>
        private MonitorItem GetMonitorItem(int rowIndex, int columnIndex)
        {
            int index;

            if (viewMode == AgentMonitorGridViewMode.Table) index = rowIndex;
            else index = rowIndex * columnCount + columnIndex;

            if (index < 0) return null;

            return index < currentItems.Count ? currentItemsView[index].Object : null;
        }

        private DataGridViewCell GetDataGridViewCell(int rowIndex, int columnIndex)
        {
            // Positions outside the current rows and cells return null instead of throwing.
            if (rowIndex < 0 || columnIndex < 0) return null;
            if (dataGridView.Rows.Count > rowIndex && dataGridView.Rows[rowIndex].Cells.Count > columnIndex) return dataGridView.Rows[rowIndex].Cells[columnIndex];
            return null;
        }

        private void HandleCurrentCellChanged(object sender, EventArgs args)
        {
            try
            {
                DataGridViewCell cell = dataGridView.CurrentCell;
                // Keyboard navigation changes the current cell, so the current item follows it; a
                // null cell clears it.
                CurrentMouseItem = cell != null ? GetMonitorItem(cell.RowIndex, cell.ColumnIndex) : null;
            }
            catch (Exception e)
            {
                Logger.ErrorException(e);
            }
        }


        private void HandleCellMouseEnter(object sender, DataGridViewCellEventArgs args)
        {
            try
            {
                // The tooltip is deactivated before its text changes and reactivated only for a
                // cell that holds an item.
                this.toolTip.Active = false;

                MonitorItem item = GetMonitorItem(args.RowIndex, args.ColumnIndex);
                if (item != null)
                {
                    toolTip.ToolTipTitle = item.Name;
                    // One tooltip serves the whole grid, and its text is replaced on every cell
                    // enter.
                    toolTip.SetToolTip(dataGridView, GenerateToolTipText(item));
                    toolTip.Active = true;
                }
                else
                {
                    this.toolTip.Active = false;
                }
            }
            catch (Exception e)
            {
                Logger.ErrorException(e);
            }
        }

        private void HandleCellMouseLeave(object sender, DataGridViewCellEventArgs e)
        {
            this.toolTip.Active = false;
        }

        /// <summary>
        /// Generiert den Text für ToolTip eines Listeneintrags.
        /// </summary>
        /// <param name="item">Bearbeiter.</param>
        /// <returns>ToolTip-Text.</returns>
        private string GenerateToolTipText(MonitorItem item)
        {
            // Each line appears only when its setting is on. The state and duration lines follow
            // the stored columnStatusVisible and stateDurationVisible flags, not the combined
            // property values.
            if (item == null) return string.Empty;

            var text = new StringBuilder();

            if (!string.IsNullOrEmpty(item.PhoneNumber) && this.PhoneNumberVisble) text.AppendLine(item.PhoneNumber);
            if (columnStatusVisible) text.AppendLine(AcdAgentStateView.GetDescription(item, this.ShowBreakReason, filter.SingleSelectedGroupId));
            if (stateDurationVisible) text.AppendLine(Convert(item.GetStatusDuration()));
            if (!string.IsNullOrEmpty(item.AdditionalAgentInformation)) text.AppendLine(item.AdditionalAgentInformation);

            var toolTipText = text.ToString();

            // An empty text becomes a single space, so SetToolTip still receives text and the
            // title can show.
            if (string.IsNullOrEmpty(toolTipText)) toolTipText = " ";

            return toolTipText;
        }

        #endregion

        /// <summary>
        /// Publiziert die <see cref="MonitorItem"/>, deren Darstellung gerade aktualisiert wurde.
        /// </summary>
        public event EventHandler DataReceived;
        /// <summary>
        /// Publiziert die <see cref="MonitorItem"/>, deren Darstellung gerade geloescht wurde.
        /// </summary>
        public event EventHandler DataUpdated;
        /// <summary>
        /// Publiziert Veraenderungen der <see cref="AgentMonitorFilter"/>.
        /// </summary>
        public event EventHandler FilterChanged;
        /// <summary>
        /// Publiziert Veraenderungen der <see cref="AgentMonitorGridViewMode"/> der <see cref="AgentMonitorGridViewMode"/>.
        /// </summary>
        public event EventHandler ViewModeChanged;
        /// <summary>
        /// Publiziert Veraenderungen der sortierten <see cref="MonitorColumnValues"/>.
        /// </summary>
        public event EventHandler SortColumnChanged;
        /// <summary>
        /// Publiziert Veraenderungen der <see cref="SortOrder"/>.
        /// </summary>
        public event EventHandler SortOrderChanged;

        /// <summary>
        /// Publiziert Veraenderungen des aktuellen <see cref="MonitorItem"/>.
        /// </summary>
        public event EventHandler CurrentItemChanged;
        /// <summary>
        /// Publiziert Veraenderungen der <see cref="AgentSymbolSize"/>.
        /// </summary>
        public event EventHandler AgentSymbolSizeChanged;
        /// <summary>
        /// Publiziert Veraenderungen der <see cref="AgentSymbolVisible"/>.
        /// </summary>
        public event EventHandler AgentSymbolVisibleChanged;
        /// <summary>
        /// Publiziert Veraenderungen der <see cref="StateSymbolVisible"/>.
        /// </summary>
        public event EventHandler StateSymbolVisibleChanged;
        /// <summary>
        /// Publiziert einen Doppelklick auf einen Eintrag in der Liste.
        /// </summary>
        public event EventHandler<MonitorItemEventArgs> ItemDoubleClick;
        /// <summary>
        /// Publiziert einen Enter-Tastendruck auf einen Eintrag in der Liste.
        /// </summary>
        public event EventHandler<MonitorItemEventArgs> ReturnKeyDown;

        /// <summary>
        /// Loop helpers used only by HandleKeyPress.
        /// </summary>
        private delegate bool StandardFunction(int value);

        private delegate void StandardIntFunction(ref int value);

        /// <summary>
        /// Takes screen coordinates, converts them to grid client coordinates and hit-tests them.
        /// For a data cell it returns the item and its cell; for headers and empty space it returns
        /// null. The item can be null for an empty trailing cell.
        /// </summary>
        internal MonitorItemCellInfo GetMonitorItemCellInfo(int x, int y)
        {
            Point point = dataGridView.PointToClient(new Point(x, y));
            DataGridView.HitTestInfo hitTestInfo = dataGridView.HitTest(point.X, point.Y);

            if (hitTestInfo.ColumnIndex >= 0 && hitTestInfo.RowIndex >= 0) 
                return new MonitorItemCellInfo(GetMonitorItem(hitTestInfo.RowIndex, hitTestInfo.ColumnIndex), GetDataGridViewCell(hitTestInfo.RowIndex, hitTestInfo.ColumnIndex));
            return null;
        }

        /// <summary>
        /// Only agent-monitor columns receive the id. Plain text columns in table mode are skipped,
        /// but the table's name column is such a column and does receive it.
        /// </summary>
        public void SetGroupIdToColumns(int groupId)
        {
            foreach (DataGridViewColumn dataGridViewColumn in dataGridView.Columns)
            {
                DataGridViewAgentMonitorColumn column = dataGridViewColumn as DataGridViewAgentMonitorColumn;

                if (column != null)
                {
                    column.GroupId = groupId;
                }
            }
        }

        internal void SetHoverRowCell(DataGridViewCell dataGridViewCell)
        {
            // Passes the cell on to the grid's hover highlighting.
            dataGridView.SetHoverRowCell(dataGridViewCell);
        }

        protected override void Dispose(bool disposing)
        {
            // Remove this event handler, otherwise a strong reference to the control keeps it from being GC'd.
            if (dataGridView != null)
            {
                dataGridView.CellMouseDoubleClick -= HandleCellMouseDoubleClick;
                dataGridView.CellMouseClick -= HandleCellMouseClick;
                dataGridView.CellMouseDown -= HandleMouseDown;
                dataGridView.CellMouseUp -= HandleCellMouseUp;
                dataGridView.MouseMove -= HandleMouseMove;
                dataGridView.KeyDown -= HandleKeyDown;
                dataGridView.KeyPress -= HandleKeyPress;
                dataGridView.CellMouseEnter -= HandleCellMouseEnter;
                dataGridView.CellMouseLeave -= HandleCellMouseLeave;
                dataGridView.CurrentCellChanged -= HandleCurrentCellChanged;
                dataGridView.CellValueNeeded -= HandleCellValueNeeded;
                dataGridView.ColumnHeaderMouseClick -= HandleColumnHeaderMouseClick;
            }


            // Removing the filter subscription stops the filter from calling into this control.
            if (filter != null) filter.PropertyChanged -= HandleFilterPropertyChanged;

            // Stop unsubscribes from the controller and disposes the timer, but only if Start ran.
            Stop();

            base.Dispose(disposing);
        }
    }
}
