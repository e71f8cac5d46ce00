/*
 * Log file requests, numbered 0 to 3 in declaration order.
 */
namespace AgentClient.Core.Enums;

public enum LogfileCommand
{
    GetLastXRows,
    GetXyRows,
    StartLiveStream,
    GetVoIPLogfile
}
