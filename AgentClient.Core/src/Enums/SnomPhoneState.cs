/*
 * Phone states, from Idle at 0 up to Unknown at 6, numbered in declaration order.
 */
namespace AgentClient.Core.Enums;

public enum SnomPhoneState {
    Idle, 
    Edit,
    Connected,
    Calling,
    Abort,
    Alerting,
    Unknown
}
