// Plain stand-in theme for DockPanelSuite: the outline of where a dragged window will go.
using System.Drawing;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;

namespace DockPanelTheme
{
    /// <summary>
    /// A half-transparent form over the area a dragged window would take: part of a pane or of
    /// the panel, the whole pane for a new tab, or the bounds of a new float window.
    /// </summary>
    internal class PlainDockOutline : DockOutlineBase
    {
        private DragForm form;

        protected override void OnShow()
        {
            Rectangle bounds;
            if (this.DockTo is DockPane pane)
            {
                bounds = this.Dock == DockStyle.Fill ? Rectangle.Round(pane.TabStripControl.GetOutline(this.ContentIndex).GetBounds())
                    : Part(pane.RectangleToScreen(pane.ClientRectangle), this.Dock, 2);
            }
            else if (this.DockTo is DockPanel panel)
            {
                bounds = Part(panel.RectangleToScreen(this.FlagFullEdge ? panel.DockArea : panel.DocumentWindowBounds), this.Dock, 4);
            }
            else
            {
                bounds = this.FloatWindowBounds;
            }
            if (this.form == null)
            {
                this.form = new DragForm { BackColor = SystemColors.Highlight, Opacity = 0.5 };
            }
            this.form.Bounds = bounds;
            this.form.Show(false);
        }

        protected override void OnClose()
        {
            this.form?.Dispose();
            this.form = null;
        }

        /// <summary>The share of an area at one of its sides: a half of a pane, a quarter of the panel.</summary>
        private static Rectangle Part(Rectangle area, DockStyle dock, int share)
        {
            switch (dock)
            {
                case DockStyle.Left:
                    return new Rectangle(area.X, area.Y, area.Width / share, area.Height);
                case DockStyle.Right:
                    return new Rectangle(area.Right - area.Width / share, area.Y, area.Width / share, area.Height);
                case DockStyle.Top:
                    return new Rectangle(area.X, area.Y, area.Width, area.Height / share);
                case DockStyle.Bottom:
                    return new Rectangle(area.X, area.Bottom - area.Height / share, area.Width, area.Height / share);
                default:
                    return area;
            }
        }
    }
}
