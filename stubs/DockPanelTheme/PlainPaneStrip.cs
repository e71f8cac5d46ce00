// Plain stand-in theme for DockPanelSuite: the tab strip of a dock pane.
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;

namespace DockPanelTheme
{
    /// <summary>
    /// One plain tab per content, side by side, shrunk to fit the strip; a click selects a tab (the
    /// base class does that through <see cref="HitTest(Point)"/>), and document panes get a close
    /// button at the right end that closes the active content.
    /// </summary>
    internal class PlainPaneStrip : DockPaneStripBase
    {
        private const int TextPadding = 12;

        public PlainPaneStrip(DockPane pane) : base(pane)
        {
            this.SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
        }

        private DockPaneStripSkin Skin => this.DockPane.DockPanel.Theme.Skin.DockPaneStripSkin;

        private bool IsDocument => this.Appearance == DockPane.AppearanceStyle.Document;

        private Rectangle CloseBounds => new Rectangle(this.Width - this.Height, 0, this.IsDocument ? this.Height : 0, this.Height);

        private bool CloseVisible => this.IsDocument && this.DockPane.ActiveContent != null && this.DockPane.ActiveContent.DockHandler.CloseButtonVisible;

        protected override int MeasureHeight()
        {
            return this.IsDocument || this.Tabs.Count > 1 ? this.Skin.TextFont.Height + 8 : 0;
        }

        protected override void EnsureTabVisible(IDockContent content)
        {
            this.Invalidate();
        }

        protected override int HitTest(Point point)
        {
            var bounds = this.TabBounds();
            for (var i = 0; i < bounds.Length; i++)
            {
                if (bounds[i].Contains(point))
                {
                    return i;
                }
            }
            return -1;
        }

        /// <summary>The screen area a content dropped at the tab would take: the whole pane.</summary>
        public override GraphicsPath GetOutline(int index)
        {
            var path = new GraphicsPath();
            path.AddRectangle(this.DockPane.RectangleToScreen(this.DockPane.ClientRectangle));
            return path;
        }

        protected override Rectangle GetTabBounds(Tab tab)
        {
            return this.TabBounds()[this.Tabs.IndexOf(tab)];
        }

        protected override void OnRefreshChanges()
        {
            this.Invalidate();
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (e.Button == MouseButtons.Left && this.CloseVisible && this.CloseBounds.Contains(e.Location) && this.DockPane.ActiveContent.DockHandler.CloseButton)
            {
                this.DockPane.CloseActiveContent();
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            var gradient = this.IsDocument ? this.Skin.DocumentGradient : this.Skin.ToolWindowGradient;
            PlainTheme.Fill(e.Graphics, this.ClientRectangle, gradient.DockStripGradient);
            var bounds = this.TabBounds();
            for (var i = 0; i < bounds.Length; i++)
            {
                var content = this.Tabs[i].Content;
                var active = content == this.DockPane.ActiveContent;
                var tabGradient = active ? gradient.ActiveTabGradient : gradient.InactiveTabGradient;
                PlainTheme.Fill(e.Graphics, bounds[i], tabGradient);
                e.Graphics.DrawRectangle(SystemPens.ControlDark, bounds[i].X, bounds[i].Y, bounds[i].Width - 1, bounds[i].Height - 1);
                if (active)
                {
                    e.Graphics.FillRectangle(SystemBrushes.Highlight, bounds[i].X, bounds[i].Y, bounds[i].Width, 2);
                }
                TextRenderer.DrawText(e.Graphics, content.DockHandler.TabText, this.Skin.TextFont, bounds[i], tabGradient.TextColor,
                    TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis | TextFormatFlags.SingleLine);
            }
            if (this.CloseVisible)
            {
                PlainTheme.DrawCross(e.Graphics, this.CloseBounds, gradient.ActiveTabGradient.TextColor);
            }
        }

        /// <summary>Each tab as wide as its text, all shrunk to equal widths when they don't fit.</summary>
        private Rectangle[] TabBounds()
        {
            var bounds = new Rectangle[this.Tabs.Count];
            var room = this.Width - this.CloseBounds.Width;
            var x = 0;
            for (var i = 0; i < bounds.Length; i++)
            {
                var width = TextRenderer.MeasureText(this.Tabs[i].Content.DockHandler.TabText, this.Skin.TextFont).Width + TextPadding;
                bounds[i] = new Rectangle(x, 0, width, this.Height);
                x += width;
            }
            if (x > room && bounds.Length > 0)
            {
                for (var i = 0; i < bounds.Length; i++)
                {
                    bounds[i] = new Rectangle(i * room / bounds.Length, 0, room / bounds.Length, this.Height);
                }
            }
            return bounds;
        }
    }
}
