/*
 * Outbound call failures, from UnknownError at 0 up to AgentLoginLimitReached at 7.
 */
namespace AgentClient.Core.Enums;

public enum OutboundError
{
    UnknownError = 0,
    NoFreeAgent = 1,
    NoAgentLoggedIn = 2,
    TargetNumberOnBlacklist = 3,
    AgentNumberOnBlacklist = 4,
    InvalidAgentState = 5,
    QueueIsFull = 6,
    AgentLoginLimitReached = 7
}
