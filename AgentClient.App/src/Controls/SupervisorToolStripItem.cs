/*
 * Wraps a SupervisorToolstripStatusDisplay in a tool-strip host so it can sit on a ToolStrip, and
 * exposes that display by its own type.
 */
using System.ComponentModel;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace AgentClient.App.Controls
{
    [ToolStripItemDesignerAvailability(ToolStripItemDesignerAvailability.ToolStrip)]
    internal class SupervisorToolStripItem : ToolStripControlHostEx
    {
        private readonly SupervisorToolstripStatusDisplay supervisorToolstripStatusDisplay;

        internal SupervisorToolStripItem()
            : base(new SupervisorToolstripStatusDisplay())
        {
           // The cast relies on Control being the display instance handed to the base constructor.
           supervisorToolstripStatusDisplay = (SupervisorToolstripStatusDisplay) Control;
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        internal SupervisorToolstripStatusDisplay SupervisorToolstripStatusDisplay
        {
            get { return supervisorToolstripStatusDisplay; }
        }

    }
}
