/*
 * Hosts a CallPickListControl in a tool strip item and passes each call to it unchanged. Init
 * hands over the session, StartRequery and StopRequery control its refreshing, and
 * DeregisterEventHandler detaches the inner control's handlers. Unlike the monitor hosts,
 * CallPickListSize sets only MinimumSize, so the control can still grow.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using AgentClient.Core.Session;

namespace AgentClient.App.Controls
{
    [ToolStripItemDesignerAvailability(ToolStripItemDesignerAvailability.All)]
    internal class ToolStripCallPickListControl : ToolStripControlHostEx
    {
        private readonly CallPickListControl callPickListControl;

        internal ToolStripCallPickListControl() : base(new CallPickListControl())
        {
            callPickListControl = (CallPickListControl) Control;
        }

        /// <summary>
        /// Hidden from the designer's property grid and never written to generated code, so the
        /// size is set only from code at run time.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        internal Size CallPickListSize
        {
            get { return callPickListControl.MinimumSize; }
            set { callPickListControl.MinimumSize = value; }
        }

        internal void Init(AcdSession acdSession)
        {
            callPickListControl.Init(acdSession);
        }

        public void DeregisterEventHandler()
        {
            callPickListControl.DeregisterEventHandler();
        }

        internal void StartRequery()
        {
            callPickListControl.StartRequery();
        }

        internal void StopRequery()
        {
            callPickListControl.StopRequery();
        }

        internal void SetFocus()
        {
            callPickListControl.Focus();
        }

        internal void SetGripStyle(DockStyle dockStyle)
        {
            callPickListControl.SetGripStyle(dockStyle);
        }
    }
}
