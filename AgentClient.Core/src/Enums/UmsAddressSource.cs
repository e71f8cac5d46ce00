/*
 * Address source: None is -1, Standard is 0, and Alternate is 1.
 */
namespace AgentClient.Core.Enums;

public enum UmsAddressSource {
    None = -1,
    Standard = 0,
    Alternate = 1
}
