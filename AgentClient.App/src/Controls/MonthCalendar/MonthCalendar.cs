using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Globalization;
using System.Windows.Forms;
using AgentClient.Core.CustomEventArgs;

namespace AgentClient.App.Controls.MonthCalendar
{
    /// <summary>
    /// Month calendar drawn by itself: a header with the month and buttons for the previous and
    /// next month and year, the weekday names, six weeks of days marked as AddDateInfo asks, and
    /// a footer. A click selects a day, a double-click on a day or the footer is reported.
    /// </summary>
    public class MonthCalendar : Control
    {
        private const int HeaderHeight = 20;
        private const int WeekdayHeight = 18;
        private const int FooterHeight = 18;
        private const int ButtonWidth = 16;

        private readonly Dictionary<DateTime, DateItem> dateInfo = new Dictionary<DateTime, DateItem>();
        private CultureInfo culture = CultureInfo.CurrentCulture;
        private Rectangle daysRect;

        public event DaySelectedEventHandler DaySelected;
        public event DayClickEventHandler DayDoubleClick;
        public event ClickEventHandler FooterDoubleClick;
        public event MonthChangedEventHandler MonthChanged;
        public event DayMouseMoveEventHandler DayMouseMove;

        public MonthCalendar()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw |
                     ControlStyles.UserPaint, true);
            BackColor = Color.White;
            Month = new Month();
            Header = new Header();
            Footer = new Footer(this);
            Weekday = new Weekday(this);
            ActiveMonth = new ActiveMonth(this);
            SelectedDates = new SelectedDatesCollection();
            Footer.DoubleClick += (sender, args) => FooterDoubleClick?.Invoke(this, EventArgs.Empty);
            MinDate = DateTime.MinValue;
            MaxDate = DateTime.MaxValue;
            Size = new Size(180, 165);
            LayoutParts();
        }

        internal McCalendarRegion ActiveRegion { get; set; }

        internal ActiveMonth ActiveMonth { get; }

        internal Header Header { get; }

        internal Month Month { get; }

        public Footer Footer { get; }

        public Weekday Weekday { get; }

        internal SelectedDatesCollection SelectedDates { get; }

        public McSelectionMode SelectionMode { get; set; } = McSelectionMode.One;

        public DateTime MinDate { get; set; }

        public DateTime MaxDate { get; set; }

        public CultureInfo Culture
        {
            get { return culture; }
            set
            {
                culture = value ?? CultureInfo.CurrentCulture;
                Invalidate();
            }
        }

        internal DateTimeFormatInfo DateTimeFormat => culture.DateTimeFormat;

        /// <summary>
        /// Selects the date alone and shows its month.
        /// </summary>
        internal void SelectDate(DateTime date)
        {
            if (SelectionMode == McSelectionMode.None) return;
            SelectedDates.Clear();
            SelectedDates.Add(date.Date);
            ActiveMonth.Set(date.Month, date.Year);
            Invalidate();
        }

        internal void AddDateInfo(DateItem[] items)
        {
            foreach (DateItem item in items)
            {
                if (item != null) dateInfo[item.Date.Date] = item;
            }
            Invalidate();
        }

        internal void ResetDateInfo()
        {
            dateInfo.Clear();
            Invalidate();
        }

        internal void OnActiveMonthChanged()
        {
            Invalidate();
            MonthChanged?.Invoke(this, new MonthChangedEventArgs(ActiveMonth.Month, ActiveMonth.Year));
        }

        internal static void DrawGradient(Graphics graphics, Rectangle rect, Color color1, Color color2, McGradientMode mode)
        {
            if (rect.Width <= 0 || rect.Height <= 0) return;
            LinearGradientMode linearMode;
            switch (mode)
            {
                case McGradientMode.Horizontal:
                    linearMode = LinearGradientMode.Horizontal;
                    break;
                case McGradientMode.BackwardDiagonal:
                    linearMode = LinearGradientMode.BackwardDiagonal;
                    break;
                case McGradientMode.ForwardDiagonal:
                    linearMode = LinearGradientMode.ForwardDiagonal;
                    break;
                default:
                    linearMode = LinearGradientMode.Vertical;
                    break;
            }
            using (var brush = new LinearGradientBrush(rect, color1, color2, linearMode))
                graphics.FillRectangle(brush, rect);
        }

        /// <summary>
        /// The first date of the grid: the culture's first weekday on or before the 1st.
        /// </summary>
        private DateTime FirstGridDate
        {
            get
            {
                var first = new DateTime(ActiveMonth.Year, ActiveMonth.Month, 1);
                int offset = ((int)first.DayOfWeek - (int)DateTimeFormat.FirstDayOfWeek + 7) % 7;
                return first.Ticks >= TimeSpan.TicksPerDay * offset ? first.AddDays(-offset) : first;
            }
        }

        private void LayoutParts()
        {
            int padding = Month.Padding.Horizontal;
            Month.DayWidth = Math.Max(1, (Width - padding * 8) / 7);
            daysRect = new Rectangle(0, HeaderHeight + WeekdayHeight, Width, Math.Max(6, Height - HeaderHeight - WeekdayHeight - FooterHeight));
            Month.DayHeight = daysRect.Height / 6f;
            Weekday.Rect = new Rectangle(0, HeaderHeight, Width, WeekdayHeight);
            Footer.Rect = new Rectangle(0, Height - FooterHeight, Width, FooterHeight);
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            LayoutParts();
        }

        private Rectangle DayRect(int index)
        {
            int padding = Month.Padding.Horizontal;
            int column = index % 7;
            int row = index / 7;
            return new Rectangle((int)(column * Month.DayWidth) + (column + 1) * padding, daysRect.Top + (int)(row * Month.DayHeight),
                (int)Month.DayWidth, (int)Month.DayHeight);
        }

        private DateTime? DateAt(Point location)
        {
            if (!daysRect.Contains(location)) return null;
            DateTime first = FirstGridDate;
            for (int i = 0; i < 42; i++)
            {
                if (!DayRect(i).Contains(location)) continue;
                return first.Ticks <= DateTime.MaxValue.Ticks - TimeSpan.TicksPerDay * i ? first.AddDays(i) : (DateTime?)null;
            }
            return null;
        }

        /// <summary>
        /// The header button under the point: -12, -1, 1 or 12 months, or 0 for none.
        /// </summary>
        private int HeaderStepAt(Point location)
        {
            if (location.Y >= HeaderHeight) return 0;
            if (location.X < ButtonWidth) return -12;
            if (location.X < ButtonWidth * 2) return -1;
            if (location.X >= Width - ButtonWidth) return 12;
            if (location.X >= Width - ButtonWidth * 2) return 1;
            return 0;
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            ActiveRegion = e.Y < HeaderHeight ? McCalendarRegion.Header : McCalendarRegion.Month;
            Weekday.MouseMove(e.Location);
            Footer.MouseMove(e.Location);
            DateTime? date = DateAt(e.Location);
            if (date == null) return;
            ActiveRegion = McCalendarRegion.Day;
            DayMouseMove?.Invoke(this, new StringEventArgs(date.Value.ToString("d", CultureInfo.CurrentCulture)));
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            int step = HeaderStepAt(e.Location);
            if (step != 0)
            {
                // Months counted from year 0, so the step stays within MinDate and MaxDate.
                int target = ActiveMonth.Year * 12 + ActiveMonth.Month - 1 + step;
                if (target >= MinDate.Year * 12 + MinDate.Month - 1 && target <= MaxDate.Year * 12 + MaxDate.Month - 1)
                    ActiveMonth.Set(target % 12 + 1, target / 12);
                return;
            }
            Footer.MouseClick(e.Location, McClickMode.Single);
            DateTime? date = DateAt(e.Location);
            if (date == null || SelectionMode == McSelectionMode.None) return;
            SelectDate(date.Value);
            DaySelected?.Invoke(this, EventArgs.Empty);
        }

        protected override void OnMouseDoubleClick(MouseEventArgs e)
        {
            base.OnMouseDoubleClick(e);
            Footer.MouseClick(e.Location, McClickMode.Double);
            DateTime? date = DateAt(e.Location);
            if (date != null) DayDoubleClick?.Invoke(this, new DateTimeEventArgs(date.Value));
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics graphics = e.Graphics;
            var headerRect = new Rectangle(0, 0, Width, HeaderHeight);
            using (var brush = new SolidBrush(Header.BackColor))
                graphics.FillRectangle(brush, headerRect);
            var shown = new DateTime(ActiveMonth.Year, ActiveMonth.Month, 1);
            TextRenderer.DrawText(graphics, shown.ToString("MMMM yyyy", culture), Header.Font, headerRect, Header.TextColor,
                TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
            TextRenderer.DrawText(graphics, "«‹", Header.Font, new Rectangle(0, 0, ButtonWidth * 2, HeaderHeight), Header.TextColor,
                TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
            TextRenderer.DrawText(graphics, "›»", Header.Font, new Rectangle(Width - ButtonWidth * 2, 0, ButtonWidth * 2, HeaderHeight),
                Header.TextColor, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);

            Weekday.Draw(graphics);
            if (Month.BackgroundImage != null) graphics.DrawImage(Month.BackgroundImage, daysRect);

            DateTime first = FirstGridDate;
            for (int i = 0; i < 42; i++)
            {
                if (first.Ticks > DateTime.MaxValue.Ticks - TimeSpan.TicksPerDay * i) break;
                DateTime day = first.AddDays(i);
                Rectangle rect = DayRect(i);
                dateInfo.TryGetValue(day, out DateItem item);
                bool selected = SelectedDates.Count > 0 && SelectedDates[0] == day;
                Color back = selected ? SystemColors.Highlight : item != null && !item.BackColor1.IsEmpty ? item.BackColor1 : Color.Empty;
                if (!back.IsEmpty)
                    using (var brush = new SolidBrush(back))
                        graphics.FillRectangle(brush, rect);
                Color text = day.Month != shown.Month ? SystemColors.GrayText
                    : selected ? SystemColors.HighlightText
                    : item != null && !item.DateColor.IsEmpty ? item.DateColor : ForeColor;
                using (var font = new Font(Month.DateFont, item != null && item.BoldedDate ? FontStyle.Bold : FontStyle.Regular))
                    TextRenderer.DrawText(graphics, day.Day.ToString(culture), font, rect, text,
                        TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
            }

            Footer.Draw(graphics);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                Footer.Dispose();
                Weekday.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
