using System;
using System.Drawing;
using System.Windows.Forms;

namespace AgentClient.App.Controls
{
    /// <summary>
    /// Group box whose caption line folds it: a click on the caption hides or shows its
    /// controls and raises CollapseChanged, so the owner can shrink it to CollapsedSize.
    /// </summary>
    internal class CollapsibleGroupBox : GroupBox
    {
        private const int CaptionHeight = 20;
        private bool isCollapsed;

        /// <summary>
        /// The size of a folded box: the caption line only, any width.
        /// </summary>
        internal static readonly Size CollapsedSize = new Size(0, CaptionHeight);

        public event EventHandler CollapseChanged;

        /// <summary>Public, as the optional data's regions bind it to their data context.</summary>
        public bool IsCollapsed
        {
            get { return isCollapsed; }
            set
            {
                if (isCollapsed == value) return;
                isCollapsed = value;
                foreach (Control control in Controls)
                    control.Visible = !isCollapsed;
                Invalidate();
                CollapseChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            if (e.Button == MouseButtons.Left && e.Y < CaptionHeight) IsCollapsed = !IsCollapsed;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            // A plus sign marks a folded box, a minus sign an open one, at the caption's right end.
            string sign = isCollapsed ? "+" : "-";
            TextRenderer.DrawText(e.Graphics, sign, Font, new Rectangle(Width - CaptionHeight, 0, CaptionHeight, CaptionHeight),
                ForeColor, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
        }
    }
}
