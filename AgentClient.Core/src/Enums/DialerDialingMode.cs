/*
 * Two rule-set mode enums: dialing modes run 0 to 4 with Unknown as 0, UMS modes 0 to 2 with
 * Inactive as 0.
 */
namespace AgentClient.Core.Enums
{
    /// <summary>RuleSet-specific Dialing-mode</summary>
    public enum DialerDialingMode
    {
        Unknown = 0,
        Manuelly = 1,
        Automatic = 2,
        Power = 3,
        Predictive = 4
    }

    /// <summary>RuleSet-specific UMS-mode</summary>
    public enum DialerUmsMode
    {
        Inactive = 0,
        Manuelly = 1,
        Automatic = 2
    }
}
