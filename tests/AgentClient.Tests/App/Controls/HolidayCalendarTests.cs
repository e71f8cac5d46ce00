namespace AgentClient.Tests.App.Controls
{
    using System;
    using System.Collections.Generic;
    using AgentClient.App.Controls.MonthCalendar;
    using AgentClient.App.Controls.TimePicker;
    using AgentClient.App.ExtendedControls;
    using Xunit;

    public class HolidayCalendarTests
    {
        [Theory]
        [InlineData(2024, 3, 29, "GoodFriday")]
        [InlineData(2024, 4, 1, "EasterMonday")]
        [InlineData(2024, 5, 9, "AscensionDay")]
        [InlineData(2025, 6, 9, "WhitMonday")]
        [InlineData(2024, 10, 3, "GermanUnificationDay")]
        public void GermanHolidaysAreNamed(int year, int month, int day, string name)
        {
            Assert.Equal(name, new HolidaysGerman().GetPublicHolidayName(new DateTime(year, month, day)));
        }

        [Fact]
        public void AnOrdinaryDayIsNoHoliday()
        {
            Assert.False(new HolidaysGerman().IsPublicHoliday(new DateTime(2024, 4, 2)));
        }

        [Fact]
        public void MonthChangeKeepsTheDayOfMonthWhereTheMonthHasIt()
        {
            using (var calendar = new MonthCalendarEx())
            {
                calendar.Value = new DateTime(2013, 1, 31);

                calendar.ActiveMonth.Set(2, 2013);
                Assert.Equal(new DateTime(2013, 2, 28), calendar.SelectedDates[0]);

                calendar.ActiveMonth.Set(3, 2013);
                Assert.Equal(new DateTime(2013, 3, 31), calendar.SelectedDates[0]);

                // The next-year button: the same month, one year on, its Sundays marked anew.
                calendar.ActiveMonth.Set(3, 2014);
                Assert.Equal(new DateTime(2014, 3, 31), calendar.SelectedDates[0]);
                Assert.True(StandInSession.Field<Dictionary<DateTime, DateItem>>(calendar, "dateInfo").ContainsKey(new DateTime(2014, 3, 2)));
            }
        }

        [Fact]
        public void SettingAnEqualValueRaisesNoValueChanged()
        {
            using (var calendar = new MonthCalendarEx())
            {
                calendar.Value = new DateTime(2024, 5, 1);
                int raised = 0;
                calendar.ValueChanged += (sender, args) => raised++;

                calendar.Value = new DateTime(2024, 5, 1);
                calendar.Value = new DateTime(2024, 5, 2);

                Assert.Equal(1, raised);
            }
        }

        [Fact]
        public void TurningTheHourFrom23To0MovesTheCalendarAndPickerToTheNextDay()
        {
            using (var control = new CalendarAndPickerControl { ShowCalendar = true, ShowTimePicker = true })
            {
                control.DateTimeValue = new DateTime(2024, 4, 15, 23, 30, 0);

                // The hour field turned up once: the picker stays on its day at 00:30.
                StandInSession.Field<CoolTimePicker>(control, "coolTimePicker").Value = new DateTime(2024, 4, 15, 0, 30, 0);

                Assert.Equal(new DateTime(2024, 4, 16, 0, 30, 0), control.DateTimeValue);
            }
        }
    }
}
