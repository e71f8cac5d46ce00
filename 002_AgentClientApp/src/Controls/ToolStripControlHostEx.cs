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
    }
}
