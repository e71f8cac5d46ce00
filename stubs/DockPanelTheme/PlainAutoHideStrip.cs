// Plain stand-in theme for DockPanelSuite: the strips of auto-hidden windows along the panel's sides.
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;

namespace DockPanelTheme
{
    /// <summary>
    /// One tab per auto-hidden content along its side, text upright on the left and right strips;
    /// pointing at or clicking a tab slides its window out (the base class does that through
    /// <see cref="HitTest(Point)"/>).
    /// </summary>
    internal class PlainAutoHideStrip : AutoHideStripBase
    {
        private static readonly DockState[] States = { DockState.DockTopAutoHide, DockState.DockBottomAutoHide, DockState.DockLeftAutoHide, DockState.DockRightAutoHide };

        public PlainAutoHideStrip(DockPanel panel) : base(panel)
        {
            this.SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
        }

        private AutoHideStripSkin Skin => this.DockPanel.Theme.Skin.AutoHideStripSkin;

        protected override int MeasureHeight()
        {
            return this.Skin.TextFont.Height + 8;
        }

        protected override IDockContent HitTest(Point point)
        {
            return this.TabBounds().FirstOrDefault(tab => tab.Value.Contains(point)).Key?.Content;
        }

        protected override Rectangle GetTabBounds(Tab tab)
        {
            return this.TabBounds().FirstOrDefault(other => other.Key.Content == tab.Content).Value;
        }

        protected override void OnRefreshChanges()
        {
            this.Invalidate();
        }

        /// <summary>
        /// The strip spans the whole panel and relies on its region to show only the sides; where
        /// the region is not honoured (Mono) it would hide the dock windows, so it stays behind them.
        /// </summary>
        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);
            if (this.Parent != null && this.Parent.Controls.GetChildIndex(this) != this.Parent.Controls.Count - 1)
            {
                this.SendToBack();
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            foreach (var state in States)
            {
                PlainTheme.Fill(e.Graphics, this.GetTabStripRectangle(state), this.Skin.DockStripGradient);
            }
            using (var brush = new SolidBrush(this.Skin.TabGradient.TextColor))
            using (var format = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center, Trimming = StringTrimming.EllipsisCharacter })
            using (var upright = new StringFormat(format) { FormatFlags = StringFormatFlags.DirectionVertical })
            {
                foreach (var tab in this.TabBounds())
                {
                    PlainTheme.Fill(e.Graphics, tab.Value, this.Skin.TabGradient);
                    e.Graphics.DrawRectangle(SystemPens.ControlDark, tab.Value.X, tab.Value.Y, tab.Value.Width - 1, tab.Value.Height - 1);
                    e.Graphics.DrawString(tab.Key.Content.DockHandler.TabText, this.Skin.TextFont, brush, tab.Value, tab.Value.Height > tab.Value.Width ? upright : format);
                }
            }
        }

        /// <summary>The tabs of each side one after another, each as long as its text.</summary>
        private IEnumerable<KeyValuePair<Tab, Rectangle>> TabBounds()
        {
            foreach (var state in States)
            {
                var strip = this.GetTabStripRectangle(state);
                var upright = state == DockState.DockLeftAutoHide || state == DockState.DockRightAutoHide;
                var position = upright ? strip.Top : strip.Left;
                foreach (var pane in this.GetPanes(state))
                {
                    foreach (var tab in pane.AutoHideTabs)
                    {
                        var length = TextRenderer.MeasureText(tab.Content.DockHandler.TabText, this.Skin.TextFont).Width + 12;
                        yield return new KeyValuePair<Tab, Rectangle>(tab, upright
                            ? new Rectangle(strip.X, position, strip.Width, length)
                            : new Rectangle(position, strip.Y, length, strip.Height));
                        position += length + 2;
                    }
                }
            }
        }
    }
}
