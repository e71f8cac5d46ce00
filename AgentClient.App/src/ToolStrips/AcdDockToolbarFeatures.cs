/*
 * Builds a dockable feature toolbar for the agent client: a strip of buttons for the agent
 * monitor, messenger, phone book, call histories, standing data, browser, call picking, guideline,
 * group monitor and workitem view. InitializeComponent creates the buttons, and Initialize then
 * calls Init on each one the form manager permits and hides the rest. SetDockStyle, ShowIconsOnly
 * and SetIconType form a chain: each stores its flag in a field and calls the next one, so
 * captions, display style, images and minimum height are always re-applied together. The dock edge
 * and skin colours stored here decide how OnPaintBackground draws the fill and separator line. The
 * size and settings properties pass straight through to the buttons so their windows' layout can
 * be saved and restored.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using AgentClient.App.Controls;
using AgentClient.App.Forms;
using AgentClient.App.Properties;
using AgentClient.Core.Enums;
using AgentClient.Core.Resources;
using AgentClient.Core.Session;
using AgentClient.CrossCutting.Logger;
using AgentClient.Core.Annotations;


namespace AgentClient.App.ToolStrips
{
    using Resources = AgentClient.App.Properties.Resources;

    /// <summary>
    /// Hosts one ToolStripEx and owns all of its feature buttons. It relays the agent monitor's
    /// grid refresh event, and it opens and closes the workitem window itself.
    /// </summary>
    internal sealed class AcdDockToolbarFeatures : AcdToolStripBase
    {
        /// <summary>
        /// Last value given to ShowIconsOnly. SetDockStyle and SetVisibilityForToolStripItem pass
        /// it back in so the mode survives layout changes.
        /// </summary>
        private bool showIconsOnly;
        /// <summary>
        /// Last value given to SetIconType. ShowIconsOnly passes it back in, so changing the
        /// display mode keeps the chosen icon size.
        /// </summary>
        private bool smallIcons;
        /// <summary>
        /// Records each visibility set through SetVisibilityForToolStripItem, keyed by feature.
        /// Initialize creates it anew, so that call must come first and any earlier entries are
        /// dropped.
        /// </summary>
        private Dictionary<ToolbarFeatures, bool> toolBarFeaturesVisibilityList;
        /// <summary>
        /// Dock edge last passed to SetDockStyle. OnPaintBackground reads it to choose where the
        /// separator line goes.
        /// </summary>
        private DockEdges dockStyle;

        /// <summary>
        /// Internal, not private, so code outside this class in the same assembly can reach the
        /// strip directly.
        /// </summary>
        internal ToolStripEx toolStrip;
        private ToolStripButton toolStripButtonMessenger;
        private PhoneBookToolStripButton phoneBookToolStripButton;
        private AcdCallHistoryToolStripButton acdCallHistoryToolStripButton;
        private StandingDataToolStripButton standingDataToolStripButton;
        private AgentCallHistoryToolStripButton agentCallHistoryToolStripButton;
        private AgentMonitorToolStripButton agentMonitorToolStripButton;
        private ClientWebBrowserToolStripButton toolStripButtonBrowser;
        private CallPickingToolStripButton callPickingToolStripButton;
        private GuidelineToolStripButton guidelineToolStripButton;
        private GroupMonitorToolStripButton groupMonitorToolStripButton;
        private ToolStripButton toolStripButtonEMS;

        /// <summary>
        /// Raised again, with the original sender, each time the agent monitor button reports a
        /// grid refresh.
        /// </summary>
        public event EventHandler AgentGridRefreshed;

        /// <summary>
        /// Default skin. SetSkin puts these same three colours back when it is given null.
        /// </summary>
        private DockBarStyle dockBarStyle = new DockBarStyle
        {
            BorderColor = Color.CornflowerBlue,
            ButtonColor = Color.Transparent,
            FontColor = Color.Black,
        };

        /// <summary>
        /// InitializeComponent must run first because it creates every button field that the lines
        /// below use.
        /// </summary>
        public AcdDockToolbarFeatures()
        {
            InitializeComponent();

            // Replaces the group monitor caption loaded from resources. SetDockStyle sets it again
            // later.
            groupMonitorToolStripButton.Text = Captions.Gruppen_Monitor;

            toolStripButtonMessenger.Click += OnButtonMessengerClick;


            // Turns on user painting with double buffering and a full redraw on resize, so
            // OnPaintBackground redraws the separator line at its new position whenever the size
            // changes.
            SetStyle(ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer | ControlStyles.OptimizedDoubleBuffer, true);

            Logger.Debug(Logger.GetMyFullName());

            // Subscribes the relay, so listeners of this toolbar do not need a reference to the
            // agent monitor button.
            agentMonitorToolStripButton.AgentGridRefreshed += HandleAgentGridRefreshed;
        }

        /// <summary>
        /// Clears to the system control colour, fills an area in the skin's ButtonColor, then draws
        /// a 3‑pixel line in BorderColor on the edge that faces the rest of the window. Any
        /// exception is logged and painting stops, so a partly drawn background can remain.
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs e)
        {
            try
            {
                // Alle bisheringen Grafiken löschen.
                e.Graphics.Clear(SystemColors.Control);
                // Both the fill rectangle and the line end points are chosen from the stored dock
                // edge below.
                Rectangle border;
                PointF lineStart, lineEnd;

                // Trennlinie je nach Dock Style zeichnen 
                switch (dockStyle)
                {
                    case DockEdges.Bottom:
                        // Docked at the bottom, the separator line runs 1 pixel below the top of
                        // the control, and the fill starts 3 pixels lower so it does not cover
                        // the line.
                        border = new Rectangle(new Point(ClientRectangle.Location.X, ClientRectangle.Location.Y + 3), new Size(ClientRectangle.Size.Width, ClientRectangle.Bottom));
                        lineStart = new PointF(ClientRectangle.Location.X, ClientRectangle.Location.Y + 1);
                        lineEnd = new PointF(ClientRectangle.Size.Width, ClientRectangle.Location.Y + 1);
                        break;
                    case DockEdges.Left:
                        // Docked left, the line sits 2 pixels inside the right edge, and the fill
                        // is 3 pixels narrower than the control.
                        border = new Rectangle(new Point(ClientRectangle.Location.X, ClientRectangle.Location.Y), new Size(ClientRectangle.Size.Width - 3, ClientRectangle.Bottom));
                        lineStart = new PointF(ClientRectangle.Size.Width - 2, ClientRectangle.Location.Y);
                        lineEnd = new PointF(ClientRectangle.Size.Width - 2, ClientRectangle.Bottom);
                        break;
                    // Docked right, the line runs 1 pixel inside the left edge, and the fill
                    // starts 3 pixels in. With a control from x 0, the line is at x 1 and the fill
                    // begins at x 3.
                    case DockEdges.Right:
                        border = new Rectangle(new Point(ClientRectangle.Location.X + 3, ClientRectangle.Location.Y), new Size(ClientRectangle.Size.Width, ClientRectangle.Bottom));
                        lineStart = new PointF(ClientRectangle.Location.X + 1, ClientRectangle.Location.Y);
                        lineEnd = new PointF(ClientRectangle.Location.X + 1, ClientRectangle.Bottom);
                        break;
                    // This branch handles Top and also any dock edge not listed above.
                    default:
                        // Docked at the top (the default case), the line lies 5 pixels above the
                        // bottom of the control. With a control from y 0 to 40, the line lies
                        // at y 35 and the fill ends at y 37.
                        border = new Rectangle(new Point(ClientRectangle.Location.X, ClientRectangle.Location.Y), new Size(ClientRectangle.Size.Width, ClientRectangle.Bottom - 3));
                        lineStart = new PointF(ClientRectangle.Location.X, ClientRectangle.Bottom - 5);
                        lineEnd = new PointF(ClientRectangle.Size.Width, ClientRectangle.Bottom - 5);
                        break;
                }

                // Hintergrund des Toolbars einfärben
                e.Graphics.FillRectangle(new SolidBrush(dockBarStyle.ButtonColor), border);

                // die Linie am Rand zeichnen 
                e.Graphics.DrawLine(new Pen(new SolidBrush(dockBarStyle.BorderColor), 3), lineStart, lineEnd);

            }
            catch (Exception ex)
            {
                Logger.ErrorException(ex);
            }
        }

        /// <summary>
        /// Passes the agent monitor's event on unchanged. The null check skips raising when no one
        /// has subscribed.
        /// </summary>
        void HandleAgentGridRefreshed(object sender, EventArgs e)
        {
            if (AgentGridRefreshed != null)
                AgentGridRefreshed(sender, e);
        }

        /// <summary>
        /// Sets up the buttons for a session. For each feature, a permitted button gets Init with
        /// the controllers it needs and is shown, and a forbidden one is only hidden and never gets
        /// Init. Layout is suspended for the whole run. Any exception is logged and not rethrown,
        /// so buttons handled before the failure keep their new state.
        /// </summary>
        internal override void Initialize(AcdSession acdSession, AcdFormManager acdFormManager)
        {
            try
            {
                Logger.Debug("{0}.{1}",
                   System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name,
                   System.Reflection.MethodBase.GetCurrentMethod().Name);

                SuspendLayout();

                // A new, empty dictionary on every call, so visibility recorded before the session
                // started is lost here.
                toolBarFeaturesVisibilityList = new Dictionary<ToolbarFeatures, bool>();
                // The base class gets the session and form manager before any button is set up.
                base.Initialize(acdSession, acdFormManager);

                // Kept for the workitem window, which needs the session's controllers when the EMS
                // button is clicked and when all windows are closed.
                this.acdSession = acdSession;
                if (acdFormManager.PhoneBookFormPermitted)
                {
                    phoneBookToolStripButton.Init(acdSession.PhoneBookController, acdSession.StateController);
                    phoneBookToolStripButton.Visible = true;
                }
                else
                {
                    phoneBookToolStripButton.Visible = false;
                }

                if (acdFormManager.CallHistoryFormPermitted)
                {
                    acdCallHistoryToolStripButton.Init(acdSession.ContactHistoryController);
                    acdCallHistoryToolStripButton.Visible = true;
                }
                else
                {
                    acdCallHistoryToolStripButton.Visible = false;
                }

                if (acdFormManager.StandingDataFormPermitted)
                {
                    standingDataToolStripButton.Init(acdSession.CallDispatcher, acdSession.PhoneBookController, acdSession.StateController, acdSession.EmsController);
                    standingDataToolStripButton.Visible = true;
                }
                else
                {
                    standingDataToolStripButton.Visible = false;
                }

                if (acdFormManager.AgentCallHistoryFormPermitted)
                {
                    agentCallHistoryToolStripButton.Init(acdSession.CreateAgentCallHistoryController(), acdSession.StateController);
                    agentCallHistoryToolStripButton.Visible = true;
                }
                else
                {
                    agentCallHistoryToolStripButton.Visible = false;
                }

                if (acdFormManager.AgentMonitorFormPermitted)
                {
                    // The agent monitor gets the whole session and a way to read its list view
                    // settings from the form manager, not single controllers.
                    agentMonitorToolStripButton.Init(acdSession, acdFormManager.GetAgentListViewSettings);
                    agentMonitorToolStripButton.Visible = true;
                }
                else
                {
                    agentMonitorToolStripButton.Visible = false;
                }


                if (acdFormManager.GroupMonitorFormPermitted)
                {
                    groupMonitorToolStripButton.Init(acdSession.GroupMonitorController);
                    groupMonitorToolStripButton.Visible = true;
                }
                else
                {
                    groupMonitorToolStripButton.Visible = false;
                }

                if (acdFormManager.ClientWebBrowserFormPermitted)
                {
                    // The browser button gets a scripting interface built from the state, config
                    // and phone book controllers together with the form manager.
                    toolStripButtonBrowser.Init(acdSession, new AgentClientScriptingInterface(acdSession.StateController, acdFormManager, acdSession.ConfigController, acdSession.PhoneBookController));
                    toolStripButtonBrowser.Visible = true;
                }
                else
                {
                    toolStripButtonBrowser.Visible = false;
                }

                // The messenger button has no Init call, so permission only decides whether it is
                // visible.
                toolStripButtonMessenger.Visible = acdFormManager.MessengerFormPermitted;

                if (acdFormManager.CallPickListFormPermitted)
                {
                    callPickingToolStripButton.Init(acdSession);
                    callPickingToolStripButton.Visible = true;
                }
                else
                {
                    callPickingToolStripButton.Visible = false;
                }

                if (acdFormManager.GuidelineFormPermitted)
                {
                    guidelineToolStripButton.Init(acdSession.CallDispatcher, acdSession.GuidelineController);
                    guidelineToolStripButton.Visible = true;
                    // Opens the guideline drop-down right away, through the same handler that the
                    // button's Click event uses.
                    ShowDropDown(this.guidelineToolStripButton, new EventArgs());
                }
                else
                {
                    guidelineToolStripButton.Visible = false;
                }
                // The EMS button has no Init. Its click handler checks the permission again before
                // it opens anything.
                if (acdFormManager.WorkitemFormPermitted)
                {
                    toolStripButtonEMS.Visible = true;
                }
                else
                {
                    toolStripButtonEMS.Visible = false;
                }

                ResumeLayout(true);
            }
            catch (Exception ex)
            {
                Logger.ErrorException(ex);
            }
        }

        /// <summary>
        /// Calls Clear on each feature button that has one, before the base dispose. The messenger
        /// and EMS buttons are plain ToolStripButtons and have no Clear. Buttons that never got
        /// Init are cleared as well.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            try
            {
                Logger.Debug("{0}.{1}",
                   System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name,
                   System.Reflection.MethodBase.GetCurrentMethod().Name);

                phoneBookToolStripButton.Clear();
                acdCallHistoryToolStripButton.Clear();
                standingDataToolStripButton.Clear();
                agentCallHistoryToolStripButton.Clear();
                agentMonitorToolStripButton.Clear();
                groupMonitorToolStripButton.Clear();
                toolStripButtonBrowser.Clear();
                callPickingToolStripButton.Clear();
                guidelineToolStripButton.Clear();

                base.Dispose(disposing);
            }
            catch (Exception ex)
            {
                Logger.ErrorException(ex);
            }
        }
        /// <summary>
        /// Serves as the Click handler of the split buttons, and Initialize calls it directly. A
        /// sender that is not a ToolStripSplitButton causes an InvalidCastException, which is only
        /// logged.
        /// </summary>
        private void ShowDropDown(object sender, EventArgs e)
        {
            try
            {
                ((ToolStripSplitButton)sender).ShowDropDown();
            }
            catch (Exception ex)
            {
                Logger.ErrorException(ex);
            }
        }

        /// <summary>
        /// Stellt den Anzeigestyle der ToolBaritems je nach Ausrichtung des Toolbars ein
        /// </summary>
        internal void SetDockStyle(DockEdges dockStyle)
        {
            try
            {
                Logger.Debug("{0}.{1}, DockStyle: {2}",
                   System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name,
                   System.Reflection.MethodBase.GetCurrentMethod().Name,
                   dockStyle);

                this.dockStyle = dockStyle;

                // Each button's grip goes to the side opposite the dock edge: Bottom gives Top,
                // Top gives Bottom, Right gives Left and Left gives Right.
                switch (dockStyle)
                {
                    case DockEdges.Bottom:
                        BackgroundImage = Resources.backgroundFeaturesBottom;

                        phoneBookToolStripButton.SetGripStyle(DockStyle.Top);
                        acdCallHistoryToolStripButton.SetGripStyle(DockStyle.Top);
                        standingDataToolStripButton.SetGripStyle(DockStyle.Top);
                        agentCallHistoryToolStripButton.SetGripStyle(DockStyle.Top);
                        agentMonitorToolStripButton.SetGripStyle(DockStyle.Top);
                        groupMonitorToolStripButton.SetGripStyle(DockStyle.Top);
                        toolStripButtonBrowser.SetGripStyle(DockStyle.Top);
                        callPickingToolStripButton.SetGripStyle(DockStyle.Top);
                        guidelineToolStripButton.SetGripStyle(DockStyle.Top);

                        break;
                    case DockEdges.Top:
                        BackgroundImage = Resources.backgroundFeaturesTop;
                        phoneBookToolStripButton.SetGripStyle(DockStyle.Bottom);
                        acdCallHistoryToolStripButton.SetGripStyle(DockStyle.Bottom);
                        standingDataToolStripButton.SetGripStyle(DockStyle.Bottom);
                        agentCallHistoryToolStripButton.SetGripStyle(DockStyle.Bottom);
                        agentMonitorToolStripButton.SetGripStyle(DockStyle.Bottom);
                        groupMonitorToolStripButton.SetGripStyle(DockStyle.Bottom);
                        toolStripButtonBrowser.SetGripStyle(DockStyle.Bottom);
                        callPickingToolStripButton.SetGripStyle(DockStyle.Bottom);
                        guidelineToolStripButton.SetGripStyle(DockStyle.Bottom);
                        break;
                    case DockEdges.Right:
                        BackgroundImage = Resources.backgroundFeaturesRight;
                        phoneBookToolStripButton.SetGripStyle(DockStyle.Left);
                        acdCallHistoryToolStripButton.SetGripStyle(DockStyle.Left);
                        standingDataToolStripButton.SetGripStyle(DockStyle.Left);
                        agentCallHistoryToolStripButton.SetGripStyle(DockStyle.Left);
                        agentMonitorToolStripButton.SetGripStyle(DockStyle.Left);
                        groupMonitorToolStripButton.SetGripStyle(DockStyle.Left);
                        toolStripButtonBrowser.SetGripStyle(DockStyle.Left);
                        callPickingToolStripButton.SetGripStyle(DockStyle.Left);
                        guidelineToolStripButton.SetGripStyle(DockStyle.Left);

                        break;
                    case DockEdges.Left:
                        BackgroundImage = Resources.backgroundFeaturesLeft;
                        phoneBookToolStripButton.SetGripStyle(DockStyle.Right);
                        acdCallHistoryToolStripButton.SetGripStyle(DockStyle.Right);
                        standingDataToolStripButton.SetGripStyle(DockStyle.Right);
                        agentCallHistoryToolStripButton.SetGripStyle(DockStyle.Right);
                        agentMonitorToolStripButton.SetGripStyle(DockStyle.Right);
                        groupMonitorToolStripButton.SetGripStyle(DockStyle.Right);
                        toolStripButtonBrowser.SetGripStyle(DockStyle.Right);
                        callPickingToolStripButton.SetGripStyle(DockStyle.Right);
                        guidelineToolStripButton.SetGripStyle(DockStyle.Right);

                        break;
                }


                switch (dockStyle)
                {
                    case DockEdges.Top:
                    case DockEdges.Bottom:
                        // In a horizontal bar, {0} in each caption becomes a line break, so the
                        // caption wraps onto two lines under the icon and keeps the button narrow.
                        agentMonitorToolStripButton.Text = string.Format(Captions.User_0_Monitor, Environment.NewLine);
                        groupMonitorToolStripButton.Text = string.Format(Captions.Gruppen_0_Monitor, Environment.NewLine);
                        acdCallHistoryToolStripButton.Text = string.Format(Captions.Anruf_0_Historie, Environment.NewLine);
                        standingDataToolStripButton.Text = string.Format(Captions.Stamm_0_Daten, Environment.NewLine);
                        phoneBookToolStripButton.Text = string.Format(Captions.Telefon_0_Buch, Environment.NewLine);
                        agentCallHistoryToolStripButton.Text = string.Format(Captions.Anruf_0_Liste, Environment.NewLine);
                        callPickingToolStripButton.Text = string.Format(Captions.Anruf_0_holen, Environment.NewLine);
                        guidelineToolStripButton.Text = string.Format(Captions.Leit_0_faden, Environment.NewLine);
                        toolStripButtonMessenger.Text = Captions.Messenger;
                        toolStripButtonBrowser.Text = Captions.Browser;

                        toolStripButtonEMS.Text = string.Format(Captions.Non_Voice_0_Bearbeitung, Environment.NewLine);
                        // A horizontal strip sizes itself and fills this control. A vertical strip
                        // has AutoSize off and is docked right.
                        toolStrip.AutoSize = true;
                        toolStrip.Dock = DockStyle.Fill;
                        break;
                    case DockEdges.Left:
                    case DockEdges.Right:
                        // A vertical bar uses one-line captions because the width, not the height,
                        // is the limiting size.
                        agentMonitorToolStripButton.Text = Captions.Monitor_ACD_User;
                        groupMonitorToolStripButton.Text = Captions.Gruppen_Monitor;
                        acdCallHistoryToolStripButton.Text = Captions.Anruf_Historie;
                        standingDataToolStripButton.Text = Captions.Stammdaten;
                        phoneBookToolStripButton.Text = Captions.Telefonbuch;
                        agentCallHistoryToolStripButton.Text = Captions.Anrufliste;
                        callPickingToolStripButton.Text = Captions.Anruf_holen;
                        guidelineToolStripButton.Text = Captions.Leitfaden;
                        toolStripButtonMessenger.Text = Captions.Messenger;
                        toolStripButtonBrowser.Text = Captions.Browser;

                        toolStripButtonEMS.Text = Captions.Non_Voice_Bearbeitung;
                        toolStrip.AutoSize = false;
                        toolStrip.Dock = DockStyle.Right;
                        break;
                }
                // This control always fills its container. The strip then takes over this
                // control's size limits.
                Dock = DockStyle.Fill;
                toolStrip.MaximumSize = MaximumSize;
                toolStrip.MinimumSize = MinimumSize;
                // Re-applies the stored display mode. That call also re-runs SetIconType, so the
                // images and minimum height follow the new layout.
                ShowIconsOnly(showIconsOnly);
            }
            catch (Exception ex)
            {
                Logger.ErrorException(ex);
            }
        }

        /// <summary>
        /// Zeigt die ToolbarItems ohne TextLabel an. 
        /// Dabei werden bei einem vertikalen Toolbar andere Optionen eingestellt
        /// als bei einem horizontalen.
        /// </summary>
        internal void ShowIconsOnly(bool iconsOnly)
        {
            try
            {
                Logger.Debug("{0}.{1} IconsOnly: {2}",
                   System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name,
                   System.Reflection.MethodBase.GetCurrentMethod().Name,
                   iconsOnly);

                showIconsOnly = iconsOnly;

                SuspendLayout();

                // Items are enumerated as object, so anything that is not a ToolStripItem is
                // skipped.
                foreach (object item in toolStrip.Items)
                {
                    ToolStripItem toolBarItem = item as ToolStripItem;
                    if (toolBarItem == null) continue;

                    if (iconsOnly)
                    {
                        toolBarItem.DisplayStyle = ToolStripItemDisplayStyle.Image;

                        // This tests this control's own Dock, not the stored dock edge. When it is
                        // Left or Right, each item gets a fixed size. With Width 60, each button
                        // becomes 55 by 35 pixels.
                        if (Dock == DockStyle.Left || Dock == DockStyle.Right)
                        {
                            toolBarItem.AutoSize = false;
                            toolBarItem.Size = new Size(Width - 5, 35);
                        }
                        else
                        {
                            toolBarItem.AutoSize = true;
                        }
                    }
                    else
                    {
                        // With text shown, items size themselves, which undoes any fixed size set
                        // in icons-only mode.
                        toolBarItem.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
                        toolBarItem.AutoSize = true;
                    }
                }
                SetIconType(smallIcons);

                ResumeLayout(true);
            }
            catch (Exception ex)
            {
                Logger.ErrorException(ex);
            }
        }

        /// <summary>
        /// Stellt kleine oder große Icons für die ToolBarItems ein 
        /// </summary>
        internal void SetIconType(bool useSmallIcons)
        {
            try
            {

                Logger.Debug("{0}.{1} SmallIcons: {2}",
                   System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name,
                   System.Reflection.MethodBase.GetCurrentMethod().Name,
                   useSmallIcons);

                SuspendLayout();
                smallIcons = useSmallIcons;
                if (useSmallIcons)
                {
                    toolStripButtonMessenger.Image = Resources.messenger_Size18;
                    phoneBookToolStripButton.Image = Resources.telefonbuch_Size18;
                    acdCallHistoryToolStripButton.Image = Resources.anrufliste_global_Size18;
                    standingDataToolStripButton.Image = Resources.stammdaten_Size18;
                    agentCallHistoryToolStripButton.Image = Resources.anrufliste_agent_Size18;
                    agentMonitorToolStripButton.Image = Resources.agentenmonitor_Size18;
                    toolStripButtonBrowser.Image = Resources.globe_Size18;
                    callPickingToolStripButton.Image = Resources.anruf_holen_Size18;
                    guidelineToolStripButton.Image = Resources.leitfaden_Size18;
                }
                else
                {
                    toolStripButtonMessenger.Image = Resources.messenger1;
                    phoneBookToolStripButton.Image = Resources.telefonbuch;
                    acdCallHistoryToolStripButton.Image = Resources.anrufliste_global;
                    standingDataToolStripButton.Image = Resources.stammdaten;
                    agentCallHistoryToolStripButton.Image = Resources.anrufliste_agent;
                    agentMonitorToolStripButton.Image = Resources.agentenmonitor;
                    toolStripButtonBrowser.Image = Resources.globe1;
                    callPickingToolStripButton.Image = Resources.anruf_holen;
                    guidelineToolStripButton.Image = Resources.leitfaden;
                }
                // Counts only the visible items, so hidden features do not add height.
                int visibleItems = 0;
                // Höhe des Panel entsprechend der ICON - Größe einstellen
                foreach (object item in toolStrip.Items)
                {
                    ToolStripItem toolBarItem = item as ToolStripItem;

                    if (toolBarItem != null && toolBarItem.Visible) visibleItems++;
                }

                // Heights per item: 37 in icons-only mode, otherwise 40 for small and 46 for large
                // icons. With 5 visible items in icons-only mode: 5 × 37 = 185. With small icons
                // and text: 5 × 40 = 200. With large icons and text: 5 × 46 = 230. The width is
                // left as it is.
                if (Dock == DockStyle.Left || Dock == DockStyle.Right)
                {
                    if (showIconsOnly) MinimumSize = new Size(MinimumSize.Width, visibleItems * 37);
                    else
                    {
                        MinimumSize = useSmallIcons
                        ? new Size(MinimumSize.Width, visibleItems * 40)
                        : new Size(MinimumSize.Width, visibleItems * 46);
                    }
                }

                ResumeLayout(true);
            }
            catch (Exception ex)
            {
                Logger.ErrorException(ex);
            }
        }

        /// <summary>
        /// Schaltet die Sichtbarkeit eines ToolBarItems aus oder ein
        /// </summary>
        internal void SetVisibilityForToolStripItem(ToolbarFeatures toolbarFeature, bool visible)
        {
            try
            {
                Logger.Debug("{0}.{1} ToolbarFeature: {2} visible: {3}",
                    System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name,
                    System.Reflection.MethodBase.GetCurrentMethod().Name,
                    toolbarFeature,
                    visible);

                switch (toolbarFeature)
                {
                    case ToolbarFeatures.AgentMonitor:
                        agentMonitorToolStripButton.Visible = visible;
                        break;
                    case ToolbarFeatures.Messenger:
                        toolStripButtonMessenger.Visible = visible;
                        break;
                    case ToolbarFeatures.Phonebook:
                        phoneBookToolStripButton.Visible = visible;
                        break;
                    case ToolbarFeatures.CallHistory:
                        acdCallHistoryToolStripButton.Visible = visible;
                        break;
                    case ToolbarFeatures.StandingData:
                        standingDataToolStripButton.Visible = visible;
                        break;
                    case ToolbarFeatures.AgentCallHistory:
                        agentCallHistoryToolStripButton.Visible = visible;
                        break;
                    case ToolbarFeatures.Browser:
                        toolStripButtonBrowser.Visible = visible;
                        break;
                    case ToolbarFeatures.CallPickList:
                        callPickingToolStripButton.Visible = visible;
                        break;
                    case ToolbarFeatures.Guideline:
                        guidelineToolStripButton.Visible = visible;
                        break;
                    case ToolbarFeatures.GroupMonitor:
                        groupMonitorToolStripButton.Visible = visible;
                        break;
                    case ToolbarFeatures.Workitem:
                        toolStripButtonEMS.Visible = visible;
                        break;
                }
                // The indexer adds or overwrites, so repeated calls for one feature keep only the
                // latest value. Features with no case above are still recorded.
                toolBarFeaturesVisibilityList[toolbarFeature] = visible;
                ShowIconsOnly(showIconsOnly);
            }
            catch (Exception ex)
            {
                Logger.ErrorException(ex);
            }
        }

        /// <summary>
        /// Shows or hides the whole control. Each listed button ends up visible only when visible
        /// is true and its form is permitted. The guideline button is not changed here. Unlike the
        /// methods above, this does not re-run the size logic.
        /// </summary>
        internal void SetVisible(bool visible)
        {
            Visible = visible;
            agentMonitorToolStripButton.Visible = visible && AcdFormManager.AgentMonitorFormPermitted;
            toolStripButtonMessenger.Visible = visible && AcdFormManager.MessengerFormPermitted;
            phoneBookToolStripButton.Visible = visible && AcdFormManager.PhoneBookFormPermitted;
            acdCallHistoryToolStripButton.Visible = visible && AcdFormManager.CallHistoryFormPermitted;
            standingDataToolStripButton.Visible = visible && AcdFormManager.StandingDataFormPermitted;
            agentCallHistoryToolStripButton.Visible = visible && AcdFormManager.AgentCallHistoryFormPermitted;
            toolStripButtonBrowser.Visible = visible && AcdFormManager.ClientWebBrowserFormPermitted;
            callPickingToolStripButton.Visible = visible && AcdFormManager.CallPickListFormPermitted;
            groupMonitorToolStripButton.Visible = visible && AcdFormManager.GroupMonitorFormPermitted;
            toolStripButtonEMS.Visible = visible && AcdFormManager.WorkitemFormPermitted;
        }

        /// <summary>
        /// Reading returns the live dictionary. Assigning applies each entry through
        /// SetVisibilityForToolStripItem, in the order the dictionary yields them, and only then
        /// stores the given dictionary in place of the current one.
        /// </summary>
        internal Dictionary<ToolbarFeatures, bool> ToolBarFeaturesVisibilityList
        {
            get { return toolBarFeaturesVisibilityList; }
            set
            {
                foreach (KeyValuePair<ToolbarFeatures, bool> item in value)
                {
                    SetVisibilityForToolStripItem(item.Key, item.Value);
                }

                toolBarFeaturesVisibilityList = value;
            }
        }

        /// <summary>
        /// These properties pass straight through to the buttons that own the feature windows. They
        /// are marked as used implicitly, so they have no direct callers in code.
        /// </summary>
        [UsedImplicitly]
        public Size AgentMonitorSize
        {
            get { return agentMonitorToolStripButton.AgentMonitorSize; }
            set { agentMonitorToolStripButton.AgentMonitorSize = value; }
        }

        [UsedImplicitly]
        public string AgentMonitorSettings
        {
            get { return agentMonitorToolStripButton.AgentMonitorSettings; }
            set { agentMonitorToolStripButton.AgentMonitorSettings = value; }
        }

        [UsedImplicitly]
        public Size PhoneBookSize
        {
            get { return phoneBookToolStripButton.PhoneBookSize; }
            set { phoneBookToolStripButton.PhoneBookSize = value; }
        }

        [UsedImplicitly]
        public Size AcdCallHistorySize
        {
            get { return acdCallHistoryToolStripButton.AcdCallHistorySize; }
            set { acdCallHistoryToolStripButton.AcdCallHistorySize = value; }
        }

        [UsedImplicitly]
        public Size StandingDataSize
        {
            get { return standingDataToolStripButton.StandingDataSize; }
            set { standingDataToolStripButton.StandingDataSize = value; }
        }

        [UsedImplicitly]
        public Size AgentCallHistorySize
        {
            get { return agentCallHistoryToolStripButton.AgentCallHistorySize; }
            set { agentCallHistoryToolStripButton.AgentCallHistorySize = value; }
        }

        [UsedImplicitly]
        public Size CallPickListSize
        {
            get { return callPickingToolStripButton.CallPickListSize; }
            set { callPickingToolStripButton.CallPickListSize = value; }
        }

        [UsedImplicitly]
        public Size GuidelineSize
        {
            get { return guidelineToolStripButton.GuidelineSize; }
            set { guidelineToolStripButton.GuidelineSize = value; }
        }

        [UsedImplicitly]
        public Size BrowserSize
        {
            get { return toolStripButtonBrowser.BrowserSize; }
            set { toolStripButtonBrowser.BrowserSize = value; }
        }

        [UsedImplicitly]
        public Size GroupMonitorSize
        {
            get { return groupMonitorToolStripButton.GroupMonitorSize; }
            set { groupMonitorToolStripButton.GroupMonitorSize = value; }
        }

        [UsedImplicitly]
        public string GroupMonitorSettings
        {
            get { return groupMonitorToolStripButton.GroupMonitorSettings; }
            set { groupMonitorToolStripButton.GroupMonitorSettings = value; }
        }

        /// <summary>
        /// Write-only. The value is passed straight to the group monitor button.
        /// </summary>
        public string ActiveFilterString
        {
            set { groupMonitorToolStripButton.ActiveFilterString = value; }
        }

        /// <summary>
        /// Stores the style, or the default colours if it is null, and applies its font colour. It
        /// removes the background image so that OnPaintBackground's colours show. A later
        /// SetDockStyle call sets the image again. Refresh repaints at once with the new style.
        /// </summary>
        internal void SetSkin(DockBarStyle style)
        {
            dockBarStyle = style;

            if (dockBarStyle == null)
                dockBarStyle = new DockBarStyle
                {
                    BorderColor = Color.CornflowerBlue,
                    ButtonColor = Color.Transparent,
                    FontColor = Color.Black,
                };

            ForeColor = dockBarStyle.FontColor;
            BackColor = Color.Transparent;
            BackgroundImage = null;


            Refresh();
        }

        /// <summary>
        /// Copies the current ForeColor into the stored style and returns that same stored object,
        /// not a new one.
        /// </summary>
        internal DockBarStyle GetSkin()
        {
            dockBarStyle.FontColor = ForeColor;

            return dockBarStyle;
        }

        /// <summary>
        /// Opens the workitem window only when the form is permitted and no live instance exists.
        /// Clicking while one is open does nothing. The window is shown with an owner taken from
        /// the view profile controller's cache for FormWorkitem.
        /// </summary>
        private void HandleButtonEMSClick(object sender, EventArgs e)
        {
            if (AcdFormManager.WorkitemFormPermitted)
            {
                if (formWorkitem == null || formWorkitem.IsDisposed)
                {
                    formWorkitem = new FormWorkitem(acdSession.EmsController, acdSession.StateController, AcdFormManager);
                    formWorkitem.Show(acdSession.ViewProfileController.GetCacheForm(typeof(FormWorkitem)));
                }
            }
        }

        /// <summary>
        /// Before closing a live workitem window, saves its cache form back to the view profile
        /// controller, so the next HandleButtonEMSClick can pass it to Show.
        /// </summary>
        internal void CloseAllWindow()
        {
            if (formWorkitem != null && !formWorkitem.IsDisposed)
            {
                acdSession.ViewProfileController.SetCacheForm(typeof(FormWorkitem), formWorkitem.GetCacheForm());
                formWorkitem.Close();
            }
        }

        /// <summary>
        /// Creates every button before any property is set, then adds them to the strip in one
        /// call. That array sets the order on screen, from agent monitor to EMS. Resources applied
        /// here supply texts and sizes that SetDockStyle and SetIconType later change.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(AcdDockToolbarFeatures));
            toolStrip = new ToolStripEx();
            toolStripButtonMessenger = new ToolStripButton();
            toolStripButtonEMS = new ToolStripButton();
            agentMonitorToolStripButton = new AgentMonitorToolStripButton();
            phoneBookToolStripButton = new PhoneBookToolStripButton();
            acdCallHistoryToolStripButton = new AcdCallHistoryToolStripButton();
            standingDataToolStripButton = new StandingDataToolStripButton();
            agentCallHistoryToolStripButton = new AgentCallHistoryToolStripButton();
            toolStripButtonBrowser = new ClientWebBrowserToolStripButton();
            callPickingToolStripButton = new CallPickingToolStripButton();
            guidelineToolStripButton = new GuidelineToolStripButton();
            groupMonitorToolStripButton = new GroupMonitorToolStripButton();
            toolStrip.SuspendLayout();
            SuspendLayout();
            // 
            // toolStrip
            // 
            toolStrip.BackColor = Color.Transparent;
            resources.ApplyResources(toolStrip, "toolStrip");
            toolStrip.ClickThrough = true;
            toolStrip.GripMargin = new Padding(0);
            toolStrip.GripStyle = ToolStripGripStyle.Hidden;
            toolStrip.Items.AddRange(new ToolStripItem[]
            {
                agentMonitorToolStripButton,
                toolStripButtonMessenger,
                phoneBookToolStripButton,
                acdCallHistoryToolStripButton,
                standingDataToolStripButton,
                agentCallHistoryToolStripButton,
                toolStripButtonBrowser,
                callPickingToolStripButton,
                guidelineToolStripButton,
                groupMonitorToolStripButton,
                toolStripButtonEMS
            });
            toolStrip.Name = "toolStrip";
            toolStrip.RenderMode = ToolStripRenderMode.System;
            toolStrip.Stretch = true;
            // 
            // agentMonitorToolStripButton
            // 
            resources.ApplyResources(agentMonitorToolStripButton, "agentMonitorToolStripButton");
            agentMonitorToolStripButton.DropDownButtonWidth = 7;
            agentMonitorToolStripButton.Image = Resources.leitfaden;
            agentMonitorToolStripButton.Name = "agentMonitorToolStripButton";
            agentMonitorToolStripButton.Click += ShowDropDown;
            // 
            // toolStripButtonMessenger
            // 
            resources.ApplyResources(toolStripButtonMessenger, "toolStripButtonMessenger");
            toolStripButtonMessenger.Image = Resources.messenger1;
            toolStripButtonMessenger.Name = "toolStripButtonMessenger";
            // 
            // phoneBookToolStripButton
            // 
            resources.ApplyResources(phoneBookToolStripButton, "phoneBookToolStripButton");
            phoneBookToolStripButton.DropDownButtonWidth = 7;
            phoneBookToolStripButton.Image = Resources.telefonbuch;
            phoneBookToolStripButton.Name = "phoneBookToolStripButton";
            phoneBookToolStripButton.Click += ShowDropDown;
            // 
            // acdCallHistoryToolStripButton
            // 
            resources.ApplyResources(acdCallHistoryToolStripButton, "acdCallHistoryToolStripButton");
            acdCallHistoryToolStripButton.DropDownButtonWidth = 7;
            acdCallHistoryToolStripButton.Image = Resources.anrufliste_global;
            acdCallHistoryToolStripButton.Name = "acdCallHistoryToolStripButton";
            acdCallHistoryToolStripButton.Click += ShowDropDown;
            // 
            // standingDataToolStripButton
            // 
            resources.ApplyResources(standingDataToolStripButton, "standingDataToolStripButton");
            standingDataToolStripButton.DropDownButtonWidth = 7;
            standingDataToolStripButton.Image = Resources.stammdaten;
            standingDataToolStripButton.Name = "standingDataToolStripButton";
            standingDataToolStripButton.Click += ShowDropDown;
            // 
            // agentCallHistoryToolStripButton
            // 
            resources.ApplyResources(agentCallHistoryToolStripButton, "agentCallHistoryToolStripButton");
            agentCallHistoryToolStripButton.DropDownButtonWidth = 7;
            agentCallHistoryToolStripButton.Image = Resources.anrufliste_agent;
            agentCallHistoryToolStripButton.Name = "agentCallHistoryToolStripButton";
            agentCallHistoryToolStripButton.Click += ShowDropDown;
            // 
            // toolStripButtonBrowser
            // 
            toolStripButtonBrowser.DropDownButtonWidth = 7;
            toolStripButtonBrowser.Image = Resources.globe1;
            resources.ApplyResources(toolStripButtonBrowser, "toolStripButtonBrowser");
            toolStripButtonBrowser.Name = "toolStripButtonBrowser";
            toolStripButtonBrowser.Click += ShowDropDown;
            // 
            // callPickingToolStripButton
            // 
            callPickingToolStripButton.DropDownButtonWidth = 7;
            callPickingToolStripButton.Image = Resources.anruf_holen;
            resources.ApplyResources(callPickingToolStripButton, "callPickingToolStripButton");
            callPickingToolStripButton.Name = "callPickingToolStripButton";
            callPickingToolStripButton.Click += ShowDropDown;
            // 
            // guidelineToolStripButton
            // 
            guidelineToolStripButton.DropDownButtonWidth = 7;
            resources.ApplyResources(guidelineToolStripButton, "guidelineToolStripButton");
            guidelineToolStripButton.Name = "guidelineToolStripButton";
            guidelineToolStripButton.Click += ShowDropDown;
            // 
            // groupMonitorToolStripButton
            // 
            groupMonitorToolStripButton.Image = Resources.gruppenmonitor_25x25;
            resources.ApplyResources(groupMonitorToolStripButton, "groupMonitorToolStripButton");
            groupMonitorToolStripButton.Name = "groupMonitorToolStripButton";
            groupMonitorToolStripButton.Click += ShowDropDown;
            // 
            // toolStripButtonEMS
            // 
            toolStripButtonEMS.Image = Resources.eMail_24x24;
            resources.ApplyResources(toolStripButtonEMS, "toolStripButtonEMS");
            toolStripButtonEMS.Name = "toolStripButtonEMS";
            toolStripButtonEMS.Click += HandleButtonEMSClick;
            // 
            // AcdDockToolbarFeatures
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.Transparent;
            BackgroundImage = Resources.backgroundFeaturesTop;
            Controls.Add(toolStrip);
            DoubleBuffered = true;
            Name = "AcdDockToolbarFeatures";
            ToolStripMenuItemFont = new Font("Arial", 8f);
            toolStrip.ResumeLayout(false);
            toolStrip.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }

        #region Workitem

        /// <summary>
        /// Set in Initialize. HandleButtonEMSClick and CloseAllWindow read it.
        /// </summary>
        private AcdSession acdSession;

        /// <summary>
        /// The one open workitem window. A null or disposed value means a click creates a new one.
        /// </summary>
        private FormWorkitem formWorkitem;

        #endregion


    }
}
