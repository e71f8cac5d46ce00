/*
 * Handler for mouse movement over calendar days, with StringEventArgs as event data.
 */
using AgentClient.Core.CustomEventArgs;

namespace AgentClient.App.Controls.MonthCalendar
{
    public delegate void DayMouseMoveEventHandler(object sender, StringEventArgs e);

}
