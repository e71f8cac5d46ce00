namespace AgentClient.App.Controls.WorkingTimePicker
{
    using Resources = AgentClient.App.Properties.Resources;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Globalization;
    using System.Threading;
    using System.Windows.Forms;

    using Core.Dialer.ConfigData;
    using Core.Dialer.WorkingTime;
    using Core.Resources;

    /// <summary>
    /// Zeichnet und verwaltet den Arbeitszeitplan
    /// </summary>
    internal class WorkingPlanRenderer
    {
        /// <summary>
        /// Sperrobjekt für den Aufbau der Zeitliste
        /// </summary>
        private readonly object appointmentObject = new object();

        /// <summary>
        /// FontDefinition für Stunden
        /// </summary>
        private readonly Font hoursFont = new Font("Microsoft Sans Serif", 8.0f);

        /// <summary>
        /// FontDefinition für Datumsangaben
        /// </summary>
        private readonly Font datesFont = new Font("Microsoft Sans Serif", 8.0f);

        /// <summary>
        /// Farbdefinition
        /// </summary>
        private readonly Color colorMarked = Color.Yellow;

        /// <summary>
        /// Stiftdefinition weiße Linie
        /// </summary>
        private readonly Pen whitePen = new Pen(Color.White);

        /// <summary>
        /// Pinseldefinition schwarz
        /// </summary>
        private readonly SolidBrush brushBlack = new SolidBrush(Color.Black);

        /// <summary>
        /// Bild des Zeitzeigers (unmarkiert)
        /// </summary>
        private readonly Bitmap pointerNormal = Resources.Picker;

        /// <summary>
        /// Bild des Zeitzeigers (markiert)
        /// </summary>
        private readonly Bitmap pointerOver = Resources.Picker_Over;

        /// <summary>
        /// Linkes Grünes Bild
        /// </summary>
        private readonly Bitmap greenLeft = Resources.Green_Left;

        /// <summary>
        /// Mittleres Grünes Bild
        /// </summary>
        private readonly Bitmap greenMiddle = Resources.Green_Middle;

        /// <summary>
        /// Rechtes Grünes Bild
        /// </summary>
        private readonly Bitmap greenRight = Resources.Green_Right;

        /// <summary>
        /// Linkes Rotes Bild
        /// </summary>
        private readonly Bitmap redLeft = Resources.Red_Left;

        /// <summary>
        /// Mittleres Rotes Bild
        /// </summary>
        private readonly Bitmap redMiddle = Resources.Red_Middle;

        /// <summary>
        /// Rechtes Rotes Bild
        /// </summary>
        private readonly Bitmap redRight = Resources.Red_Right;

        /// <summary>
        /// Linkes Gelb Bild
        /// </summary>
        private readonly Bitmap yellowLeft = Resources.Yellow_Left;

        /// <summary>
        /// Mittleres Gelbes Bild
        /// </summary>
        private readonly Bitmap yellowMiddle = Resources.Yellow_Middle;

        /// <summary>
        /// Rechtes Gelbes Bild
        /// </summary>
        private readonly Bitmap yellowRight = Resources.Yellow_Right;

        /// <summary>
        /// Bild des blockierten Zeitraumes
        /// </summary>
        private readonly Bitmap stripes = Resources.Stripes;

        /// <summary>
        /// Die Länge der Tageszeitbezeichnung
        /// </summary>
        private int startPointTableWidth = 70;

        /// <summary>
        /// Die Höhe der Tageszeitbezeichnung
        /// </summary>
        private int startPointTableHeight = 20;

        /// <summary>
        /// Der Arbeitszeitplan
        /// </summary>
        private List<PlanTimeSpan> workingTimes;

        /// <summary>
        /// Der Arbeitszeitplan für einzelne Blockierungen
        /// </summary>
        private List<PlanSingleTimeBlock> singleBlockingTimes;

        /// <summary>
        /// Eine Liste mit den zutreffenden Arbeitszeitplänen
        /// </summary>
        private List<DayTime> dayTimes;

        /// <summary>
        /// Eine Liste mit den feststehenden Sperrzeiten
        /// </summary>
        private List<DayTime> blockingDayTimes;

        /// <summary>
        /// Stiftdefinition Markierung
        /// </summary>
        private Pen markedPen;

        /// <summary>
        /// Das gespeicherte Bild
        /// </summary>
        private Bitmap bitmap;

        /// <summary>
        /// Stunden im Tag
        /// </summary>
        private const int IntervalDay = 24;

        /// <summary>
        /// Minuten in einer Stunde
        /// </summary>
        private const int IntervalMinute = 60;

        /// <summary>
        /// Wieviele Pixel entsprechen einer Minute
        /// </summary>
        private double pixelPerMinute;

        /// <summary>
        /// Höhe einer Stunde in Pixel
        /// </summary>
        private const int SizeOneHourHeight = 22;

        /// <summary>
        /// Zeitpunkt für Private-Value (private Value von DateTimeValue)
        /// </summary>
        private DateTime privateDateTime;

        /// <summary>
        /// Zeitpunkt (als erster Tag des angezeigten Zeitraumes
        /// </summary>
        private DateTime startShowedWeekDate;

        /// <summary>
        /// Der erste angezeigte Tag
        /// </summary>
        private DateTime firstDisplayDateTimeValue;

        /// <summary>
        /// Zeige begrenzte Zeiten (Telefonierverbot - 15 Minuten vor Arbeitszeitende/-unterbrechung)
        /// </summary>
        private bool showTimeLimited;

        /// <summary>
        /// Minuten vor Ende der Arbeitszeit/Unterbrechung, in denen nicht telefoniert werden darf
        /// </summary>
        private const int RestrictedCallTime = 15;

        /// <summary>
        /// Der angezeigte Zeitpunkt
        /// </summary>
        private DateTime value;

        /// <summary>
        /// Der aktuelle Zeitpunkt ist ein Zeitpunkt, der Valide ist (valide: Arbeitszeit oder Markierung)
        /// </summary>
        private bool currentTimeIsValid;

        /// <summary>
        /// Der aktuelle Zeitpunkt ist ein Zeitpunkt, der als für eine Einzelblockierung gesperrt ist.
        /// </summary>
        private bool isSingleBlocked;

        /// <summary>
        /// Anzahl anzuzeigender Tage
        /// </summary>
        private const int NumberOfDaysDisplay = 7;

        /// <summary>
        /// Die Zeit, welcher als Minukenzahl einem Pixel entspricht
        /// </summary>
        private const float MinutesProPixel = 3f;

        /// <summary>
        /// Wird ausgelöst, wenn sich die Uhrzeit ändert.
        /// </summary>
        public event EventHandler ValueChanged;

        /// <summary>
        /// Der aktuelle Zeitpunkt D.h. ob an dieser Stelle ein Termin stattfinden darf)
        /// </summary>
        public event EventHandler CurrentTimeValidChanged;

        /// <summary>
        /// Der erste Tag der anzuzeigenden Woche, die der Aufrufer eient.
        /// </summary>
        public event EventHandler FirstDisplayDateTimeValueChanged;

        /// <summary>
        /// Initializes a new instance of the <see cref="WorkingPlanRenderer"/> class.
        /// </summary>
        /// <param name="workingTimes"> The working times. </param>
        internal WorkingPlanRenderer(List<PlanTimeSpan> workingTimes = null)
        {
            this.currentTimeIsValid = true; //valid mode
            this.isSingleBlocked = false;

            // A null list becomes an empty one, so CheckDays marks every shown day as forbidden.
            this.workingTimes = workingTimes ?? new List<PlanTimeSpan>();
            this.singleBlockingTimes = new List<PlanSingleTimeBlock>();
            this.dayTimes = new List<DayTime>();
            this.blockingDayTimes = new List<DayTime>();

            this.value = DateTime.MinValue;
            this.privateDateTime = this.value;

            this.showTimeLimited = true;
        }

        /// <summary>
        /// Gets or sets die Uhrzeit.
        /// </summary>
        /// <value>Die Uhrzeit.</value>
        internal DateTime Value
        {
            get
            {
                return this.value;
            }

            set
            {
                if (this.value == value)
                {
                    return;
                }

                this.value = value;
                this.ValueChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Sets the working times.
        /// </summary>
        /// <value>The working times.</value>
        internal IEnumerable<PlanTimeSpan> WorkingTimes
        {
            // Setting working times does not redraw. The new list takes effect at the next
            // rebuild.
            set => this.workingTimes = new List<PlanTimeSpan>(value);
        }

        /// <summary>
        /// Sets the single blocking times.
        /// </summary>
        /// <value>The single blocking times.</value>
        internal IEnumerable<PlanSingleTimeBlock> SingleBlockingTimes
        {
            set
            {
                this.singleBlockingTimes = new List<PlanSingleTimeBlock>(value);
                // Setting single blocks rebuilds the plan immediately from the current value.
                this.DrawNewWorkingPlan();
            }
        }

        /// <summary>
        /// Gets a value indicating whether [current time is valid].
        /// </summary>
        /// <value><c>true</c> if [current time is valid]; otherwise, <c>false</c>.</value>
        internal bool CurrentTimeIsValid
        {
            get
            {
                return this.currentTimeIsValid;
            }

            private set
            {
                if (this.currentTimeIsValid == value)
                {
                    return;
                }

                this.currentTimeIsValid = value;
                // IsSingleBlocked raises this same event, so listeners must re-read both
                // properties.
                this.CurrentTimeValidChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance is single blocked.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is single blocked; otherwise, <c>false</c>.
        /// </value>
        internal bool IsSingleBlocked
        {
            get
            {
                return this.isSingleBlocked;
            }

            private set
            {
                if (this.isSingleBlocked == value)
                {
                    return;
                }

                this.isSingleBlocked = value;
                this.CurrentTimeValidChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Sets the display limited working times.
        /// </summary>
        /// <value>Indicates whether RestrictedCallTime next to WorkingTime should be revoked.</value>
        [DefaultValue(true)]
        internal bool ShowTimeLimited
        {
            set
            {
                if (this.showTimeLimited == value)
                {
                    return;
                }

                this.showTimeLimited = value;
                this.DrawNewWorkingPlan();
            }
        }

        /// <summary>
        /// Gets the first display date time value.
        /// </summary>
        /// <value>The first display date time value.</value>
        internal DateTime FirstDisplayDateTimeValue
        {
            get
            {
                // Only the date part is exposed. LastDisplayDateTimeValue adds six days to it,
                // which makes seven shown days.
                return this.firstDisplayDateTimeValue.Date;
            }

            private set
            {
                if (this.firstDisplayDateTimeValue == value)
                {
                    return;
                }

                this.firstDisplayDateTimeValue = value;
                this.FirstDisplayDateTimeValueChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Gets the last display date time value.
        /// </summary>
        /// <value>The last display date time value.</value>
        internal DateTime LastDisplayDateTimeValue => this.FirstDisplayDateTimeValue.AddDays(6);

        /// <summary>
        /// Zeichnet den neuen Arbeitszeitplan
        /// </summary>
        private void DrawNewWorkingPlan()
        {
            // The plan always starts at the current value's date. Every rebuild therefore shows
            // the selected day in the first row.
            this.startShowedWeekDate = this.value;
            // Math.Round(1 / 3, 1) gives 0.3 px per minute. One hour is then floor(60 * 0.3) = 18
            // px, and a day is 24 * 18 = 432 px.
            this.pixelPerMinute = Math.Round(1 / MinutesProPixel, 1);

            // Each rebuild allocates a new pen for the marked state.
            this.markedPen = new Pen(this.colorMarked);

            // The day list must be built before SaveAsBitmap, because the bitmap is drawn from
            // this.dayTimes.
            this.CheckDays();
            this.SaveAsBitmap();
        }

        /// <summary>
        /// Draws the working plan.
        /// </summary>
        /// <param name="graphics">The graphics.</param>
        /// <param name="checkMouseDown">The check mouse down.</param>
        /// <param name="checkWheel">The check wheel.</param>
        /// <param name="locationMouseClick">The location mouse click.</param>
        internal void DrawWorkingPlan(Graphics graphics, int checkMouseDown, int checkWheel, Point locationMouseClick)
        {
            // The visible week always spans NumberOfDaysDisplay days, so the last shown day is the
            // start plus six days.
            DateTime lastShowedWeekDate = this.startShowedWeekDate.AddDays(NumberOfDaysDisplay - 1);

            // A wheel step that pushes the value past the last shown day moves the visible week
            // forward by one day instead of jumping a whole week.
            if (this.value.Date > lastShowedWeekDate.Date && checkWheel == 1)
            {
                // The plan is rebuilt with the old start plus one day as the new first column.
                // The selected value is kept afterwards.
                var selectedValue = this.value;
                this.value = this.startShowedWeekDate.AddDays(1);
                this.DrawNewWorkingPlan();
                this.value = selectedValue;
                // The layout has just been rebuilt, so a click position taken from the old layout
                // is dropped. CheckPointerLocationTime returns default for (-1, -1), so no time is
                // taken from it.
                locationMouseClick = new Point(-1, -1);
            }

            // also redraw the working plan if the date on which we clicked has changed
            if ((this.value.Date != this.startShowedWeekDate.Date && this.privateDateTime.Date != this.value.Date && checkWheel == 0) || (this.value.Date < this.startShowedWeekDate.Date && checkWheel == 1))
            {
                this.DrawNewWorkingPlan();
                locationMouseClick = new Point(-1, -1);
            }

            // privateDateTime is the working copy that click and snap logic edits. It is brought
            // in line with value first by date, then by time of day, before the mouse is
            // evaluated.
            if (this.privateDateTime.Date != this.value.Date)
            {
                this.privateDateTime = this.value.Date;
            }

            if (this.privateDateTime.TimeOfDay != this.value.TimeOfDay)
            {
                this.privateDateTime = this.value;
            }

            // The cached grid is painted first, so the pointer drawn in CheckMouseClick ends up on
            // top of it.
            this.LoadBitmap(graphics);
            this.CheckMouseClick(graphics, locationMouseClick, checkMouseDown, checkWheel);
        }

        /// <summary>
        /// Speichert das gezeichnete Control als Bitmap
        /// </summary>
        private void SaveAsBitmap()
        {
            // This control only serves to paint the WhiteSmoke background into the bitmap through
            // DrawToBitmap. It is never shown.
            Control save = new Control();

            // The previous cached plan is disposed before it is replaced, so each rebuild holds
            // only one bitmap.
            if (this.bitmap != null)
            {
                this.bitmap.Dispose();
            }

            // The width uses the label column width as it stood before this call (70 on the first
            // build), plus 432 px of grid and 10 px of margin. For example, 432 + 70 + 10 = 512.
            var width = (int)Math.Floor(IntervalDay * (IntervalMinute * this.pixelPerMinute)) + this.startPointTableWidth + 10;
            // Each day row is 22 px plus a 1 px separator, plus one more pixel for the bottom
            // line. With the initial header of 20 this gives 20 + 154 + 7 + 1 = 182.
            var height = this.startPointTableHeight + (SizeOneHourHeight * NumberOfDaysDisplay) + NumberOfDaysDisplay + 1;

            save.Width = width;
            save.Height = height;
            save.BackColor = Color.WhiteSmoke;
            this.bitmap = new Bitmap(width, height);

            var rectangle = new Rectangle(0, 0, width, height);

            save.DrawToBitmap(this.bitmap, rectangle);

            // The label column is re-measured from a sample "weekday dd.MM." string after the size
            // is fixed. Every later x position depends on this width.
            this.startPointTableWidth = TextRenderer.MeasureText("Do 30.12.", this.datesFont).Width;

            var graphics = Graphics.FromImage(this.bitmap);
            // Hour labels are drawn first because DrawHourName updates startPointTableHeight,
            // which the day rows below use for their y offset.
            this.DrawHourName(graphics);
            this.DrawDayTimeList(graphics);
            graphics.Dispose();
        }

        /// <summary>
        /// Lädt das Bitmap ein.
        /// </summary>
        /// <param name="graphics">The graphics.</param>
        private void LoadBitmap(Graphics graphics)
        {
            if (this.bitmap != null)
            {
                graphics.DrawImage(this.bitmap, 0, 0);
            }
        }

        /// <summary>
        /// Zeichnet die Stundenbezeichnung der des Zeitplans
        /// </summary>
        /// <param name="graphics">The graphics.</param>
        private void DrawHourName(Graphics graphics)
        {
            // Labels are drawn for 0 through 24, which is 25 labels, one on each hour gridline,
            // including the closing line.
            var hourCounter = 0;
            var interval = (int)Math.Floor(IntervalMinute * this.pixelPerMinute);
            var point = new Point(this.startPointTableWidth + 2, 0);
            var measureText = new Size(0, 0);

            while (hourCounter <= IntervalDay)
            {
                var converted = hourCounter.ToString(CultureInfo.InvariantCulture);
                measureText = TextRenderer.MeasureText(converted, this.hoursFont);
                var lengthText = measureText.Width / 2;
                // Shifting left by half the text width centres each label on its gridline. The
                // following Offset adds that half back, so the step between gridlines stays 18 px.
                point.X = point.X - lengthText;

                graphics.DrawString(converted, this.hoursFont, this.brushBlack, point);
                point.Offset(interval + lengthText, 0);
                hourCounter++;
            }

            // The header height follows the measured height of the last label plus 2 px. Rows and
            // hit-testing are placed below it.
            this.startPointTableHeight = measureText.Height + 2;
        }

        /// <summary>
        /// Lädt die Zeiten für die nächsten zutreffenden Tage nach dem const NumberOfDaysDisplay in eine Liste.
        /// </summary>
        private void CheckDays()
        {
            // The list rebuild is wrapped in appointmentObject so this.dayTimes is only swapped as
            // a whole.
            Monitor.Enter(this.appointmentObject);
            this.dayTimes = new List<DayTime>();

            List<DayTime> privateDayTimes = new List<DayTime>();
            this.blockingDayTimes = new List<DayTime>();

            var today = this.startShowedWeekDate.Date;

            // On the date of DateTime.MaxValue the start is moved back six days, so adding days
            // across the shown week cannot run past the largest date.
            if (today.Date == DateTime.MaxValue.Date)
            {
                this.startShowedWeekDate = this.startShowedWeekDate.AddDays(-6);
            }

            // Raises FirstDisplayDateTimeValueChanged only when the start actually differs.
            this.FirstDisplayDateTimeValue = this.startShowedWeekDate;

            if (this.workingTimes == null || this.workingTimes.Count == 0)
            {
                privateDayTimes = SetForbiddenTime(this.startShowedWeekDate, privateDayTimes);
            }
            else
            {
                // dayCounter counts days filled so far. timeCounter counts working-time entries
                // scanned without matching the current day.
                var day = this.startShowedWeekDate.Date;
                var numberOfWorkingTimes = this.workingTimes.Count;
                var dayCounter = 0;
                var timeCounter = 1;

                for (var worktimesCounter = 0; worktimesCounter < numberOfWorkingTimes; worktimesCounter++)
                {
                    // When the current day has at least one working time, the whole day is split
                    // at once. The layers are allowed/forbidden first, then static blocks, then
                    // single blocks, then the limited tail. Each layer only cuts Allowed segments
                    // left by the previous one.
                    if (this.workingTimes[worktimesCounter].Day == day.DayOfWeek)
                    {
                        privateDayTimes = this.CheckAllowedTimes(day, privateDayTimes);
                        privateDayTimes = this.CheckStaticBlockingList(day, privateDayTimes);
                        privateDayTimes = this.CheckSingleBlockingTime(day, privateDayTimes);

                        if (this.showTimeLimited)
                        {
                            privateDayTimes = this.CheckLimitedTimes(day, privateDayTimes);
                        }

                        // worktimesCounter is reset to -1 so that, after the loop's increment, the
                        // scan restarts at index 0 for the next day. timeCounter is set to 0 so
                        // that the ++ below brings it back to 1.
                        timeCounter = 0;
                        worktimesCounter = -1;
                        dayCounter++;

                        // Filling stops once NumberOfDaysDisplay days are filled. The loop
                        // therefore ends by this break, not by its bound, whenever some day
                        // matches.
                        if (dayCounter == NumberOfDaysDisplay)
                        {
                            break;
                        }

                        day = day.AddDays(1);
                    }

                    // If every entry was scanned without a match, the day has no working time and
                    // becomes one Forbidden segment from 00:00 to 23:59. The scan then restarts
                    // for the next day.
                    if (timeCounter == numberOfWorkingTimes)
                    {
                        // ATTENTION: current-date and timeofday are needed!
                        var timeConverted = day;
                        // The end is 23:59 on the same date, not midnight of the next day, so the
                        // segment keeps this day's date.
                        timeConverted = timeConverted.AddHours(IntervalDay - 1);
                        timeConverted = timeConverted.AddMinutes(IntervalMinute - 1);
                        privateDayTimes.Add(new DayTime(day, day, timeConverted, DayTime.Typ.Forbidden));
                        worktimesCounter = -1;

                        day = day.AddDays(1);
                        timeCounter = 0;
                    }

                    timeCounter++;
                }

                // Segments were appended out of order by the splitting steps. Sorting restores the
                // order that DrawDay relies on when it lays them out left to right by accumulating
                // widths.
                privateDayTimes.Sort();
            }

            this.dayTimes = privateDayTimes;

            Monitor.Exit(this.appointmentObject);
        }

        /// <summary>
        /// Sets the forbidden time.
        /// </summary>
        /// <param name="today">Today.</param>
        /// <param name="privateDayTimes">The private day times.</param>
        /// <returns>.</returns>
        private static List<DayTime> SetForbiddenTime(DateTime today, List<DayTime> privateDayTimes)
        {
            // This is used only when workingTimes is null or empty. It adds eight consecutive whole-day
            // Forbidden segments, i from 0 through 7, each running from 00:00 to 23:59.
            var timeConverted = today.Date;

            // ATTENTION: current-date and timeofday are needed!
            DateTime convertedTime = today.Date;
            convertedTime = convertedTime.AddHours(IntervalDay - 1);
            convertedTime = convertedTime.AddMinutes(IntervalMinute - 1);

            for (var i = 0; i <= 7; i++)
            {
                privateDayTimes.Add(new DayTime(timeConverted, timeConverted, convertedTime, DayTime.Typ.Forbidden));

                timeConverted = timeConverted.AddDays(1);
                convertedTime = convertedTime.AddDays(1);
            }

            return privateDayTimes;
        }

        /// <summary>
        /// Überprüft und zeichnet, welcher Tag erlaubte Telefonierzeiten hat.
        /// </summary>
        /// <param name="today">Der aktuelle Tag</param>
        /// <param name="privateDayTimes">Die Liste es privaten days</param>
        /// <returns>Gibt die aktualisierte Liste der privateDayTimes zurück</returns>
        private List<DayTime> CheckAllowedTimes(DateTime today, List<DayTime> privateDayTimes)
        {
            // start and stop are the day's bounds, 00:00 and 23:59. checkTime tracks the end of
            // the last allowed period, so each gap before the next period becomes Forbidden.
            DateTime start = today;
            DateTime stop = today;

            // ATTENTION: current-date and timeofday are needed!
            stop = stop.AddHours(IntervalDay - 1);
            stop = stop.AddMinutes(IntervalMinute - 1);

            DateTime checkTime = today;

            foreach (var t in this.workingTimes)
            {
                if (t.Day != today.DayOfWeek)
                {
                    continue;
                }

                // Only hour and minute of the working time are used, moved onto this date. Seconds
                // are dropped.
                DateTime start1 = today.Date;
                start1 = start1.AddHours(t.Start.Hour);
                start1 = start1.AddMinutes(t.Start.Minute);

                DateTime stop1 = today.Date;
                stop1 = stop1.AddHours(t.Stop.Hour);
                stop1 = stop1.AddMinutes(t.Stop.Minute);

                // No Forbidden piece is added when a period starts at 00:00. The gap is always
                // taken from checkTime up to this period's start, so the periods are expected in
                // ascending order.
                if (start1 != start)
                {
                    privateDayTimes.Add(new DayTime(today, checkTime, start1, DayTime.Typ.Forbidden));
                }

                privateDayTimes.Add(new DayTime(today, start1, stop1, DayTime.Typ.Allowed));
                checkTime = stop1;
            }

            // The remainder after the last period, up to 23:59, is Forbidden unless a period
            // already ends exactly at 23:59.
            if (checkTime != stop)
            {
                privateDayTimes.Add(new DayTime(today, checkTime, stop, DayTime.Typ.Forbidden));
            }

            return privateDayTimes;
        }

        /// <summary>
        /// Überprüft und zeichnet, welcher Tag als statisch geblockt angezeigt werden soll.
        /// </summary>
        /// <param name="today">Der aktuelle Tag</param>
        /// <param name="privateDayTimes">Die Liste es privaten days</param>
        /// <returns>Gibt die aktualisierte Liste der privateDayTimes zurück</returns>
        private List<DayTime> CheckStaticBlockingList(DateTime today, List<DayTime> privateDayTimes)
        {
            if (this.blockingDayTimes == null)
            {
                return privateDayTimes;
            }

            // The count is taken before the loop, so segments appended here are not split again by
            // later blockings. Only the original Allowed segments are compared.
            var privateDayTimesCount = privateDayTimes.Count;

            foreach (var blocking in this.blockingDayTimes)
            {
                if (blocking.Day != today)
                {
                    continue;
                }

                for (var i = 0; i < privateDayTimesCount; i++)
                {
                    if (privateDayTimes[i].Day != blocking.Day || privateDayTimes[i].FieldTyp != DayTime.Typ.Allowed)
                    {
                        continue;
                    }

                    // There are four overlap cases against an Allowed segment. In this first one
                    // the block covers its head, so the head becomes StaticBlocked and the segment
                    // now starts at the block end. For example, Allowed 08:00–12:00 with a block
                    // from 07:00–09:00 gives StaticBlocked 08:00–09:00 and Allowed 09:00–12:00.
                    if (blocking.Start <= privateDayTimes[i].Start && blocking.Stop > privateDayTimes[i].Start && blocking.Stop < privateDayTimes[i].Stop)
                    {
                        privateDayTimes.Add(new DayTime(privateDayTimes[i].Day, privateDayTimes[i].Start, blocking.Stop, DayTime.Typ.StaticBlocked));
                        privateDayTimes[i].Start = blocking.Stop;
                    }
                    else if (blocking.Start <= privateDayTimes[i].Start && blocking.Stop >= privateDayTimes[i].Stop)
                    {
                        privateDayTimes[i].FieldTyp = DayTime.Typ.StaticBlocked;
                    }
                    else if (blocking.Start > privateDayTimes[i].Start && blocking.Start < privateDayTimes[i].Stop && blocking.Stop >= privateDayTimes[i].Stop)
                    {
                        privateDayTimes.Add(new DayTime(privateDayTimes[i].Day, blocking.Start, privateDayTimes[i].Stop, DayTime.Typ.StaticBlocked));
                        privateDayTimes[i].Stop = blocking.Start;
                    }
                    else if (blocking.Start > privateDayTimes[i].Start && blocking.Stop < privateDayTimes[i].Stop)
                    {
                        privateDayTimes.Add(new DayTime(privateDayTimes[i].Day, blocking.Start, blocking.Stop, DayTime.Typ.StaticBlocked));
                        privateDayTimes.Add(new DayTime(privateDayTimes[i].Day, blocking.Stop, privateDayTimes[i].Stop, DayTime.Typ.Allowed));
                        privateDayTimes[i].Stop = blocking.Start;
                    }
                }
            }

            return privateDayTimes;
        }

        /// <summary>
        /// Überprüft und zeichnet, wenn es Einzelblockierungen gibt.
        /// </summary>
        /// <param name="today">Der aktuelle Tag</param>
        /// <param name="privateDayTimes">Die Liste es privaten days</param>
        /// <returns>Gibt die aktualisierte Liste der privateDayTimes zurück</returns>
        private List<DayTime> CheckSingleBlockingTime(DateTime today, List<DayTime> privateDayTimes)
        {
            // Without single blocks the list is returned untouched.
            if (this.singleBlockingTimes == null || this.singleBlockingTimes.Count == 0)
            {
                return privateDayTimes;
            }

            foreach (var blocking in this.singleBlockingTimes)
            {
                // A single block only applies on the date of its start. A block that runs past
                // midnight is not carried onto the next day.
                if (blocking.Start.Date != today.Date)
                {
                    continue;
                }

                // Unlike the static pass, the count is re-read on every iteration. An Allowed
                // remainder appended by the inner-split case is therefore checked again against
                // the same block.
                for (var i = 0; i < privateDayTimes.Count; i++)
                {
                    if (privateDayTimes[i].Day.Date != blocking.Start.Date || privateDayTimes[i].FieldTyp != DayTime.Typ.Allowed)
                    {
                        continue;
                    }

                    if (blocking.Start <= privateDayTimes[i].Start && blocking.Stop > privateDayTimes[i].Start && blocking.Stop < privateDayTimes[i].Stop)
                    {
                        privateDayTimes.Add(new DayTime(privateDayTimes[i].Day, privateDayTimes[i].Start, blocking.Stop, DayTime.Typ.SingleBlocked));
                        privateDayTimes[i].Start = blocking.Stop;
                    }
                    else if (blocking.Start <= privateDayTimes[i].Start && blocking.Stop >= privateDayTimes[i].Stop)
                    {
                        privateDayTimes[i].FieldTyp = DayTime.Typ.SingleBlocked;
                    }
                    else if (blocking.Start > privateDayTimes[i].Start && blocking.Start < privateDayTimes[i].Stop && blocking.Stop >= privateDayTimes[i].Stop)
                    {
                        privateDayTimes.Add(new DayTime(privateDayTimes[i].Day, blocking.Start, privateDayTimes[i].Stop, DayTime.Typ.SingleBlocked));
                        privateDayTimes[i].Stop = blocking.Start;
                    }
                    else if (blocking.Start > privateDayTimes[i].Start && blocking.Stop < privateDayTimes[i].Stop)
                    {
                        privateDayTimes.Add(new DayTime(privateDayTimes[i].Day, blocking.Start, blocking.Stop, DayTime.Typ.SingleBlocked));
                        privateDayTimes.Add(new DayTime(privateDayTimes[i].Day, blocking.Stop, privateDayTimes[i].Stop, DayTime.Typ.Allowed));
                        privateDayTimes[i].Stop = blocking.Start;
                    }
                }
            }

            return privateDayTimes;
        }

        /// <summary>
        /// Überprüft und zeichnet, welcher Tag als limitiert angezeigt werden soll.
        /// </summary>
        /// <param name="today">Der aktuelle Tag</param>
        /// <param name="privateDayTimes">Die Liste es privaten days</param>
        /// <returns>Gibt die aktualisierte Liste der privateDayTimes zurück</returns>
        private List<DayTime> CheckLimitedTimes(DateTime today, List<DayTime> privateDayTimes)
        {
            // The count is fixed before the loop. The Limited pieces appended below are not
            // revisited, and they are not Allowed in any case.
            var privateDayTimesCount = privateDayTimes.Count;

            // stop starts at 00:00 of the day and ends as the latest working-time end of that
            // weekday. Only the period that closes the day gets a limited tail, not earlier
            // breaks.
            DateTime stop = today;

            foreach (var t in this.workingTimes)
            {
                if (t.Day != today.DayOfWeek)
                {
                    continue;
                }

                if (t.Stop.TimeOfDay <= stop.TimeOfDay)
                {
                    continue;
                }

                stop = today;
                stop = stop.AddHours(t.Stop.Hour);
                stop = stop.AddMinutes(t.Stop.Minute);
            }

            for (var i = 0; i < privateDayTimesCount; i++)
            {
                if (privateDayTimes[i].Day != today || privateDayTimes[i].FieldTyp != DayTime.Typ.Allowed)
                {
                    continue;
                }

                // Only an Allowed segment ending exactly at that latest end is shortened. If a
                // block already cut the tail, no segment matches and nothing becomes Limited.
                if (privateDayTimes[i].Stop == stop)
                {
                    // Limited covers the last RestrictedCallTime minutes. For example, Allowed
                    // 08:00–17:00 becomes Allowed 08:00–16:45 plus Limited 16:45–17:00.
                    if (privateDayTimes[i].Stop.AddMinutes(-1 * RestrictedCallTime) > privateDayTimes[i].Start)
                    {
                        privateDayTimes.Add(new DayTime(privateDayTimes[i].Day, privateDayTimes[i].Stop.AddMinutes(-1 * RestrictedCallTime), privateDayTimes[i].Stop, DayTime.Typ.Limited));
                        privateDayTimes[i].Stop = privateDayTimes[i].Stop.AddMinutes(-1 * RestrictedCallTime);
                    }
                    else if (privateDayTimes[i].Stop.AddMinutes(-1 * RestrictedCallTime) <= privateDayTimes[i].Start)
                    {
                        privateDayTimes[i].FieldTyp = DayTime.Typ.Limited;
                    }
                }
            }

            return privateDayTimes;
        }

        /// <summary>
        /// Zeichnet die Tag-Zeit-Liste des Arbeitsplans
        /// </summary>
        /// <param name="graphics">The graphics.</param>
        private void DrawDayTimeList(Graphics graphics)
        {
            // This uses the same MaxValue shift as CheckDays, so the drawn rows start on the same
            // date as the list.
            DateTime today = this.value.Date == DateTime.MaxValue.Date ? this.value.AddDays(-6) : this.value.Date;

            var drawedDay = 0;
            var privateDayTimesCount = this.dayTimes.Count;
            var dayCounter = 0;

            for (var i = 0; i < privateDayTimesCount; i++)
            {
                // Only segments of the current day are drawn per pass. After a day is drawn, i =
                // -1 restarts the scan at index 0 for the next date.
                if (this.dayTimes[i].Day != today.Date)
                {
                    continue;
                }

                // Row y is the header height plus 23 px per earlier row, which is 22 px of bar and
                // a 1 px separator.
                var startPointHeight = this.startPointTableHeight + (SizeOneHourHeight * drawedDay) + drawedDay;

                this.DrawDayName(graphics, this.dayTimes[i].Day, startPointHeight);
                this.DrawDay(graphics, today, drawedDay);

                i = -1;
                drawedDay++;
                dayCounter++;

                if (dayCounter == NumberOfDaysDisplay)
                {
                    break;
                }

                today = today.AddDays(1);
            }

            // The white grid lines are drawn last so they stay visible over the bars.
            this.DrawWhiteLines(graphics);
        }

        /// <summary>
        /// Zeichnet die Tagesbezeichnung
        /// </summary>
        /// <param name="graphics">The graphics.</param>
        /// <param name="day">Der Tag.</param>
        /// <param name="startPoint">Der startPoint.</param>
        private void DrawDayName(Graphics graphics, DateTime day, int startPoint)
        {
            var sp = new CultureInfo(Captions.SpecificCulture);
            string dayName = day.ToString("ddd", sp);
            string date = day.ToString("dd", sp);
            string month = day.ToString("MM", sp);

            string dateFormatted = $"{date}.{month}.";

            var point = new Point(0, startPoint + 1);

            var measureText = TextRenderer.MeasureText(dateFormatted, this.datesFont);
            // The date label is centred vertically in the 22 px row when it is shorter than the
            // row.
            var difference = SizeOneHourHeight - measureText.Height;

            if (measureText.Height < SizeOneHourHeight)
            {
                point = new Point(0, startPoint + (difference / 2));
            }

            graphics.DrawString(dayName, this.datesFont, this.brushBlack, point);

            var proposedSize = new Size(int.MaxValue, int.MaxValue);
            measureText = TextRenderer.MeasureText(graphics, dateFormatted, this.datesFont, proposedSize, TextFormatFlags.NoClipping);
            // The date is right-aligned to the label column with a 4 px overhang. The weekday
            // stays left-aligned at x = 0.
            point.X = this.startPointTableWidth - (measureText.Width - 4);
            graphics.DrawString(dateFormatted, this.datesFont, this.brushBlack, point);
        }

        /// <summary>
        /// Zeichnet einen Tag des Zeitplans
        /// </summary>
        /// <param name="graphics">The graphics.</param>
        /// <param name="today">Today.</param>
        /// <param name="drawedDay">Der gezeichnete Tag.</param>
        private void DrawDay(Graphics graphics, DateTime today, int drawedDay)
        {
            // 18 px per hour. Minutes convert at 0.3 px each through Convert.ToInt32, which rounds
            // halves to even. For example, 45 min is 13.5 px, which becomes 14.
            var hourInterval = (int)Math.Floor(IntervalMinute * this.pixelPerMinute);
            var startHeight = this.startPointTableHeight + (SizeOneHourHeight * drawedDay) + drawedDay;
            var startWidth = this.startPointTableWidth;
            // lastMinute holds the odd end minute of the previous segment. The next segment, which
            // starts there, fills only the rest of that hour, so segments meet without a gap.
            var lastMinute = 0;

            foreach (DayTime dayTime in this.dayTimes)
            {
                if (dayTime.Day != today.Date)
                {
                    continue;
                }

                DateTime start = dayTime.Start;
                DateTime end = dayTime.Stop;
                int width;
                int minutes;

                // If there are minutes involved, we need to calculate the accurate length
                if (start.Minute != 0 && end.Minute != 0)
                {
                    minutes = lastMinute == 0 ? Convert.ToInt32((IntervalMinute - start.Minute) * this.pixelPerMinute) : Convert.ToInt32((IntervalMinute - lastMinute) * this.pixelPerMinute);
                    int end1 = Convert.ToInt32(end.Minute * this.pixelPerMinute);
                    width = (hourInterval * (end.Hour - start.Hour - 1)) + minutes + end1;
                    lastMinute = end.Minute;
                }
                else if (start.Minute != 0)
                {
                    minutes = lastMinute == 0 ? Convert.ToInt32((IntervalMinute - start.Minute) * this.pixelPerMinute) : Convert.ToInt32((IntervalMinute - lastMinute) * this.pixelPerMinute);
                    width = (hourInterval * (end.Hour - start.Hour - 1)) + minutes;
                    lastMinute = 0;
                }
                else if (end.Minute != 0)
                {
                    minutes = Convert.ToInt32(end.Minute * this.pixelPerMinute);
                    // For example, 08:00–16:45 gives 18 * 8 + 14 = 158 px.
                    width = (hourInterval * (end.Hour - start.Hour)) + minutes;
                    lastMinute = end.Minute;
                }
                else
                {
                    width = hourInterval * (end.Hour - start.Hour);
                }

                // A segment of zero or negative computed width still gets at least one pixel, so a
                // short Limited or blocked piece stays visible.
                if (width <= 0)
                {
                    width++;
                }

                this.DrawImages(graphics, dayTime.FieldTyp, startWidth, startHeight, width);
                startWidth += width;
            }
        }

        /// <summary>
        /// Zeichnet die Zeitbalken bzw. markierten Zeitpunkt
        /// </summary>
        /// <param name="graphics">The graphics.</param>
        /// <param name="fieldTyp">Type of the field.</param>
        /// <param name="startPointWidth">The start point width.</param>
        /// <param name="startPointHeight">The start point height.</param>
        /// <param name="size">The size.</param>
        private void DrawImages(Graphics graphics, DayTime.Typ fieldTyp, int startPointWidth, int startPointHeight, int size)
        {
            Brush brushCoral = new SolidBrush(Color.LightCoral);
            Brush brushGreen = new SolidBrush(Color.LightGreen);
            Brush brushYellow = new SolidBrush(Color.Yellow);

            switch (fieldTyp)
            {
                case DayTime.Typ.Forbidden:
                    graphics.FillRectangle(brushCoral, startPointWidth, startPointHeight, size, SizeOneHourHeight);
                    break;
                case DayTime.Typ.Limited:
                    graphics.FillRectangle(brushYellow, startPointWidth, startPointHeight, size, SizeOneHourHeight);
                    break;
                case DayTime.Typ.Allowed:
                // All blocked kinds are drawn as allowed green with the stripe texture on top. On
                // the plan they look alike and differ only in type.
                case DayTime.Typ.StaticBlocked:
                case DayTime.Typ.DynamicBlocked:
                case DayTime.Typ.SingleBlocked:
                    graphics.FillRectangle(brushGreen, startPointWidth, startPointHeight, size, SizeOneHourHeight);
                    if (fieldTyp == DayTime.Typ.DynamicBlocked || fieldTyp == DayTime.Typ.StaticBlocked || fieldTyp == DayTime.Typ.SingleBlocked)
                    {
                        // The stripe image is scaled to 24 x 22. The transform anchors the tiling
                        // at the segment's corner so each bar starts the pattern at the same
                        // point.
                        var texture = new TextureBrush(new Bitmap(this.stripes, IntervalDay, SizeOneHourHeight));
                        texture.TranslateTransform(startPointWidth, startPointHeight);
                        graphics.FillRectangle(texture, new Rectangle(startPointWidth, startPointHeight, size, SizeOneHourHeight));
                    }

                    break;
                case DayTime.Typ.Marked:
                    graphics.DrawRectangle(this.markedPen, startPointWidth, startPointHeight, size, SizeOneHourHeight);
                    break;
            }
        }

        /// <summary>
        /// Konvertiert die übergebenen bitmaps in gezeichnete Balkenbildern entsprechend der Uhrzeiten.
        /// </summary>
        /// <param name="bitmapToConvert">Das zu konvertierende Bild.</param>
        /// <returns>Gibt das konvertierte Bild zurück</returns>
        private static Image ConvertImages(Image bitmapToConvert)
        {
            return new Bitmap(bitmapToConvert, 2, SizeOneHourHeight);
        }

        /// <summary>
        /// Zeichnet die weißen Trennbalken innerhalb des Zeitplans für eine bessere Unterscheidung.
        /// </summary>
        /// <param name="graphics">The graphics.</param>
        private void DrawWhiteLines(Graphics graphics)
        {
            var interval = (int)Math.Floor(IntervalMinute * this.pixelPerMinute);
            var startWidth = this.startPointTableWidth;
            // The vertical lines run from the header to the bottom of the seventh row.
            var endHeight = this.startPointTableHeight + (SizeOneHourHeight * NumberOfDaysDisplay) + NumberOfDaysDisplay - 1;
            var width = IntervalDay * interval;

            var startPointWidth = startWidth;
            var startPointHeight = this.startPointTableHeight - 1;

            // There are 25 vertical lines, one per hour boundary from 0 to 24, every 18 px.
            for (var hour = 0; hour < IntervalDay + 1; hour++)
            {
                graphics.DrawLine(this.whitePen, startPointWidth, this.startPointTableHeight, startPointWidth, endHeight);
                startPointWidth += interval;
            }

            for (var day = 0; day < NumberOfDaysDisplay + 1; day++)
            {
                graphics.DrawLine(this.whitePen, startWidth, startPointHeight, startWidth + width, startPointHeight);
                // The horizontal lines step by 23 px, which equals SizeOneHourHeight + 1, matching
                // the row pitch used for drawing and hit-testing.
                startPointHeight += 23;
            }
        }

        /// <summary>
        /// Folgende Punkte werden hierbei überprüft:<br />
        /// 01) Ob sich der Zeitzeiger auf einer gültigen Uhrzeit befindet<br />
        /// 02) Ob es sich um einen Mausklick (bzw. Mausklickstatus) handelt oder ob nur der Zeitzeiger verschoben wird<br />
        /// 03) Ob sich der Zeitzeiger über der definierten Tabellenzeile befindet<br />
        /// 04) Ob sich der Zeitzeiger über der definierten Tabellenspalte befindet<br />
        /// 05) Welche Uhrzeit\Tag durch den Zeitzeiger markiert wird<br />
        /// 06) Ob sich der Mauszeiger über einem gültigen Feld befindet und in der Folge das Bild des Zeitzeigers geändert werden muß (normal\over);<br />
        /// 07) Ob bei Mausklick\Maus über ein gültiges Feld die Uhrzeit in der Table markiert werden muß.<br />
        /// 08) Ob der Zeitzeiger an die richtige Position gesetzt werden muss
        /// 09) Zeichnet den Zeitzeiger
        /// </summary>
        /// <param name="graphics">The graphics.</param>
        /// <param name="preLocationMouseClick">Der Point, wo der Mausklick stattfand</param>
        /// <param name="preCheckMouseDown">Gibt an, ob ein Mausklick festegestellt wurde</param>
        /// <param name="preCheckWheel">Sind Änderungen am Mausrad geschehen?</param>
        private void CheckMouseClick(Graphics graphics, Point preLocationMouseClick, int preCheckMouseDown, int preCheckWheel)
        {
            // Validity is checked first because CheckDateTimeValue may snap privateDateTime onto
            // an allowed time before the click is evaluated.
            this.CurrentTimeIsValid = this.CheckDateTimeValue(preCheckMouseDown, preCheckWheel);
            this.IsSingleBlocked = this.CheckSingleBlockedTimeValue();

            DateTime locationMouseClickTime = this.CheckPointerLocationTime(preLocationMouseClick);

            // A position outside the grid returns default(DateTime). It cancels the click so that
            // CheckPointerPosition never moves the value to midnight of a row.
            if (locationMouseClickTime == default(DateTime))
            {
                preCheckMouseDown = 0;
            }

            if (locationMouseClickTime != default(DateTime))
            {
                this.ChangePointer(preCheckMouseDown, preLocationMouseClick);
            }

            var dayValue = this.CheckPointerLocationDay(preLocationMouseClick);

            if (preCheckMouseDown != 0)
            {
                this.CheckPointerPosition(dayValue, locationMouseClickTime);
            }

            var newTimeLocation = this.CalculateDateTimeLocation();
            this.DrawPointer(graphics, newTimeLocation, preCheckMouseDown);

            // The value is written back last. ValueChanged is only raised if the click or snap
            // actually moved the time.
            this.Value = this.privateDateTime;
        }

        /// <summary>
        /// Wechselt das Bild des Zeitzeigers.
        /// </summary>
        /// <param name="checkMouseDown">Marker, ob ein Mausklick stattgefunden hat</param>
        /// <param name="locationMouseClick">The location mouse click.</param>
        private void ChangePointer(int checkMouseDown, Point locationMouseClick)
        {
            var interval = (int)Math.Floor(IntervalMinute * this.pixelPerMinute);

            // The hand cursor is shown only while the button is down strictly inside the grid
            // area.
            if (locationMouseClick.Y <= this.startPointTableHeight || locationMouseClick.Y >= this.startPointTableHeight + (SizeOneHourHeight * NumberOfDaysDisplay) + NumberOfDaysDisplay || locationMouseClick.X <= this.startPointTableWidth || locationMouseClick.X >= this.startPointTableWidth + (interval * IntervalDay))
            {
                Cursor.Current = Cursors.Default;
            }
            else
            {
                Cursor.Current = checkMouseDown == 1 ? Cursors.Hand : Cursors.Default;
            }
        }

        /// <summary>
        /// Überprüft, ob der angezeigte Zeitpunkt innerhalb der zutreffenden Zeit liegt.
        /// </summary>
        /// <param name="preCheckMouseDown">Marker für Mausklick</param>
        /// <param name="preCheckWheel">Marker für Mausradbewegung</param>
        /// <returns>Gibt zurück, ob der Zeitzeiger auf einer zutreffenden Zeit liegt</returns>
        private bool CheckDateTimeValue(int preCheckMouseDown, int preCheckWheel)
        {
            foreach (DayTime dayTime in this.dayTimes)
            {
                if (dayTime.Day != this.privateDateTime.Date)
                {
                    continue;
                }

                // The bounds are inclusive, so a time exactly on a boundary matches the earlier
                // segment in list order first.
                if (this.privateDateTime.TimeOfDay < dayTime.Start.TimeOfDay || this.privateDateTime.TimeOfDay > dayTime.Stop.TimeOfDay)
                {
                    continue;
                }

                // Allowed, Limited and SingleBlocked count as valid positions. The pointer may
                // rest on a single block, and IsSingleBlocked reports it separately.
                if (dayTime.FieldTyp == DayTime.Typ.Allowed || dayTime.FieldTyp == DayTime.Typ.Limited || dayTime.FieldTyp == DayTime.Typ.SingleBlocked)
                {
                    return true;
                }

                // Without a click or a wheel step, an invalid position is left as it is and
                // reported as invalid. The value is only snapped on user input.
                if (preCheckMouseDown != 1 && !(preCheckWheel == 1))
                {
                    continue;
                }

                this.ChangeDateTimeValue();
                return true;
            }

            return false;
        }

        /// <summary>
        /// Überprüft, ob der angezeigte Zeitpunkt innerhalb des zutreffenden Zeitbereiches der Einzelblockierung liegt.
        /// </summary>
        /// <returns>Gibt zurück, ob der Zeitzeiger auf einer einzelblockierten Zeit liegt</returns>
        private bool CheckSingleBlockedTimeValue()
        {
            foreach (DayTime dayTime in this.dayTimes)
            {
                if (dayTime.Day != this.privateDateTime.Date)
                {
                    continue;
                }

                // These bounds are exclusive, so a time exactly at a single block's start or end
                // is not reported as single blocked.
                if (this.privateDateTime.TimeOfDay <= dayTime.Start.TimeOfDay || this.privateDateTime.TimeOfDay >= dayTime.Stop.TimeOfDay)
                {
                    continue;
                }

                if (dayTime.FieldTyp == DayTime.Typ.SingleBlocked)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Verändert die Zeit anhand des Mausklicks oder Radbewegungen der nächsten zutreffenden Zeit. Hierbei wird die Zeit verwendet,<br />
        /// deren Zeitpunkt der Veränderung am nähesten liegt.
        /// </summary>
        private void ChangeDateTimeValue()
        {
            var privateDayTimesCount = this.dayTimes.Count;
            var nextDateTime = DateTime.MinValue;
            var prevDateTime = DateTime.MinValue;

            var day = 0;

            while (day < privateDayTimesCount)
            {
                if (this.dayTimes[day].Day != this.privateDateTime.Date)
                {
                    day++;
                    continue;
                }

                if (this.privateDateTime.TimeOfDay < this.dayTimes[day].Start.TimeOfDay || this.privateDateTime.TimeOfDay > this.dayTimes[day].Stop.TimeOfDay)
                {
                    day++;
                    continue;
                }

                // If an earlier segment on the same time already is Allowed or Limited, no snap
                // happens.
                if (this.dayTimes[day].FieldTyp == DayTime.Typ.Allowed || this.dayTimes[day].FieldTyp == DayTime.Typ.Limited)
                {
                    break;
                }

                nextDateTime = this.CheckNextDateTimeValue(day);
                prevDateTime = this.CheckPreviousDateTimeValue(day);

                break;
            }

            if (nextDateTime != DateTime.MinValue && prevDateTime != DateTime.MinValue)
            {
                // The nearer of the next allowed start and the previous allowed end wins. On a tie
                // the next start is taken. For example, at 12:10 with the previous end at 12:00
                // and the next start at 13:00, the value snaps to 12:00.
                if (nextDateTime.TimeOfDay - this.privateDateTime.TimeOfDay > this.privateDateTime.TimeOfDay - prevDateTime.TimeOfDay)
                {
                    this.ChangeTime(prevDateTime.Hour, prevDateTime.Minute);
                }
                else
                {
                    this.ChangeTime(nextDateTime.Hour, nextDateTime.Minute);
                }
            }
            else if (nextDateTime != DateTime.MinValue)
            {
                this.ChangeTime(nextDateTime.Hour, nextDateTime.Minute);
            }
            else if (prevDateTime != DateTime.MinValue)
            {
                this.ChangeTime(prevDateTime.Hour, prevDateTime.Minute);
            }
        }

        /// <summary>
        /// Liefert die nächste verfügbare Zeitpunkt
        /// </summary>
        /// <param name="day">Der Tag</param>
        /// <returns>Gibt den nächsten zutreffenden Zeitpunkt zurück</returns>
        private DateTime CheckNextDateTimeValue(int day)
        {
            var privateDayTimesCount = this.dayTimes.Count;
            var valueTime = DateTime.MinValue;

            for (var i = day; i < privateDayTimesCount; i++)
            {
                // The search stays within the segments of the value's date. The list is sorted by
                // day, so the first other date ends it.
                if (this.dayTimes[i].Day != this.Value.Date)
                {
                    break;
                }

                if (this.dayTimes[i].FieldTyp == DayTime.Typ.Allowed || this.dayTimes[i].FieldTyp == DayTime.Typ.Limited)
                {
                    return this.dayTimes[i].Start;
                }
            }

            return valueTime;
        }

        /// <summary>
        /// Liefert die zuletzt verfügbare Zeitpunkt
        /// </summary>
        /// <param name="day">Der Tag</param>
        /// <returns>gibt die zuletzt zutreffende verfügbare Zeit zurück</returns>
        private DateTime CheckPreviousDateTimeValue(int day)
        {
            DateTime valueTime = DateTime.MinValue;

            for (var i = day - 1; i > 0; i--)
            {
                if (this.dayTimes[i].Day != this.Value.Date)
                {
                    break;
                }

                if (this.dayTimes[i].FieldTyp == DayTime.Typ.Allowed || this.dayTimes[i].FieldTyp == DayTime.Typ.Limited)
                {
                    return this.dayTimes[i].Stop;
                }
            }

            return valueTime;
        }

        /// <summary>
        /// Ändert die Zeit.
        /// </summary>
        /// <param name="hour">Die Stunde</param>
        /// <param name="minute">Die Minute</param>
        private void ChangeTime(int hour, int minute)
        {
            // Hour and minute are replaced by relative adds, so the date of privateDateTime is
            // kept.
            this.privateDateTime = this.privateDateTime.AddHours(hour - this.privateDateTime.Hour);
            this.privateDateTime = this.privateDateTime.AddMinutes(minute - this.privateDateTime.Minute);
        }

        /// <summary>
        /// Überprüft die Zeit am aktuellen Mausklick
        /// </summary>
        /// <param name="locationMouseClick">Der MouseKlickPoint anhand dessen die Rechenung durchgeführt wird.</param>
        /// <returns>Gibt die Zeit zurück, auf welcher der Mausklick stattgefunden hat</returns>
        private DateTime CheckPointerLocationTime(Point locationMouseClick)
        {
            var interval = (int)Math.Floor(IntervalMinute * this.pixelPerMinute);
            var width = this.startPointTableWidth + interval;
            // The result carries only a time of day on 0001-01-01. default(DateTime) means outside
            // the grid, so a click exactly at 00:00 is also treated as outside.
            DateTime valueTimeLocation = new DateTime();

            if (locationMouseClick.Y < this.startPointTableHeight || locationMouseClick.Y > this.startPointTableHeight + (SizeOneHourHeight * NumberOfDaysDisplay) + NumberOfDaysDisplay)
            {
                return default(DateTime);
            }

            if (locationMouseClick.X < this.startPointTableWidth)
            {
                return default(DateTime);
            }

            // A click right of the grid is clamped to 23:59.
            if (locationMouseClick.X > this.startPointTableWidth + (interval * IntervalDay))
            {
                DateTime converted = default(DateTime);
                converted = converted.AddHours(IntervalDay - 1);
                converted = converted.AddMinutes(IntervalMinute - 1);
                return converted;
            }

            // Whole hours are counted in 18 px steps first. Then each remaining pixel adds
            // MinutesProPixel, which is 3 minutes. For example, 40 px into the grid gives 2 h plus
            // 5 px, which is 02:15.
            while (locationMouseClick.X >= width)
            {
                width += interval;
                valueTimeLocation = valueTimeLocation.AddHours(1);
            }

            // A click exactly on the next hour boundary returns default and is ignored as a click.
            if (locationMouseClick.X == width)
            {
                return default(DateTime);
            }

            width -= interval;

            while (locationMouseClick.X >= width)
            {
                width += 1;
                valueTimeLocation = valueTimeLocation.AddMinutes(MinutesProPixel);
            }

            return valueTimeLocation;
        }

        /// <summary>
        /// Überprüft die eventuell angeklickte Tagesposition
        /// </summary>
        /// <param name="locationMouseClick">Der MouseKlickPoint anhand dessen die Rechenung durchgeführt wird.</param>
        /// <returns>Der neue zutreffende Tag</returns>
        private int CheckPointerLocationDay(Point locationMouseClick)
        {
            var dayValue = 0;
            var height = this.startPointTableHeight + SizeOneHourHeight;

            // Rows are counted in 23 px steps below the first row. The result is clamped to 6, so
            // a click below the grid maps to the last day.
            while (locationMouseClick.Y >= height)
            {
                height += 23;
                dayValue++;

                if (dayValue == 6)
                {
                    break;
                }
            }

            return dayValue;
        }

        /// <summary>
        /// Überprüft, ob Mausklick über gültigen Tageszeitraum
        /// </summary>
        /// <param name="dayValue">Der ausgewählte/angeklickte Tag</param>
        /// <param name="timeLocation">Die ausgewählte/angeklickte Zeit</param>
        private void CheckPointerPosition(int dayValue, DateTime timeLocation)
        {
            DateTime drawedDay = this.startShowedWeekDate.Date;
            drawedDay = drawedDay.AddDays(dayValue);

            foreach (DayTime t in this.dayTimes)
            {
                if (t.Day != drawedDay.Date)
                {
                    continue;
                }

                // A click is accepted only on an Allowed or Limited segment of the clicked row.
                // Clicks elsewhere leave privateDateTime unchanged.
                if (timeLocation.TimeOfDay < t.Start.TimeOfDay || timeLocation.TimeOfDay > t.Stop.TimeOfDay)
                {
                    continue;
                }

                if (t.FieldTyp == DayTime.Typ.Allowed)
                {
                    this.AddDateTime(drawedDay, timeLocation);
                    return;
                }

                if (!(t.FieldTyp == DayTime.Typ.Limited))
                {
                    continue;
                }

                this.AddDateTime(drawedDay, timeLocation);
                return;
            }
        }

        /// <summary>
        /// Akualisiert die Private-DateTime
        /// </summary>
        /// <param name="today">Der ausgewählte/angeklickte Tag</param>
        /// <param name="timeLocation">Die ausgewählte/angeklickte Zeit</param>
        private void AddDateTime(DateTime today, DateTime timeLocation)
        {
            // The date comes from the clicked row and the hour and minute from the clicked
            // position.
            DateTime hourAdded = today.Date;
            hourAdded = hourAdded.AddHours(this.privateDateTime.Hour);
            hourAdded = hourAdded.AddMinutes(this.privateDateTime.Minute);

            this.privateDateTime = hourAdded;
            this.privateDateTime = this.privateDateTime.AddHours(timeLocation.Hour - this.privateDateTime.Hour);
            this.privateDateTime = this.privateDateTime.AddMinutes(timeLocation.Minute - this.privateDateTime.Minute);
        }

        /// <summary>
        /// Berechnet die neue Position des Zeitzeigers
        /// </summary>
        /// <returns>Gibt die zutreffende Zeit zurück.</returns>
        private int CalculateDateTimeLocation()
        {
            var interval = (int)Math.Floor(IntervalMinute * this.pixelPerMinute);

            // This is the inverse of the hit-test. For example, 14:30 gives label width + 18 * 14
            // + 9 px.
            var hourLocation = this.startPointTableWidth + (interval * this.privateDateTime.Hour);
            var timeLocation = Convert.ToInt32(this.privateDateTime.Minute * this.pixelPerMinute);

            var calculatedTimeLocation = hourLocation + timeLocation;

            return calculatedTimeLocation;
        }

        /// <summary>
        /// Zeichnet den richtigen Zeitzeiger
        /// </summary>
        /// <param name="graphics">The graphics.</param>
        /// <param name="timeLocation">Die zutreffende Zeit.</param>
        /// <param name="checkMouseDown">Marker ob Mausklick stattgefunden hat</param>
        private void DrawPointer(Graphics graphics, int timeLocation, int checkMouseDown)
        {
            int selectedDay = this.CountDays();

            // The pointer image is centred horizontally on the time position. The hover image is
            // used while the mouse is down.
            var wheelPixelCount = checkMouseDown == 0 ? this.pointerNormal.Width / 2 : this.pointerOver.Width / 2;

            var startPointHeight = this.startPointTableHeight + (SizeOneHourHeight * selectedDay) + selectedDay;
            var location = new Point(timeLocation - wheelPixelCount, startPointHeight);

            graphics.DrawImage(checkMouseDown == 0 ? this.pointerNormal : this.pointerOver, location);
        }

        /// <summary>
        /// Stellt fest wie viele Tage (angezeigt) angeklickt (Mauszeiger über Feld) wurden
        /// </summary>
        /// <returns>Die zutreffende angeklickte/mögliche Tageswahl</returns>
        private int CountDays()
        {
            var selectedDay = 0;

            // privateDateTime must lie on or after startShowedWeekDate, because the loop only ends
            // when the dates meet.
            for (DateTime days = this.startShowedWeekDate.Date; days.Date != this.privateDateTime.Date; days = days.AddDays(1))
            {
                selectedDay++;
            }

            return selectedDay;
        }

        /// <summary>
        /// Überprüft, ob das Mausrad als Verändert protokolliert wurde, für die angezeigte\gespeicherte Zeit.
        /// </summary>
        /// <param name="wheelDirection">Die Richtung der Bewegung am Mausrad als Information.</param>
        internal void CheckMouseWheel(int wheelDirection)
        {
            if (wheelDirection > 0)
            {
                // Stepping forward stops at the last minute of DateTime.MaxValue, and stepping
                // back stops at DateTime.MinValue. AddMinutes would otherwise throw
                // ArgumentOutOfRangeException.
                if (this.value.Date == DateTime.MaxValue.Date && this.value.Hour == DateTime.MaxValue.Hour && this.value.Minute == DateTime.MaxValue.Minute)
                {
                    return;
                }

                this.Value = this.value.AddMinutes(1);
            }
            else if (wheelDirection < 0 && this.value != DateTime.MinValue)
            {
                this.Value = this.value.AddMinutes(-1);
            }
        }

        /// <summary>
        /// Berechnet eine neue Zeit unter Berücksichtigung des mitgegebenen Offset
        /// </summary>
        /// <param name="offset">Der übergebene offset</param>
        /// <param name="dateTime">Das Datum, für das der Zeit bestimmt werden soll.</param>
        internal void SetDateTimeValueWithOffset(int offset, DateTime dateTime)
        {
            // Only the value is set here. The plan is rebuilt on the next DrawWorkingPlan if the
            // date has changed.
            this.Value = WorkingTimeHelper.GetOffsettedDateTime(offset, dateTime, this.workingTimes, null);
        }
    }
}
