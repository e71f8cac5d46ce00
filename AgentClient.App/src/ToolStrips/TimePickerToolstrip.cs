/*
 * A user control that hosts a tool strip for picking a time range: Today, current week, current
 * month, all, or a free span between two date pickers. Radio buttons, pickers and the refresh
 * button all end in HandleValueChanged. That method works out the start and end for the checked
 * mode, widens them to whole days, and raises SelectionChanged. The span pickers are shown only in
 * span mode and are clamped so the span is at most three months with start not after end. Errors
 * in the handlers are logged rather than thrown.
 */
using System;
using System.Windows.Forms;
using AgentClient.Core.Annotations;
using AgentClient.Core.CustomEventArgs;
using AgentClient.Core.Resources;
using AgentClient.CrossCutting.Logger;

namespace AgentClient.App.ToolStrips
{
    public partial class TimePickerToolstrip : UserControl
    {
        /// <summary>
        /// Raised with the chosen range, the start at midnight and the end at the last second of
        /// its day; it is not raised while nobody is subscribed.
        /// </summary>
        public event TimePickerToolstripEventhandler SelectionChanged;

        public TimePickerToolstrip()
        {
            InitializeComponent();
            // The texts come from the Captions resources here, after InitializeComponent, so they
            // replace whatever the designer resources applied.
            refreshToolStripButton.Text = Captions.Aktualisieren;
            toolStripDateRadioButtonCurrentMonth.Text = Captions.Aktueller_Monat;
            toolStripDateRadioButtonCurrentWeek.Text = Captions.Aktuelle_Woche;
            toolStripDateRadioButtonTimeSpan.Text = Captions.Zeitraum;
            toolStripDateRadioButtonToday.Text = Captions.Heute;
            toolStripLabelUntil.Text = Captions.bis;
            toolStripRadioButtonAll.Text = Captions.Alle;

        }
        private void RefreshToolStripButtonClick(object sender, EventArgs e)
        {
            // Raises SelectionChanged again for the mode already checked without changing
            // anything, so subscribers can reload the same range.
            HandleValueChanged();
        }

        /// <summary>
        /// Lets the host hide the month, week and all options, check or uncheck Today, and preload
        /// both pickers. Exceptions are logged, not passed to the caller.
        /// </summary>
        internal void SetToolStripValues(bool radioButtonCurrentMonthVisible, bool radioButtonCurrentWeekVisible, bool radioButtonAllVisible, bool todayChecked, DateTime startDate, DateTime endDate)
        {
            try
            {
                toolStripDateRadioButtonCurrentMonth.Visible = radioButtonCurrentMonthVisible;
                toolStripDateRadioButtonCurrentWeek.Visible = radioButtonCurrentWeekVisible;
                toolStripRadioButtonAll.Visible = radioButtonAllVisible;
                toolStripDateRadioButtonToday.Checked = todayChecked;
                // The picker handlers return at once unless span mode is checked, so preloading
                // here is not clamped in the other modes.
                toolStripDateTimePickerStart.Value = startDate;
                toolStripDateTimePickerEnd.Value = endDate;

            }
            catch (Exception ex)
            {
                Logger.ErrorException(ex);
            }
        }

        private void ToolStripDateTimePickerStartValueChanged(object sender, EventArgs args)
        {
            try
            {
                // Outside span mode the pickers are hidden and their values are not used, so no
                // clamping or event is needed.
                if (!toolStripDateRadioButtonTimeSpan.Checked) return;
                // Keeps the span at most three months by moving the start up. Example: with the
                // end on day 10 of a month, a start more than three months before day 10 of that
                // month becomes exactly three months before it, at midnight.
                if (toolStripDateTimePickerEnd.Value.Date.AddMonths(-3) > toolStripDateTimePickerStart.Value.Date)
                    toolStripDateTimePickerStart.Value = toolStripDateTimePickerEnd.Value.Date.AddMonths(-3);
                // A start later than the end is pulled back to the end, so the range is never
                // reversed.
                if (toolStripDateTimePickerStart.Value.Date > toolStripDateTimePickerEnd.Value.Date)
                    toolStripDateTimePickerStart.Value = toolStripDateTimePickerEnd.Value;
                HandleValueChanged();
            }
            catch (Exception ex)
            {
                Logger.ErrorException(ex);
            }
        }

        private void ToolStripDateTimePickerEndValueChanged(object sender, EventArgs args)
        {
            try
            {
                if (!toolStripDateRadioButtonTimeSpan.Checked) return;
                // The mirror of the start rule: an end more than three months after the start's
                // date is moved back to start plus three months, and an end before the start is
                // set to the start.
                if ( toolStripDateTimePickerStart.Value.Date.AddMonths(3) < toolStripDateTimePickerEnd.Value.Date)
                    toolStripDateTimePickerEnd.Value = toolStripDateTimePickerStart.Value.Date.AddMonths(3);
                if (toolStripDateTimePickerEnd.Value.Date < toolStripDateTimePickerStart.Value.Date)
                    toolStripDateTimePickerEnd.Value = toolStripDateTimePickerStart.Value;
                HandleValueChanged();
            }
            catch (Exception ex)
            {
                Logger.ErrorException(ex);
            }
        }

        /// <summary>
        /// Shared by all five radio buttons. The button that raised the event is forced checked and
        /// the other four are cleared with UncheckSilent, so exactly one mode stays checked. Any
        /// sender that is not one of the first four named buttons is handled as Today.
        /// </summary>
        private void HandleRadioButtonCheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (sender == toolStripDateRadioButtonTimeSpan)
                {
                    // The sender is set checked even when its event came from being unchecked, so
                    // clicking the active mode keeps it selected.
                    toolStripDateRadioButtonTimeSpan.Checked = true;
                    toolStripDateRadioButtonCurrentMonth.UncheckSilent();
                    toolStripDateRadioButtonCurrentWeek.UncheckSilent();
                    toolStripRadioButtonAll.UncheckSilent();
                    toolStripDateRadioButtonToday.UncheckSilent();
                    
                }
                else if (sender == toolStripRadioButtonAll)
                {
                    toolStripRadioButtonAll.Checked = true;
                    toolStripDateRadioButtonTimeSpan.UncheckSilent();
                    toolStripDateRadioButtonCurrentMonth.UncheckSilent();
                    toolStripDateRadioButtonCurrentWeek.UncheckSilent();
                    toolStripDateRadioButtonToday.UncheckSilent();
                }
                else if (sender == toolStripDateRadioButtonCurrentMonth)
                {
                    toolStripDateRadioButtonCurrentMonth.Checked = true;
                    toolStripRadioButtonAll.UncheckSilent();
                    toolStripDateRadioButtonTimeSpan.UncheckSilent();
                    toolStripDateRadioButtonCurrentWeek.UncheckSilent();
                    toolStripDateRadioButtonToday.UncheckSilent();
                }
                else if (sender == toolStripDateRadioButtonCurrentWeek)
                {
                    toolStripDateRadioButtonCurrentWeek.Checked = true;
                    toolStripRadioButtonAll.UncheckSilent();
                    toolStripDateRadioButtonTimeSpan.UncheckSilent();
                    toolStripDateRadioButtonCurrentMonth.UncheckSilent();
                    toolStripDateRadioButtonToday.UncheckSilent();
                }
                else
                {
                    toolStripDateRadioButtonToday.Checked = true;
                    toolStripDateRadioButtonTimeSpan.UncheckSilent();
                    toolStripRadioButtonAll.UncheckSilent();
                    toolStripDateRadioButtonCurrentMonth.UncheckSilent();
                    toolStripDateRadioButtonCurrentWeek.UncheckSilent();
                }
                // The two pickers and the "until" label appear only in span mode, where their
                // values are used.
                toolStripDateTimePickerStart.Visible= toolStripLabelUntil.Visible = toolStripDateTimePickerEnd.Visible = toolStripDateRadioButtonTimeSpan.Checked;
                HandleValueChanged();
            }
            catch (Exception ex)
            {
                Logger.ErrorException(ex);
            }
        }

        /// <summary>
        /// Turns the checked mode into a date range and publishes it. Span mode uses the picker
        /// values, All uses the full DateTime range, and the other modes end today.
        /// </summary>
        private void HandleValueChanged()
        {
            try
            {
                DateTime startDate;
                DateTime endDate;
                if (toolStripDateRadioButtonTimeSpan.Checked)
                {
                    startDate = toolStripDateTimePickerStart.Value;
                    endDate=toolStripDateTimePickerEnd.Value;

                }
                else if(toolStripRadioButtonAll.Checked)
                {
                    startDate = DateTime.MinValue;
                    endDate = DateTime.MaxValue;
                }
                else if (toolStripDateRadioButtonCurrentMonth.Checked)
                {
                    var today = DateTime.Today;
                    // Current month runs from the first of this month up to today, not to the
                    // month's last day.
                    startDate = new DateTime(today.Year, today.Month, 1, 0, 0, 0, 0);
                    endDate=today;
                }
                else if (toolStripDateRadioButtonCurrentWeek.Checked)
                {
                    var today = DateTime.Today;
                    // Goes back to this week's Monday. DayOfWeek counts Sunday as 0, so Sunday is
                    // treated as 7: on a Wednesday (3) it subtracts 2 days, and on a Sunday it
                    // subtracts 6.
                    startDate = today.AddDays(-((today.DayOfWeek < DayOfWeek.Monday ? 7 : (int)today.DayOfWeek) - 1));
                    endDate = today;
                }
                else
                {
                    startDate = DateTime.Today;
                    endDate = DateTime.Today;
                }
                if (SelectionChanged == null) return;
                // Both ends are widened to whole days. For All, MinValue is already midnight, and
                // MaxValue's day becomes 23:59:59 on that same day, so neither end overflows.
                var args = new TimePickerToolstripEventArgs(GetMidnight(startDate), GetLatestTime(endDate));
                SelectionChanged(this, args);
            }
            catch (Exception ex)
            {
                Logger.ErrorException(ex);
            }
        }

        private static DateTime GetMidnight(DateTime dateTime)
        {
            return new DateTime(dateTime.Year, dateTime.Month, dateTime.Day, 0, 0, 0, 0);
        }

        private static DateTime GetLatestTime(DateTime dateTime)
        {
            return new DateTime(dateTime.Year, dateTime.Month, dateTime.Day, 23, 59, 59, 59);
        }

        [UsedImplicitly]
        public string StatusDescription
        {
            get { return statusLabel.Text; }
            set { statusLabel.Text = value; }
        }
    }
}
