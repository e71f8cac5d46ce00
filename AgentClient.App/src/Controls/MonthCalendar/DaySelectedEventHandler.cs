/*
 * Handler for calendar day selection events with plain event data.
 */
using System;

namespace AgentClient.App.Controls.MonthCalendar
{
    public delegate void DaySelectedEventHandler(object sender, EventArgs e);

}
