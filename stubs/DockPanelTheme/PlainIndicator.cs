// Plain stand-in theme for DockPanelSuite: the drop targets shown while a window is dragged.
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;

namespace DockPanelTheme
{
    /// <summary>
    /// Square drop targets: one at an edge of the panel, or five in a cross over a pane (top,
    /// left, fill, right, bottom). Each shows a dark bar on the side it docks to and lights up
    /// while the mouse is over it.
    /// </summary>
    internal class PlainIndicator : Control, DockPanel.IPaneIndicator, DockPanel.IPanelIndicator
    {
        private const int Cell = 28;

        private readonly DockStyle[] styles;

        private DockStyle status = DockStyle.None;

        public PlainIndicator(params DockStyle[] styles)
        {
            this.styles = styles;
            this.Size = styles.Length == 1 ? new Size(Cell, Cell) : new Size(3 * Cell, 3 * Cell);
            this.SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint, true);
        }

        public DockStyle Status
        {
            get { return this.status; }
            set { this.status = value; this.Invalidate(); }
        }

        public GraphicsPath DisplayingGraphicsPath
        {
            get
            {
                var path = new GraphicsPath();
                path.AddRectangles(this.styles.Select(this.CellBounds).ToArray());
                return path;
            }
        }

        /// <summary>The style of the target under a screen point, None when there is none.</summary>
        public DockStyle HitTest(Point pt)
        {
            var point = this.PointToClient(pt);
            return this.Visible ? this.styles.FirstOrDefault(style => this.CellBounds(style).Contains(point)) : DockStyle.None;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            foreach (var style in this.styles)
            {
                var cell = this.CellBounds(style);
                e.Graphics.FillRectangle(style == this.status ? SystemBrushes.Highlight : SystemBrushes.Control, cell);
                e.Graphics.DrawRectangle(SystemPens.ControlDarkDark, cell.X, cell.Y, cell.Width - 1, cell.Height - 1);
                cell.Inflate(-5, -5);
                var bar = style == DockStyle.Left ? new Rectangle(cell.X, cell.Y, cell.Width / 3, cell.Height)
                    : style == DockStyle.Right ? new Rectangle(cell.Right - cell.Width / 3, cell.Y, cell.Width / 3, cell.Height)
                    : style == DockStyle.Top ? new Rectangle(cell.X, cell.Y, cell.Width, cell.Height / 3)
                    : style == DockStyle.Bottom ? new Rectangle(cell.X, cell.Bottom - cell.Height / 3, cell.Width, cell.Height / 3)
                    : cell;
                e.Graphics.FillRectangle(SystemBrushes.ControlDarkDark, bar);
            }
        }

        /// <summary>A lone target fills the control; five sit in the cross of a three by three grid.</summary>
        private Rectangle CellBounds(DockStyle style)
        {
            if (this.styles.Length == 1)
            {
                return new Rectangle(0, 0, Cell, Cell);
            }
            var column = style == DockStyle.Left ? 0 : style == DockStyle.Right ? 2 : 1;
            var row = style == DockStyle.Top ? 0 : style == DockStyle.Bottom ? 2 : 1;
            return new Rectangle(column * Cell, row * Cell, Cell, Cell);
        }
    }
}
