using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using AgentClient.App.Controls;
using AgentClient.App.ToolStrips;
using AgentClient.Core.CustomEventArgs;
using AgentClient.Core.Enums;
using AgentClient.Core.Session;
using AgentClient.Core.ViewProfiles;
using AgentClient.CrossCutting.Logger;
using DevExpress.XtraEditors;

namespace AgentClient.App.Forms
{
    /// <summary>
    /// The bar the client shrinks to at a screen edge: the telephony toolbar, the feature
    /// toolbar, the call, call data (statistic) and UMS displays and the calls-waiting display
    /// side by side (one above the other at the left or right edge). Undocking from its menu
    /// raises DockViewClosed; the host then shows the main window again.
    /// </summary>
    public partial class FormAcdDockBar : XtraForm
    {
        private const string TelephonyStyle = "Telephony";
        private const string FeaturesStyle = "Features";
        private const string WaitingStyle = "Waiting";

        private readonly AcdSession acdSession;
        private DockEdges appDockEdge;
        private bool hideCompleteFeatureToolbar;
        private bool smallIconsInFeatureToolBar;
        private bool iconsOnlyInFeatureToolbar;
        private bool smallIconsInTelephonyToolbar;
        private bool iconsOnlyInTelephonyToolbar;

        /// <summary>Asks the host whether the client may close; the host may cancel.</summary>
        public event CancelEventHandler CheckClosing;
        public event EventHandler DockViewClosed;
        public event KeyEventHandler DockBarKeyDown;
        public event EventHandler AgentGridRefreshed;

        internal FormAcdDockBar(AcdSession acdSession, AcdFormManager acdFormManager, Form ownerForm, SystemType runningSystem)
        {
            InitializeComponent();
            this.acdSession = acdSession;
            Owner = ownerForm;
            acdDockToolbarTelephony.Initialize(acdSession, acdFormManager);
            acdDockToolbarTelephony.AgentInfo = acdSession.AgentInfo;
            acdDockToolbarFeatures.Initialize(acdSession, acdFormManager);
            acdCallDisplayDock.InitCallDispatcher(acdSession.CallDispatcher, () => DateTime.Now);
            callDataDisplayDock.Initialize(acdSession.GetAgentStatisticController());
            acdUmsDisplayDock.InitMessageDispatcher(acdSession.EmsController);
            var agentStateView = new AcdAgentStateView(acdSession);
            agentStateView.Changed += acdUmsDisplayDock.OnAgentStateViewEventChanged;
            // The session keeps the view through its handlers, so the view is released with the bar.
            Disposed += (sender, e) => agentStateView.Dispose();
            callsWaitingDisplayDock.Initialize(acdSession.GroupMonitorController);
            // Mono leaves a side-docked strip's height out of its auto-sized toolbar's preferred size, so
            // at a side each toolbar is kept at least as large as its strip wants, or the displays cover it.
            foreach (var strip in ToolbarStrips)
                strip.Layout += (sender, e) => strip.Parent.MinimumSize = AtSide ? strip.PreferredSize : Size.Empty;
        }

        internal DockBarSetting DockBarSetting { get; set; }

        private ToolStrip[] ToolbarStrips => new ToolStrip[] { acdDockToolbarTelephony.toolStrip, acdDockToolbarFeatures.toolStrip };

        private bool AtSide => appDockEdge == DockEdges.Left || appDockEdge == DockEdges.Right;

        internal DockEdges AppDockEdge
        {
            get { return appDockEdge; }
            set
            {
                appDockEdge = value;
                acdDockToolbarTelephony.CheckNewDockPosition(value);
                acdDockToolbarTelephony.SetDockStyle(value);
                acdDockToolbarFeatures.SetDockStyle(value);
                acdCallDisplayDock.SetDockStyle(value);
                callDataDisplayDock.SetDockStyle(value);
                acdUmsDisplayDock.SetDockStyle(value);
                callsWaitingDisplayDock.SetDockStyle(value);
                var vertical = value == DockEdges.Left || value == DockEdges.Right;
                flowLayoutPanel.FlowDirection = vertical ? FlowDirection.TopDown : FlowDirection.LeftToRight;
                // Mono keeps a strip's vertical layout once docked to fill; the layout follows the edge as with StackWithOverflow.
                // Under Mono a horizontal strip wants the height it has, under Windows its tallest item's: at the top or
                // bottom each strip is given its tallest item's height, or it stays as tall as it was at a side.
                foreach (var strip in ToolbarStrips)
                {
                    strip.LayoutStyle = vertical ? ToolStripLayoutStyle.VerticalStackWithOverflow : ToolStripLayoutStyle.HorizontalStackWithOverflow;
                    if (!vertical)
                        strip.Height = strip.Items.Cast<ToolStripItem>().Max(item => item.GetPreferredSize(Size.Empty).Height + item.Margin.Vertical) + strip.Padding.Vertical;
                }
                if (Visible)
                    PlaceAtEdge();
            }
        }

        internal bool HideCompleteFeatureToolbar
        {
            get { return hideCompleteFeatureToolbar; }
            set
            {
                hideCompleteFeatureToolbar = value;
                acdDockToolbarFeatures.SetVisible(!value);
            }
        }

        internal bool SmallIconsInFeatureToolBar
        {
            get { return smallIconsInFeatureToolBar; }
            set
            {
                smallIconsInFeatureToolBar = value;
                acdDockToolbarFeatures.SetIconType(value);
            }
        }

        internal bool IconsOnlyInFeatureToolbar
        {
            get { return iconsOnlyInFeatureToolbar; }
            set
            {
                iconsOnlyInFeatureToolbar = value;
                acdDockToolbarFeatures.ShowIconsOnly(value);
            }
        }

        internal bool SmallIconsInTelephonyToolbar
        {
            get { return smallIconsInTelephonyToolbar; }
            set
            {
                smallIconsInTelephonyToolbar = value;
                acdDockToolbarTelephony.SetIconType(value);
            }
        }

        internal bool IconsOnlyInTelephonyToolbar
        {
            get { return iconsOnlyInTelephonyToolbar; }
            set
            {
                iconsOnlyInTelephonyToolbar = value;
                acdDockToolbarTelephony.ShowIconsOnly(value);
            }
        }

        internal Dictionary<ToolbarFeatures, bool> ToolBarFeaturesVisibilityList
        {
            get { return acdDockToolbarFeatures.ToolBarFeaturesVisibilityList; }
            set { acdDockToolbarFeatures.ToolBarFeaturesVisibilityList = value; }
        }

        internal bool WaitingEnabled
        {
            get { return callsWaitingDisplayDock.Visible; }
            set { callsWaitingDisplayDock.Visible = value; }
        }

        /// <summary>
        /// Each part's colours by its name; a part without a style gets its default colours.
        /// </summary>
        internal DockBarStyleList DockBarStyle
        {
            get
            {
                var list = new DockBarStyleList();
                list.AddStyle(TelephonyStyle, acdDockToolbarTelephony.GetSkin());
                list.AddStyle(FeaturesStyle, acdDockToolbarFeatures.GetSkin());
                list.AddStyle(WaitingStyle, callsWaitingDisplayDock.GetSkin());
                return list;
            }
            set
            {
                DockBarStyle style = null;
                acdDockToolbarTelephony.SetSkin(value?.StyleList.TryGetValue(TelephonyStyle, out style) == true ? style : null);
                acdDockToolbarFeatures.SetSkin(value?.StyleList.TryGetValue(FeaturesStyle, out style) == true ? style : null);
                callsWaitingDisplayDock.SetSkin(value?.StyleList.TryGetValue(WaitingStyle, out style) == true ? style : null);
            }
        }

        internal Size AgentMonitorSize
        {
            get { return acdDockToolbarFeatures.AgentMonitorSize; }
            set { acdDockToolbarFeatures.AgentMonitorSize = value; }
        }

        internal string AgentMonitorSettings
        {
            get { return acdDockToolbarFeatures.AgentMonitorSettings; }
            set { acdDockToolbarFeatures.AgentMonitorSettings = value; }
        }

        internal Size PhoneBookSize
        {
            get { return acdDockToolbarFeatures.PhoneBookSize; }
            set { acdDockToolbarFeatures.PhoneBookSize = value; }
        }

        internal Size AcdCallHistorySize
        {
            get { return acdDockToolbarFeatures.AcdCallHistorySize; }
            set { acdDockToolbarFeatures.AcdCallHistorySize = value; }
        }

        internal Size StandingDataSize
        {
            get { return acdDockToolbarFeatures.StandingDataSize; }
            set { acdDockToolbarFeatures.StandingDataSize = value; }
        }

        internal Size AgentCallHistorySize
        {
            get { return acdDockToolbarFeatures.AgentCallHistorySize; }
            set { acdDockToolbarFeatures.AgentCallHistorySize = value; }
        }

        internal Size BrowserSize
        {
            get { return acdDockToolbarFeatures.BrowserSize; }
            set { acdDockToolbarFeatures.BrowserSize = value; }
        }

        internal Size CallPickListSize
        {
            get { return acdDockToolbarFeatures.CallPickListSize; }
            set { acdDockToolbarFeatures.CallPickListSize = value; }
        }

        internal Size GuidelineSize
        {
            get { return acdDockToolbarFeatures.GuidelineSize; }
            set { acdDockToolbarFeatures.GuidelineSize = value; }
        }

        internal Size GroupMonitorSize
        {
            get { return acdDockToolbarFeatures.GroupMonitorSize; }
            set { acdDockToolbarFeatures.GroupMonitorSize = value; }
        }

        internal string GroupMonitorSettings
        {
            get { return acdDockToolbarFeatures.GroupMonitorSettings; }
            set { acdDockToolbarFeatures.GroupMonitorSettings = value; }
        }

        internal string ActiveFilterString
        {
            set { acdDockToolbarFeatures.ActiveFilterString = value; }
        }

        internal void RegisterEventHandler()
        {
            DeregisterEventHandler();
            acdDockToolbarTelephony.CloseClicked += HandleCloseClicked;
            acdDockToolbarTelephony.DockEdgeChanged += HandleDockEdgeChanged;
            acdDockToolbarFeatures.AgentGridRefreshed += HandleAgentGridRefreshed;
        }

        internal void DeregisterEventHandler()
        {
            acdDockToolbarTelephony.CloseClicked -= HandleCloseClicked;
            acdDockToolbarTelephony.DockEdgeChanged -= HandleDockEdgeChanged;
            acdDockToolbarFeatures.AgentGridRefreshed -= HandleAgentGridRefreshed;
        }

        /// <summary>
        /// Docks the bar at the given edge of the owner's screen and shows it.
        /// </summary>
        internal void Show(DockEdges dockEdge, Form owner, bool activate)
        {
            if (Owner == null)
                Owner = owner;
            AppDockEdge = dockEdge == DockEdges.NotSet ? DockEdges.Top : dockEdge;
            Show();
            PlaceAtEdge();
            if (activate)
                Activate();
        }

        private void PlaceAtEdge()
        {
            var area = Screen.FromControl(Owner ?? this).WorkingArea;
            // The parts wrap into further columns or rows where the screen's edge is too short for them.
            var size = flowLayoutPanel.GetPreferredSize(AtSide ? new Size(0, area.Height) : new Size(area.Width, 0));
            switch (appDockEdge)
            {
                case DockEdges.Left:
                    Bounds = new Rectangle(area.Left, area.Top, size.Width, area.Height);
                    break;
                case DockEdges.Right:
                    Bounds = new Rectangle(area.Right - size.Width, area.Top, size.Width, area.Height);
                    break;
                case DockEdges.Bottom:
                    Bounds = new Rectangle(area.Left, area.Bottom - size.Height, area.Width, size.Height);
                    break;
                default:
                    Bounds = new Rectangle(area.Left, area.Top, area.Width, size.Height);
                    break;
            }
        }

        private void HandleCloseClicked(object sender, EventArgs e)
        {
            acdDockToolbarFeatures.CloseAllWindow();
            DockViewClosed?.Invoke(this, EventArgs.Empty);
        }

        private void HandleDockEdgeChanged(object sender, IntegerEventArgs e)
        {
            AppDockEdge = (DockEdges)e.IntegerValue;
        }

        private void HandleAgentGridRefreshed(object sender, EventArgs e)
        {
            AgentGridRefreshed?.Invoke(this, e);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            DockBarKeyDown?.Invoke(this, e);
            base.OnKeyDown(e);
        }

        /// <summary>
        /// Closing by the user (Alt+F4) asks the host first, as closing the main window does.
        /// </summary>
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            if (e.CloseReason == CloseReason.UserClosing)
            {
                var args = new CancelEventArgs();
                CheckClosing?.Invoke(this, args);
                e.Cancel = args.Cancel;
            }
            if (!e.Cancel)
                Logger.Debug("{0} dock bar closes", Logger.GetMyFullName());
            base.OnFormClosing(e);
        }
    }
}
