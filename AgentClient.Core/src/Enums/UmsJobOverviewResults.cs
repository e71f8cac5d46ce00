/*
 * Result of a job overview: Ok is 0 and Error is 1.
 */
namespace AgentClient.Core.Enums;

public enum UmsJobOverviewResults
{
    Ok = 0,
    Error = 1
}
