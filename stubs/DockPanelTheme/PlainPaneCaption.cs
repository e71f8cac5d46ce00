// Plain stand-in theme for DockPanelSuite: the caption of a tool window pane.
using System.Drawing;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;

namespace DockPanelTheme
{
    /// <summary>
    /// The pane's caption text on the skin's active or inactive caption colours, with a close
    /// button and, on the panel's sides, an auto-hide button. Dragging the rest of the caption
    /// docks or floats the pane and a double click floats it (both done by the base class).
    /// </summary>
    internal class PlainPaneCaption : DockPaneCaptionBase
    {
        public PlainPaneCaption(DockPane pane) : base(pane)
        {
            this.SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
        }

        private DockPaneStripSkin Skin => this.DockPane.DockPanel.Theme.Skin.DockPaneStripSkin;

        private Rectangle CloseBounds => new Rectangle(this.Width - this.Height, 0, this.Height, this.Height);

        private Rectangle AutoHideBounds => new Rectangle(this.Width - 2 * this.Height, 0, this.Height, this.Height);

        private bool CloseVisible => this.DockPane.ActiveContent != null && this.DockPane.ActiveContent.DockHandler.CloseButtonVisible;

        /// <summary>A side of the panel and its auto-hide strip swap: DockLeft and DockLeftAutoHide, and so on.</summary>
        private DockState ToggledState
        {
            get
            {
                var state = this.DockPane.DockState;
                if (state >= DockState.DockTopAutoHide && state <= DockState.DockRightAutoHide)
                {
                    return state + (DockState.DockTop - DockState.DockTopAutoHide);
                }
                if (state >= DockState.DockTop && state <= DockState.DockRight)
                {
                    return state - (DockState.DockTop - DockState.DockTopAutoHide);
                }
                return DockState.Unknown;
            }
        }

        private bool AutoHideVisible => this.ToggledState != DockState.Unknown && this.DockPane.IsDockStateValid(this.ToggledState);

        protected override int MeasureHeight()
        {
            return this.Skin.TextFont.Height + 6;
        }

        protected override void OnRefreshChanges()
        {
            this.Invalidate();
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            if (!this.OnButton(e.Location))
            {
                base.OnMouseDown(e);
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (e.Button != MouseButtons.Left)
            {
                return;
            }
            if (this.CloseVisible && this.CloseBounds.Contains(e.Location))
            {
                if (this.DockPane.ActiveContent.DockHandler.CloseButton)
                {
                    this.DockPane.CloseActiveContent();
                }
            }
            else if (this.AutoHideVisible && this.AutoHideBounds.Contains(e.Location))
            {
                this.DockPane.DockState = this.ToggledState;
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            var gradient = this.DockPane.IsActivated ? this.Skin.ToolWindowGradient.ActiveCaptionGradient : this.Skin.ToolWindowGradient.InactiveCaptionGradient;
            PlainTheme.Fill(e.Graphics, this.ClientRectangle, gradient);
            var text = new Rectangle(4, 0, this.AutoHideBounds.X - 4, this.Height);
            TextRenderer.DrawText(e.Graphics, this.DockPane.CaptionText, this.Skin.TextFont, text, gradient.TextColor,
                TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis | TextFormatFlags.SingleLine);
            if (this.CloseVisible)
            {
                PlainTheme.DrawCross(e.Graphics, this.CloseBounds, gradient.TextColor);
            }
            if (this.AutoHideVisible)
            {
                // The pin: upright while docked, flat while auto-hidden.
                var button = this.AutoHideBounds;
                button.Inflate(-button.Height / 3, -button.Height / 3);
                using (var pen = new Pen(gradient.TextColor, 2))
                {
                    var middle = new Point(button.X + button.Width / 2, button.Y + button.Height / 2);
                    if (this.DockPane.IsAutoHide)
                    {
                        e.Graphics.DrawLine(pen, button.Left, middle.Y, button.Right, middle.Y);
                    }
                    else
                    {
                        e.Graphics.DrawLine(pen, middle.X, button.Top, middle.X, button.Bottom);
                    }
                }
            }
        }

        private bool OnButton(Point point)
        {
            return (this.CloseVisible && this.CloseBounds.Contains(point)) || (this.AutoHideVisible && this.AutoHideBounds.Contains(point));
        }
    }
}
