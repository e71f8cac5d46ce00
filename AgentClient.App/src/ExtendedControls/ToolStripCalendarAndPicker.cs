/*
 * Wraps a CalendarAndPickerControl in a tool strip host so it can be placed in a
 * ToolStripDropDown. Its three events are raised again with this host as the sender, and its
 * format, value and visibility properties are passed straight through to the hosted control. The
 * two visibility setters do nothing when the value is unchanged and otherwise invalidate the host.
 */
using System;
using System.Windows.Forms;

namespace AgentClient.App.ExtendedControls
{
    internal class ToolStripCalendarAndPicker : Controls.ToolStripControlHostEx
    {
        public event EventHandler ValueChanged;
        public event EventHandler ButtonClose;
        public event EventHandler ButtonCancel;

        /// <summary>
        /// The hosted control is created in the base constructor call, so it already exists here
        /// for the event subscriptions.
        /// </summary>
        internal ToolStripCalendarAndPicker() : base(new CalendarAndPickerControl())
        {
            var ctl = (CalendarAndPickerControl) Control;
            ctl.ValueChanged += HandleValueChanged;
            ctl.ButtonClose += HandleButtonClose;
            ctl.ButtonCancel += HandleButtonCancel;
        }

        private void HandleButtonCancel(object sender, EventArgs args)
        {
            if (ButtonCancel != null) ButtonCancel(this, args);            
        }

        private void HandleButtonClose(object sender, EventArgs args)
        {
            if (ButtonClose != null) ButtonClose(this, args);
        }

        private void HandleValueChanged(object sender, EventArgs args)
        {
            if( ValueChanged != null) ValueChanged(this, args);
        }

        /// <summary>
        /// Uses an "as" cast, so it yields null for any other hosted control type.
        /// </summary>
        private CalendarAndPickerControl CalendarPickerControl
        {
            get
            {
                return Control as CalendarAndPickerControl;
            }
        }

        /// <summary>
        /// The string is forwarded unchanged; parsing it is left to the hosted control.
        /// </summary>
        internal void SetValue(String value)
        {
            CalendarPickerControl.SetValue(value);
        }

        internal DateTimePickerFormat Format
        {
            set
            {
                CalendarPickerControl.Format = value;
            }
        }

        internal String CustomFormat
        {
            get
            {
                return CalendarPickerControl.CustomFormat;
            }
            set
            {
                CalendarPickerControl.CustomFormat = value;
            }
        }

        internal DateTime DateTimeValue
        {
            get
            {
                return CalendarPickerControl.DateTimeValue;
            }
            set
            {
                CalendarPickerControl.DateTimeValue = value;
            }
        }

        internal bool ShowCalendar
        {
            get
            {
                return CalendarPickerControl.ShowCalendar;
            }
            set
            {
                if (CalendarPickerControl.ShowCalendar == value) return;
                CalendarPickerControl.ShowCalendar = value;
                Invalidate();
            }
        }

        internal bool ShowTimePicker
        {
            get
            {
                return CalendarPickerControl.ShowTimePicker;
            }
            set
            {
                if (CalendarPickerControl.ShowTimePicker == value) return;
                CalendarPickerControl.ShowTimePicker = value;
                Invalidate();
            }
        }

    }
}
