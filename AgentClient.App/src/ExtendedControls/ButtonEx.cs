using System;
using System.Drawing;
using System.Windows.Forms;
using AgentClient.Core.CustomEventArgs;

namespace AgentClient.App.ExtendedControls
{
    /// <summary>
    /// Button painted by WinSevenButtonRenderer: gradient fill that follows the mouse state,
    /// its image optionally scaled to the button.
    /// </summary>
    internal class ButtonEx : Button
    {
        private WinSevenButtonRenderer.ButtonMouseStatus mouseStatus = WinSevenButtonRenderer.ButtonMouseStatus.Normal;

        /// <summary>
        /// Whether the image is scaled to fit the button instead of drawn at its own size.
        /// </summary>
        public bool ScaleImage { get; set; }

        protected override void OnMouseEnter(EventArgs e)
        {
            mouseStatus = WinSevenButtonRenderer.ButtonMouseStatus.MouseOver;
            Invalidate();
            base.OnMouseEnter(e);
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            mouseStatus = WinSevenButtonRenderer.ButtonMouseStatus.Normal;
            Invalidate();
            base.OnMouseLeave(e);
        }

        protected override void OnMouseDown(MouseEventArgs mevent)
        {
            if (mevent.Button == MouseButtons.Left) mouseStatus = WinSevenButtonRenderer.ButtonMouseStatus.MouseDown;
            Invalidate();
            base.OnMouseDown(mevent);
        }

        protected override void OnMouseUp(MouseEventArgs mevent)
        {
            mouseStatus = ClientRectangle.Contains(mevent.Location)
                ? WinSevenButtonRenderer.ButtonMouseStatus.MouseOver
                : WinSevenButtonRenderer.ButtonMouseStatus.Normal;
            Invalidate();
            base.OnMouseUp(mevent);
        }

        protected override void OnPaint(PaintEventArgs pevent)
        {
            Color backColor = Parent?.BackColor ?? BackColor;
            pevent.Graphics.Clear(backColor);
            WinSevenButtonRenderer.DrawBackground(pevent.Graphics, ClientRectangle, backColor);
            WinSevenButtonRenderer.PaintWinSevenButton(
                new PaintButtonEventArgs(pevent.Graphics, ClientRectangle, Text, Font, ForeColor, Image, ImageAlign,
                    ScaleImage, Focused, Enabled), mouseStatus);
        }
    }
}
