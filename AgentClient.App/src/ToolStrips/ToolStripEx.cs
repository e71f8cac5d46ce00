using System.Security.Permissions;
using System.Windows.Forms;
using AgentClient.Core.Annotations;

namespace AgentClient.App.ToolStrips
{
    /// <summary>
    /// Tool strip that takes focus when clicked while its window is not active.
    /// </summary>
    public class ToolStripEx : ToolStrip
    {
        private bool clickThrough=true;

        [UsedImplicitly]
        public bool ClickThrough
        {
            get { return clickThrough; }
            set { clickThrough = value; }
        }

        /// <summary>
        /// The system look leaves a transparent strip's background to its parent, as Windows does;
        /// Mono's system renderer clears it with the transparent colour, which shows black.
        /// </summary>
        protected override void OnRendererChanged(System.EventArgs e)
        {
            if (Renderer.GetType() == typeof(ToolStripSystemRenderer))
                Renderer = new TransparentSystemRenderer();
            base.OnRendererChanged(e);
        }

        private sealed class TransparentSystemRenderer : ToolStripSystemRenderer
        {
            protected override void OnRenderToolStripBackground(ToolStripRenderEventArgs e)
            {
                if (e.ToolStrip.BackColor.A == 255)
                    base.OnRenderToolStripBackground(e);
            }
        }

        [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.UnmanagedCode)]
        protected override void WndProc(ref Message m)
        {
            // On mouse activation the strip takes focus first, so the click reaches the item
            // instead of being spent activating the window.
            if (m.Msg == NativeConstants.WM_MOUSEACTIVATE)
                if (CanFocus && !Focused) Focus();
            base.WndProc(ref m);
        }
    }
}
