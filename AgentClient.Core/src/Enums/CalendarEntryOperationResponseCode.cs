/*
 * Calendar entry operation result: -1 for system failure, 0 for success.
 */
namespace AgentClient.Core.Enums
{
    public enum CalendarEntryOperationResponseCode
    {
        SystemFailure           = -1,
        Ok                      = 0
    }
}
