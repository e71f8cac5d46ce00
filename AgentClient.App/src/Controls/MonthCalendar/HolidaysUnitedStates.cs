/*
 * Supplies United States holiday names to the month calendar by overriding two hooks of
 * HolidaysGeneral. GetPublicHoliday checks a packed day-and-month key for Veterans Day and
 * otherwise falls back to GetVariablePublicHoliday. That method hands the date to the static
 * GetFixHoliday, which handles weekday-ordinal holidays and dates moved off weekends. Each match
 * returns text from GetText, and a date with no holiday yields an empty string.
 */
using System;

namespace AgentClient.App.Controls.MonthCalendar
{
    class HolidaysUnitedStates : HolidaysGeneral
    {
        protected override string GetPublicHoliday(DateTime requestedDate)
        {
            string strPublicHoliday = string.Empty;
            // Packs day and month into one number, for example 11 November gives 11 * 100 + 11 =
            // 1111, so the switch below can match a fixed date with one case.
            int intFixDate = requestedDate.Day * 100 + requestedDate.Month;
            string strVariableDate;

            switch (intFixDate)
            {
                case 1111: return (GetText(Holidays.VeteransDay, 0, 0));
            }

            // Any date other than 1111 reaches this call, so its result decides the return value.
            strVariableDate = this.GetVariablePublicHoliday(requestedDate);

            if (strPublicHoliday.Length > 0 && strVariableDate.Length > 0)
            {
                return strPublicHoliday + ", " + strVariableDate;
            }
            else
                return strVariableDate.Length > 0 ? strVariableDate : "";

        }

        private static string GetFixHoliday(DateTime requestedDate)
        {
            string strResult = string.Empty;

            #region New && Freedom Year
            if (requestedDate.Month == 1)
            {
                // If 1 January is a Sunday, the holiday moves to the 2nd. If it is a Saturday,
                // nothing matches in January, and the December branch marks 31 December instead.
                DateTime oFDY = new DateTime(requestedDate.Year, 1, 1);

                if (oFDY.DayOfWeek == DayOfWeek.Sunday)
                {
                    oFDY = oFDY.AddDays(1);
                }


                if (oFDY.DayOfWeek != DayOfWeek.Saturday && requestedDate.Day == oFDY.Day) return (GetText(Holidays.NewYear, 0, 0));

                // Unlike the other months, this check has no Monday guard first, so IsXDaysOfMonth
                // alone decides the match.
                if (IsXDaysOfMonth(requestedDate, 3, DayOfWeek.Monday))
                    return (GetText(Holidays.MartinLutherKingDay, 0, 0));

            }

            // http://en.wikipedia.org/wiki/Washington's_Birthday
            if (requestedDate.Month == 2 && requestedDate.DayOfWeek == DayOfWeek.Monday)
            {
                if (IsXDaysOfMonth(requestedDate, 3, DayOfWeek.Monday))
                    return (GetText(Holidays.WashingtonBirthday, 0, 0));
            }

            // http://en.wikipedia.org/wiki/Memorial_Day
            if (requestedDate.Month == 5 && requestedDate.DayOfWeek == DayOfWeek.Monday)
            {
                if (IsLastMondayOfMonth(requestedDate))
                    return (GetText(Holidays.MemorialDay, 0, 0));

            }

            if (requestedDate.Month == 7)
            {
                // A Saturday 4th moves back to day 3 and a Sunday 4th moves forward to day 5.
                // After a Saturday shift the date is a Friday, so the Sunday test cannot fire as
                // well.
                DateTime oInd = new DateTime(requestedDate.Year, 7, 4);
                if (oInd.DayOfWeek == DayOfWeek.Saturday)
                    oInd = oInd.AddDays(-1);

                if (oInd.DayOfWeek == DayOfWeek.Sunday)
                    oInd = oInd.AddDays(1);

                if (requestedDate.Day == oInd.Day) return (GetText(Holidays.IndependenceDay, 0, 0));
            }

            // http://en.wikipedia.org/wiki/Labor_Day
            if (requestedDate.Month == 9 && requestedDate.DayOfWeek == DayOfWeek.Monday)
            {
                if (IsXDaysOfMonth(requestedDate, 1, DayOfWeek.Monday))
                    return (GetText(Holidays.LabourDay, 0, 0));
            }

            // http://en.wikipedia.org/wiki/Columbus_Day
            if (requestedDate.Month == 10 && requestedDate.DayOfWeek == DayOfWeek.Monday)
            {
                if (IsXDaysOfMonth(requestedDate, 2, DayOfWeek.Monday))
                    return (GetText(Holidays.ColumbusDay, 0, 0));
            }

            //http://en.wikipedia.org/wiki/Thanksgiving
            if (requestedDate.Month == 11 && requestedDate.DayOfWeek == DayOfWeek.Thursday)
            {
                if (IsXDaysOfMonth(requestedDate, 4, DayOfWeek.Thursday))
                    return (GetText(Holidays.ThanksgivingDay, 0, 0));
            }
            #endregion

            if (requestedDate.Month == 12)
            {
                // Christmas follows the same weekend shift as 4 July.
                DateTime oCS25 = new DateTime(requestedDate.Year, 12, 25);
                DateTime oNewYear = new DateTime(requestedDate.Year, 12, 31);
                if (oCS25.DayOfWeek == DayOfWeek.Saturday)
                    oCS25 = oCS25.AddDays(-1);

                if (oCS25.DayOfWeek == DayOfWeek.Sunday)
                    oCS25 = oCS25.AddDays(1);

                if (requestedDate.Day == oCS25.Day) return (GetText(Holidays.ChristmasDay, 0, 0));
                // 31 December is a Friday exactly when the next 1 January is a Saturday, which is
                // the case the January branch skips.
                if (requestedDate.Day == oNewYear.Day && oNewYear.DayOfWeek == DayOfWeek.Friday) return (GetText(Holidays.NewYear, 0, 0));
            }

            return strResult;

        }

        protected override string GetVariablePublicHoliday(DateTime requestedDate)
        {
            return HolidaysUnitedStates.GetFixHoliday(requestedDate);
        }
    }
}
