// Stands in for DevExpress: the date navigator, a month calendar that shows and reports the selected date and marks its scheduler's holidays.
namespace DevExpress.XtraScheduler
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Windows.Forms;
    using DevExpress.XtraEditors.Controls;

    public class DateNavigator : UserControl, ISupportInitialize
    {
        private readonly MonthCalendar calendar = new MonthCalendar { Dock = DockStyle.Fill, MaxSelectionCount = 1 };
        private SchedulerControl schedulerControl;

        public DateNavigator()
        {
            this.Controls.Add(this.calendar);
            this.calendar.DateSelected += (sender, e) => this.EditDateModified?.Invoke(this, EventArgs.Empty);
        }

        public event EventHandler EditDateModified;

        public BorderStyles BorderStyle { get; set; }

        public DateTime? HotDate { get; set; }

        public Padding CellPadding { get; set; }

        public DateTime DateTime
        {
            get => this.calendar.SelectionStart;
            set => this.calendar.SetDate(value);
        }

        public SchedulerControl SchedulerControl
        {
            get => this.schedulerControl;
            set
            {
                this.schedulerControl = value;
                this.calendar.BoldedDates = value?.WorkDays.ToArray() ?? new DateTime[0];
            }
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }

    public class SchedulerControl : Component
    {
        /// <summary>The days off (holidays) that the scheduler's date navigator marks.</summary>
        public List<DateTime> WorkDays { get; } = new List<DateTime>();
    }
}
