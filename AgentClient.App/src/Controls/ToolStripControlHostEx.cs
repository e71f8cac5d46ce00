using System.Windows.Forms;
using AgentClient.Core.Annotations;

namespace AgentClient.App.Controls
{
    /// <summary>
    /// Base class for all hosted controls in these files. A parameterless host wraps a plain
    /// Control.
    /// </summary>
    public class ToolStripControlHostEx : ToolStripControlHost
    {
        protected ToolStripControlHostEx() : base(new Control())
        {
        }

        protected ToolStripControlHostEx([NotNull] Control c) : base(c)
        {
        }

        /// <summary>
        /// Mono's host also disposes its control when it is finalized, on the finalizer thread, laying out the menu it
        /// stood in, whose images may be gone by then; .NET does so only when the host is disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
                base.Dispose(disposing);
        }
    }
}
