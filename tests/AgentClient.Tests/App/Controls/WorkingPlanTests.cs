namespace AgentClient.Tests.App.Controls
{
    using System;
    using System.Drawing;
    using System.Linq;
    using AgentClient.App.Controls.WorkingTimePicker;
    using AgentClient.Core.Dialer.ConfigData;
    using Xunit;

    public class WorkingPlanTests
    {
        private static bool IsValidAt(DateTime time, params DayOfWeek[] workingDays)
        {
            var renderer = new WorkingPlanRenderer();
            renderer.WorkingTimes = workingDays.Select(day => new PlanTimeSpan(day, "08:00", "17:00")).ToList();
            renderer.Value = time;
            using (var bitmap = new Bitmap(900, 300))
            using (var graphics = Graphics.FromImage(bitmap))
            {
                renderer.DrawWorkingPlan(graphics, 0, 0, new Point(-1, -1));
            }
            return renderer.CurrentTimeIsValid;
        }

        [Fact]
        public void ATimeInsideTheWorkingHoursIsValid()
        {
            DateTime tomorrow = DateTime.Today.AddDays(1);
            Assert.True(IsValidAt(tomorrow.AddHours(10), tomorrow.DayOfWeek));
        }

        [Fact]
        public void ATimeAfterTheWorkingHoursIsNotValid()
        {
            DateTime tomorrow = DateTime.Today.AddDays(1);
            Assert.False(IsValidAt(tomorrow.AddHours(20), tomorrow.DayOfWeek));
        }

        [Fact]
        public void ADayWithoutWorkingTimeIsNotValid()
        {
            DateTime tomorrow = DateTime.Today.AddDays(1);
            Assert.False(IsValidAt(tomorrow.AddHours(10), tomorrow.AddDays(1).DayOfWeek));
        }

        [Fact]
        public void AWheelStepPastTheLastShownDayMovesThePlanOnADayAndKeepsTheValue()
        {
            DateTime tomorrow = DateTime.Today.AddDays(1);
            var renderer = new WorkingPlanRenderer();
            renderer.WorkingTimes = Enum.GetValues(typeof(DayOfWeek)).Cast<DayOfWeek>().Select(day => new PlanTimeSpan(day, "08:00", "17:00")).ToList();
            renderer.Value = tomorrow.AddHours(10);
            using (var bitmap = new Bitmap(900, 300))
            using (var graphics = Graphics.FromImage(bitmap))
            {
                renderer.DrawWorkingPlan(graphics, 0, 0, new Point(-1, -1));
                // The last minute of the seventh shown day, then one wheel step forward.
                renderer.Value = tomorrow.AddDays(7).AddMinutes(-1);
                renderer.CheckMouseWheel(120);
                renderer.DrawWorkingPlan(graphics, 0, 1, new Point(-1, -1));
            }
            Assert.Equal(tomorrow.AddDays(1), renderer.FirstDisplayDateTimeValue);
            Assert.Equal(tomorrow.AddDays(7), renderer.Value.Date);
        }
    }
}
