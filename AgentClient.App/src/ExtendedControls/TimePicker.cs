/*
 * Turns a combo box into a date and time field whose drop-down is replaced by a pop-up hosting a
 * calendar and time picker. The native list is shrunk to one pixel, and on DropDown the current
 * text is parsed, pushed into the hosted picker, and the pop-up is shown under the box. Values
 * coming back from the picker are formatted with its CustomFormat into Text, and every Text change
 * is raised as ValueChanged. The text from before opening is kept so Cancel can restore it, while
 * Close commits the picker's value.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace AgentClient.App.ExtendedControls
{
    internal sealed class TimePicker : ComboBox
    {
        private IContainer components = null;
        private readonly ToolStripDropDown toolStripDropDown;
        private readonly ToolStripCalendarAndPicker calendarAndPicker;
        private DateTime displayedDateTime;
        private String textBeforeOpen;
        public event EventHandler ValueChanged;

        public TimePicker()
        {
            InitializeComponent();
            // A 1x1 native list leaves the pop-up as the only visible drop-down content.
            DropDownHeight = 1;
            DropDownWidth = 1;
            calendarAndPicker = new ToolStripCalendarAndPicker();
            calendarAndPicker.ValueChanged += HandlePickerDateChanged;
            toolStripDropDown = new ToolStripDropDown();
            calendarAndPicker.ButtonClose += OnButtonClose;
            calendarAndPicker.ButtonCancel += OnButtonCancel;
            toolStripDropDown.Items.Add(calendarAndPicker);
            DropDown += HandleComboBoxDropDown;
            toolStripDropDown.MouseCaptureChanged += ToolStripDropDownMouseCaptureChanged;
            TextChanged += HandleTextChanged;
            
        }

        private void HandleTextChanged(object sender, EventArgs args)
        {
            // Raised for every Text change, including those made by RefreshText and by Cancel
            // restoring the old text.
            if( ValueChanged != null ) ValueChanged(this, EventArgs.Empty);
        }

        /// <summary>
        /// When capture changes, focus moves to the pop-up and capture is released.
        /// </summary>
        private void ToolStripDropDownMouseCaptureChanged(object sender, EventArgs args)
        {
            toolStripDropDown.Focus();
            toolStripDropDown.Capture = false;
        }

        private void HandleComboBoxDropDown(object sender, EventArgs args)
        {
            textBeforeOpen = Text;
            DateTime dateTime = DateTime.Now;
            DateTime dummy;
            // Text that does not parse as a date in the current culture falls back to the current
            // time.
            if( DateTime.TryParse(Text, out dummy)) dateTime = DateTime.Parse(Text);
            // With both calendar and time picker hidden no pop-up is shown, though the text before
            // opening has already been saved.
            if( !calendarAndPicker.ShowCalendar && !calendarAndPicker.ShowTimePicker ) return;
            calendarAndPicker.DateTimeValue = dateTime;
            toolStripDropDown.Show(this, new Point(0, Height));
            toolStripDropDown.Capture = true;
        }

        private void OnButtonCancel(object sender, EventArgs args)
        {
            Text = textBeforeOpen;
            toolStripDropDown.Close();
            toolStripDropDown.Capture = false;
        }

        private void OnButtonClose(object sender, EventArgs args)
        {
            // Close commits the picker's value through the same path as a live change, so Text is
            // reformatted before the pop-up is closed.
            HandlePickerDateChanged(sender, args);
            toolStripDropDown.Close();
            toolStripDropDown.Capture = false;
        }

        private void HandlePickerDateChanged(object sender, EventArgs args)
        {
            displayedDateTime = calendarAndPicker.DateTimeValue;
            RefreshText();
            Invalidate();
        }

        internal bool ShowCalendar
        {
            set
            {
                if( calendarAndPicker.ShowCalendar == value) return;
                calendarAndPicker.ShowCalendar = value;
                Invalidate();
            }
        }
        internal bool ShowTimePicker
        {
            set {
                if( calendarAndPicker.ShowTimePicker == value) return;
                calendarAndPicker.ShowTimePicker = value;
                Invalidate();
            }
        }

        internal String CustomFormat
        {
            set
            {
                calendarAndPicker.CustomFormat = value;
                // Changing the format at once reformats the current value into Text.
                displayedDateTime = calendarAndPicker.DateTimeValue;
                RefreshText();
            }
        }

        private void RefreshText()
        {
            // DateTime.MinValue counts as no value and shows an empty field.
            Text = displayedDateTime != DateTime.MinValue ? displayedDateTime.ToString(calendarAndPicker.CustomFormat) : String.Empty;
        }

        internal DateTimePickerFormat SetFormat
        {
            set
            {
                calendarAndPicker.Format = value;
            }
        }

        internal void SetValue(String value)
        {
            calendarAndPicker.SetValue(value);
        }        

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new Container();
        }
    }
}
