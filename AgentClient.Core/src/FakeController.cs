/*
 * Returns yesterday's date at the given time's hour and minute, dropping seconds; for example,
 * 14:35:50 maps to yesterday 14:35.
 */
using System;
using AgentClient.CrossCutting;
using AgentClient.CrossCutting.Logger;

namespace AgentClient.Core
{
    public class FakeController
    {
        public static DateTime ConvertToLastDay(DateTime date)
        {
            var d = DateTime.Today;
            d = d.AddDays(-1);
            d = d.AddHours(date.Hour);
            d = d.AddMinutes(date.Minute);
            return d;
        }
    }
}
