/*
 * Modifier keys that can extend a calendar day selection: none, Ctrl, Shift or Alt.
 */
namespace AgentClient.App.Controls.MonthCalendar
{
    enum McExtendedSelectionKey
    {
        None,
        Ctrl,
        Shift,
        Alt,
    }
}
