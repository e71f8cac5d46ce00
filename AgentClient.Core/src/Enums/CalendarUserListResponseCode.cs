/*
 * Same -1 and 0 as entry operations, plus time conflict and invalid entry id.
 */
namespace AgentClient.Core.Enums
{
    public enum CalendarUserListResponseCode
    {
        SystemFailure           = -1,
        Ok                      = 0,
        TimeConflict            = 1,
        InvalidCalendarEntryId  = 2
    }
}
