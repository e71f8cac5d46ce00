/*
 * License kinds numbered 1 to 5, so zero is not a named type.
 */
namespace AgentClient.Core.Enums;

public enum LicenseType
{
    Normal = 1,
    Weekplan = 2,
    Voip = 3,
    Citrix = 4,
    Datanorm = 5
}
