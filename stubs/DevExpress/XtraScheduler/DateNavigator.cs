// Stands in for DevExpress: the date navigator, a month it draws itself (its name between two arrows that turn it, the day names, six weeks of days) that shows and reports the selected date and marks its scheduler's holidays in bold.
namespace DevExpress.XtraScheduler
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Globalization;
    using System.Windows.Forms;
    using DevExpress.XtraEditors.Controls;

    public class DateNavigator : UserControl, ISupportInitialize
    {
        private const TextFormatFlags Centred = TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter;
        private DateTime date = DateTime.Today;
        private DateTime month = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1);
        private SchedulerControl schedulerControl;

        public DateNavigator()
        {
            this.DoubleBuffered = true;
            this.ResizeRedraw = true;
            this.BackColor = SystemColors.Window;
        }

        public event EventHandler EditDateModified;

        public BorderStyles BorderStyle { get; set; }

        public DateTime? HotDate { get; set; }

        public Padding CellPadding { get; set; }

        public DateTime DateTime
        {
            get => this.date;
            set
            {
                this.date = value.Date;
                this.month = new DateTime(value.Year, value.Month, 1);
                this.Invalidate();
            }
        }

        public SchedulerControl SchedulerControl
        {
            get => this.schedulerControl;
            set
            {
                this.schedulerControl = value;
                this.Invalidate();
            }
        }

        /// <summary>A seventh of the width, an eighth of the height: a row for the month's name, one for the day names, six for the weeks.</summary>
        private Size Cell => new Size(Math.Max(1, this.ClientSize.Width / 7), Math.Max(1, this.ClientSize.Height / 8));

        /// <summary>The first day shown: the first day of the week the month's first day falls in.</summary>
        private DateTime FirstShown => this.month.AddDays(-(((int)this.month.DayOfWeek - (int)CultureInfo.CurrentCulture.DateTimeFormat.FirstDayOfWeek + 7) % 7));

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            var cell = this.Cell;
            var names = CultureInfo.CurrentCulture.DateTimeFormat;
            TextRenderer.DrawText(e.Graphics, "\u25C4", this.Font, new Rectangle(0, 0, cell.Width, cell.Height), this.ForeColor, Centred);
            TextRenderer.DrawText(e.Graphics, this.month.ToString("MMMM yyyy"), this.Font, new Rectangle(cell.Width, 0, cell.Width * 5, cell.Height), this.ForeColor, Centred);
            TextRenderer.DrawText(e.Graphics, "\u25BA", this.Font, new Rectangle(cell.Width * 6, 0, cell.Width, cell.Height), this.ForeColor, Centred);
            for (var i = 0; i < 7; i++)
            {
                TextRenderer.DrawText(e.Graphics, names.AbbreviatedDayNames[((int)names.FirstDayOfWeek + i) % 7], this.Font, new Rectangle(cell.Width * i, cell.Height, cell.Width, cell.Height), SystemColors.GrayText, Centred);
            }
            for (var i = 0; i < 42; i++)
            {
                var day = this.FirstShown.AddDays(i);
                var bounds = new Rectangle(cell.Width * (i % 7), cell.Height * (2 + i / 7), cell.Width, cell.Height);
                var color = day.Month != this.month.Month ? SystemColors.GrayText : this.ForeColor;
                if (day == this.date)
                {
                    e.Graphics.FillRectangle(SystemBrushes.Highlight, bounds);
                    color = SystemColors.HighlightText;
                }
                if (day == DateTime.Today)
                {
                    e.Graphics.DrawRectangle(SystemPens.Highlight, bounds.X, bounds.Y, bounds.Width - 1, bounds.Height - 1);
                }
                using (var font = new Font(this.Font, this.schedulerControl?.WorkDays.Contains(day) == true ? FontStyle.Bold : FontStyle.Regular))
                {
                    TextRenderer.DrawText(e.Graphics, day.Day.ToString(CultureInfo.CurrentCulture), font, bounds, color, Centred);
                }
            }
        }

        /// <summary>The arrows turn the month; a day selects it (and its month) and reports the change.</summary>
        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            var cell = this.Cell;
            int column = Math.Min(6, e.X / cell.Width), row = e.Y / cell.Height;
            if (row == 0 && (column == 0 || column == 6))
            {
                this.month = this.month.AddMonths(column == 0 ? -1 : 1);
                this.Invalidate();
            }
            else if (row >= 2 && row < 8)
            {
                this.DateTime = this.FirstShown.AddDays((row - 2) * 7 + column);
                this.EditDateModified?.Invoke(this, EventArgs.Empty);
            }
        }
    }

    public class SchedulerControl : Component
    {
        /// <summary>The days off (holidays) that the scheduler's date navigator marks.</summary>
        public List<DateTime> WorkDays { get; } = new List<DateTime>();
    }
}
