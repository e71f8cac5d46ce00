/*
 * Shell operations numbered 1 to 6, plus OpenAgentClientBrowser at 68.
 */
namespace AgentClient.Core.Enums;

public enum ShellExecuteOperation
{
    Edit = 1,
    Explore = 2,
    Find = 3,
    Open = 4,
    Print = 5,
    NULL = 6,

    OpenAgentClientBrowser = 68
}
