/*
 * Shows a closing page with a centered info line and a bold warning line under a flag image; both
 * texts can only be set, not read.
 */
using System.Drawing;
using System.Windows.Forms;
using AgentClient.Core.Guideline;

namespace AgentClient.App.Controls.GuidelineControls
{
    internal sealed partial class FinishElement : UserControl
    {
        internal FinishElement ()
        {
            InitializeComponent ();
            Dock = DockStyle.Fill;
        }

        internal string InfoText
        {
            set
            {
                labelState.Text = value;
            }
        }

        internal string WarningText
        {
            set
            {
                labelWarning.Text = value;
                // A non-empty warning tints the whole panel with warningColor; setting an empty
                // warning restores white.
                tableLayoutPanelMain.BackColor = labelWarning.Text.Length > 0 ? warningColor : Color.White;
            }
        }
    }
}
