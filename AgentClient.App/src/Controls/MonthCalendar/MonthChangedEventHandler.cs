/*
 * Handler for calendar month changes, with MonthChangedEventArgs as event data.
 */
using AgentClient.Core.CustomEventArgs;

namespace AgentClient.App.Controls.MonthCalendar
{
    public delegate void MonthChangedEventHandler(object sender, MonthChangedEventArgs e);
}
