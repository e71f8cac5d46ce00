/*
 * Extends the month calendar so that public holidays of a country chosen by the current UI culture
 * are shown in red and bold, Sundays get a light blue background, and hovering a holiday shows its
 * localized name in a tooltip. The Value property holds the single selected date. Setting Value
 * and switching months both end in SelectDate followed by FormatDates, which rebuilds the markings
 * for the month held in currentYear and currentMonth. Those fields are shared state: the month
 * handler updates them before FormatDates reads them. ValueChanged fires only when Value actually
 * changes.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using AgentClient.Core.CustomEventArgs;
using AgentClient.Core.Resources;
using AgentClient.CrossCutting;

namespace AgentClient.App.Controls.MonthCalendar
{
    internal class MonthCalendarEx : MonthCalendar
    {
        #region Vars

        /// <summary>
        /// Year, month and day the calendar is showing; FormatDates builds its markings from
        /// currentYear and currentMonth, and the month handler clamps currentDay to the new month's
        /// length.
        /// </summary>
        private int currentMonth;
        private int currentYear;
        private int currentDay;

        /// <summary>
        /// Shared tooltip for holiday names; it is reconfigured on each hover over a holiday and
        /// cleared when the pointer leaves the control or rests on a day that is not a holiday.
        /// </summary>
        private readonly ToolTip toolTip;
        /// <summary>
        /// Holiday calendar fixed at construction from the UI culture; both FormatDates and the
        /// hover handler query it.
        /// </summary>
        private readonly HolidaysGeneral holidays;

        /// <summary>
        /// Backing field of Value; it starts at DateTime.MinValue and keeps the day the user chose
        /// even when a shorter month forces a smaller currentDay.
        /// </summary>
        private DateTime value;

        #endregion

        #region Events

        /// <summary>
        /// Raised by the Value setter after the selection and markings are updated, and only when
        /// the new date differs from the old one.
        /// </summary>
        public event EventHandler ValueChanged;

        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the MonthCalendarEx class.
        /// </summary>
        internal MonthCalendarEx()
        {
            // Runs first so the designer settings such as fonts, header colours and active month
            // are in place before the handlers and holiday markings below are applied.
            InitializeComponent();

            // Set event handlers
            DaySelected += MonthCalendarDaySelected;
            FooterDoubleClick += MonthCalendarFooterDoubleClick;
            MonthChanged += MonthCalendarMonthChanged;
            DayMouseMove += MonthCalendarDayMouse;

            MouseLeave += MonthCalendarMouseLeave;

            Footer.Text = Captions.Heute;

            // Single selection, matching MonthCalendarDaySelected, which reads only
            // SelectedDates[0].
            SelectionMode = McSelectionMode.One;

            toolTip = new ToolTip();

            // create holidays
            switch (CultureInfo.CurrentUICulture.Name)
            {
                // The match is on the exact culture name, so only the names "fr" and "en" pick
                // France or the United States; every other culture, including specific ones such
                // as "fr-FR", falls through to the German holidays.
                case "fr":
                    holidays = new HolidaysFrance();
                    break;
                case "en":
                    holidays = new HolidaysUnitedStates();
                    break;
                default: // "de":
                    holidays = new HolidaysGerman();
                    break;
            }

            // The field is set directly rather than through Value, so no ValueChanged is raised
            // during construction; the current fields copy its parts, giving January of year 1
            // until a real date is set.
            value = DateTime.MinValue;
            currentDay = value.Day;
            currentMonth = value.Month;
            currentYear = value.Year;

            SelectDate(value);

            FormatDates();
        }

        private void MonthCalendarMouseLeave(object sender, EventArgs e)
        {
            // Clears the holiday tooltip so it does not stay visible after the pointer leaves the
            // calendar.
            toolTip.RemoveAll();
        }

        #endregion

        #region Event-Handling

        /// <summary> 
        /// Event handler for DaySelected event.
        /// </summary>
        private void MonthCalendarDaySelected(object sender, EventArgs e)
        {
            // Routes the pick through Value, so the markings are rebuilt and ValueChanged fires
            // only when the date really changes.
            Value = SelectedDates[0];
        }

        private void MonthCalendarDayMouse(object sender, StringEventArgs e)
        {
            Control control = (Control)sender;

            if (e.StringValue == null || control == null) return;

            // The day under the pointer arrives as text and is parsed with the current culture's
            // date format.
            DateTime dt = DateTime.Parse(e.StringValue);
            string holidayName = holidays.GetPublicHolidayName(dt);

            // An empty name means the day is not a holiday, which removes any tooltip shown for a
            // previous day.
            if (holidayName.Length > 0)
            {
                string text = GetName(holidayName);

                // An AutoPopDelay of int.MaxValue keeps the tip open while the pointer stays on
                // the day; it first appears after 500 ms.
                toolTip.AutoPopDelay = int.MaxValue;
                toolTip.InitialDelay = 500;
                toolTip.ReshowDelay = 10000;
                toolTip.SetToolTip(control, text);
            }
            else
            {
                toolTip.RemoveAll();
            }
        }

        /// <summary>
        /// Maps the holiday key returned by the holiday calendar to a localized caption; a key not
        /// listed here yields an empty string, so the tooltip text is then empty.
        /// </summary>
        private static string GetName(string holidayName)
        {
            string text = "";
            switch (holidayName)
            {
                case "AscensionDay":
                    text = Captions.Christi_Himmelfahrt;
                    break;
                case "BoxingDay":
                    text = Captions._2_Weihnachtsfeiertag;
                    break;
                case "ChristmasDay":
                    text = Captions._1_Weihnachtsfeiertag;
                    break;
                case "EasterMonday":
                    text = Captions.Ostermontag;
                    break;
                case "EasterSunday":
                    text = Captions.Ostersonntag;
                    break;
                case "GermanUnificationDay":
                    text = Captions.Tag_der_deutschen_Einheit;
                    break;
                case "GoodFriday":
                    text = Captions.Karfreitag;
                    break;
                case "LabourDay":
                    text = Captions.Tag_der_Arbeit;
                    break;
                case "NewYear":
                    text = Captions.Neujahr;
                    break;
                case "WhitMonday":
                    text = Captions.Pfingstmontag;
                    break;
                case "WhitSunday":
                    text = Captions.Pfingstsonntag;
                    break;
                case "EarlyMayBankHoliday":
                    text = Captions.EarlyMayBankHoliday;
                    break;
                case "SpringBankHoliday":
                    text = Captions.SpringBankHoliday;
                    break;
                case "AugustBankHoliday":
                    text = Captions.AugustBankHoliday;
                    break;
                case "VictoryInEuropeDay":
                    text = Captions.VictoryInEuropeDay;
                    break;
                case "BastilleDay":
                    text = Captions.BastilleDay;
                    break;
                case "AssumptionOfMaryToHeaven":
                    text = Captions.Maria_Himmelfahrt;
                    break;
                case "AllSaintsDay":
                    text = Captions.Allerheiligen;
                    break;
                case "VeteransDay":
                    text = Captions.VeteransDay;
                    break;
                case "MartinLutherKingDay":
                    text = Captions.MartinLutherKingDay;
                    break;
                case "WashingtonBirthday":
                    text = Captions.WashingtonBirthday;
                    break;
                case "MemorialDay":
                    text = Captions.MemorialDay;
                    break;
                case "IndependenceDay":
                    text = Captions.IndependenceDay;
                    break;
                case "ColumbusDay":
                    text = Captions.ColumbusDay;
                    break;
                case "ThanksgivingDay":
                    text = Captions.ThanksgivingDay;
                    break;
            }

            return text;
        }

        /// <summary> 
        /// Event handler for FooterDoubleClick event.
        /// </summary>
        private void MonthCalendarFooterDoubleClick(object sender, EventArgs e)
        {
            // Jumps to today's date with the time part dropped, without assigning Value, so
            // ValueChanged is not raised from here; Invalidate forces a repaint.
            SelectDate(DateTime.Now.Date);
            Invalidate();
        }

        /// <summary> 
        /// Event handler for MonthChanged event.
        /// </summary>
        private void MonthCalendarMonthChanged(object sender, MonthChangedEventArgs e)
        {
            // Existing date markings are reset before FormatDates adds the ones for the new month.
            ResetDateInfo();

            if (e.Year != currentYear)
            {
                currentYear = e.Year;
            }

            currentMonth = e.Month;
            // A date selected directly in the new month keeps its day. Otherwise the day is taken
            // from value, not from the previous currentDay, so 31 clamped to 28 in February comes
            // back as 31 in March while value still holds the 31st.
            currentDay = SelectedDates.Count > 0 && SelectedDates[0].Year == e.Year && SelectedDates[0].Month == e.Month ? SelectedDates[0].Day : value.Day;

            // Only days above 28 can exceed a month's length, so the DaysInMonth lookup is skipped
            // otherwise; for example day 31 moving into April becomes 30, and into February 2024
            // becomes 29.
            if (currentDay > 28)
            {
                int daysInMonth = DateTime.DaysInMonth(currentYear, currentMonth);
                if (currentDay > daysInMonth) currentDay = daysInMonth;
            }

            SelectDate(new DateTime(currentYear, currentMonth, currentDay));
            FormatDates();
        }

        #endregion

        #region Method-Handling

        /// <summary> 
        /// Format the Datetime dates in the MonthCalendar.
        /// </summary>
        private void FormatDates()
        {
            // Walks from the first of currentMonth one day at a time until AddDays crosses into
            // the next month, so the loop covers exactly that month.
            DateTime now = new DateTime(currentYear, currentMonth, 1);
            // 31 slots suffice for any month; only holidays and Sundays are filled, packed from
            // index 0 by j, and the remaining slots stay null. A month with four Sundays and one
            // weekday holiday fills indices 0 to 4.
            DateItem[] dates = new DateItem[31];
            dates.Initialize();

            int j = 0;
            while (now.Month == currentMonth)
            {
                // Holidays are checked first, so a holiday falling on a Sunday gets the red bold
                // holiday style rather than the plain Sunday background.
                if (holidays.IsPublicHoliday(now))
                {
                    dates[j] = new DateItem();
                    dates[j].Date = now.Date;
                    dates[j].BackColor1 = Color.LightBlue;
                    dates[j].DateColor = Color.Red;
                    dates[j].BoldedDate = true;

                    j++;
                }
                else if (now.DayOfWeek == DayOfWeek.Sunday)
                {
                    dates[j] = new DateItem();
                    dates[j].Date = now.Date;
                    dates[j].BackColor1 = Color.LightBlue;

                    j++;
                }

                now = now.AddDays(1);
            }
            AddDateInfo(dates);
        }

        #endregion

        #region Properties

        /// <summary>
        /// The current value set in the DateTimePicker.
        /// </summary>
        public DateTime Value
        {
            get
            {
                return value;
            }
            set
            {
                // Equal dates return early, so a repeated selection neither redraws the markings
                // nor raises ValueChanged.
                if (this.value == value) return;

                this.value = value;

                SelectDate(this.value);
                FormatDates();

                ValueChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        #endregion

        #region Inherited-Methods-Handling

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The shown designer code leaves components null, so the null-conditional call
                // does nothing in that case.
                components?.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Component Designer generated code

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            SuspendLayout();
            // 
            // MonthCalendarEx
            // 
            ActiveMonth.Month = 3;
            ActiveMonth.Year = 2012;
            ForeColor = Color.Black;

            Header.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold);
            Header.TextColor = Color.White;

            Month.BackgroundImage = null;
            Month.DateFont = new Font("Microsoft Sans Serif", 8.25F);
            Month.TextFont = new Font("Microsoft Sans Serif", 8.25F);
            ResumeLayout(false);
        }
        #endregion
    }
}
