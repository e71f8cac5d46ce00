/*
 * Handler signature for calendar click events with plain event data.
 */
using System;

namespace AgentClient.App.Controls.MonthCalendar
{
    public delegate void ClickEventHandler(object sender, EventArgs e);

}
