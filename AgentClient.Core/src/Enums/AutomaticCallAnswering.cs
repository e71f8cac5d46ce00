/*
 * AllCalls is 3, the bitwise OR of Inbound (1) and Outbound (2).
 */
namespace AgentClient.Core.Enums
{
    public enum AutomaticCallAnswering
    {
        Deactivated = 0,
        Inbound = 1,
        Outbound = 2,
        AllCalls = 3,
    }
}
