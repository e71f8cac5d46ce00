/*
 * Value 2 is unassigned; the two Group names are aliases equal to 3 and 4.
 */
namespace AgentClient.Core.Enums
{
    public enum AcdTargetType
    {
        Phone = 0,
        Agent = 1,
        TelephonyGroup = 3,
        UmsGroup = 4,
        GroupTelephony = TelephonyGroup,
        GroupOtherChannel = UmsGroup
    }
}
