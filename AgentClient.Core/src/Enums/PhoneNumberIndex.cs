/*
 * Index of a phone number slot, starting at 1, so zero has no name.
 */
namespace AgentClient.Core.Enums;

public enum PhoneNumberIndex {
    PhoneNumber1=1,
    PhoneNumber2,
    PhoneNumber3,
}
