/*
 * Puts an auto-sized RadioButton in a transparent FlowLayoutPanel hosted in a tool strip and
 * exposes its text, alignment and checked state. Its CheckedChanged is re-raised with the host as
 * sender unless blockCheckedChangedEvent is set. UncheckSilent sets that flag to clear the check
 * without notifying subscribers.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using AgentClient.Core.Annotations;

namespace AgentClient.App.Controls
{
    [ToolStripItemDesignerAvailability(ToolStripItemDesignerAvailability.All)]
    public class ToolStripRadioButton : ToolStripControlHostEx
    {
        public event EventHandler CheckedChanged;
        private readonly RadioButton radioButton = new RadioButton();
        /// <summary>
        /// True only while UncheckSilent assigns Checked; while it is set, changes are not
        /// forwarded.
        /// </summary>
        private bool blockCheckedChangedEvent;

        public ToolStripRadioButton() : base(new FlowLayoutPanel())
        {
            var panel = (FlowLayoutPanel)Control;
            panel.BackColor = Color.Transparent;

            panel.Controls.Add(radioButton);
            radioButton.AutoSize = true;
            radioButton.TextAlign = ContentAlignment.MiddleLeft;

            radioButton.CheckedChanged +=
                HandleDateTimePickerCheckedChanged;
        }

        private void HandleDateTimePickerCheckedChanged(object sender,
            EventArgs args)
        {
            // Stops here during UncheckSilent, so subscribers never see that change.
            if (blockCheckedChangedEvent)
                return;

            if (CheckedChanged != null)
                CheckedChanged(this, args);
        }

        [UsedImplicitly]
        public string Text
        {
            get { return radioButton.Text; }
            set { radioButton.Text = value; }
        }

        [UsedImplicitly]
        public ContentAlignment RadioTextAlign
        {
            get { return radioButton.TextAlign; }
            set { radioButton.TextAlign = value; }
        }

        [UsedImplicitly]
        public ContentAlignment CheckAlign
        {
            get { return radioButton.CheckAlign; }
            set { radioButton.CheckAlign = value; }
        }

        /// <summary>
        /// Sets the flag, clears Checked and resets the flag. The inner CheckedChanged still fires
        /// but stops in the handler, so a checked button becomes unchecked with no host event.
        /// </summary>
        internal void UncheckSilent()
        {
            blockCheckedChangedEvent = true;
            radioButton.Checked = false;
            blockCheckedChangedEvent = false;
        }

        [UsedImplicitly]
        public bool Checked
        {
            get { return radioButton.Checked; }
            // Unlike UncheckSilent, assigning here raises the host's CheckedChanged whenever the
            // value actually changes.
            set { radioButton.Checked = value; }
        }
    }
}
