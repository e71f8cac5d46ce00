/*
 * Visual states of a calendar button: normal, hot, pushed or inactive.
 */
namespace AgentClient.App.Controls.MonthCalendar
{
    enum McButtonState
    {
        Normal,
        Hot,
        Pushed,
        Inactive,
    }
}
