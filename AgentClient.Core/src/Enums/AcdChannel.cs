/*
 * Contact channels numbered from 1, so 0 matches no member.
 */
namespace AgentClient.Core.Enums
{
    public enum AcdChannel
    {
        Telephony = 1,
        Ums = 2,
        EmailOut = 3,
        Dialing = 4
    }
}
