/*
 * Handler for calendar day clicks whose event data is a DateTimeEventArgs.
 */
using AgentClient.Core.CustomEventArgs;

namespace AgentClient.App.Controls.MonthCalendar
{
    public delegate void DayClickEventHandler(object sender, DateTimeEventArgs e);

}
