// Plain stand-in theme for DockPanelSuite: the served package holds no public theme, so this one
// gives its DockPanelExtender every factory a DockPanel asks for and draws with the theme's Skin.
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;

namespace DockPanelTheme
{
    /// <summary>
    /// Set on a DockPanel before any content is shown; the parts it builds draw tabs, captions and
    /// splitters plainly in the colours and fonts of <see cref="ThemeBase.Skin"/>.
    /// </summary>
    public class PlainTheme : ThemeBase,
        DockPanelExtender.IDockPaneCaptionFactory, DockPanelExtender.IDockPaneStripFactory,
        DockPanelExtender.IAutoHideStripFactory, DockPanelExtender.IAutoHideWindowFactory,
        DockPanelExtender.IDockWindowFactory, DockPanelExtender.IWindowSplitterControlFactory,
        DockPanelExtender.IDockPaneSplitterControlFactory, DockPanelExtender.IPaneIndicatorFactory,
        DockPanelExtender.IPanelIndicatorFactory, DockPanelExtender.IDockOutlineFactory,
        DockPanelExtender.IDockIndicatorFactory
    {
        public PlainTheme()
        {
            this.Skin = new DockPanelSkin();
            this.Extender.DockPaneCaptionFactory = this;
            this.Extender.DockPaneStripFactory = this;
            this.Extender.AutoHideStripFactory = this;
            this.Extender.AutoHideWindowFactory = this;
            this.Extender.DockWindowFactory = this;
            this.Extender.WindowSplitterControlFactory = this;
            this.Extender.DockPaneSplitterControlFactory = this;
            this.Extender.PaneIndicatorFactory = this;
            this.Extender.PanelIndicatorFactory = this;
            this.Extender.DockOutlineFactory = this;
            this.Extender.DockIndicatorFactory = this;
        }

        /// <summary>
        /// The skin a designer sets on the panel's theme; the parts draw with it.
        /// </summary>
        public new DockPanelSkin Skin
        {
            get => base.Skin;
            set => base.Skin = value;
        }

        public DockPaneCaptionBase CreateDockPaneCaption(DockPane pane) => new PlainPaneCaption(pane);

        public DockPaneStripBase CreateDockPaneStrip(DockPane pane) => new PlainPaneStrip(pane);

        public AutoHideStripBase CreateAutoHideStrip(DockPanel panel) => new PlainAutoHideStrip(panel);

        public DockPanel.AutoHideWindowControl CreateAutoHideWindow(DockPanel panel) => new PlainAutoHideWindow(panel);

        public DockWindow CreateDockWindow(DockPanel dockPanel, DockState dockState) => new PlainDockWindow(dockPanel, dockState);

        public SplitterBase CreateSplitterControl(ISplitterHost host) => new PlainSplitter(host);

        public DockPane.SplitterControlBase CreateSplitterControl(DockPane pane) => new DockPane.SplitterControlBase(pane) { BackColor = SystemColors.ControlDark };

        public DockPanel.IPaneIndicator CreatePaneIndicator(ThemeBase theme) => new PlainIndicator(DockStyle.Top, DockStyle.Left, DockStyle.Fill, DockStyle.Right, DockStyle.Bottom);

        public DockPanel.IPanelIndicator CreatePanelIndicator(DockStyle style, ThemeBase theme) => new PlainIndicator(style);

        public DockOutlineBase CreateDockOutline() => new PlainDockOutline();

        public DockPanel.DockDragHandler.DockIndicator CreateDockIndicator(DockPanel.DockDragHandler dockDragHandler) => new DockPanel.DockDragHandler.DockIndicator(dockDragHandler);

        /// <summary>Fills a rectangle with a skin gradient; empty rectangles are left alone.</summary>
        internal static void Fill(Graphics graphics, Rectangle rectangle, DockPanelGradient gradient)
        {
            if (rectangle.Width > 0 && rectangle.Height > 0)
            {
                using (var brush = new LinearGradientBrush(rectangle, gradient.StartColor, gradient.EndColor, gradient.LinearGradientMode))
                {
                    graphics.FillRectangle(brush, rectangle);
                }
            }
        }

        /// <summary>Draws the close cross of a tab strip or caption button.</summary>
        internal static void DrawCross(Graphics graphics, Rectangle button, Color color)
        {
            button.Inflate(-button.Height / 3, -button.Height / 3);
            using (var pen = new Pen(color, 2))
            {
                graphics.DrawLine(pen, button.Left, button.Top, button.Right, button.Bottom);
                graphics.DrawLine(pen, button.Left, button.Bottom, button.Right, button.Top);
            }
        }
    }

    /// <summary>A dock window of the four panel sides and the document area.</summary>
    internal class PlainDockWindow : DockWindow
    {
        public PlainDockWindow(DockPanel dockPanel, DockState dockState) : base(dockPanel, dockState)
        {
        }
    }

    /// <summary>The window an auto-hidden pane slides out in: the pane, and a splitter on the side facing the panel.</summary>
    internal class PlainAutoHideWindow : DockPanel.AutoHideWindowControl
    {
        public PlainAutoHideWindow(DockPanel dockPanel) : base(dockPanel)
        {
        }

        protected override void OnLayout(LayoutEventArgs levent)
        {
            this.m_splitter.Dock = this.DockState == DockState.DockLeftAutoHide ? DockStyle.Right
                : this.DockState == DockState.DockRightAutoHide ? DockStyle.Left
                : this.DockState == DockState.DockTopAutoHide ? DockStyle.Bottom : DockStyle.Top;
            if (this.ActivePane != null)
            {
                this.ActivePane.Bounds = this.DisplayingRectangle;
            }
            base.OnLayout(levent);
        }
    }

    /// <summary>The splitter of a dock window or the auto-hide window: a plain dark bar that drags.</summary>
    internal class PlainSplitter : SplitterBase
    {
        private readonly ISplitterHost host;

        public PlainSplitter(ISplitterHost host)
        {
            this.host = host;
            this.BackColor = SystemColors.ControlDark;
        }

        protected override int SplitterSize => this.host.IsDockWindow ? this.host.DockPanel.Theme.Measures.SplitterSize : this.host.DockPanel.Theme.Measures.AutoHideSplitterSize;

        protected override void StartDrag()
        {
            this.host.DockPanel.BeginDrag(this.host, this.host.DragControl.RectangleToScreen(this.Bounds));
        }
    }
}
