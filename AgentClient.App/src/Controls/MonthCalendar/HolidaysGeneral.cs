using System;

namespace AgentClient.App.Controls.MonthCalendar
{
	/// <summary>
	/// Calculates public holidays of 4 countries - Germany can be selected manually
	/// </summary>
	public abstract class HolidaysGeneral
	{
		protected enum Holidays
		{
			// Holidays in Germany, France and UK
			AscensionDay = 2332,
			BoxingDay = 2337,
			ChristmasDay = 2336,
			EasterMonday = 2331,
			EasterSunday = 2330,
			GermanUnificationDay = 2339,
			GoodFriday = 2329,
			LabourDay = 2338,
			NewYear = 2335,
			WhitMonday = 2334,
			WhitSunday = 2333,
			// Holidays in France only
			VictoryInEuropeDay = 2350,
			BastilleDay = 2351,
			AssumptionOfMaryToHeaven = 2352,
			AllSaintsDay = 2353,
			VeteransDay = 2354,
			// Holidays in USA only
			MartinLutherKingDay = 2361,
			WashingtonBirthday = 2362,
			MemorialDay = 2363,
			IndependenceDay = 2364,
			ColumbusDay = 2365,
			ThanksgivingDay = 2366,

		}

		protected abstract string GetPublicHoliday(DateTime requestedDate);

		internal string GetPublicHolidayName(DateTime requestedDate)
		{
			return GetPublicHoliday(requestedDate);
		}

		internal bool IsPublicHoliday(DateTime requestedDate)
		{
			// A date is a holiday exactly when its name is non-empty.
			return GetPublicHoliday(requestedDate).Length > 0;
		}

		protected static string GetText(Holidays text, int spaceBefore, int spaceBehind)
		{
			// The text is the enum member's name, e.g. "GoodFriday", padded with the given number
			// of spaces.
			return new string(' ', spaceBefore) + text + new string(' ', spaceBehind);
		}

		/// <summary>
		/// Calculate Easter sunday
		/// </summary>
		private static DateTime GetEasterSunday(int year)
		{
			// This is the Gregorian computus. Worked for 2024: a=10, b=20, g=4, h=4, i=1, j=3,
			// giving month 3 and day 31, i.e. 31 March.
			var a = year % 19;
			var b = year / 100;
			var g = (b - (b / 4) - ((8 * b + 13) / 25) + 19 * a + 15) % 30;
			var h = g - (g / 28) * (1 - (g / 28) * (29 / (g + 1)) * ((21 - a) / 11));
			var i = (year + (year / 4) + h + 2 - b + (b / 4)) % 7;
			var j = h - i;
			// The month is always 3 or 4. j of 4 or more selects April, and day then subtracts 31.
			var month = 3 + ((j + 40) / 44);
			var day = j + 28 - (31 * (month / 4));
			return new DateTime(year, month, day);
		}

		/// <remarks>
		/// Calculation of the holidays, where the predecessing SUNDAY is important in a later calculation.
		/// This SUNDAY might be earlier than the first day of the month, so spooky things might happen, if 
		/// you try to create a date, which is smaller than 1st January (-> exception "year out of range").
		/// </remarks>
		protected virtual string GetVariablePublicHoliday(DateTime requestedDate)
		{
			// Calculate Easter-Sunday and the difference in days to the requested day
			var easterSunday = GetEasterSunday(requestedDate.Year);
			// The offsets assume requestedDate has no time of day. Days truncates toward zero, so
			// 29 March 10:00 against 31 March gives -1, not -2.
			var difdays = (requestedDate - easterSunday).Days;
			// who is the requested day?
			switch (difdays)
			{
				// The offsets are from Easter Sunday. With Easter on 31 March 2024, +39 is 9 May,
				// +49 is 19 May and +50 is 20 May.
				case -2:
					return GetText(Holidays.GoodFriday, 0, 0);
				case 0:
					return GetText(Holidays.EasterSunday, 0, 0);
				case 1:
					return GetText(Holidays.EasterMonday, 0, 0);
				case 39:
					return GetText(Holidays.AscensionDay, 0, 0);
				case 49:
					return GetText(Holidays.WhitSunday, 0, 0);
				case 50:
					return GetText(Holidays.WhitMonday, 0, 0);
			}
			return "";
		}

		/// <summary>
		/// Find all arguments, which are "n" times X per month
		/// </summary>
		/// <returns>true if requestedDate is the X'th searchDay in the month</returns>
		protected static bool IsXDaysOfMonth(DateTime requestedDate, int repeat, DayOfWeek searchDay)
		{
			// always start with first day of month
			var countedDay = new DateTime(requestedDate.Year, requestedDate.Month, 1);
			// count until n times day is found (i.e. "third Sunday", while n=3 and day = sunday)
			for (var i = 0; i < repeat;)
			{
				// is the day we are looking for?
				if (countedDay.DayOfWeek == searchDay) i++;
				// found it n times?
				if (repeat == i) break;
				// add one day
				countedDay = countedDay.AddDays(1);
				// is there a next month?
				if (countedDay.Month != requestedDate.Month) return false;
			}
			// match day of month
			return countedDay.Day == requestedDate.Day;
		}

		/// <summary>
		/// Last monday in a month is always a holiday in UK
		/// </summary>
		protected static bool IsLastMondayOfMonth(DateTime requestedDate)
		{
			// find last day of month
			var lastDayOfMonth = requestedDate.AddMonths(1);
			// AddMonths clamps to the month's end, so 31 January becomes 29 February 2024.
			// Subtracting that day, 29, gives 31 January, the last day of the requested month.
			lastDayOfMonth = lastDayOfMonth.AddDays(-lastDayOfMonth.Day);
			// This walks back at most six days.
			while (lastDayOfMonth.DayOfWeek != DayOfWeek.Monday)
			{
				lastDayOfMonth = lastDayOfMonth.AddDays(-1);
			}
			// match day of month
			return lastDayOfMonth.Day == requestedDate.Day;
		}
	}
}
