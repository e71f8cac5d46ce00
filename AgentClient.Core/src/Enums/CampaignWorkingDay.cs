/*
 * Weekdays numbered from 1 for Monday to 7 for Sunday, unlike DayOfWeek, where Sunday is 0.
 */
namespace AgentClient.Core.Enums
{
    [System.Serializable()]
    public enum CampaignWorkingDay
    {
        Monday = 1,
        Tuesday = 2,
        Wednesday = 3,
        Thursday = 4,
        Friday = 5,
        Saturday = 6,
        Sunday = 7
    }
}
