/*
 * Hosts a GuidelineControl in a tool strip item and passes every call straight through. Init
 * supplies the call dispatcher and guideline controller, DeregisterEventHandler detaches the inner
 * control's handlers, and SetFocus and SetGripStyle act on it directly. GuidelineSize sets only
 * the minimum size, so the control may grow beyond it.
 */
using System.Drawing;
using System.Windows.Forms.Design;
using AgentClient.Core.Acd.CallControl;
using AgentClient.Core.Guideline;

namespace AgentClient.App.Controls
{
    [ToolStripItemDesignerAvailability(ToolStripItemDesignerAvailability.All)]
    internal class ToolStripGuidelineControl : ToolStripControlHostEx
    {
        private readonly GuidelineControl guidelineControl;

        internal ToolStripGuidelineControl() : base(new GuidelineControl())
        {
            guidelineControl = (GuidelineControl) Control;
        }

        /// <summary>
        /// Kept out of the designer's property grid and generated code, so it is set only from
        /// code.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibility(
            System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        internal Size GuidelineSize
        {
            get { return guidelineControl.MinimumSize; }
            set { guidelineControl.MinimumSize = value; }
        }

        internal void Init(IAcdCallDispatcher callDispatcher,
            IGuidelineController guidelineController)
        {
            guidelineControl.Init(callDispatcher, guidelineController);
        }

        public void DeregisterEventHandler()
        {
            guidelineControl.DeregisterEventHandler();
        }

        internal void SetFocus()
        {
            guidelineControl.Focus();
        }

        internal void SetGripStyle(System.Windows.Forms.DockStyle dockStyle)
        {
            guidelineControl.SetGripStyle(dockStyle);
        }
    }
}
