/*
 * Follow-up rule with values 0, 1 and 2 in order; no Flags attribute is set.
 */
namespace AgentClient.Core.Enums;

public enum FollowUpNotBeforeFlags {
    None,
    Active,
    ActiveExceptSaturday
}
