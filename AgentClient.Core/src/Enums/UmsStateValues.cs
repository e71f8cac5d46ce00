namespace AgentClient.Core.Enums;

/// <summary>
/// Idle is 0, the default for an unset field.
/// </summary>
public enum UmsStateValues
{
    /// <summary>
    /// No UMS state given.
    /// </summary>
    None = -1,
    Idle = 0,
    WaitingForUms = 1,
    ProcessingUms = 2,
    ReservedForMessage = 3,
    Connected = 4,
    MessageSent = 5,
    Read = 6,
    Unread = 7,
    UnreadAndReceived = 8
}
