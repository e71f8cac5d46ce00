using System;
using System.Windows.Forms;

namespace AgentClient.App.ToolStrips
{
    /// <summary>
    /// Menu item that behaves like a radio button: checking it unchecks the other radio items
    /// of the same menu, and clicking a checked item leaves it checked.
    /// </summary>
    public class ToolStripRadioButtonMenuItem : ToolStripMenuItem
    {
        protected override void OnCheckedChanged(EventArgs e)
        {
            base.OnCheckedChanged(e);

            if (!Checked || Owner == null) return;

            foreach (ToolStripItem item in Owner.Items)
            {
                if (item != this && item is ToolStripRadioButtonMenuItem radioItem && radioItem.Checked)
                    radioItem.Checked = false;
            }
        }

        protected override void OnClick(EventArgs e)
        {
            // A checked radio item stays checked; CheckOnClick would otherwise clear it.
            if (Checked && CheckOnClick)
            {
                CheckOnClick = false;
                base.OnClick(e);
                CheckOnClick = true;
                return;
            }

            base.OnClick(e);
        }
    }
}
