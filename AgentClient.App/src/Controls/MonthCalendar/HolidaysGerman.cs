/*
 * Returns the name of the German public holiday on a date, or an empty string. The five fixed
 * dates are matched on the key Day * 100 + Month. Every other date goes to the base class's check
 * against Easter Sunday, which covers Good Friday through Whit Monday.
 */
using System;

namespace AgentClient.App.Controls.MonthCalendar
{
	/// <summary>
	/// Calculation of holidays in Germany
	/// </summary>
	internal class HolidaysGerman : HolidaysGeneral
	{
		protected override string GetPublicHoliday(DateTime requestedDate)
		{
			// declarations
			var requestedHoliday = string.Empty;
			// calculate given holiday
			switch (requestedDate.Day * 100 + requestedDate.Month)
			{
				case 101:
					return GetText(Holidays.NewYear, 0, 0);
				case 105:
					return GetText(Holidays.LabourDay, 0, 0);
				// This is 3 October, as 3 * 100 + 10.
				case 310:
					return GetText(Holidays.GermanUnificationDay, 0, 0);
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
			return holiday.Length > 0 ? holiday : "";
		}
	}
}
