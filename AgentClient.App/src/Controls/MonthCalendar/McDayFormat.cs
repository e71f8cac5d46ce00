/*
 * Day number formats for the calendar, with only the short form defined.
 */
namespace AgentClient.App.Controls.MonthCalendar
{
    enum McDayFormat
    {
        Short,	 			// dd
    }

}
