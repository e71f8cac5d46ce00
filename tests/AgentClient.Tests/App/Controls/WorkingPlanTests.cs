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
    }
}
