/*
 * Advances a date-time by a number of working minutes, spending only minutes inside that weekday's
 * working time and after an optional daily block time. When a day runs out it rolls over to
 * midnight of the next day. With Monday 08:00–16:00 and offset 90, Monday 15:00 uses 60 minutes
 * that day and ends at Tuesday 08:30 if Tuesday has the same hours.
 */
using System;
using System.Collections.Generic;
using AgentClient.Core.Dialer.ConfigData;

namespace AgentClient.Core.Dialer.WorkingTime
{
	public static class WorkingTimeHelper
	{
		public static DateTime GetOffsettedDateTime(int offset, DateTime dateTime, IEnumerable<PlanTimeSpan> workingTimes, SimpleBlockTime everydayBlockTime = null)
		{
			while(offset > 0)
			{
				var dow = dateTime.DayOfWeek;
				foreach(var workingTime in workingTimes)
				{
					if(dow != workingTime.Day) continue;

					// set starttime
					if(dateTime.TimeOfDay <= workingTime.Start.TimeOfDay)
					{
						// Only hour and minute are copied, so any seconds of the start time are
						// dropped.
						dateTime = dateTime.Date.AddHours(workingTime.Start.Hour).AddMinutes(workingTime.Start.Minute);
					}
					// set blocktime
					if(everydayBlockTime != null && dateTime.TimeOfDay <= everydayBlockTime.Stop.TimeOfDay)
					{
						dateTime = dateTime.Date.AddHours(everydayBlockTime.Stop.Hour).AddMinutes(everydayBlockTime.Stop.Minute);
					}

					if(dateTime.TimeOfDay >= workingTime.Stop.TimeOfDay) break;
					if(dateTime.TimeOfDay < workingTime.Start.TimeOfDay || (everydayBlockTime != null && dateTime.TimeOfDay < everydayBlockTime.Stop.TimeOfDay)) continue;
					if(dateTime.TimeOfDay >= workingTime.Stop.TimeOfDay) continue;

					var availableMinutes = workingTime.Stop.TimeOfDay - dateTime.TimeOfDay;
					var availableMinutesInt = (int)System.Math.Round(availableMinutes.TotalMinutes);
					if(availableMinutesInt >= offset)
					{
						dateTime = dateTime.AddMinutes(offset);
						offset = 0;
						continue;
					}
					
					offset -= availableMinutesInt;
					break;
				}
				if(offset == 0) break;
				dateTime = dateTime.Date.AddDays(1);
			}
			return dateTime;
		}
	}
}
