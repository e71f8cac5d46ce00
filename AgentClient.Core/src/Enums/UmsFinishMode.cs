/*
 * Internal Ums finish mode: Ready is 0 and Hangup is 1.
 */
namespace AgentClient.Core.Enums;

internal enum UmsFinishMode {
    Ready,
    Hangup
}
