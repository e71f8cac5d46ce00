/*
 * Hosts a month calendar and a time picker side by side above OK and abort buttons, and merges the
 * calendar's selected day with the picker's hour and minute into one DateTime value. Callers pick
 * the visible children through ShowCalendar and ShowTimePicker, feed text through SetValue after
 * setting Format (and CustomFormat for exact parsing), and listen to ValueChanged, ButtonClose and
 * ButtonCancel. Changes from the calendar, the picker or code all end in the DateTimeValue setter,
 * which pushes the value back into both children and raises ValueChanged. The changing flag shared
 * by that setter and the calendar handlers keeps calendar events from recomputing the value while
 * the push is under way.
 */
using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Windows.Forms;
using AgentClient.App.Controls.MonthCalendar;
using AgentClient.App.Controls.TimePicker;
using AgentClient.Core.CustomEventArgs;
using AgentClient.Core.Resources;
using AgentClient.App.Properties;

namespace AgentClient.App.ExtendedControls
{
    [SuppressMessage("ReSharper", "ConvertPropertyToExpressionBody")]
    [SuppressMessage("ReSharper", "PossibleLossOfFraction")]
    [SuppressMessage("ReSharper", "RedundantComparisonWithNull")]
    [SuppressMessage("ReSharper", "EventNeverSubscribedTo.Global")]
    internal sealed class CalendarAndPickerControl : UserControl
    {
        private bool showCalendar;
        private bool showTimePicker;
        /// <summary>
        /// Picker value as of the previous change, compared with the new one to detect a step
        /// across midnight; the DateTimeValue setter also writes it.
        /// </summary>
        private DateTime oldTimePickerDateTime;
        private DateTimePickerFormat dateFormat;
        private string customFormat;
        private DateTime dateTimeValue;
        /// <summary>
        /// True only while the DateTimeValue setter updates the children, so a calendar event
        /// raised meanwhile does not combine the new day with the picker's old time.
        /// </summary>
        private bool changing;
        private CoolTimePicker coolTimePicker;
        private AgentClient.App.ToolStrips.ToolStripEx toolStripEx1;
        private ToolStripButton buttonOk;
        private ToolStripButton buttonAbort;
        private MonthCalendarEx monthCalendar;
        private TableLayoutPanel tableLayoutPanel1;

        /// <summary>
        /// ButtonClose and ButtonCancel forward clicks on the OK and abort buttons, passing the
        /// button as sender.
        /// </summary>
        public event EventHandler ButtonClose;
        public event EventHandler ButtonCancel;
        public event EventHandler ValueChanged;
        private IContainer components = null;

        internal CalendarAndPickerControl()
        {
            InitializeComponent();
            buttonAbort.Text = Captions.Abbrechen;
            buttonOk.Text = Captions.Ok;
            BackColor = Color.White;
            // Both show flags start false here, so this first run leaves both children hidden
            // until a caller sets ShowCalendar or ShowTimePicker.
            NewCalendarAndPickerControl();
        }

        /// <summary>
        /// Hides both children and then shows only the ones requested. It runs again on every
        /// ShowCalendar or ShowTimePicker change, and each run keeps a single event subscription per handler.
        /// </summary>
        private void NewCalendarAndPickerControl()
        {
            monthCalendar.Visible = false;
            coolTimePicker.Visible = false;
            // With neither child shown the button clicks are not hooked either, so OK and abort
            // forward nothing until a child has been shown at least once.
            if (!showCalendar && !showTimePicker)
            {
                monthCalendar.Visible = false;
                coolTimePicker.Visible = false;
            }
            else
            {
                if (showCalendar)
                {
                    monthCalendar.SelectionMode = McSelectionMode.One;
                    monthCalendar.MonthChanged -= OnMonthChanged;
                    monthCalendar.MonthChanged += OnMonthChanged;
                    monthCalendar.DaySelected -= OnDaySelected;
                    monthCalendar.DaySelected += OnDaySelected;
                    monthCalendar.FooterDoubleClick -= OnFooterDoubleClick;
                    monthCalendar.FooterDoubleClick += OnFooterDoubleClick;
                    monthCalendar.DayDoubleClick -= OnDayDoubleClick;
                    monthCalendar.DayDoubleClick += OnDayDoubleClick;
                    monthCalendar.Visible = true;
                }
                // Without the picker the control is narrowed to the calendar's width; when the
                // picker is shown the width is left as it is.
                if (showTimePicker)
                {
                    coolTimePicker.ValueChanged -= TimePickerValueChanged;
                    coolTimePicker.ValueChanged += TimePickerValueChanged;
                    coolTimePicker.Visible = true;
                }
                else Width = monthCalendar.Width;
                // The ButtonClose/ButtonCancel handlers are looked up at click time, so handlers
                // subscribed later are forwarded as well.
                buttonOk.Click -= OnButtonOkClick;
                buttonOk.Click += OnButtonOkClick;
                buttonAbort.Click -= OnButtonAbortClick;
                buttonAbort.Click += OnButtonAbortClick;
            }
        }

        private void OnButtonOkClick(object sender, EventArgs args)
        {
            ButtonClose?.Invoke(sender, args);
        }

        private void OnButtonAbortClick(object sender, EventArgs args)
        {
            ButtonCancel?.Invoke(sender, args);
        }

        /// <summary>
        /// Moves the calendar day when the picker steps across midnight: from 23:45 to 00:00 (old
        /// hour 23, new hour 0) the next day is selected, from 00:10 to 23:10 the previous one; any
        /// other hour change leaves the day alone.
        /// </summary>
        private void TimePickerValueChanged(object sender, EventArgs args)
        {
            DateTime previousTime = oldTimePickerDateTime;
            oldTimePickerDateTime = coolTimePicker.Value;
            // Taken first with the day unchanged; with the calendar hidden this is the only
            // update.
            DateTimeValue = GetSelectedDateTime();
            if (!showCalendar) return;
            DateTime mDateTime = GetSelectedMonthCalendarDate();
            if (previousTime.Hour == 23 && coolTimePicker.Value.Hour == 0)
            {
                if (mDateTime != DateTime.MaxValue)
                    monthCalendar.SelectDate(mDateTime.AddDays(1));
            }
            else if (previousTime.Hour == 0 && coolTimePicker.Value.Hour == 23)
            {
                if (mDateTime != DateTime.MinValue)
                    monthCalendar.SelectDate(mDateTime.AddDays(-1));
            }
            // SelectDate raises no DaySelected, so the value takes the moved day here.
            DateTimeValue = GetSelectedDateTime();
        }

        /// <summary>
        /// Yields DateTime.MinValue when nothing is selected.
        /// </summary>
        private DateTime GetSelectedMonthCalendarDate()
        {
            return monthCalendar.SelectedDates.Count > 0 ? monthCalendar.SelectedDates[0] : DateTime.MinValue;
        }

        /// <summary>
        /// Adds the picker's hours and minutes to the first selected date and drops its seconds, so
        /// a picker at 14:30:45 adds 14 h 30 min; with no selection the result is
        /// DateTime.MinValue, which then becomes the value.
        /// </summary>
        private DateTime GetSelectedDateTime()
        {
            if (!(monthCalendar.SelectedDates.Count > 0)) return DateTime.MinValue;
            DateTime dateTime = monthCalendar.SelectedDates[0];
            dateTime = dateTime.AddHours(coolTimePicker.Value.Hour);
            dateTime = dateTime.AddMinutes(coolTimePicker.Value.Minute);
            return dateTime;
        }

        private void OnDaySelected(object sender, EventArgs args)
        {
            if (changing) return;
            DateTimeValue = GetSelectedDateTime();
        }

        private void OnMonthChanged(object sender, MonthChangedEventArgs args)
        {
            if (changing) return;
            // Recomputes from the current selection, so ValueChanged fires only if the combined
            // value actually differs.
            DateTimeValue = GetSelectedDateTime();
        }

        private void OnFooterDoubleClick(object sender, EventArgs args)
        {
            DateTimeValue = GetSelectedDateTime();
        }

        /// <summary>
        /// Double-clicking a day selects it and confirms via the OK button, which raises the
        /// ButtonClose handlers once.
        /// </summary>
        private void OnDayDoubleClick(object sender, DateTimeEventArgs args)
        {
            monthCalendar.SelectDate(args.DateTime);
            DateTimeValue = GetSelectedDateTime();
            buttonOk.PerformClick();
        }

        internal bool ShowCalendar
        {
            get { return showCalendar; }
            set
            {
                // Setting the same flag again is ignored; a real change reruns the show/hide
                // setup.
                if (showCalendar == value) return;
                showCalendar = value;
                NewCalendarAndPickerControl();
            }
        }

        internal bool ShowTimePicker
        {
            get { return showTimePicker; }
            set
            {
                if (showTimePicker == value) return;
                showTimePicker = value;
                NewCalendarAndPickerControl();
            }
        }

        /// <summary>
        /// Write-only; only Custom changes how SetValue parses.
        /// </summary>
        internal DateTimePickerFormat Format
        {
            set { dateFormat = value; }
        }

        [SuppressMessage("ReSharper", "UnusedMember.Global")]
        internal string CustomFormat
        {
            get { return customFormat; }
            set { customFormat = value; }
        }

        /// <summary>
        /// With the Custom format, a null CustomFormat makes the call do nothing; otherwise the
        /// text is parsed exactly with the invariant culture, allowing whitespace, and on failure
        /// an empty string yields DateTime.MinValue while other text yields the current time. Other
        /// formats use DateTime.TryParse with the current culture, where a failed parse yields
        /// DateTime.MinValue. Any exception while applying the value is swallowed.
        /// </summary>
        internal void SetValue(string value)
        {
            try
            {
                var culture = System.Globalization.CultureInfo.InvariantCulture;
                if (dateFormat == DateTimePickerFormat.Custom)
                {
                    if (customFormat == null) return;

                    if (DateTime.TryParseExact(value, customFormat, culture, System.Globalization.DateTimeStyles.AllowWhiteSpaces, out var dtValue))
                        DateTimeValue = dtValue;
                    else
                        DateTimeValue = value == string.Empty ? DateTime.MinValue : DateTime.Now;
                }
                else
                {
                    DateTime.TryParse(value, out var dtValue);
                    DateTimeValue = dtValue;
                }
            }
            catch (Exception)
            {
                // ignored
            }
        }

        internal DateTime DateTimeValue
        {
            get { return dateTimeValue; }
            set
            {
                // Equal values return at once, so ValueChanged is raised only on a real change.
                if (dateTimeValue == value) return;
                changing = true;
                dateTimeValue = value;
                monthCalendar.SelectDate(value);
                // A time set here is no turn of the picker, so it moves no calendar day.
                oldTimePickerDateTime = value;
                coolTimePicker.Value = value;
                // Raised while changing is still true, so calendar events triggered by listeners
                // are skipped as well.
                ValueChanged?.Invoke(this, EventArgs.Empty);
                changing = false;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The picker sits in column 1 and the calendar in column 0 of the table, with OK and abort
        /// right-aligned on the tool strip; sizes and positions come from the resource file. The
        /// calendar uses the de-DE culture, and its earliest date is 100 years after
        /// DateTime.MinValue.
        /// </summary>
        [SuppressMessage("ReSharper", "InconsistentNaming")]
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CalendarAndPickerControl));
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.coolTimePicker = new AgentClient.App.Controls.TimePicker.CoolTimePicker();
            this.monthCalendar = new AgentClient.App.Controls.MonthCalendar.MonthCalendarEx();
            this.toolStripEx1 = new AgentClient.App.ToolStrips.ToolStripEx();
            this.buttonOk = new System.Windows.Forms.ToolStripButton();
            this.buttonAbort = new System.Windows.Forms.ToolStripButton();
            this.tableLayoutPanel1.SuspendLayout();
            this.toolStripEx1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.coolTimePicker, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.monthCalendar, 0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // coolTimePicker
            // 
            resources.ApplyResources(this.coolTimePicker, "coolTimePicker");
            this.coolTimePicker.Name = "coolTimePicker";
            this.coolTimePicker.Value = new System.DateTime(((long)(0)));
            // 
            // monthCalendar
            // 
            this.monthCalendar.Culture = new System.Globalization.CultureInfo("de-DE");
            resources.ApplyResources(this.monthCalendar, "monthCalendar");
            this.monthCalendar.Footer.Text = "Heute";
            this.monthCalendar.ForeColor = System.Drawing.Color.Black;
            this.monthCalendar.Header.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.monthCalendar.Header.TextColor = System.Drawing.Color.White;
            this.monthCalendar.MaxDate = System.DateTime.MaxValue;
            this.monthCalendar.MinDate = System.DateTime.MinValue.AddYears(100);
            this.monthCalendar.Month.BackgroundImage = null;
            this.monthCalendar.Month.DateFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.monthCalendar.Month.TextFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.monthCalendar.Name = "monthCalendar";
            this.monthCalendar.SelectionMode = AgentClient.App.Controls.MonthCalendar.McSelectionMode.One;
            this.monthCalendar.Value = new System.DateTime(((long)(0)));
            // 
            // toolStripEx1
            // 
            this.toolStripEx1.BackColor = System.Drawing.Color.Transparent;
            this.toolStripEx1.BackgroundImage = global::AgentClient.App.Properties.Resources.ToolStripGlas01Back;
            resources.ApplyResources(this.toolStripEx1, "toolStripEx1");
            this.toolStripEx1.ClickThrough = true;
            this.toolStripEx1.GripMargin = new System.Windows.Forms.Padding(0);
            this.toolStripEx1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStripEx1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.buttonOk,
            this.buttonAbort});
            this.toolStripEx1.Name = "toolStripEx1";
            // 
            // buttonOk
            // 
            this.buttonOk.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.buttonOk.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.buttonOk.Image = global::AgentClient.App.Properties.Resources.check_green_24x24;
            resources.ApplyResources(this.buttonOk, "buttonOk");
            this.buttonOk.Margin = new System.Windows.Forms.Padding(0);
            this.buttonOk.Name = "buttonOk";
            // 
            // buttonAbort
            // 
            this.buttonAbort.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.buttonAbort.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.buttonAbort.Image = global::AgentClient.App.Properties.Resources.delete_16x16;
            resources.ApplyResources(this.buttonAbort, "buttonAbort");
            this.buttonAbort.Margin = new System.Windows.Forms.Padding(0);
            this.buttonAbort.Name = "buttonAbort";
            // 
            // CalendarAndPickerControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Controls.Add(this.toolStripEx1);
            this.Name = "CalendarAndPickerControl";
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.toolStripEx1.ResumeLayout(false);
            this.toolStripEx1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
