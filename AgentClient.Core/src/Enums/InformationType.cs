/*
 * Information kind: Call is 1 and Ums is 2, so zero has no name.
 */
namespace AgentClient.Core.Enums;

public enum InformationType
{
    Call = 1,
    Ums = 2
}
