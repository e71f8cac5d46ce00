/*
 * A single data check mode numbered 1 to 5, unlike the combinable DataCheckMethod flags.
 */
namespace AgentClient.Core.Enums
{
    public enum DataCheckMode
    {
        Bank                    = 1,
        Address                 = 2,
        PersonalyAddress        = 3,
        PhoneAccumulation       = 4,
        PhoneNumberCheck = 5
    }
}
