/*
 * Hosts a dockable supervisor view that wraps an AgentMonitorGridView, with a toolbar split
 * button, a view context menu and a filter context menu. Menu clicks write display, sort and
 * filter settings into the grid, and grid events such as SortColumnChanged, ViewModeChanged and
 * StateSymbolVisibleChanged update the menu check marks to match. A Windows Forms timer calls the
 * supervisor controller's GetConnectedClients every 5 seconds. The form starts and stops that
 * timer, and the grid, as its visibility changes. It forwards current-item changes and
 * double-clicks for the agent under the mouse to its own FocusedItemChanged and
 * FocusedItemDoubleClick events. Most handlers catch exceptions and log them, so a failing menu
 * action leaves the form running.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using AgentClient.App.Controls.AgentMonitorGridView;
using AgentClient.App.ToolStrips;
using AgentClient.Core.Acd.AgentMonitor;
using AgentClient.Core.CustomEventArgs;
using AgentClient.Core.Supervisor;
using AgentClient.CrossCutting.Logger;
using DevExpress.XtraEditors;



namespace AgentClient.App.Forms
{
    using AgentClient.Core.Resources;

    /// <summary>
    /// Dockable supervisor view around an AgentMonitorGridView. It polls the controller for
    /// connected clients and raises focus and double-click events for the agent under the mouse.
    /// </summary>
    internal class FormSupervisorAgentMonitor : DockingDockContent 
    {
        /// <summary>
        /// Created in the constructor, not in InitializeComponent, and not added to the components
        /// container, so HandleFormDisposed has to stop and dispose it separately.
        /// </summary>
        private readonly Timer timerGetConnectedClients;

        /// <summary>
        /// Set once in the constructor and used on every timer tick. The same instance is handed to
        /// the grid through SetAgentMonitorController.
        /// </summary>
        private readonly SupervisorControllerBase supervisorController;

        /// <summary>
        /// Attached as the drop-down of settingsStripSplitButton, so it opens from the arrow part
        /// of the toolbar button, not from the grid.
        /// </summary>
        private ContextMenuStrip contextMenuStripView;

        private ToolStripRadioButtonMenuItem tileViewMenuItem;

        private ToolStripRadioButtonMenuItem tableViewMenuItem;

        private ToolStripRadioButtonMenuItem smallViewMenuItem;

        private ToolStripSeparator viewSeparator1;

        private ToolStripMenuItem agentOrderByMenuItem;

        private ToolStripRadioButtonMenuItem sortByNameMenuItem;

        private ToolStripRadioButtonMenuItem sortByPhoneMenuItem;

        private ToolStripRadioButtonMenuItem sortByStatusMenuItem;

        private ToolStripRadioButtonMenuItem sortByDurationMenuItem;

        private ToolStripMenuItem sortingOrderMenuItem;

        private ToolStripRadioButtonMenuItem ascendingMenuItem;

        private ToolStripRadioButtonMenuItem descendingMenuItem;

        private ToolStripSeparator sortingSeparator1;

        private ToolStripMenuItem statusIconMenuItem;

        private ToolStripMenuItem showStatusIconMenuItem;

        private ToolStripSeparator statusSeparator1;

        private ToolStripRadioButtonMenuItem x14PixelStatusMenuItem;

        private ToolStripRadioButtonMenuItem x20PixelStatusMenuItem;

        /// <summary>
        /// Assigned as the grid's ContextMenuStrip, so it opens on a right-click in the grid. Its
        /// items act on the grid's selection, blacklist and filter flags.
        /// </summary>
        private ContextMenuStrip contextMenuStripFilter;

        private ToolStripMenuItem hideAgentMenuItem;

        private ToolStripMenuItem showAgentMenuItem;

        private ToolStripSeparator filterSeparator1;

        private ToolStripMenuItem showOfflineMenuItem;

        private ToolStripSeparator filterSeparator2;

        private ToolStripRadioButtonMenuItem showAllAgentsMenuItem;

        private ToolStripRadioButtonMenuItem showIndividualListMenuItem;

        private ToolStrip toolStrip;

        private ToolStripSplitButton settingsStripSplitButton;

        private ToolStripLabel toolStripLabelTimeStamp;

        private ToolStripRadioButtonMenuItem showSingleGroupSelectionListMenuItem;

        /// <summary>
        /// Holds all display state (view mode, sort, filters, blacklist). Menu check states on this
        /// form are only a reflection of it.
        /// </summary>
        private AgentMonitorGridView agentGridView;

        /// <summary>
        /// Owns both ContextMenuStrips, which are created with this container, and is disposed in
        /// Dispose(bool).
        /// </summary>
        private IContainer components = null;

        /// <summary>
        /// Raised with this form as sender and the item under the mouse, whenever the grid reports
        /// CurrentItemChanged and such an item exists.
        /// </summary>
        public event EventHandler<MonitorItemEventArgs> FocusedItemChanged;

        /// <summary>
        /// Raised with this form as sender when the grid reports ItemDoubleClick and the mouse is
        /// over an item.
        /// </summary>
        public event EventHandler<MonitorItemEventArgs> FocusedItemDoubleClick;

        #region Constructor

        /// <summary>
        /// Runs the designer setup and replaces the menu texts with localized captions. It is
        /// reached only through the public constructor.
        /// </summary>
        private FormSupervisorAgentMonitor()
        {
            // Must run first, because every menu item and label assigned below is created inside
            // InitializeComponent.
            this.InitializeComponent();
            
            // These assignments come after InitializeComponent's ApplyResources calls, so the
            // Captions texts replace whatever text the resource file set on each item.
            settingsStripSplitButton.Text = Captions.Ansicht;

            this.Text = Captions.Monitor_ACD_User;

            toolStripLabelTimeStamp.Text = Captions.Letzte_Aktualisierung;

            tileViewMenuItem.Text = Captions.Kacheln;
            smallViewMenuItem.Text = Captions.Liste;
            tableViewMenuItem.Text = Captions.Details;

            agentOrderByMenuItem.Text = Captions.User_anordnen_nach;
            sortByNameMenuItem.Text = Captions.Name;
            sortByPhoneMenuItem.Text = Captions.Rufnummer;
            sortByStatusMenuItem.Text = Captions.Status;
            sortByDurationMenuItem.Text = Captions.Duration;

            sortingOrderMenuItem.Text = Captions.Reihenfolge;
            ascendingMenuItem.Text = Captions.Aufsteigend;
            descendingMenuItem.Text = Captions.Absteigend;

            statusIconMenuItem.Text = Captions.Status_Symbol;
            showStatusIconMenuItem.Text = Captions.Anzeigen;

            hideAgentMenuItem.Text = Captions.User_ausblenden;
            showAgentMenuItem.Text = Captions.User_einblenden;

            showOfflineMenuItem.Text = Captions.Abgemeldete_User_anzeigen;
            showAllAgentsMenuItem.Text = Captions.Alle_User_anzeigen;
            showIndividualListMenuItem.Text = Captions.Individuelle_Zusammenstellung;
            showSingleGroupSelectionListMenuItem.Text = Captions.Gruppen_Filter;
        }

        /// <summary>
        /// Chains to the private constructor first, so all controls and localized texts exist
        /// before any event handler is attached.
        /// </summary>
        internal FormSupervisorAgentMonitor(SupervisorControllerBase supervisorController) : this()
        {
            // Failures during wiring are logged instead of thrown, so the form is still created
            // even if some handlers or the timer were not set up.
            try
            {
                this.supervisorController = supervisorController;
                this.agentGridView.CurrentItemChanged += this.OnCurrentItemChanged;

                this.timerGetConnectedClients = new Timer();
                // The interval is 5000 ms, one poll every 5 seconds. The timer starts disabled;
                // HandleFormShown or OnVisibleChanged switches it on.
                this.timerGetConnectedClients.Interval = 5000;
                this.timerGetConnectedClients.Tick += this.TimerGetConnectedClients;

                // The grid receives the same controller that the polling timer calls.
                this.agentGridView.SetAgentMonitorController(supervisorController);

                this.agentGridView.ItemDoubleClick += this.OnAgentListViewFocusedItemDoubleClick;
                this.agentGridView.DataUpdated += this.OnAgentGridViewDataUpdated;
                this.agentGridView.SortColumnChanged += this.OnAgentGridViewSortColumnChanged;
                this.agentGridView.ViewModeChanged += this.OnAgentGridViewModeViewModeChanged;
                this.agentGridView.StateSymbolVisibleChanged += this.OnAgentGridViewStateSymbolVisibleChanged;
                this.agentGridView.AgentSymbolVisibleChanged += this.OnAgentSymbolGridViewAgentSymbolVisibleChanged;

                // Overrides the designer's default Checked flags (tile view, sort by name) with
                // the grid's actual sort column and view mode.
                this.SetSortRadioButtons();
                this.SetViewRadioButtons();

                // Subscribed here rather than in the designer, so visibility changes before this
                // point never reach OnVisibleChanged. At that stage the timer may not exist yet.
                this.VisibleChanged += this.OnVisibleChanged;

                this.Shown += this.HandleFormShown;
                this.Disposed += this.HandleFormDisposed;

                // Same three assignments as the AgentListViewSettings setter, so the state column
                // and symbol start visible whatever the designer values were.
                this.agentGridView.ShowStateColumn = true;
                this.agentGridView.StateSymbolVisible = true;
                this.agentGridView.ColumnStatusVisible = true;

            }
            catch (Exception exception)
            {

                Logger.ErrorException(exception);
            }

        }


        #endregion

        #region Properties

        /// <summary>
        /// Lets callers save and restore the grid's layout as an AgentListViewSettings object that
        /// reads from, and applies to, the grid.
        /// </summary>
        internal AgentListViewSettings AgentListViewSettings
        {
            get
            {
                // Each read builds a new snapshot of the grid's current settings. Later changes to
                // the grid do not show up in a settings object that was already returned.
                var settings = new AgentListViewSettings();

                settings.ReadSettings(this.agentGridView);

                return settings;

            }
            set
            {
                // value must not be null. Apply is called on it directly, and this setter has no
                // try/catch.
                value.Apply(this.agentGridView);

                // Applying saved settings could switch the state column or symbol off. These lines
                // turn them back on, so the state column is always visible after a settings load.
                this.agentGridView.ShowStateColumn = true;
                this.agentGridView.StateSymbolVisible = true;
                this.agentGridView.ColumnStatusVisible = true;

            }
        }

        #endregion

        #region event hanlding Agent Monitor 

        /// <summary>
        /// Menu check states come from the grid only once, at load. Later changes stay in sync
        /// through the click handlers and the grid events.
        /// </summary>
        private void FormAgentMonitor_Load(object sender, EventArgs args)
        {
            this.CheckMenuItems();

        }

        private void OnAgentGridViewDataUpdated(object sender, EventArgs args)
        {
            // Shows the local wall-clock time of the last grid data update, in the long time
            // format of the current culture.
            this.toolStripLabelTimeStamp.Text = string.Format(DateTime.Now.ToLongTimeString());
        }

        /// <summary>
        /// Syncs the filter menu's four check-state items from the grid's current flags. It is
        /// called only from the Load handler.
        /// </summary>
        private void CheckMenuItems()
        {
            this.showOfflineMenuItem.Checked = this.agentGridView.OfflineAgentsVisible;
            this.showSingleGroupSelectionListMenuItem.Checked = this.agentGridView.IsSingleGroupSelection;
            this.showIndividualListMenuItem.Checked = this.agentGridView.IsIndividualSelection;
            // "All agents" counts as selected only when neither the single-group filter nor the
            // individual filter is active.
            this.showAllAgentsMenuItem.Checked = (!this.agentGridView.IsSingleGroupSelection && !this.agentGridView.IsIndividualSelection);
        }

        /// <summary>
        /// Wired to the split button's ButtonClick, which fires for the main part of the button.
        /// The arrow part opens contextMenuStripView instead.
        /// </summary>
        private void OnViewSettings_Click(object sender, EventArgs args)
        {
            try
            {
                // The dialog is modal and edits the grid passed to it directly.
                XtraForm dialog = new FormAgentMonitorGridViewSettings(this.agentGridView);
                dialog.ShowDialog();

            }
            catch (Exception exception)
            {
                Logger.ErrorException(exception);

            }


        }

        #region context menu filter events

        private void OnShowOfflineAgentsMenuItem_Click(object sender, EventArgs args)
        {
            try
            {
                // showOfflineMenuItem has no CheckOnClick, so Checked still holds the state from
                // before the click. Inverting it gives the new visibility, which is written back to
                // Checked. FormAgentMonitor_Load seeds Checked from the grid.
                this.agentGridView.OfflineAgentsVisible = this.showOfflineMenuItem.Checked = !this.showOfflineMenuItem.Checked;

            }
            catch (Exception exception)
            {
                Logger.ErrorException(exception);

            }

        }

        /// <summary>
        /// Wired to the filter menu, so SelectedItems is whatever the grid had selected when it was
        /// right-clicked. An empty selection adds nothing, but RefreshView still runs.
        /// </summary>
        private void OnHideAgentMenuItem_Click(object sender, EventArgs args)
        {
            try
            {
                // Only the agent ids are blacklisted. The grid applies the blacklist once
                // RefreshView is called.
                foreach (MonitorItem monitorItem in agentGridView.SelectedItems)
                    this.agentGridView.BlackListAgents.Add(monitorItem.AgentId);

                this.agentGridView.RefreshView();

            }
            catch (Exception exception)
            {
                Logger.ErrorException(exception);

            }

        }

        /// <summary>
        /// Only IsIndividualSelection is touched here. The single-group flag stays as the grid
        /// holds it, and the menu check marks follow CheckOnClick rather than CheckMenuItems.
        /// </summary>
        private void OnIndividualSelectionMenuItem_Click(object sender, EventArgs args)
        {
            try
            {
                this.agentGridView.IsIndividualSelection = true;

            }
            catch (Exception exception)
            {
                Logger.ErrorException(exception);

            }

        }

        /// <summary>
        /// Counterpart of OnIndividualSelectionMenuItem_Click. It sets only the single-group flag
        /// and leaves the individual flag unchanged.
        /// </summary>
        private void OnSingleGroupSelectionMenuItem_Click(object sender, EventArgs args)
        {
            try
            {
                this.agentGridView.IsSingleGroupSelection = true;

            }
            catch (Exception exception)
            {
                Logger.ErrorException(exception);

            }

        }

        /// <summary>
        /// Unlike the other filter handlers, this one has no try/catch, so an exception from either
        /// setter reaches the Windows Forms event dispatch.
        /// </summary>
        private void OnShowAllAgentsMenuItem_Click(object sender, EventArgs args)
        {
            // Clearing both filter flags is what returns the grid to the unfiltered state. The two
            // flags are stored separately.
            this.agentGridView.IsSingleGroupSelection = false;
            this.agentGridView.IsIndividualSelection = false;

        }

        /// <summary>
        /// Wired to both showAgentMenuItem and filterSeparator1. The sender check returns early for
        /// any sender that is not a ToolStripMenuItem.
        /// </summary>
        private void OnShowAgent_Click(object sender, EventArgs args)
        {
            try
            {
                ToolStripMenuItem menuItem = sender as ToolStripMenuItem;

                if (menuItem == null) return;

                // The menu item's Name is parsed as the agent id to take off the blacklist. A Name
                // that is not a number makes int.Parse throw, and the catch below logs that
                // exception.
                this.agentGridView.BlackListAgents.Remove(int.Parse(menuItem.Name));

                this.agentGridView.RefreshView();

            }
            catch (Exception exception)
            {
                Logger.ErrorException(exception);

            }

        }

        #endregion

        #region Context Menu view events

        /// <summary>
        /// Shared by the tile, table and small view items. The hard cast throws
        /// InvalidCastException for a sender that is not a ToolStripItem, and the catch logs it.
        /// </summary>
        private void OnViewMenuItem_Click(object sender, EventArgs args)
        {
            try
            {
                // The cast trusts the item's Tag to match an AgentMonitorGridViewMode value.
                // Changing a Tag or renumbering the enum changes which view gets selected.
                this.agentGridView.ViewMode = (AgentMonitorGridViewMode)GetTaggedInt((ToolStripItem)sender);

            }
            catch (Exception exception)
            {
                Logger.ErrorException(exception);

            }

        }

        private void OnAgentSymbolGridViewAgentSymbolVisibleChanged(object sender, EventArgs args)
        {
        }

        /// <summary>
        /// Runs whenever the grid changes its sort column, whether from this menu or elsewhere, so
        /// the sort check marks stay in sync both ways.
        /// </summary>
        private void OnAgentGridViewSortColumnChanged(object sender, EventArgs args)
        {
            this.SetSortRadioButtons();

        }

        private void SetSortRadioButtons()
        {
            // The four comparisons use the same property, so at most one sort item ends up
            // checked. A sort column outside these four leaves none checked.
            this.sortByNameMenuItem.Checked = agentGridView.SortColumn == MonitorColumnValues.Name;
            this.sortByPhoneMenuItem.Checked = agentGridView.SortColumn == MonitorColumnValues.PhoneNumber;
            this.sortByStatusMenuItem.Checked = agentGridView.SortColumn == MonitorColumnValues.StateDescription;
            this.sortByDurationMenuItem.Checked = agentGridView.SortColumn == MonitorColumnValues.StateDuration;

        }

        /// <summary>
        /// Shared by the four sort items. Tags 0 to 3 map to name, phone, status and duration in
        /// the order of the designer.
        /// </summary>
        private void OnSortByToolStripMenuItem_Click(object sender, EventArgs args)
        {
            try
            {
                // The Tag values 0 to 3 must line up with MonitorColumnValues, so that
                // SetSortRadioButtons checks the same item that was clicked.
                this.agentGridView.SortColumn = (MonitorColumnValues)GetTaggedInt((ToolStripItem)sender);

            }
            catch (Exception exception)
            {
                Logger.ErrorException(exception);

            }

        }

        /// <summary>
        /// Grid-to-menu direction of view-mode sync. OnViewMenuItem_Click covers menu-to-grid.
        /// </summary>
        private void OnAgentGridViewModeViewModeChanged(object sender, EventArgs args)
        {
            this.SetViewRadioButtons();

        }

        private void SetViewRadioButtons()
        {
            // Keeps the radio items in sync when the view mode changes from somewhere other than
            // this menu.
            this.tileViewMenuItem.Checked = this.agentGridView.ViewMode == AgentMonitorGridViewMode.Tile;
            this.smallViewMenuItem.Checked = this.agentGridView.ViewMode == AgentMonitorGridViewMode.Small;
            this.tableViewMenuItem.Checked = this.agentGridView.ViewMode == AgentMonitorGridViewMode.Table;

        }

        /// <summary>
        /// Only the grid's SortOrder is set here. The ascending and descending check marks rely on
        /// the items' CheckOnClick.
        /// </summary>
        private void OnAscendingMenuItem_Click(object sender, EventArgs args)
        {
            try
            {
                this.agentGridView.SortOrder = SortOrder.Ascending;

            }
            catch (Exception exception)
            {
                Logger.ErrorException(exception);

            }

        }

        /// <summary>
        /// Mirror of OnAscendingMenuItem_Click with SortOrder.Descending.
        /// </summary>
        private void OnDescendingMenuItem_Click(object sender, EventArgs args)
        {
            try
            {
                this.agentGridView.SortOrder = SortOrder.Descending;

            }
            catch (Exception exception)
            {
                Logger.ErrorException(exception);

            }


        }

        #endregion

        #region Context Menu Status Klick

        /// <summary>
        /// showStatusIconMenuItem has no CheckOnClick, so Checked still holds the pre-click value.
        /// Negating it yields the new state, which goes to both the item and the grid.
        /// </summary>
        private void OnShowStatusIconMenuItem_Click(object sender, EventArgs args)
        {
            try
            {
                this.agentGridView.StateSymbolVisible = this.showStatusIconMenuItem.Checked = !this.showStatusIconMenuItem.Checked;

            }
            catch (Exception exception)
            {
                Logger.ErrorException(exception);

            }

        }

        /// <summary>
        /// If the grid raises this event in response to OnShowStatusIconMenuItem_Click, the value
        /// written back equals what that handler just set. No loop occurs because nothing here sets
        /// the grid.
        /// </summary>
        private void OnAgentGridViewStateSymbolVisibleChanged(object sender, EventArgs args)
        {
            this.showStatusIconMenuItem.Checked = this.agentGridView.StateSymbolVisible;

        }

        /// <summary>
        /// Uses a soft cast, unlike the view and sort handlers. A non-ToolStripItem sender gives
        /// null, so GetTaggedInt returns 0 and the 14-pixel size (Tag "0") is chosen.
        /// </summary>
        private void OnStatusSizeMenuItem_Click(object sender, EventArgs args)
        {
            try
            {
                // The Tag value 0 or 1 is cast directly to StateSymbolSize.
                this.agentGridView.StateSymbolSize = (StateSymbolSize)GetTaggedInt(sender as ToolStripItem);

            }
            catch (Exception exception)
            {
                Logger.ErrorException(exception);

            }

        }

        /// <summary>
        /// Shared by the view, sort and status-size handlers, which each cast the result to their
        /// own enum type.
        /// </summary>
        private static int GetTaggedInt(ToolStripItem stripItem)
        {
            // Tag must hold the numeric value of the target enum as text. For example, tile view
            // is "4", table view "1", small view "3", sort by duration "3", and the 20-pixel
            // status symbol "1". A null item yields 0. A null Tag or a non-numeric Tag throws,
            // which each caller's catch logs.
            return stripItem != null ? int.Parse(stripItem.Tag.ToString()) : 0;

        }

        #endregion

        private void OnAgentListViewFocusedItemDoubleClick(object sender, EventArgs args)
        {
            // Uses the item under the mouse, not the selection. If the pointer is over no item, no
            // event is raised.
            MonitorItem monitorItem = this.agentGridView.CurrentMouseItem;
            if (monitorItem == null) return;

            MonitorItemEventArgs eventArgs = new MonitorItemEventArgs(monitorItem);

            // Checked against null first, because raising an event with no subscribers would throw
            // NullReferenceException.
            if (this.FocusedItemDoubleClick != null)
                this.FocusedItemDoubleClick(this, eventArgs);

        }

        private void OnCurrentItemChanged(object sender, EventArgs args)
        {
            // Like the double-click handler, this reports the item under the mouse, and does
            // nothing when there is none.
            MonitorItem monitorItem = this.agentGridView.CurrentMouseItem;
            if (monitorItem == null) return;

            MonitorItemEventArgs eventArgs = new MonitorItemEventArgs(monitorItem);

            if (this.FocusedItemChanged != null)
                this.FocusedItemChanged(this, eventArgs);
        }

        /// <summary>
        /// The System.Windows.Forms.Timer raises Tick on the UI thread, so GetConnectedClients runs
        /// there. A thrown exception is logged, and the timer keeps ticking.
        /// </summary>
        private void TimerGetConnectedClients(object sender, EventArgs e)
        {
            try
            {
                this.supervisorController.GetConnectedClients();

            }
            catch (Exception exception)
            {
                Logger.ErrorException(exception);

            }

        }

        /// <summary>
        /// Erst jetzt wird der RefreshTimer gestartet :-)
        /// </summary>
        private void HandleFormShown(object sender, EventArgs e)
        {
            // Setting Enabled to true has the same effect as the Start call in OnVisibleChanged.
            // Either path may switch the timer on first.
            this.timerGetConnectedClients.Enabled = true;
        }

        private void HandleFormDisposed(object sender, EventArgs e)
        {
            try
            {
                // The timer is disabled before Dispose so that no further Tick reaches the
                // controller during teardown.
                this.timerGetConnectedClients.Enabled = false;
                // Once disposed, the timer must not be started again. OnVisibleChanged would then
                // call Start on a disposed timer.
                this.timerGetConnectedClients.Dispose();
            }
            catch (Exception exception)
            {
                Logger.ErrorException(exception);
            }

        }

        private void OnVisibleChanged(object sender, EventArgs args)
        {
            // The format argument is the current Visible value, logged as True or False.
            Logger.Debug("FormAgentMonitor.OnVisibleChanged {0}", Visible);

            if (this.Visible)
            {
                // Showing the form resumes both the polling timer and the grid's own refresh.
                // Hiding it, for example in an inactive dock tab, pauses both, so no polling
                // happens while the form cannot be seen.
                this.timerGetConnectedClients.Start();
                this.agentGridView.Start();

            }
            else
            {
                this.timerGetConnectedClients.Stop();
                this.agentGridView.Stop();

            }
        }

        #endregion

        #region Designer

        /// <summary>
        /// Disposing components releases the two ContextMenuStrips. The polling timer is not in
        /// that container and is released by HandleFormDisposed when the Disposed event fires.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the toolbar, both context menus and the grid, and wires every menu Click handler
        /// plus the form's Load handler. The view menu holds the view modes (Tags "4", "1", "3"),
        /// the sort column (Tags "0" to "3"), the sort order and the status-icon submenu (Tags "0",
        /// "1"). The filter menu holds hide and show agent, offline agents and the three filter
        /// modes. Initial check marks (tile, name, ascending, 14 pixel, status icon, all agents)
        /// are only defaults that the constructor and the Load handler later overwrite from the
        /// grid.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FormSupervisorAgentMonitor));
            this.contextMenuStripView = new ContextMenuStrip(this.components);
            this.settingsStripSplitButton = new ToolStripSplitButton();
            this.viewSeparator1 = new ToolStripSeparator();
            this.agentOrderByMenuItem = new ToolStripMenuItem();
            this.sortingOrderMenuItem = new ToolStripMenuItem();
            this.sortingSeparator1 = new ToolStripSeparator();
            this.statusIconMenuItem = new ToolStripMenuItem();
            this.showStatusIconMenuItem = new ToolStripMenuItem();
            this.statusSeparator1 = new ToolStripSeparator();
            this.contextMenuStripFilter = new ContextMenuStrip(this.components);
            this.hideAgentMenuItem = new ToolStripMenuItem();
            this.showAgentMenuItem = new ToolStripMenuItem();
            this.filterSeparator1 = new ToolStripSeparator();
            this.showOfflineMenuItem = new ToolStripMenuItem();
            this.filterSeparator2 = new ToolStripSeparator();
            this.toolStrip = new ToolStrip();
            this.showSingleGroupSelectionListMenuItem = new ToolStripRadioButtonMenuItem();
            this.tileViewMenuItem = new ToolStripRadioButtonMenuItem();
            this.showIndividualListMenuItem = new ToolStripRadioButtonMenuItem();
            this.showAllAgentsMenuItem = new ToolStripRadioButtonMenuItem();
            this.x20PixelStatusMenuItem = new ToolStripRadioButtonMenuItem();
            this.x14PixelStatusMenuItem = new ToolStripRadioButtonMenuItem();
            this.descendingMenuItem = new ToolStripRadioButtonMenuItem();
            this.ascendingMenuItem = new ToolStripRadioButtonMenuItem();
            this.sortByDurationMenuItem = new ToolStripRadioButtonMenuItem();
            this.sortByStatusMenuItem = new ToolStripRadioButtonMenuItem();
            this.sortByPhoneMenuItem = new ToolStripRadioButtonMenuItem();
            this.sortByNameMenuItem = new ToolStripRadioButtonMenuItem();
            this.smallViewMenuItem = new ToolStripRadioButtonMenuItem();
            this.tableViewMenuItem = new ToolStripRadioButtonMenuItem();
            this.toolStripLabelTimeStamp = new ToolStripLabel();
            this.agentGridView = new AgentMonitorGridView();
            this.contextMenuStripFilter.SuspendLayout();
            this.SuspendLayout();
            // 
            // contextMenuStripView
            // 
            this.contextMenuStripView.Items.AddRange(new ToolStripItem[] {
            this.tileViewMenuItem,
            this.tableViewMenuItem,
            this.smallViewMenuItem,
            this.viewSeparator1,
            this.agentOrderByMenuItem,
            this.sortingOrderMenuItem,
            this.sortingSeparator1,
            this.statusIconMenuItem});
            this.contextMenuStripView.Name = "contextMenuStripView";
            this.contextMenuStripView.OwnerItem = this.settingsStripSplitButton;
            this.contextMenuStripView.RenderMode = ToolStripRenderMode.System;
            resources.ApplyResources(this.contextMenuStripView, "contextMenuStripView");
            // 
            // settingsStripSplitButton
            // 
            this.settingsStripSplitButton.BackColor = Color.Transparent;
            this.settingsStripSplitButton.DropDown = this.contextMenuStripView;
            resources.ApplyResources(this.settingsStripSplitButton, "settingsStripSplitButton");
            this.settingsStripSplitButton.Name = "settingsStripSplitButton";
            this.settingsStripSplitButton.Padding = new Padding(3, 0, 3, 0);
            this.settingsStripSplitButton.ButtonClick += this.OnViewSettings_Click;
            // 
            // tileViewMenuItem
            // 
            this.tileViewMenuItem.Checked = true;
            this.tileViewMenuItem.CheckOnClick = true;
            this.tileViewMenuItem.CheckState = CheckState.Checked;
            this.tileViewMenuItem.Name = "tileViewMenuItem";
            resources.ApplyResources(this.tileViewMenuItem, "tileViewMenuItem");
            this.tileViewMenuItem.Tag = "4";
            this.tileViewMenuItem.Click += this.OnViewMenuItem_Click;
            // 
            // tableViewMenuItem
            // 
            this.tableViewMenuItem.CheckOnClick = true;
            this.tableViewMenuItem.Name = "tableViewMenuItem";
            resources.ApplyResources(this.tableViewMenuItem, "tableViewMenuItem");
            this.tableViewMenuItem.Tag = "1";
            this.tableViewMenuItem.Click += this.OnViewMenuItem_Click;
            // 
            // smallViewMenuItem
            // 
            this.smallViewMenuItem.CheckOnClick = true;
            this.smallViewMenuItem.Name = "smallViewMenuItem";
            resources.ApplyResources(this.smallViewMenuItem, "smallViewMenuItem");
            this.smallViewMenuItem.Tag = "3";
            this.smallViewMenuItem.Click += this.OnViewMenuItem_Click;
            // 
            // viewSeparator1
            // 
            this.viewSeparator1.Name = "viewSeparator1";
            resources.ApplyResources(this.viewSeparator1, "viewSeparator1");
            // 
            // agentOrderByMenuItem
            // 
            this.agentOrderByMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
            this.sortByNameMenuItem,
            this.sortByPhoneMenuItem,
            this.sortByStatusMenuItem,
            this.sortByDurationMenuItem});
            this.agentOrderByMenuItem.Name = "agentOrderByMenuItem";
            resources.ApplyResources(this.agentOrderByMenuItem, "agentOrderByMenuItem");
            // 
            // sortByNameMenuItem
            // 
            this.sortByNameMenuItem.Checked = true;
            this.sortByNameMenuItem.CheckOnClick = true;
            this.sortByNameMenuItem.CheckState = CheckState.Checked;
            this.sortByNameMenuItem.Name = "sortByNameMenuItem";
            resources.ApplyResources(this.sortByNameMenuItem, "sortByNameMenuItem");
            this.sortByNameMenuItem.Tag = "0";
            this.sortByNameMenuItem.Click += this.OnSortByToolStripMenuItem_Click;
            // 
            // sortByPhoneMenuItem
            // 
            this.sortByPhoneMenuItem.CheckOnClick = true;
            this.sortByPhoneMenuItem.Name = "sortByPhoneMenuItem";
            resources.ApplyResources(this.sortByPhoneMenuItem, "sortByPhoneMenuItem");
            this.sortByPhoneMenuItem.Tag = "1";
            this.sortByPhoneMenuItem.Click += this.OnSortByToolStripMenuItem_Click;
            // 
            // sortByStatusMenuItem
            // 
            this.sortByStatusMenuItem.CheckOnClick = true;
            this.sortByStatusMenuItem.Name = "sortByStatusMenuItem";
            resources.ApplyResources(this.sortByStatusMenuItem, "sortByStatusMenuItem");
            this.sortByStatusMenuItem.Tag = "2";
            this.sortByStatusMenuItem.Click += this.OnSortByToolStripMenuItem_Click;
            // 
            // sortByDurationMenuItem
            // 
            this.sortByDurationMenuItem.CheckOnClick = true;
            this.sortByDurationMenuItem.Name = "sortByDurationMenuItem";
            resources.ApplyResources(this.sortByDurationMenuItem, "sortByDurationMenuItem");
            this.sortByDurationMenuItem.Tag = "3";
            this.sortByDurationMenuItem.Click += this.OnSortByToolStripMenuItem_Click;
            // 
            // sortingOrderMenuItem
            // 
            this.sortingOrderMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
            this.ascendingMenuItem,
            this.descendingMenuItem});
            this.sortingOrderMenuItem.Name = "sortingOrderMenuItem";
            resources.ApplyResources(this.sortingOrderMenuItem, "sortingOrderMenuItem");
            // 
            // ascendingMenuItem
            // 
            this.ascendingMenuItem.Checked = true;
            this.ascendingMenuItem.CheckOnClick = true;
            this.ascendingMenuItem.CheckState = CheckState.Checked;
            this.ascendingMenuItem.Name = "ascendingMenuItem";
            resources.ApplyResources(this.ascendingMenuItem, "ascendingMenuItem");
            this.ascendingMenuItem.Click += this.OnAscendingMenuItem_Click;
            // 
            // descendingMenuItem
            // 
            this.descendingMenuItem.CheckOnClick = true;
            this.descendingMenuItem.Name = "descendingMenuItem";
            resources.ApplyResources(this.descendingMenuItem, "descendingMenuItem");
            this.descendingMenuItem.Click += this.OnDescendingMenuItem_Click;
            // 
            // sortingSeparator1
            // 
            this.sortingSeparator1.Name = "sortingSeparator1";
            resources.ApplyResources(this.sortingSeparator1, "sortingSeparator1");
            // 
            // statusIconMenuItem
            // 
            this.statusIconMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
            this.showStatusIconMenuItem,
            this.statusSeparator1,
            this.x14PixelStatusMenuItem,
            this.x20PixelStatusMenuItem});
            this.statusIconMenuItem.Image = Properties.Resources.belegt_eMail_25x25;
            resources.ApplyResources(this.statusIconMenuItem, "statusIconMenuItem");
            this.statusIconMenuItem.Name = "statusIconMenuItem";
            // 
            // showStatusIconMenuItem
            // 
            this.showStatusIconMenuItem.Checked = true;
            this.showStatusIconMenuItem.CheckState = CheckState.Checked;
            this.showStatusIconMenuItem.Name = "showStatusIconMenuItem";
            resources.ApplyResources(this.showStatusIconMenuItem, "showStatusIconMenuItem");
            this.showStatusIconMenuItem.Click += this.OnShowStatusIconMenuItem_Click;
            // 
            // statusSeparator1
            // 
            this.statusSeparator1.Name = "statusSeparator1";
            resources.ApplyResources(this.statusSeparator1, "statusSeparator1");
            // 
            // x14PixelStatusMenuItem
            // 
            this.x14PixelStatusMenuItem.Checked = true;
            this.x14PixelStatusMenuItem.CheckOnClick = true;
            this.x14PixelStatusMenuItem.CheckState = CheckState.Checked;
            this.x14PixelStatusMenuItem.Name = "x14PixelStatusMenuItem";
            resources.ApplyResources(this.x14PixelStatusMenuItem, "x14PixelStatusMenuItem");
            this.x14PixelStatusMenuItem.Tag = "0";
            this.x14PixelStatusMenuItem.Click += this.OnStatusSizeMenuItem_Click;
            // 
            // x20PixelStatusMenuItem
            // 
            this.x20PixelStatusMenuItem.CheckOnClick = true;
            this.x20PixelStatusMenuItem.Name = "x20PixelStatusMenuItem";
            resources.ApplyResources(this.x20PixelStatusMenuItem, "x20PixelStatusMenuItem");
            this.x20PixelStatusMenuItem.Tag = "1";
            this.x20PixelStatusMenuItem.Click += this.OnStatusSizeMenuItem_Click;
            // 
            // contextMenuStripFilter
            // 
            this.contextMenuStripFilter.Items.AddRange(new ToolStripItem[] {
            this.hideAgentMenuItem,
            this.showAgentMenuItem,
            this.filterSeparator1,
            this.showOfflineMenuItem,
            this.filterSeparator2,
            this.showAllAgentsMenuItem,
            this.showIndividualListMenuItem,
            this.showSingleGroupSelectionListMenuItem});
            this.contextMenuStripFilter.Name = "contextMenuStripFilter";
            this.contextMenuStripFilter.RenderMode = ToolStripRenderMode.System;
            resources.ApplyResources(this.contextMenuStripFilter, "contextMenuStripFilter");
            // 
            // hideAgentMenuItem
            // 
            this.hideAgentMenuItem.Image = Properties.Resources.Busy_Size16;
            resources.ApplyResources(this.hideAgentMenuItem, "hideAgentMenuItem");
            this.hideAgentMenuItem.Name = "hideAgentMenuItem";
            this.hideAgentMenuItem.Click += this.OnHideAgentMenuItem_Click;
            // 
            // showAgentMenuItem
            // 
            this.showAgentMenuItem.Image = Properties.Resources.user_25x25;
            resources.ApplyResources(this.showAgentMenuItem, "showAgentMenuItem");
            this.showAgentMenuItem.Name = "showAgentMenuItem";
            this.showAgentMenuItem.Click += this.OnShowAgent_Click;
            // 
            // filterSeparator1
            // 
            this.filterSeparator1.Name = "filterSeparator1";
            resources.ApplyResources(this.filterSeparator1, "filterSeparator1");
            this.filterSeparator1.Click += this.OnShowAgent_Click;
            // 
            // showOfflineMenuItem
            // 
            this.showOfflineMenuItem.Name = "showOfflineMenuItem";
            resources.ApplyResources(this.showOfflineMenuItem, "showOfflineMenuItem");
            this.showOfflineMenuItem.Click += this.OnShowOfflineAgentsMenuItem_Click;
            // 
            // filterSeparator2
            // 
            this.filterSeparator2.Name = "filterSeparator2";
            resources.ApplyResources(this.filterSeparator2, "filterSeparator2");
            // 
            // showAllAgentsMenuItem
            // 
            this.showAllAgentsMenuItem.Checked = true;
            this.showAllAgentsMenuItem.CheckOnClick = true;
            this.showAllAgentsMenuItem.CheckState = CheckState.Checked;
            this.showAllAgentsMenuItem.Name = "showAllAgentsMenuItem";
            resources.ApplyResources(this.showAllAgentsMenuItem, "showAllAgentsMenuItem");
            this.showAllAgentsMenuItem.Click += this.OnShowAllAgentsMenuItem_Click;
            // 
            // showIndividualListMenuItem
            // 
            this.showIndividualListMenuItem.CheckOnClick = true;
            this.showIndividualListMenuItem.Name = "showIndividualListMenuItem";
            resources.ApplyResources(this.showIndividualListMenuItem, "showIndividualListMenuItem");
            this.showIndividualListMenuItem.Click += this.OnIndividualSelectionMenuItem_Click;
            // 
            // showSingleGroupSelectionListMenuItem
            // 
            this.showSingleGroupSelectionListMenuItem.CheckOnClick = true;
            this.showSingleGroupSelectionListMenuItem.Name = "showSingleGroupSelectionListMenuItem";
            resources.ApplyResources(this.showSingleGroupSelectionListMenuItem, "showSingleGroupSelectionListMenuItem");
            this.showSingleGroupSelectionListMenuItem.Click += this.OnSingleGroupSelectionMenuItem_Click;
            // 
            // toolStrip
            // 
            this.toolStrip.BackgroundImage = Properties.Resources.ToolStripGlas01Back;
            resources.ApplyResources(this.toolStrip, "toolStrip");
            this.toolStrip.GripStyle = ToolStripGripStyle.Hidden;
            this.toolStrip.Items.AddRange(new ToolStripItem[] {
            this.settingsStripSplitButton,
            this.toolStripLabelTimeStamp});
            this.toolStrip.Name = "toolStrip";
            this.toolStrip.RenderMode = ToolStripRenderMode.System;
            // 
            // toolStripLabelTimeStamp
            // 
            this.toolStripLabelTimeStamp.Alignment = ToolStripItemAlignment.Right;
            this.toolStripLabelTimeStamp.BackColor = Color.Transparent;
            this.toolStripLabelTimeStamp.ForeColor = Color.Gray;
            this.toolStripLabelTimeStamp.Name = "toolStripLabelTimeStamp";
            resources.ApplyResources(this.toolStripLabelTimeStamp, "toolStripLabelTimeStamp");
            // 
            // agentGridView
            // 
            this.agentGridView.AllowDrop = true;
            this.agentGridView.ColumnStatusDurationWidth = 20;
            this.agentGridView.ColumnStatusWidth = 40;
            this.agentGridView.ContextMenuStrip = this.contextMenuStripFilter;
            resources.ApplyResources(this.agentGridView, "agentGridView");
            this.agentGridView.Name = "agentGridView";
            this.agentGridView.PhoneNumberVisble = false;
            this.agentGridView.RefreshRate = 5000;
            this.agentGridView.StateDurationVisible = false;
            this.agentGridView.StateSymbolSize = StateSymbolSize.Size23X20;
            // 
            // FormSupervisorAgentMonitor
            // 
            this.Appearance.Options.UseFont = true;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.agentGridView);
            this.Controls.Add(this.toolStrip);
            this.Name = "FormSupervisorAgentMonitor";
            this.Load += this.FormAgentMonitor_Load;
            this.contextMenuStripFilter.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

    }
}
