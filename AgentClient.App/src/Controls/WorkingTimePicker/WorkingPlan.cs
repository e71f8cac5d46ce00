namespace AgentClient.App.Controls.WorkingTimePicker
{
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;

    using Core.Dialer.ConfigData;

    /// <summary>
    /// Zeigt den Arbeitszeitplan einer Woche; ein Klick oder das Mausrad wählt den Zeitpunkt
    /// </summary>
    internal class WorkingPlan : UserControl
    {
        /// <summary>
        /// Zeichnet den Plan und hält Zeitpunkt und Gültigkeit
        /// </summary>
        private readonly WorkingPlanRenderer renderer = new WorkingPlanRenderer();

        /// <summary>
        /// 1, solange die linke Maustaste gedrückt ist
        /// </summary>
        private int checkMouseDown;

        /// <summary>
        /// 1 für das Zeichnen nach einem Schritt am Mausrad
        /// </summary>
        private int checkWheel;

        /// <summary>
        /// Die Stelle des letzten Klicks, (-1, -1) ohne Klick
        /// </summary>
        private System.Drawing.Point locationMouseClick = new System.Drawing.Point(-1, -1);

        public event EventHandler ValueChanged;

        public event EventHandler CurrentTimeIsValidChanged;

        public event EventHandler FirstDisplayDateTimeValueChanged;

        /// <summary>
        /// Initializes a new instance of the <see cref="WorkingPlan"/> class.
        /// </summary>
        internal WorkingPlan()
        {
            this.DoubleBuffered = true;
            this.renderer.ValueChanged += (sender, args) => this.ValueChanged?.Invoke(this, args);
            this.renderer.CurrentTimeValidChanged += (sender, args) => this.CurrentTimeIsValidChanged?.Invoke(this, args);
            this.renderer.FirstDisplayDateTimeValueChanged += (sender, args) => this.FirstDisplayDateTimeValueChanged?.Invoke(this, args);
        }

        internal DateTime Value
        {
            get => this.renderer.Value;

            set
            {
                this.renderer.Value = value;
                this.Invalidate();
            }
        }

        internal bool CurrentTimeIsValid => this.renderer.CurrentTimeIsValid;

        internal bool IsSingleBlocked => this.renderer.IsSingleBlocked;

        internal bool ShowTimeLimited
        {
            set
            {
                this.renderer.ShowTimeLimited = value;
                this.Invalidate();
            }
        }

        internal DateTime FirstDisplayDateTimeValue => this.renderer.FirstDisplayDateTimeValue;

        internal DateTime LastDisplayDateTimeValue => this.renderer.LastDisplayDateTimeValue;

        internal void SetWorkingPlan(List<PlanTimeSpan> workingTimes)
        {
            this.SetWorkingTimes(workingTimes);
        }

        internal void SetWorkingTimes(IEnumerable<PlanTimeSpan> workingTimes)
        {
            this.renderer.WorkingTimes = workingTimes;
            this.Invalidate();
        }

        internal void SetSingleBlockTimes(IEnumerable<PlanSingleTimeBlock> singleBlockTimes)
        {
            this.renderer.SingleBlockingTimes = singleBlockTimes;
            this.Invalidate();
        }

        internal void SetOffset(int offset, DateTime dateTime)
        {
            this.renderer.SetDateTimeValueWithOffset(offset, dateTime);
            this.Invalidate();
        }

        internal void SetDateTimeNow(DateTime now)
        {
            this.Value = now;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            this.renderer.DrawWorkingPlan(e.Graphics, this.checkMouseDown, this.checkWheel, this.locationMouseClick);
            this.checkWheel = 0;
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (e.Button != MouseButtons.Left)
            {
                return;
            }

            this.checkMouseDown = 1;
            this.locationMouseClick = e.Location;
            this.Focus();
            this.Invalidate();
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (this.checkMouseDown == 0)
            {
                return;
            }

            this.locationMouseClick = e.Location;
            this.Invalidate();
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            this.checkMouseDown = 0;
            this.locationMouseClick = new System.Drawing.Point(-1, -1);
            this.Invalidate();
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);
            this.renderer.CheckMouseWheel(e.Delta);
            this.checkWheel = 1;
            this.Invalidate();
        }
    }
}
