/*
 * Returns the name of the French public holiday that falls on a date, or an empty string. Fixed
 * dates are matched on the key Day * 100 + Month: for example, 14 July gives 1407. Any other date
 * goes to the base class's Easter-offset check. Each name is the Holidays enum member's name,
 * written as text by GetText.
 */
using System;

namespace AgentClient.App.Controls.MonthCalendar
{
	/// <summary>
	/// Calculation of holidays in France
	/// </summary>
	internal class HolidaysFrance : HolidaysGeneral
	{
		protected override string GetPublicHoliday(DateTime requestedDate)
		{
			// declarations
			string requestedHoliday = string.Empty;
			// calculate given holiday
			switch (requestedDate.Day * 100 + requestedDate.Month)
			{
				case 101:
					return GetText(Holidays.NewYear, 0, 0);
				case 105:
					return GetText(Holidays.LabourDay, 0, 0);
				case 805:
					return GetText(Holidays.VictoryInEuropeDay, 0, 0);
				case 1407:
					return GetText(Holidays.BastilleDay, 0, 0);
				case 1508:
					return GetText(Holidays.AssumptionOfMaryToHeaven, 0, 0);
				// This is 1 November, not 11 January, because the day is multiplied by 100.
				case 111:
					return GetText(Holidays.AllSaintsDay, 0, 0);
				case 1111:
					return GetText(Holidays.VeteransDay, 0, 0);
				case 2512:
					return GetText(Holidays.ChristmasDay, 0, 0);
				case 2612:
					return GetText(Holidays.BoxingDay, 0, 0);
			}
			// calculate variable holidays
			var holiday = GetVariablePublicHoliday(requestedDate);
			if (requestedHoliday.Length > 0 && holiday.Length > 0)
			{
				return requestedHoliday + ", " + holiday;
			}
			// For a date one day after Easter Sunday this returns "EasterMonday". Otherwise it
			// returns an empty string.
			return holiday.Length > 0 ? holiday : "";
		}
	}
}
