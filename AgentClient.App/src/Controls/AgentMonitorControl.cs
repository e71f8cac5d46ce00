/*
 * A dockable agent monitor: it shows ACD agents in one grid, or in one collapsible grid per
 * selected group, and lets the user call, consult or blind-transfer an agent through a context
 * menu, a double-click or drag-and-drop. Init wires the call-control, config and monitor
 * controllers, and the monitor controller must be set before the config controller so the group
 * combo can prefer the profile group list. Display settings live on the main grid and are copied
 * to every per-group grid. groupByGroupFilter and groupByGroupViews hold the group-by-group state,
 * and currentMonitorItem holds the agent that the parameterless call actions work on.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using AgentClient.App.Controls.AgentMonitorGridView;
using AgentClient.App.Forms;
using AgentClient.Core;
using AgentClient.Core.Acd.AgentMonitor;
using AgentClient.Core.Acd.CallControl;
using AgentClient.Core.Acd.ConfigData;
using AgentClient.Core.Acd.GroupData;
using AgentClient.Core.Annotations;
using AgentClient.Core.BindingListView;
using AgentClient.Core.Common;
using AgentClient.Core.CustomEventArgs;
using AgentClient.Core.Enums;
using AgentClient.Core.Session;
using AgentClient.Core.Supervisor;
using AgentClient.CrossCutting;
using AgentClient.CrossCutting.Logger;

namespace AgentClient.App.Controls
{
	public class AgentMonitorControl : DropDownControl
	{
		/// <summary>
		/// Raised after the view-settings or filter dialog closes with changes applied, so a host
		/// can persist the new layout.
		/// </summary>
		public event EventHandler AgentGridRefreshed;
		/// <summary>
		/// Raised with the agent id of the current monitor item when the callback-request menu
		/// entry is clicked.
		/// </summary>
		public event EventHandler<IntegerEventArgs> CallbackRequestClicked;
		private AgentClient.Core.Acd.ConfigData.ConfigController configController;
		private AgentClient.Core.Acd.AgentMonitor.AgentMonitorController monitorController;
		/// <summary>
		/// Left-button press position in grid coordinates, used to tell a drag from a click;
		/// (-1,-1) means no press recorded yet.
		/// </summary>
		private Point lastMouseDownPoint = new Point(-1, -1);
		private AgentClient.Core.Session.AcdSession acdSession;
		private AgentClient.Core.Acd.CallControl.IMakeCall makeCall;
		private bool ableToMakeCall;
		private TableLayoutPanel tableLayoutPanelAgents = new TableLayoutPanel();
		private AgentClient.Core.Common.GetId ownAgentId;
		/// <summary>
		/// Non-null only while group-by-group mode is active; CheckMenuItems uses this to hide the
		/// single-group combo, and the filter dialog starts from it.
		/// </summary>
		private AgentClient.Core.Acd.AgentMonitor.AgentMonitorFilter groupByGroupFilter;
		private FormAgentMonitorGridViewSettings formListViewSettings;
		/// <summary>
		/// One grid per selected group in group-by-group mode, each inside a CollapsibleGroupBox in
		/// tableLayoutPanelAgents; ClearGroupView empties it.
		/// </summary>
		private List<AgentMonitorGridView.AgentMonitorGridView> groupByGroupViews;
		/// <summary>
		/// Updated by HandleCurrentItemChanged from whichever grid last changed its current item;
		/// the menu actions without a target group act on it.
		/// </summary>
		private MonitorItem currentMonitorItem;
		private GroupBoxManager groupBoxManager;

		private System.ComponentModel.IContainer components = null;
		private ContextMenuStrip contextMenuStripEdit;
		private ToolStrips.GroupSelectionToolStripMenuItem makeCallGroupMenuItem;
		private ToolStrips.GroupSelectionToolStripMenuItem inquiryGroupMenuItem;
		private ToolStrips.GroupSelectionToolStripMenuItem blindTransferGroupMenuItem;
		private AgentMonitorGridView.AgentMonitorGridView agentGridView;
		private StatusStrip statusStripForResize;
		private DevExpress.XtraBars.BarManager barManager;
		private DevExpress.XtraBars.Bar bar2;
		private DevExpress.XtraBars.BarButtonItem settingsButton;
		private DevExpress.XtraBars.BarDockControl barDockControlTop;
		private DevExpress.XtraBars.BarDockControl barDockControlBottom;
		private DevExpress.XtraBars.BarDockControl barDockControlLeft;
		private DevExpress.XtraBars.BarDockControl barDockControlRight;
		private DevExpress.XtraBars.BarButtonItem filterButton;
		private DevExpress.XtraBars.BarStaticItem toolStripLabelGroupSelect;
		private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repositoryItemComboBox1;
		private DevExpress.XtraBars.BarStaticItem toolStripLabelTimeStamp;
		private DevExpress.XtraBars.BarEditItem toolStripComboBoxGroup;
		private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEdit1;
		private DevExpress.LookAndFeel.DefaultLookAndFeel defaultLookAndFeel;
		private DevExpress.XtraLayout.LayoutControl layoutControl;
		private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItemResize;
		private ToolStripMenuItem requestToolStripMenuItem;
		private ComboBox toolStripComboBoxGroup2;

		public AgentMonitorControl()
		{
            this.InitializeComponent();
            // Created after InitializeComponent because it needs both group combo boxes;
            // configController is still unset here and is supplied later through
            // SetConfigCrontroller.
            groupBoxManager = new GroupBoxManager(toolStripComboBoxGroup, toolStripComboBoxGroup2, configController, false);
			
			// The per-group panel is created hidden and sized to zero; SetGroupByGroup makes it
			// visible and sizes it to its parent only in group-by-group mode.
			tableLayoutPanelAgents = new TableLayoutPanel();
			tableLayoutPanelAgents.Name = "tableLayoutPanelAgents";
			tableLayoutPanelAgents.AutoSize = true;
			tableLayoutPanelAgents.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			tableLayoutPanelAgents.AutoScroll = true;
			tableLayoutPanelAgents.Size = new Size(0, 0);
			tableLayoutPanelAgents.Visible = false;

			this.layoutControl.Controls.Add(tableLayoutPanelAgents);

            // Captions come from resources and replace the designer defaults; ForceUpdateBar then
            // makes the bar redraw with the new texts.
            this.settingsButton.Caption = Core.Resources.Captions.Ansicht;
            this.filterButton.Caption = Core.Resources.Captions.Filter;
            this.toolStripLabelGroupSelect.Caption = Core.Resources.Captions.Gruppen_Filter;
            this.blindTransferGroupMenuItem.Text = Core.Resources.Captions.Blind_weiterleiten;
            this.makeCallGroupMenuItem.Text = Core.Resources.Captions.Anrufen;
            this.inquiryGroupMenuItem.Text = Core.Resources.Captions.Rückfrage;
            this.requestToolStripMenuItem.Text = Core.Resources.Captions.Rückrufanfrage;
            this.bar2.ForceUpdateBar();
            Logger.Debug(Logger.GetMyFullName(null));
        }

        /// <summary>
        /// Clears the controller's back-reference to this control when the object is finalized.
        /// </summary>
        ~AgentMonitorControl()
		{
			if (monitorController != null)
			{
				monitorController.SynchronizingObject = null;
			}
		}

		internal AgentClient.Core.Acd.AgentMonitor.AgentMonitorController MonitorController
		{
			// Unsubscribes from the previous controller before switching, so a controller that is
			// set twice never calls HandleMonitorControllerUpdate twice per update. The control
			// becomes the controller's SynchronizingObject. If the controller carries a profile
			// group list, that list feeds the group combo.
			set
			{
				if (monitorController != null)
				{
					monitorController.Updated -= HandleMonitorControllerUpdate;
				}
				monitorController = value;
				if (monitorController != null)
				{
					monitorController.SynchronizingObject = this;
					monitorController.Updated += HandleMonitorControllerUpdate;
					
					if (monitorController.HasProfileGroupList)
					{
						groupBoxManager.DataSource = monitorController.GroupList;
					}
				}

				agentGridView.SetAgentMonitorController(monitorController);
			}
		}

		internal AgentClient.Core.Acd.ConfigData.ConfigController ConfigController
		{
			set
			{
				// Null is stored but nothing else is updated. DataSource is cleared first so the
				// combo rebinds even if the same list is assigned again; a profile group list from
				// the monitor controller takes priority over all configured groups.
				configController = value;
				if (configController == null)
					return;

				groupBoxManager.SetConfigCrontroller(configController);
				groupBoxManager.DataSource = null;

				if (monitorController != null && monitorController.HasProfileGroupList)
				{
					groupBoxManager.DataSource = monitorController.GroupList;
				}
				else
				{
					groupBoxManager.DataSource = configController.AllGroups;
				}
				groupBoxManager.AdditionalSetupForCombobox();

				// The config flags are negated: a disabled or not-shown flag of true hides the
				// matching column on the main grid.
				agentGridView.ShowAgentNumber = !configController.AgentMonitorNumberDisabled;
                agentGridView.ShowBreakReason = !configController.NotShowBreakReasonInAgentMonitor;
				agentGridView.AbleShowStateColumn = !configController.AgentMonitorStateDisabled;
				// Select(x => x).ToList() gives the grid its own list, so later changes to that
				// list do not alter AllGroups.
				agentGridView.AllGroups = configController.AllGroups.Select(x => x).ToList();
			}
		}

		[UsedImplicitly]
		public bool AbleToMakeCall
		{
			get
			{
				return ableToMakeCall;
			}
			// Bound through DataBindings in Init to the call-control object's AbleToMakeCall; the
			// opening handler later sets the call menu item's Enabled again from
			// AbleToMakeOutboundCall.
			set
			{
				ableToMakeCall = value;
				makeCallGroupMenuItem.Enabled = ableToMakeCall;
			}
		}

		internal ContextMenuStrip ContextMenuStripEdit
		{
			get { return contextMenuStripEdit; }
		}

		/// <summary>
		/// Only the main grid is started or stopped with visibility; per-group grids are started
		/// when created and stopped in ClearGroupView.
		/// </summary>
		private void OnVisibleChanged(object sender, EventArgs args)
		{
			Logger.Debug("#{2} {0}.{1}, {3}", MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, 401, Visible);
			if (Visible) agentGridView.Start();
			else agentGridView.Stop();
		}

		public bool IsDockbarActive
		{
			set
			{
				groupBoxManager.IsDockedView = value;
			}
		}

        internal void Init(AcdSession acdSession)
		{
			this.acdSession = acdSession;
			// Uses the session's state controller as the call-control object and GetAgentId as the
			// own-agent lookup; the session is kept for the agent-state and campaign checks made
			// when the context menu opens.
			Init(acdSession.StateController, acdSession.ConfigController, acdSession.AgentMonitorController, acdSession.GetAgentId);
		}

		internal void Init(IMakeCall makeCall, AgentClient.Core.Acd.ConfigData.ConfigController configController, AgentClient.Core.Acd.AgentMonitor.AgentMonitorController agentMonitorController, GetId ownAgentId)
		{
			this.makeCall = makeCall;
			// MonitorController is assigned before ConfigController because the config setter
			// checks monitorController.HasProfileGroupList to choose the combo's data source.
			MonitorController = agentMonitorController;
			ConfigController = configController;
			this.ownAgentId = ownAgentId;
			DataBindings.Add("AbleToMakeCall", makeCall, "AbleToMakeCall");
			agentGridView.AllowGroupInfo = configController.AgentAllowGroupNameInMonitor;
			agentGridView.SetAgentMonitorController(monitorController);
            agentGridView.GroupFilterInMonitorActive = configController.ClientFeatures.GroupFilterInMonitorActive;
			// Also runs if Init is called again; RegisterEventHandler removes every handler first,
			// so no handler is attached twice.
			RegisterEventHandler();
		}

		internal void RegisterEventHandler()
		{
			// Deregistering first makes this call repeatable: removing a delegate that is not
			// attached does nothing in C#, while adding it twice would make it fire twice.
			try
			{
				DeregisterEventHandler();
				VisibleChanged += OnVisibleChanged;
				if (agentGridView != null)
				{
					agentGridView.ItemDoubleClick += HandleItemDoubleClick;
					agentGridView.ReturnKeyDown += HandleItemDoubleClick;
					agentGridView.DataReceived += HandleDataReceived;
					agentGridView.FilterChanged += HandleFilterChanged;
					agentGridView.MouseDown += HandleMouseDown;
					agentGridView.MouseMove += HandleMouseMove;
					agentGridView.DragOver += HandleDragOver;
					agentGridView.DragDrop += HandleDragDrop;
					agentGridView.CurrentItemChanged += HandleCurrentItemChanged;
				}

				// Only the three GroupSelectionToolStripMenuItem entries get the cell and click
				// handlers; the callback-request item and the agent entries added at opening are
				// skipped by the type check.
				foreach (var contextMenuStrip in contextMenuStripEdit.Items)
				{
					var toolStripMenuItem = contextMenuStrip as ToolStrips.GroupSelectionToolStripMenuItem;
					if (toolStripMenuItem == null)
						continue;

					toolStripMenuItem.CellMouseClick += HandleToolStripMenuItemCellClick;
					toolStripMenuItem.Click += HandleToolStripMenuItemClick;
				}

				if (statusStripForResize != null)
				{
					statusStripForResize.MouseDown += HandleResizeBegin;
					statusStripForResize.MouseLeave += HandleResizeMouseLeave;
					statusStripForResize.MouseMove += HandleResizeControl;
					statusStripForResize.MouseUp += HandleResizeEnd;

					// The callback-request entry is shown only if the customer config has
					// IxdalinFeatureEnabled set; the opening handler checks it again for each
					// menu.
					requestToolStripMenuItem.Visible = configController.GetCustomerConfigData().IxdalinFeatureEnabled;
				}
            }
			catch (Exception ex)
			{
				Logger.ErrorException(ex);
			}
		}

		internal void DeregisterEventHandler()
		{
			try
			{
				VisibleChanged -= OnVisibleChanged;
				if (agentGridView != null)
				{
					agentGridView.ItemDoubleClick -= HandleItemDoubleClick;
					agentGridView.ReturnKeyDown -= HandleItemDoubleClick;
					agentGridView.DataReceived -= HandleDataReceived;
					agentGridView.FilterChanged -= HandleFilterChanged;
					agentGridView.MouseDown -= HandleMouseDown;
					agentGridView.MouseMove -= HandleMouseMove;
					agentGridView.DragOver -= HandleDragOver;
					agentGridView.DragDrop -= HandleDragDrop;
					agentGridView.CurrentItemChanged -= HandleCurrentItemChanged;
				}

				foreach (var contextMenuStrip in contextMenuStripEdit.Items)
				{
					var toolStripMenuItem = contextMenuStrip as ToolStrips.GroupSelectionToolStripMenuItem;
					if (toolStripMenuItem == null)
						continue;

					toolStripMenuItem.CellMouseClick -= HandleToolStripMenuItemCellClick;
					toolStripMenuItem.Click -= HandleToolStripMenuItemClick;
				}

				if (statusStripForResize != null)
				{
					statusStripForResize.MouseDown -= HandleResizeBegin;
					statusStripForResize.MouseLeave -= HandleResizeMouseLeave;
					statusStripForResize.MouseMove -= HandleResizeControl;
					statusStripForResize.MouseUp -= HandleResizeEnd;
				}
			}
			catch (Exception ex)
			{
				Logger.ErrorException(ex);
			}
		}

		/// <summary>
		/// A disabled entry is hidden and its DataSource cleared. An enabled one with groups gets a
		/// view sorted by Name, with this control as SynchronizingObject, so its dropdown lists the
		/// target groups alphabetically. Enabled with null groups still clears the source.
		/// </summary>
		private void SetupGroupSelection(ToolStrips.GroupSelectionToolStripMenuItem menuItem, bool enabled, System.Collections.IList groups)
		{
			menuItem.Enabled = enabled;
			menuItem.Visible = enabled;
			menuItem.DropDown.Enabled = enabled;
			menuItem.DataPropertyName = "Name";
			if (!enabled || groups == null)
			{
				menuItem.DataSource = null;
			}
			else
			{
				BindingListViewEx<AcdGroup> bindingListView = new BindingListViewEx<AcdGroup>(groups);
				bindingListView.ApplySort("Name");
				bindingListView.SynchronizingObject = this;
				menuItem.DataSource = bindingListView;
			}
		}

		/// <summary>
		/// Applies the saved settings to the main grid and to the first AgentMonitorGridView inside
		/// each existing group box. Tile mode also resets the row height to the grid's optimum. If
		/// the restored filter is group-by-group, the per-group grids are rebuilt from that filter.
		/// </summary>
		internal void SetAgentListViewSettings(AgentListViewSettings agentListViewSettings)
		{
			agentListViewSettings.Apply(agentGridView);
            if(agentGridView.ViewMode == AgentMonitorGridViewMode.Tile)
                agentGridView.TileRowHeight = agentGridView.OptimalTileRowHeight;
            SetSettingToGroupByGroup();
			foreach (Control control in tableLayoutPanelAgents.Controls)
			{
				var groupBox = control as CollapsibleGroupBox;
				if (groupBox != null)
				{
					foreach (Control ctrl in groupBox.Controls)
					{
						var monitorGridView = ctrl as AgentMonitorGridView.AgentMonitorGridView;
						if (monitorGridView != null)
						{
							agentListViewSettings.Apply(monitorGridView);
                            if (monitorGridView.ViewMode == AgentMonitorGridViewMode.Tile)
                                monitorGridView.TileRowHeight = monitorGridView.OptimalTileRowHeight;
                            break;
						}
					}
				}
			}

			if (agentGridView.Filter.IsGroupByGroup)
				SetGroupByGroup(agentGridView.Filter.IsGroupByGroup, agentGridView.Filter);
		}

		/// <summary>
		/// In group-by-group mode the settings are read from the first per-group grid, because
		/// those grids carry the displayed layout; otherwise they are read from the main grid.
		/// </summary>
		internal AgentListViewSettings GetAgentListViewSettings()
		{
			AgentListViewSettings agentListViewSettings = new AgentListViewSettings();
			AgentMonitorGridView.AgentMonitorGridView agentMonitorGridView = null;
			if (groupByGroupViews != null && groupByGroupViews.Count > 0)
			{
				agentMonitorGridView = groupByGroupViews.First();
			}

			if (agentMonitorGridView != null)
			{
				agentListViewSettings.ReadSettings(agentMonitorGridView);
			}
			else
			{
				agentListViewSettings.ReadSettings(agentGridView);
			}

			return agentListViewSettings;
		}

		internal IEnumerable<AcdGroup> GetAcdFilterGroups()
		{
			// Returns a copy, so callers can enumerate it while the config's group list changes.
			return new List<AcdGroup>(configController.AllGroups);
		}

		internal void SetSingleGroupFilter(int acdGroupId)
		{
			agentGridView.SingleSelectedGroupId = acdGroupId;
			// Keeps the group combo in step with the grid's single-group filter.
			groupBoxManager.EditValue = acdGroupId;
		}

		/// <summary>
		/// Context-menu dropdown rows are bound to ObjectView&lt;AcdGroup&gt; wrappers from
		/// BindingListViewEx; any other bound item yields null, and the caller then ignores the
		/// click.
		/// </summary>
		private static AcdGroup GetSelectedAcdGroup(GroupSelectionMouseEventArgs args)
		{
			var objectView = args.DataBoundItem as ObjectView<AcdGroup>;
			return objectView != null ? objectView.Object : null;
		}

		/// <summary>
		/// Acts on currentMonitorItem, the item last made current in any grid, not on the item
		/// under the mouse when the menu opened.
		/// </summary>
		private void MakeCall()
		{
			if (currentMonitorItem == null)
				return;

			Logger.Trace("FormAgentMonitor.MakeCall {0}", currentMonitorItem);
			makeCall.MakeCall(new CallSetupInformation(currentMonitorItem), true);
		}

		private void MakeCall(ICallingTarget agentMonitorItem)
		{
			Logger.TraceUserAction(this, "MakeCall " + agentMonitorItem);
			makeCall.MakeCall(new CallSetupInformation(agentMonitorItem), true);
		}

		/// <summary>
		/// The target group is passed with the agent into CallSetupInformation; a null item is
		/// ignored.
		/// </summary>
		private void MakeCall(AcdGroup targetGroup, MonitorItem item)
		{
			if (item == null)
				return;

			Logger.TraceUserAction(this, "MakeCall " + item);
			makeCall.MakeCall(new CallSetupInformation(item, targetGroup), true);
		}

		private void MakeInquiry()
		{
			if (currentMonitorItem == null)
				return;

			Logger.TraceUserAction(this, "MakeInquiry " + currentMonitorItem);
			makeCall.MakeInquiryCall(new CallSetupInformation(currentMonitorItem), true);
		}

		private void MakeInquiry(AcdGroup targetGroup, MonitorItem item)
		{
			if (item == null)
				return;

			Logger.TraceUserAction(this, "MakeInquiry " + item);
			makeCall.MakeInquiryCall(new CallSetupInformation(item, targetGroup), true);
		}

		private void TransferBlind()
		{
			if (currentMonitorItem == null)
				return;

			Logger.TraceUserAction(this, "TransferBlind " + currentMonitorItem);
			makeCall.TransferBlind(new CallSetupInformation(currentMonitorItem), true);
		}

		private void TransferBlind(AcdGroup targetGroup, MonitorItem item)
		{
			if (item == null)
				return;

			Logger.TraceUserAction(this, "TransferBlind " + item);
			makeCall.TransferBlind(new CallSetupInformation(item, targetGroup), true);
		}

		/// <summary>
		/// Runs on Load so the group filter label and combo start with the right visibility before
		/// any filter change.
		/// </summary>
		private void AgentMonitorControlLoad(object sender, EventArgs e)
		{
			CheckMenuItems();
		}

		private void CheckMenuItems()
		{
			if (agentGridView == null)
				return;

			if (configController != null && configController.ClientFeatures != null)
			{
                // The group label and combo are shown only when all three hold: the main grid
                // filters on a single group, the client feature GroupFilterInMonitorActive is on,
                // and group-by-group mode is off. The combo then shows the grid's selected group
                // id.
                toolStripLabelGroupSelect.Visibility = agentGridView.IsSingleGroupSelection && configController.ClientFeatures.GroupFilterInMonitorActive && groupByGroupFilter == null ? DevExpress.XtraBars.BarItemVisibility.Always : DevExpress.XtraBars.BarItemVisibility.Never;
                groupBoxManager.Visible = (agentGridView.IsSingleGroupSelection && configController.ClientFeatures.GroupFilterInMonitorActive && groupByGroupFilter == null);
			}

			groupBoxManager.EditValue = agentGridView.SingleSelectedGroupId;
		}

		/// <summary>
		/// Shows the resize strip at the given dock edge. A MaximumSize component of 0 leaves that
		/// dimension unlimited, so for Left or Right the strip is at most 18 pixels wide, and for
		/// Top or Bottom at most 18 pixels high.
		/// </summary>
		internal void SetGripStyle(DockStyle dockStyle)
		{
			DockStyle = dockStyle;
			layoutControlItemResize.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
			statusStripForResize.AllowItemReorder = true;
			statusStripForResize.Cursor = Cursors.SizeAll;
			statusStripForResize.Dock = dockStyle;
			if (dockStyle == DockStyle.Right || dockStyle == DockStyle.Left)
			{
				this.statusStripForResize.MaximumSize = new Size(18, 0);
			}
			else
			{
				this.statusStripForResize.MaximumSize = new Size(0, 18);
			}
		}

		protected override void Dispose(bool disposing)
		{
			// Handlers and the controller update subscription are removed before the components
			// are disposed, so no event reaches a control that is being torn down.
			DeregisterEventHandler();
			if (monitorController != null)
			{
				monitorController.Updated -= HandleMonitorControllerUpdate;
			}
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Runs each time the menu opens. It sets up the call entries for the agent under the
		/// mouse, rebuilds the entries for hidden agents and cancels the menu if nothing is
		/// enabled. The agent under the mouse is stored in the strip's Tag;
		/// HandleToolStripMenuItemCellClick reads it back through the entry's Owner.
		/// </summary>
		private void HandleContextMenuStripEditOpening(object sender, System.ComponentModel.CancelEventArgs args)
		{
			try
			{
				AgentMonitorGridView.AgentMonitorGridView monitorGridView = sender as ContextMenuStrip != null ? (sender as ContextMenuStrip).SourceControl as AgentMonitorGridView.AgentMonitorGridView : null;
				if (monitorGridView != null)
				{
					MonitorItem singleItem = monitorGridView.CurrentMouseItem;
					
					ContextMenuStrip contextMenu = sender as ContextMenuStrip;
					contextMenu.Tag = singleItem;
					// Right-clicking empty grid space (no item under the mouse) cancels the menu
					// at once.
					if (singleItem != null)
					{
						bool itemInCall = acdSession.GetSimplifiedAgentState().HasCall;
						// Callback requests need a non-zero CampaignId in the current group
						// config.
						bool ableRequestCallback = acdSession.ConfigController.GetCurrentGroupConfig().CampaignId != 0;

						bool itemSelf = singleItem.AgentId == ownAgentId();

						// True when the agent's state is none of NotLoggedIn, NotReady or
						// BreakRequested; only then may a callback request be offered.
						bool itemNotLoggedOrNotReady = singleItem.SimplifiedState.Value != SimplifiedAgentStateValues.NotLoggedIn && singleItem.SimplifiedState.Value != SimplifiedAgentStateValues.NotReady &&
													   singleItem.SimplifiedState.Value != SimplifiedAgentStateValues.BreakRequested;

                        // The callback entry stays enabled only if all four checks pass, and it is
                        // shown exactly when enabled.
                        requestToolStripMenuItem.Enabled = !itemSelf;
                        requestToolStripMenuItem.Enabled &= itemNotLoggedOrNotReady;
                        requestToolStripMenuItem.Enabled &= ableRequestCallback;
                        requestToolStripMenuItem.Enabled &= configController.GetCustomerConfigData().IxdalinFeatureEnabled;
                        requestToolStripMenuItem.Visible = requestToolStripMenuItem.Enabled;

                        // The own agent or an agent already in a call gets no call, inquiry or
                        // transfer entries. Otherwise each entry's dropdown lists that agent's
                        // groups and is enabled by the matching capability; inquiry is also
                        // disabled when PhantomCallOnlyToGroup is set.
                        if (itemSelf || singleItem.HasCall)
						{
							SetupGroupSelection(makeCallGroupMenuItem, false, null);
							SetupGroupSelection(inquiryGroupMenuItem, false, null);
							SetupGroupSelection(blindTransferGroupMenuItem, false, null);
						}
						else
						{
							List<AcdGroup> singleItemGroups = new List<AcdGroup>(configController.CreateGroupList(singleItem.GroupIds));
							SetupGroupSelection(makeCallGroupMenuItem, makeCall.AbleToMakeOutboundCall, singleItemGroups);
							SetupGroupSelection(inquiryGroupMenuItem, makeCall.AbleToMakeInquiryCall && !makeCall.PhantomCallOnlyToGroup, singleItemGroups);
							SetupGroupSelection(blindTransferGroupMenuItem, makeCall.AbleToTransferBlind, singleItemGroups);
						}
					}
					else
					{
						args.Cancel = true;
						return;
					}
				}

				// Each agent hidden through the grid's BlackListAgents gets a Show entry tagged
				// "ShowAgent". The agent id is stored as the item name, so agent 42 gets the name
				// "42", which HandleShowAgentClick parses back. Ids no longer in the monitor's
				// item dictionary are skipped.
				List<ToolStripMenuItem> showAgents = new List<ToolStripMenuItem>();
				foreach (int agentId in agentGridView.BlackListAgents)
				{
					if (!monitorController.AllAgentMonitorItems.ContainsKey(agentId))
						continue;

					AgentMonitorItem item = monitorController.AllAgentMonitorItems[agentId];
					ToolStripMenuItem menuItem = new ToolStripMenuItem(item.Name, Properties.Resources.user_25x25, HandleShowAgentClick, item.AgentId.ToString(CultureInfo.InvariantCulture)) {ImageScaling = ToolStripItemImageScaling.None, Tag = "ShowAgent"};
					showAgents.Add(menuItem);
				}
				showAgents.Sort((x, y) => String.CompareOrdinal(x.Text, y.Text));
				// Old Show entries are removed from the end towards the start so RemoveAt does not
				// shift indexes not yet visited; each removed item is disposed because the strip
				// no longer owns it.
				for (int i = contextMenuStripEdit.Items.Count - 1; i >= 0; i--)
				{
					ToolStripItem oldItem = contextMenuStripEdit.Items[i];
					if (!Equals(oldItem.Tag, "ShowAgent"))
						continue;
					contextMenuStripEdit.Items.RemoveAt(i);
					oldItem.Dispose();
				}
				contextMenuStripEdit.Items.AddRange(showAgents.ToArray());
				
				// The menu stays open if any entry is enabled; new Show entries are enabled by
				// default, so a hidden agent alone keeps the menu open.
				bool cancelMenu = false;
				foreach (ToolStripItem item in contextMenuStripEdit.Items)
				{
					if (!item.Enabled)
						continue;
					cancelMenu = true;
					break;
				}

				if(!cancelMenu)
					args.Cancel = true;
			}
			catch (Exception ex)
			{
				Logger.ErrorException(ex);
			}
		}

		/// <summary>
		/// A collapsed box is pinned to CollapsedSize; an expanded box only gets its minimum height
		/// back from the grid's computed height, and SetGroupboxSizes later sets the full size.
		/// </summary>
		private void HandleCollapseChanged(object sender, EventArgs args)
		{
			var groupBox = sender as CollapsibleGroupBox;
			if (groupBox != null)
			{
				if (groupBox.IsCollapsed)
				{
					groupBox.MinimumSize = CollapsibleGroupBox.CollapsedSize;
					groupBox.MaximumSize = CollapsibleGroupBox.CollapsedSize;
				}
				else
				{
					if (groupBox.Controls.Count > 0)
					{
						var monitorGridView = groupBox.Controls[0] as AgentMonitorGridView.AgentMonitorGridView;
						if (monitorGridView != null)
						{
							groupBox.MinimumSize = new Size(0, monitorGridView.GetCalcHeight());
						}
					}
				}
			}
		}

		private void HandleDataReceived(object sender, EventArgs args)
		{
			// DataReceived may be raised off the UI thread, so the call is marshalled onto it
			// before touching the bar item.
			if (InvokeRequired)
			{
				Invoke(new StandardAction<EventArgs>(HandleDataReceived), sender, args);
				return;
			}
			// The timestamp shows when the last data arrived, converted from local time to user
			// time by the session.
			toolStripLabelTimeStamp.Caption = string.Format(AcdSession.GetUserTimeFromLocalTime(DateTime.Now).ToLongTimeString());
		}

		/// <summary>
		/// Handles a click on a group row in an entry's dropdown: the entry's Tag picks the action,
		/// and the target agent comes from the strip's Tag set at opening. A click that does not
		/// resolve to an AcdGroup does nothing.
		/// </summary>
		private void HandleToolStripMenuItemCellClick(object sender, GroupSelectionMouseEventArgs args)
		{
			try
			{
				var contextMenuItem = sender as ToolStrips.GroupSelectionToolStripMenuItem;
				if (contextMenuItem == null)
					return;

				Logger.TraceUserPressed(this, contextMenuItem);
				Logger.TraceM("Chosen group: " + args.DataBoundItem);

				AcdGroup targetGroup = GetSelectedAcdGroup(args);
				if (targetGroup == null)
					return;

				Logger.TraceM("Group id: " + targetGroup.ItemId);

				var tag = (string)contextMenuItem.Tag;
				var targetItem = contextMenuItem.Owner.Tag as MonitorItem;

				switch (tag)
				{
					case "MakeCall":
						MakeCall(targetGroup, targetItem);
						break;

					case "Inquiry":
						MakeInquiry(targetGroup, targetItem);
						break;

					case "BlindTransfer":
						TransferBlind(targetGroup, targetItem);
						break;
				}
			}
			catch (Exception ex)
			{
				Logger.ErrorException(ex);
			}
		}

		/// <summary>
		/// A click on the entry itself, not a group row, runs the action without a target group on
		/// currentMonitorItem; unknown tags fall through the switch with no action.
		/// </summary>
		private void HandleToolStripMenuItemClick(object sender, EventArgs args)
		{
			var contextMenuItem = sender as ToolStrips.GroupSelectionToolStripMenuItem;
			if (contextMenuItem == null)
				return;

			Logger.TraceUserPressed(this, contextMenuItem);

			var tag = (string)contextMenuItem.Tag;
			switch (tag)
			{
				case "MakeCall":
					MakeCall();
					break;

				case "Inquiry":
					MakeInquiry();
					break;

				case "BlindTransfer":
					TransferBlind();
					break;
			}
		}

		private void HandleItemDoubleClick(object sender, MonitorItemEventArgs args)
		{
			// When the current group uses the Ums channel no call is placed, only a warning is
			// logged; both double-click and Return key lead here.
			if(configController.CurrentGroup.GroupAcdChannel == AcdChannel.Ums)
				Logger.Warn("Make call canceled because current group is UMS-group");
			else
				MakeCall(args.MonitorItem as AgentMonitorItem);
		}

		private void HandleViewSettingsClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			try
			{
				// The settings dialog is created once and reused until disposed; it edits the main
				// grid directly.
				if (formListViewSettings == null || formListViewSettings.IsDisposed)
					formListViewSettings = new FormAgentMonitorGridViewSettings(agentGridView);

				formListViewSettings.ShowDialog(this);
				// After the dialog closes, the main grid's settings are copied to every per-group
				// grid.
				SetSettingToGroupByGroup();
				if (AgentGridRefreshed != null)
					AgentGridRefreshed(this, EventArgs.Empty);
			}
			catch (Exception ex)
			{
				Logger.ErrorException(ex);
			}
		}

		private void HandleFilterSettingsClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			try
			{
				AgentMonitorFilter filterInfo = null;
				if (groupByGroupFilter != null)
				{
					// The dialog works on a clone, so cancelling leaves the live filter unchanged.
					// In group-by-group mode it starts from the stored group-by-group filter, not
					// the main grid's.
					filterInfo = groupByGroupFilter.Clone() as AgentMonitorFilter;
				}
				else
				{
					filterInfo = agentGridView.Filter.Clone() as AgentMonitorFilter;
				}

				var formAgentMonitorFilter = new FormAgentMonitorFilter(filterInfo, configController, monitorController);
				if (formAgentMonitorFilter.ShowDialog(this) == DialogResult.OK)
				{
					var filter = formAgentMonitorFilter.GetFilter();
					// A group-by-group filter is not put on the main grid; SetGroupByGroup hands
					// it to the per-group grids it builds, and a plain filter switches back to the
					// single grid.
					if (!filter.IsGroupByGroup)
					{
						agentGridView.Filter = filter;
					}
					SetGroupByGroup(filter.IsGroupByGroup, filter);

					CheckMenuItems();

					if (AgentGridRefreshed != null)
						AgentGridRefreshed(this, EventArgs.Empty);
				}
			}
			catch (Exception ex)
			{
				Logger.ErrorException(ex);
			}
		}

		private void HandleToolStripComboBoxGroupChanged(object sender, EventArgs args)
		{
			try
			{
				// A cleared combo gives a null EditValue, which is ignored; otherwise the value is
				// a group id.
				if (groupBoxManager.EditValue == null)
					return;

				SetSingleGroupFilter((int)groupBoxManager.EditValue);
			}
			catch (Exception ex)
			{
				Logger.ErrorException(ex);
			}
		}

		private void HandleShowAgentClick(object sender, EventArgs args)
		{
			try
			{
				var item = sender as ToolStripMenuItem;
				if (item == null)
					return;

				// The item name holds the agent id as an invariant-culture string, set when the
				// Show entries were built.
				agentGridView.BlackListAgents.Remove(int.Parse(item.Name));
				agentGridView.RefreshView();
			}
			catch (Exception ex)
			{
				Logger.ErrorException(ex);
			}
		}

		private void HandleFilterChanged(object sender, EventArgs args)
		{
			CheckMenuItems();
		}

		private void HandleMouseDown(object sender, MouseEventArgs args)
		{
			// Only left presses are recorded, since only left-button moves can start a drag.
			if (args.Button == MouseButtons.Left)
				lastMouseDownPoint = new Point(args.X, args.Y);
		}

		private void HandleMouseMove(object sender, MouseEventArgs args)
		{
			if (args.Button != MouseButtons.Left)
				return;

			// A drag starts only when both coordinates differ from the last press point. Moving
			// straight along one axis (press at (10,10), move to (15,10)) only updates the stored
			// point to (15,10), so the next move is measured from there.
			if (lastMouseDownPoint.X != args.X && lastMouseDownPoint.Y != args.Y)
			{
				AgentMonitorGridView.AgentMonitorGridView agentMonitorGridView = sender as AgentMonitorGridView.AgentMonitorGridView;
				if (agentMonitorGridView != null)
				{
					MonitorItem monitorItem = agentMonitorGridView.CurrentMouseItem;
					if (monitorItem != null)
					{
						// Agents can be dragged with any effect unless the current group is a Ums
						// group, where DragDropEffects.None is used.
						if (!(configController.CurrentGroup.GroupAcdChannel == AcdChannel.Ums))
						{
							DoDragDrop(monitorItem, DragDropEffects.All);
						}
						else
						{
							DoDragDrop(monitorItem, DragDropEffects.None);
						}
					}
				}
			}
			else
			{
				lastMouseDownPoint = new Point(args.X, args.Y);
			}
		}

		private void HandleDragOver(object sender, DragEventArgs args)
		{
			object objectDragged = null;
			// Data is accepted as a plain object, an InboundCall or an OutboundCall, checked in
			// that order.
			if (args.Data.GetDataPresent(typeof(object)))
				objectDragged = args.Data.GetData(typeof(object));
			else if (args.Data.GetDataPresent(typeof(InboundCall)))
				objectDragged = args.Data.GetData(typeof(InboundCall));
			else if (args.Data.GetDataPresent(typeof(OutboundCall)))
				objectDragged = args.Data.GetData(typeof(OutboundCall));

			if (objectDragged == null)
				return;

			// Copy is the only effect allowed over a grid; the cell under the pointer is
			// highlighted as the drop target.
			args.Effect = DragDropEffects.Copy;

			// Per-group grids share this handler, so the sending grid is used; the main grid is
			// the fallback if the sender is not a grid.
			var gridView = sender as AgentMonitorGridView.AgentMonitorGridView ?? agentGridView;
			MonitorItemCellInfo monitorItemCellInfo = gridView.GetMonitorItemCellInfo(args.X, args.Y);
			if (monitorItemCellInfo != null && monitorItemCellInfo.Cell != null)
				gridView.SetHoverRowCell(monitorItemCellInfo.Cell);
		}

		private void HandleDragDrop(object sender, DragEventArgs args)
		{
			try
			{
				object objectDragged = null;
				if (args.Data.GetDataPresent(typeof(object)))
					objectDragged = args.Data.GetData(typeof(object));
				else if (args.Data.GetDataPresent(typeof(InboundCall)))
					objectDragged = args.Data.GetData(typeof(InboundCall));
				else if (args.Data.GetDataPresent(typeof(OutboundCall)))
					objectDragged = args.Data.GetData(typeof(OutboundCall));

				if (objectDragged == null)
					return;

				var gridView = sender as AgentMonitorGridView.AgentMonitorGridView ?? agentGridView;
				MonitorItemCellInfo monitorItemCellInfo = gridView.GetMonitorItemCellInfo(args.X, args.Y);

				// Dropping anything accepted onto an agent cell blind-transfers to that agent; a
				// drop on empty space does nothing.
				var targetItem = monitorItemCellInfo.MonitorItem;
				if (targetItem == null)
					return;
				
				Logger.TraceUserAction(this, "DragDrop" + targetItem);
				makeCall.TransferBlind(new CallSetupInformation(targetItem), true);
			}
			catch (Exception ex)
			{
				Logger.ErrorException(ex);
			}
		}

		/// <summary>
		/// Returns focus to the main grid when the bar combo's editor closes, so keyboard use goes
		/// on in the grid.
		/// </summary>
		private void HandleToolStripComboBoxGroupDropDownClosed(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			if (agentGridView == null)
				return;

			agentGridView.Focus();
		}

		private void HandleCurrentItemChanged(object sender, EventArgs args)
		{
			// Only one grid may show a current item: when one grid changes, every other per-group
			// grid has its current item cleared.
			AgentMonitorGridView.AgentMonitorGridView agentMonitorGridView = (AgentMonitorGridView.AgentMonitorGridView)sender;
			currentMonitorItem = agentMonitorGridView.CurrentMouseItem;
			
			if (groupByGroupViews != null)
			{
				foreach (AgentMonitorGridView.AgentMonitorGridView monitorGridView in groupByGroupViews)
				{
					if (!ReferenceEquals(monitorGridView, agentMonitorGridView))
					{
						monitorGridView.CurrentMouseItem = null;
					}
				}
			}
		}

		/// <summary>
		/// Runs on each monitor update: refreshes the per-group grid sizes, then offers the profile
		/// group list, or all configured groups if there is none, to the combo.
		/// </summary>
		private void HandleMonitorControllerUpdate(object sender, EventArgs args)
		{
			SetSettingToGroupByGroup();
			if (monitorController != null && monitorController.HasProfileGroupList)
			{
				SetUpdateForGroup(monitorController.GroupList);
			}
			else
			{
				SetUpdateForGroup(configController.AllGroups);
			}
		}

		/// <summary>
		/// Rebinds the combo only when the group lists differ in length or in any DisplayName at
		/// the same index; old [A,B] and new [A,C] differ at index 1 and cause a rebind, while
		/// equal names keep the current binding.
		/// </summary>
		private void SetUpdateForGroup(IList<AcdGroup> newList)
		{
			IList<AcdGroup> oldList = groupBoxManager.DataSource as IList<AcdGroup>;
		
			var different = true;
			if (oldList?.Count == newList?.Count)
			{
				different = false;
				for (int i = 0; i < oldList.Count; i++)
				{
					if (oldList[i].DisplayName != newList[i].DisplayName)
					{
						different = true;
						break;
					}
				}
			}

			if (different)
			{
				groupBoxManager.DataSource = newList;
			}
		}

		/// <summary>
		/// Pausing the controller stops further monitor requeries until StartRequery clears Paused;
		/// neither does anything without a controller.
		/// </summary>
		internal void StopRequery()
		{
			if (monitorController == null)
				return;

			Logger.Debug("#{2} {0}.{1}", MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, 401);
			monitorController.Paused = true;
		}

		internal void StartRequery()
		{
			if (monitorController == null)
				return;

			Logger.Debug("#{2} {0}.{1}", MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, 401);
			monitorController.Paused = false;
		}

		/// <summary>
		/// Switches between the single main grid and the panel of per-group grids; exactly one of
		/// them is visible afterwards.
		/// </summary>
		private void SetGroupByGroup(bool isVisible, AgentMonitorFilter filter)
		{
			agentGridView.Visible = !isVisible;
			tableLayoutPanelAgents.Visible = isVisible;
			if (isVisible)
			{
				CreateGroupByGroupControls(filter);
				agentGridView.SendToBack();
				tableLayoutPanelAgents.Size = tableLayoutPanelAgents.Parent.Size;
			}
			else
			{
				RemoveGroupByGroupControls();
				agentGridView.BringToFront();
				// Docking to None and back to Fill makes the main grid lay itself out again inside
				// the layout control; its current item is also cleared.
				agentGridView.Dock = DockStyle.None;
				agentGridView.Dock = DockStyle.Fill;
				agentGridView.CurrentMouseItem = null;
			}
		}

		/// <summary>
		/// Rebuilds the panel with one row per selected group id: ids of 0 or below are skipped,
		/// and so are ids that match no configured group. Each row holds a collapsible box with a
		/// new grid filtered to that single group and wired to the same handlers as the main grid.
		/// Layout is suspended during the rebuild.
		/// </summary>
		private void CreateGroupByGroupControls(AgentMonitorFilter filter)
		{
			this.SuspendLayout();
			groupByGroupFilter = filter;
			tableLayoutPanelAgents.RowCount = 0;
			tableLayoutPanelAgents.ColumnCount = 1;
			tableLayoutPanelAgents.AutoScroll = true;
			tableLayoutPanelAgents.VerticalScroll.Visible = true;
			int indexRow = 0;
			IEnumerable<AcdGroup> allGroups = GetAcdFilterGroups();

			ClearGroupView();

			groupByGroupViews = new List<AgentMonitorGridView.AgentMonitorGridView>();
			if (filter != null)
			{
				foreach (var group in filter.SelectedGroups)
				{
					if (group <= 0)
					{
						continue;
					}
					// Each grid gets its own clone of the filter, so changing one group's filter
					// never touches the others or the stored filter.
					var newGroupByGroupFilter = (AgentMonitorFilter)filter.Clone();
					tableLayoutPanelAgents.RowCount++;
					tableLayoutPanelAgents.RowStyles.Add(new RowStyle(SizeType.AutoSize));
					var groupBox = new CollapsibleGroupBox();
					if (allGroups != null)
					{
						AcdGroup selectedGroup = allGroups.FirstOrDefault(x => (x as Group).ItemId == group);
						if (selectedGroup == null)
						{
							continue;
						}
						groupBox.Text = selectedGroup.DisplayName;
					}

					groupBox.CollapseChanged += HandleCollapseChanged;

					AgentMonitorGridView.AgentMonitorGridView monitorGridView = new AgentMonitorGridView.AgentMonitorGridView();
					newGroupByGroupFilter.IsSingleGroupSelection = true;
					newGroupByGroupFilter.IsGroupByGroup = true;
					newGroupByGroupFilter.SingleSelectedGroupId = group;

					monitorGridView.Filter = newGroupByGroupFilter;
					monitorGridView.AutoSize = true;
					monitorGridView.AutoSizeMode = AutoSizeMode.GrowAndShrink;
					monitorGridView.AutoScroll = false;



					groupByGroupViews.Add(monitorGridView);

					monitorGridView.SetAgentMonitorController(monitorController);
					// The small width is an initial value; Dock Fill and later SetGroupboxSizes
					// set the real width.
					monitorGridView.Width = 20;
					monitorGridView.Dock = DockStyle.Fill;
					monitorGridView.ContextMenuStrip = contextMenuStripEdit;

					monitorGridView.ShowAgentNumber = !configController.AgentMonitorNumberDisabled;
                    monitorGridView.ShowBreakReason = !configController.NotShowBreakReasonInAgentMonitor;
				    monitorGridView.AbleShowStateColumn = !configController.AgentMonitorStateDisabled;
					monitorGridView.AllGroups = configController.AllGroups.Select(x => x).ToList();
                    monitorGridView.ItemDoubleClick += HandleItemDoubleClick;
					monitorGridView.ReturnKeyDown += HandleItemDoubleClick;
					monitorGridView.MouseDown += HandleMouseDown;
					monitorGridView.MouseMove += HandleMouseMove;
					monitorGridView.DragOver += HandleDragOver;
					monitorGridView.DragDrop += HandleDragDrop;
					monitorGridView.DataReceived += HandleDataReceived;
					monitorGridView.CurrentItemChanged += HandleCurrentItemChanged;
					monitorGridView.AllowDrop = true;
					groupBox.AutoSizeMode = AutoSizeMode.GrowAndShrink;
					// The row index is kept in the grid's Tag.
					monitorGridView.Tag = indexRow;
					groupBox.Controls.Add(monitorGridView);
					groupBox.Dock = DockStyle.None;
					groupBox.AutoSize = true;
					groupBox.Dock = DockStyle.Fill;
					tableLayoutPanelAgents.Controls.Add(groupBox, 0, indexRow);
					indexRow++;
					tableLayoutPanelAgents.Dock = DockStyle.Fill;
					// The grid is started and refreshed before its height is measured, so
					// GetCalcHeight sees the loaded rows when the box minimum is set.
					monitorGridView.Start();
					monitorGridView.RefreshView();
					groupBox.MinimumSize = new Size(0, monitorGridView.GetCalcHeight());
				}
			}
			this.ResumeLayout();
			// Copies the main grid's display settings onto the new grids and sizes their boxes.
			SetSettingToGroupByGroup();
		}

		private void SetSettingToGroupByGroup()
		{
			// Can be reached from the monitor update event, so it marshals to the panel's thread
			// first. The vertical scroll position is saved and restored because resizing the boxes
			// would otherwise move the view.
			if (tableLayoutPanelAgents.InvokeRequired)
			{
				tableLayoutPanelAgents.Invoke(new Action(SetSettingToGroupByGroup));
				return;
			}
			int scroll = tableLayoutPanelAgents.VerticalScroll.Value;
			if (groupByGroupViews != null)
			{
				// The width margin leaves room for the vertical scrollbar: 30 pixels while it is
				// visible, 8 otherwise.
				int widthMargin = tableLayoutPanelAgents.VerticalScroll.Visible ? 30 : 8;
				foreach (AgentMonitorGridView.AgentMonitorGridView agentMonitorGridView in groupByGroupViews)
				{
					SetSettingToAgentMonitorGridView(agentMonitorGridView, widthMargin);
				}
			}
			tableLayoutPanelAgents.VerticalScroll.Value = scroll;
		}

		/// <summary>
		/// The main grid holds the display settings; each per-group grid copies them, gets
		/// group-specific columns for its own group id, and has its box resized to the grid's
		/// computed height.
		/// </summary>
		private void SetSettingToAgentMonitorGridView(AgentMonitorGridView.AgentMonitorGridView agentMonitorGridView, int widthMargin)
		{
			if (agentMonitorGridView.InvokeRequired)
			{
				agentMonitorGridView.Invoke(new System.Action<AgentMonitorGridView.AgentMonitorGridView, int>(SetSettingToAgentMonitorGridView), agentMonitorGridView, widthMargin);
				return;
			}
			agentMonitorGridView.AgentSymbolVisible = agentGridView.AgentSymbolVisible;
			agentMonitorGridView.StateSymbolVisible = agentGridView.StateSymbolVisible;
			agentMonitorGridView.ColumnCount = agentGridView.ColumnCount;
			agentMonitorGridView.PhoneNumberVisble = agentGridView.PhoneNumberVisble;
			agentMonitorGridView.ColumnStatusVisible = agentGridView.ColumnStatusVisible;
			agentMonitorGridView.StateDurationVisible = agentGridView.StateDurationVisible;
			agentMonitorGridView.AllowGroupInfo = configController.AgentAllowGroupNameInMonitor;
			agentMonitorGridView.ColumnCurrentGroupVisible = agentGridView.ColumnCurrentGroupVisible;
			agentMonitorGridView.ViewMode = agentGridView.ViewMode;
			agentMonitorGridView.StateSymbolSize = agentGridView.StateSymbolSize;
			agentMonitorGridView.AgentSymbolSize = agentGridView.AgentSymbolSize;
		    agentMonitorGridView.SortOrder = agentGridView.SortOrder;
            agentMonitorGridView.SortColumn = agentGridView.SortColumn;
			agentMonitorGridView.SetGroupIdToColumns(agentMonitorGridView.Filter.SingleSelectedGroupId);
			CollapsibleGroupBox groupBox = agentMonitorGridView.Parent as CollapsibleGroupBox;
			if (groupBox != null)
			{
				int height = agentMonitorGridView.GetCalcHeight();
				SetGroupboxSizes(groupBox, height, widthMargin);
			}
			else
			{
				Logger.WarnM("groupbox of agentMonitorGridView is null");
			}
		}

		/// <summary>
		/// Collapsed boxes stay at CollapsedSize. Expanded boxes get minimum, size and maximum from
		/// the computed height and the layout width minus margin: a 749-pixel layout with the
		/// scrollbar shown gives 749 - 30 = 719. Widths of 30 or less leave the size as is. The
		/// finally block resumes layout even when sizing throws.
		/// </summary>
		private void SetGroupboxSizes(CollapsibleGroupBox groupBox, int height, int widthMargin)
		{
			if (groupBox.InvokeRequired)
			{
				groupBox.Invoke(new System.Action<CollapsibleGroupBox, int, int>(SetGroupboxSizes), groupBox, height, widthMargin);
				return;
			}
			try
			{
				groupBox.SuspendLayout();
				if (groupBox.IsCollapsed)
				{
					groupBox.MinimumSize = CollapsibleGroupBox.CollapsedSize;
					groupBox.MaximumSize = CollapsibleGroupBox.CollapsedSize;
				}
				else if (groupBox.MinimumSize.Height != height)
				{
					groupBox.MinimumSize = new Size(0, height);
				}
				groupBox.AutoSize = false;
				if (layoutControl.Width > 30 && !groupBox.IsCollapsed)
				{
					groupBox.Size = new Size(layoutControl.Width - widthMargin, height);
					groupBox.MaximumSize = new Size(layoutControl.Width - widthMargin, height);
				}
			}
			catch (Exception ex)
			{
				Logger.ErrorException(ex);
			}
			finally
			{
				groupBox.ResumeLayout();
			}
		}

		/// <summary>
		/// Each old grid has its handlers removed, is stopped and loses its controller, so a
		/// disposed grid gets no more updates. The panel's controls are copied to a list before
		/// Clear, then disposed, because Clear only detaches them.
		/// </summary>
		private void ClearGroupView()
		{
			if (groupByGroupViews != null)
			{
				foreach (AgentMonitorGridView.AgentMonitorGridView view in groupByGroupViews)
				{
                    view.ItemDoubleClick -= HandleItemDoubleClick;
					view.ReturnKeyDown -= HandleItemDoubleClick;
                    view.MouseDown -= HandleMouseDown;
					view.MouseMove -= HandleMouseMove;
					view.DragOver -= HandleDragOver;
					view.DragDrop -= HandleDragDrop;
					view.DataReceived -= HandleDataReceived;
					view.CurrentItemChanged -= HandleCurrentItemChanged;
					view.Stop();
					view.SetAgentMonitorController(null);
				}
				groupByGroupViews.Clear();
			}
			var oldControls = tableLayoutPanelAgents.Controls.Cast<Control>().ToList();
			tableLayoutPanelAgents.Controls.Clear();
			foreach (Control oldControl in oldControls)
			{
				oldControl.Dispose();
			}
		}

		protected override void OnResize(EventArgs e)
		{
			// The per-group panel follows the control's full size.
			tableLayoutPanelAgents.Size = Size;
			base.OnResize(e);
		}

		protected override void OnClientSizeChanged(EventArgs e)
		{
			// Client-size changes resize the group boxes to the new width.
			SetSettingToGroupByGroup();
			base.OnClientSizeChanged(e);
		}

		/// <summary>
		/// Clearing the filter also makes CheckMenuItems show the single-group combo again.
		/// </summary>
		private void RemoveGroupByGroupControls()
		{
			groupByGroupFilter = null;
			ClearGroupView();
		}

		/// <summary>
		/// Uses currentMonitorItem; nothing is raised when no item is current or no one has
		/// subscribed.
		/// </summary>
		private void HandleContextRequestClick(object sender, EventArgs e)
		{
			if (currentMonitorItem == null)
				return;

			if (CallbackRequestClicked != null)
			{
				var args = new IntegerEventArgs(currentMonitorItem.AgentId);
				CallbackRequestClicked(this, args);
			}
		}

		/// <summary>
		/// Wired to the plain combo's DropDownClosed and has no body; the bar-combo overload with
		/// ItemClickEventArgs is the one that refocuses the grid.
		/// </summary>
		private void HandleToolStripComboBoxGroupDropDownClosed(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// Designer layout: the context menu with its three group entries and the request entry,
		/// the main grid inside the layout control above a hidden resize strip, and the top bar
		/// with view, filter, group selection and timestamp. The constructor later replaces the
		/// captions set here with resource texts.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.contextMenuStripEdit = new ContextMenuStrip(this.components);
			this.makeCallGroupMenuItem = new ToolStrips.GroupSelectionToolStripMenuItem();
			this.inquiryGroupMenuItem = new ToolStrips.GroupSelectionToolStripMenuItem();
			this.blindTransferGroupMenuItem = new ToolStrips.GroupSelectionToolStripMenuItem();
			this.requestToolStripMenuItem = new ToolStripMenuItem();
			this.statusStripForResize = new StatusStrip();
			this.agentGridView = new AgentMonitorGridView.AgentMonitorGridView();
			this.barManager = new DevExpress.XtraBars.BarManager(this.components);
			this.bar2 = new DevExpress.XtraBars.Bar();
			this.settingsButton = new DevExpress.XtraBars.BarButtonItem();
			this.filterButton = new DevExpress.XtraBars.BarButtonItem();
			this.toolStripLabelGroupSelect = new DevExpress.XtraBars.BarStaticItem();
			this.toolStripComboBoxGroup = new DevExpress.XtraBars.BarEditItem();
			this.repositoryItemLookUpEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
			this.toolStripLabelTimeStamp = new DevExpress.XtraBars.BarStaticItem();
			this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
			this.repositoryItemComboBox1 = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
			this.defaultLookAndFeel = new DevExpress.LookAndFeel.DefaultLookAndFeel(this.components);
			this.layoutControl = new DevExpress.XtraLayout.LayoutControl();
			this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
			this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItemResize = new DevExpress.XtraLayout.LayoutControlItem();
			this.toolStripComboBoxGroup2 = new ComboBox();
			this.contextMenuStripEdit.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.barManager)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEdit1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControl)).BeginInit();
			this.layoutControl.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItemResize)).BeginInit();
			this.SuspendLayout();
			// 
			// contextMenuStripEdit
			// 
			this.contextMenuStripEdit.BackColor = Color.White;
			this.contextMenuStripEdit.ImageScalingSize = new Size(20, 20);
			this.contextMenuStripEdit.Items.AddRange(new ToolStripItem[] {
			this.makeCallGroupMenuItem,
			this.inquiryGroupMenuItem,
			this.blindTransferGroupMenuItem,
			this.requestToolStripMenuItem});
			this.contextMenuStripEdit.Name = "contextMenuStrip";
			this.contextMenuStripEdit.RenderMode = ToolStripRenderMode.System;
			this.contextMenuStripEdit.Size = new Size(199, 108);
			this.contextMenuStripEdit.Opening += new System.ComponentModel.CancelEventHandler(this.HandleContextMenuStripEditOpening);
			// 
			// makeCallGroupMenuItem
			// 
			this.makeCallGroupMenuItem.CallReasonInputSize = new Size(200, 2);
			this.makeCallGroupMenuItem.DataPropertyName = "";
			this.makeCallGroupMenuItem.DataSource = null;
			this.makeCallGroupMenuItem.Image = Properties.Resources.annehmen;
			this.makeCallGroupMenuItem.Name = "makeCallGroupMenuItem";
			this.makeCallGroupMenuItem.Size = new Size(198, 26);
			this.makeCallGroupMenuItem.Tag = "MakeCall";
			this.makeCallGroupMenuItem.Text = "Anrufen";
			this.makeCallGroupMenuItem.Visible = false;
			// 
			// inquiryGroupMenuItem
			// 
			this.inquiryGroupMenuItem.CallReasonInputSize = new Size(200, 2);
			this.inquiryGroupMenuItem.DataPropertyName = "";
			this.inquiryGroupMenuItem.DataSource = null;
			this.inquiryGroupMenuItem.Image = Properties.Resources.Rückfrage_Size241;
			this.inquiryGroupMenuItem.Name = "inquiryGroupMenuItem";
			this.inquiryGroupMenuItem.Size = new Size(198, 26);
			this.inquiryGroupMenuItem.Tag = "Inquiry";
			this.inquiryGroupMenuItem.Text = "Rückfrage";
			this.inquiryGroupMenuItem.Visible = false;
			// 
			// blindTransferGroupMenuItem
			// 
			this.blindTransferGroupMenuItem.CallReasonInputSize = new Size(200, 2);
			this.blindTransferGroupMenuItem.DataPropertyName = "";
			this.blindTransferGroupMenuItem.DataSource = null;
			this.blindTransferGroupMenuItem.Image = Properties.Resources.vermitteln_blind;
			this.blindTransferGroupMenuItem.Name = "blindTransferGroupMenuItem";
			this.blindTransferGroupMenuItem.Size = new Size(198, 26);
			this.blindTransferGroupMenuItem.Tag = "BlindTransfer";
			this.blindTransferGroupMenuItem.Text = "Blind weiterleiten";
			// 
			// requestToolStripMenuItem
			// 
			this.requestToolStripMenuItem.Name = "requestToolStripMenuItem";
			this.requestToolStripMenuItem.Size = new Size(198, 26);
			this.requestToolStripMenuItem.Click += new EventHandler(this.HandleContextRequestClick);
			// 
			// statusStripForResize
			// 
			this.statusStripForResize.AutoSize = false;
			this.statusStripForResize.BackColor = Color.FromArgb(211, 217, 222);
			this.statusStripForResize.Dock = DockStyle.None;
			this.statusStripForResize.ImageScalingSize = new Size(20, 20);
			this.statusStripForResize.Location = new Point(0, 188);
			this.statusStripForResize.Name = "statusStripForResize";
			this.statusStripForResize.RightToLeft = RightToLeft.No;
			this.statusStripForResize.Size = new Size(749, 30);
			this.statusStripForResize.TabIndex = 6;
			this.statusStripForResize.Text = "statusStrip1";
			// 
			// agentGridView
			// 
			this.agentGridView.AgentSymbolSize = AgentSymbolSize.Size16X16;
			this.agentGridView.AgentSymbolVisible = false;
			this.agentGridView.AllowDrop = true;
			this.agentGridView.ColumnCurrentGroupVisible = false;
			this.agentGridView.ColumnStatusDurationWidth = 20;
			this.agentGridView.ColumnStatusVisible = false;
			this.agentGridView.ColumnStatusWidth = 40;
			this.agentGridView.ContextMenuStrip = this.contextMenuStripEdit;
			this.agentGridView.Location = new Point(2, 2);
			this.agentGridView.Name = "agentGridView";
			this.agentGridView.PhoneNumberVisble = false;
			this.agentGridView.RefreshRate = 5000;
			this.agentGridView.Size = new Size(745, 184);
			this.agentGridView.StateDurationDisplayIsAllowed = false;
			this.agentGridView.StateDurationVisible = false;
			this.agentGridView.StateSymbolSize = StateSymbolSize.Size23X20;
			this.agentGridView.StateSymbolVisible = false;
			this.agentGridView.TabIndex = 5;
			// 
			// barManager
			// 
			this.barManager.AllowCustomization = false;
			this.barManager.AllowMoveBarOnToolbar = false;
			this.barManager.AllowQuickCustomization = false;
			this.barManager.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
			this.bar2});
			this.barManager.DockControls.Add(this.barDockControlTop);
			this.barManager.DockControls.Add(this.barDockControlBottom);
			this.barManager.DockControls.Add(this.barDockControlLeft);
			this.barManager.DockControls.Add(this.barDockControlRight);
			this.barManager.Form = this;
			this.barManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
			this.settingsButton,
			this.filterButton,
			this.toolStripLabelGroupSelect,
			this.toolStripLabelTimeStamp,
			this.toolStripComboBoxGroup});
			this.barManager.MainMenu = this.bar2;
			this.barManager.MaxItemId = 7;
			this.barManager.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
			this.repositoryItemComboBox1,
			this.repositoryItemLookUpEdit1});
			// 
			// bar2
			// 
			this.bar2.BarName = "Hauptmenü";
			this.bar2.DockCol = 0;
			this.bar2.DockRow = 0;
			this.bar2.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
			this.bar2.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
			new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.settingsButton, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
			new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.filterButton, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
			new DevExpress.XtraBars.LinkPersistInfo(this.toolStripLabelGroupSelect, true),
			new DevExpress.XtraBars.LinkPersistInfo(this.toolStripComboBoxGroup),
			new DevExpress.XtraBars.LinkPersistInfo(this.toolStripLabelTimeStamp)});
			this.bar2.OptionsBar.AllowQuickCustomization = false;
			this.bar2.OptionsBar.DisableClose = true;
			this.bar2.OptionsBar.DisableCustomization = true;
			this.bar2.OptionsBar.DrawDragBorder = false;
			this.bar2.OptionsBar.MultiLine = true;
			this.bar2.OptionsBar.UseWholeRow = true;
			this.bar2.Text = "Hauptmenü";
			// 
			// settingsButton
			// 
			this.settingsButton.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Left;
			this.settingsButton.Caption = "Ansicht";
			this.settingsButton.Glyph = Properties.Resources.customizegrid_16x16;
			this.settingsButton.Id = 0;
			this.settingsButton.LargeGlyph = Properties.Resources.customizegrid_16x16;
			this.settingsButton.Name = "settingsButton";
			this.settingsButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.HandleViewSettingsClick);
			// 
			// filterButton
			// 
			this.filterButton.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Left;
			this.filterButton.Caption = "Filter";
			this.filterButton.Glyph = Properties.Resources.filter_16x16;
			this.filterButton.Id = 1;
			this.filterButton.LargeGlyph = Properties.Resources.filter_32x32;
			this.filterButton.Name = "filterButton";
			this.filterButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.HandleFilterSettingsClick);
			// 
			// toolStripLabelGroupSelect
			// 
			this.toolStripLabelGroupSelect.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Left;
			this.toolStripLabelGroupSelect.Caption = "Gruppen-Filter";
			this.toolStripLabelGroupSelect.Id = 3;
			this.toolStripLabelGroupSelect.Name = "toolStripLabelGroupSelect";
			this.toolStripLabelGroupSelect.TextAlignment = StringAlignment.Near;
			// 
			// toolStripComboBoxGroup
			// 
			this.toolStripComboBoxGroup.Edit = this.repositoryItemLookUpEdit1;
			this.toolStripComboBoxGroup.Id = 6;
			this.toolStripComboBoxGroup.Name = "toolStripComboBoxGroup";
			this.toolStripComboBoxGroup.Width = 200;
			this.toolStripComboBoxGroup.EditValueChanged += new EventHandler(this.HandleToolStripComboBoxGroupChanged);
			this.toolStripComboBoxGroup.HiddenEditor += new DevExpress.XtraBars.ItemClickEventHandler(this.HandleToolStripComboBoxGroupDropDownClosed);
			// 
			// repositoryItemLookUpEdit1
			// 
			this.repositoryItemLookUpEdit1.AutoHeight = false;
			this.repositoryItemLookUpEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.repositoryItemLookUpEdit1.Name = "repositoryItemLookUpEdit1";
			this.repositoryItemLookUpEdit1.NullText = "";
			// 
			// toolStripLabelTimeStamp
			// 
			this.toolStripLabelTimeStamp.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
			this.toolStripLabelTimeStamp.Caption = "00:00:00";
			this.toolStripLabelTimeStamp.Id = 5;
			this.toolStripLabelTimeStamp.Name = "toolStripLabelTimeStamp";
			this.toolStripLabelTimeStamp.TextAlignment = StringAlignment.Near;
			// 
			// barDockControlTop
			// 
			this.barDockControlTop.CausesValidation = false;
			this.barDockControlTop.Dock = DockStyle.Top;
			this.barDockControlTop.Location = new Point(0, 0);
			this.barDockControlTop.Margin = new Padding(4, 4, 4, 4);
			this.barDockControlTop.Size = new Size(749, 28);
			// 
			// barDockControlBottom
			// 
			this.barDockControlBottom.CausesValidation = false;
			this.barDockControlBottom.Dock = DockStyle.Bottom;
			this.barDockControlBottom.Location = new Point(0, 246);
			this.barDockControlBottom.Margin = new Padding(4, 4, 4, 4);
			this.barDockControlBottom.Size = new Size(749, 0);
			// 
			// barDockControlLeft
			// 
			this.barDockControlLeft.CausesValidation = false;
			this.barDockControlLeft.Dock = DockStyle.Left;
			this.barDockControlLeft.Location = new Point(0, 28);
			this.barDockControlLeft.Margin = new Padding(4, 4, 4, 4);
			this.barDockControlLeft.Size = new Size(0, 218);
			// 
			// barDockControlRight
			// 
			this.barDockControlRight.CausesValidation = false;
			this.barDockControlRight.Dock = DockStyle.Right;
			this.barDockControlRight.Location = new Point(749, 28);
			this.barDockControlRight.Margin = new Padding(4, 4, 4, 4);
			this.barDockControlRight.Size = new Size(0, 218);
			// 
			// repositoryItemComboBox1
			// 
			this.repositoryItemComboBox1.AutoHeight = false;
			this.repositoryItemComboBox1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.repositoryItemComboBox1.DropDownRows = 15;
			this.repositoryItemComboBox1.Name = "repositoryItemComboBox1";
			this.repositoryItemComboBox1.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
			// 
			// defaultLookAndFeel
			// 
			this.defaultLookAndFeel.LookAndFeel.SkinName = "AgentClient-Skin";
			// 
			// layoutControl
			// 
			this.layoutControl.AllowCustomization = false;
			this.layoutControl.Controls.Add(this.agentGridView);
			this.layoutControl.Controls.Add(this.statusStripForResize);
			this.layoutControl.Dock = DockStyle.Fill;
			this.layoutControl.Location = new Point(0, 28);
			this.layoutControl.Margin = new Padding(0);
			this.layoutControl.Name = "layoutControl";
			this.layoutControl.Root = this.layoutControlGroup1;
			this.layoutControl.Size = new Size(749, 218);
			this.layoutControl.TabIndex = 11;
			this.layoutControl.Text = "layoutControl1";
			// 
			// layoutControlGroup1
			// 
			this.layoutControlGroup1.CustomizationFormText = "layoutControlGroup1";
			this.layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
			this.layoutControlGroup1.GroupBordersVisible = false;
			this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
			this.layoutControlItem1,
			this.layoutControlItemResize});
			this.layoutControlGroup1.Location = new Point(0, 0);
			this.layoutControlGroup1.Name = "layoutControlGroup1";
			this.layoutControlGroup1.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
			this.layoutControlGroup1.Size = new Size(749, 218);
			this.layoutControlGroup1.TextVisible = false;
			// 
			// layoutControlItem1
			// 
			this.layoutControlItem1.Control = this.agentGridView;
			this.layoutControlItem1.CustomizationFormText = "layoutControlItem1";
			this.layoutControlItem1.Location = new Point(0, 0);
			this.layoutControlItem1.Name = "layoutControlItem1";
			this.layoutControlItem1.Size = new Size(749, 188);
			this.layoutControlItem1.TextSize = new Size(0, 0);
			this.layoutControlItem1.TextVisible = false;
			// 
			// layoutControlItemResize
			// 
			this.layoutControlItemResize.Control = this.statusStripForResize;
			this.layoutControlItemResize.CustomizationFormText = "layoutControlItemResize";
			this.layoutControlItemResize.Location = new Point(0, 188);
			this.layoutControlItemResize.Name = "layoutControlItemResize";
			this.layoutControlItemResize.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
			this.layoutControlItemResize.Size = new Size(749, 30);
			this.layoutControlItemResize.TextSize = new Size(0, 0);
			this.layoutControlItemResize.TextVisible = false;
			this.layoutControlItemResize.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
			// 
			// toolStripComboBoxGroup2
			// 
			this.toolStripComboBoxGroup2.FormattingEnabled = true;
			this.toolStripComboBoxGroup2.Location = new Point(300, 4);
			this.toolStripComboBoxGroup2.Name = "toolStripComboBoxGroup2";
			this.toolStripComboBoxGroup2.Size = new Size(200, 24);
			this.toolStripComboBoxGroup2.TabIndex = 16;
			this.toolStripComboBoxGroup2.DropDownClosed += new EventHandler(this.HandleToolStripComboBoxGroupDropDownClosed);
			this.toolStripComboBoxGroup2.SelectedValueChanged += new EventHandler(this.HandleToolStripComboBoxGroupChanged);
			// 
			// AgentMonitorControl
			// 
			this.AutoScaleDimensions = new SizeF(8F, 16F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.Controls.Add(this.toolStripComboBoxGroup2);
			this.Controls.Add(this.layoutControl);
			this.Controls.Add(this.barDockControlLeft);
			this.Controls.Add(this.barDockControlRight);
			this.Controls.Add(this.barDockControlBottom);
			this.Controls.Add(this.barDockControlTop);
			this.Margin = new Padding(0);
			this.Name = "AgentMonitorControl";
			this.Size = new Size(749, 246);
			this.Load += new EventHandler(this.AgentMonitorControlLoad);
			this.contextMenuStripEdit.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.barManager)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEdit1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControl)).EndInit();
			this.layoutControl.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItemResize)).EndInit();
			this.ResumeLayout(false);
		}
	}
}
