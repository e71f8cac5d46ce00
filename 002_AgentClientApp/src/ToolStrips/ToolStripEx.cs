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

        [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.UnmanagedCode)]
        protected override void WndProc(ref Message m)
        {
            // On mouse activation the strip takes focus first, so the click reaches the item
            // instead of being spent activating the window.
            if (m.Msg == 0x0021) // WM_MOUSEACTIVATE
                if (CanFocus && !Focused) Focus();
            base.WndProc(ref m);
        }
    }
}
