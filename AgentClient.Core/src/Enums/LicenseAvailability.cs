/*
 * License check result: free is 0, none free is 1, and Error is -1.
 */
namespace AgentClient.Core.Enums;

public enum LicenseAvailability
{
    LicenseFree = 0,
    NoLicenseFree = 1,
    Error = -1
}
