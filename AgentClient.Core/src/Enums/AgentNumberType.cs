/*
 * Whether an agent's number is a phone number (0) or SIP (1).
 */
namespace AgentClient.Core.Enums
{
    public enum AgentNumberType
    {
        Phone = 0,
        Sip = 1
    }
}
