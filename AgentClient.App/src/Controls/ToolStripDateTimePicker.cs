/*
 * Puts a short-format DateTimePicker, 100 pixels wide, inside a transparent FlowLayoutPanel hosted
 * in a tool strip. It exposes the picker's Value and re-raises its ValueChanged with the host as
 * sender, and Dispose detaches that handler.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using AgentClient.Core.Annotations;

namespace AgentClient.App.Controls
{
    [ToolStripItemDesignerAvailability(ToolStripItemDesignerAvailability.All)]
    internal class ToolStripDateTimePicker : ToolStripControlHostEx
    {
        public event EventHandler ValueChanged;

        /// <summary>
        /// Added to the panel in the constructor; the host reaches it only through this field.
        /// </summary>
        private readonly DateTimePicker picker = new DateTimePicker();

        internal ToolStripDateTimePicker() : base(new FlowLayoutPanel())
        {
            var panel = (FlowLayoutPanel) Control;
            panel.BackColor = Color.Transparent;

            picker.Format = DateTimePickerFormat.Short;

            panel.Controls.Add(picker);
            picker.Width = 100;
            picker.ValueChanged += HandleDateTimePickerValueChanged;
        }

        [UsedImplicitly]
        public DateTime Value
        {
            get { return picker.Value; }
            set { picker.Value = value; }
        }

        private void HandleDateTimePickerValueChanged(object sender,
            EventArgs args)
        {
            // The picker's own args are passed on unchanged.
            if (ValueChanged != null)
            {
                ValueChanged(this, args);
            }
        }

        /// <summary>
        /// Detaches the handler on every call, whatever disposing is; the base then forwards
        /// disposal only when disposing is true.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (picker != null)
                picker.ValueChanged -= HandleDateTimePickerValueChanged;
            base.Dispose(disposing);
        }
    }
}
