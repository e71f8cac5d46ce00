namespace AgentClient.Core.Enums;

/// <summary>
/// Contains all possible values for the
/// TakeOverState.
/// </summary>
    
public enum TakeOverStateValues 
{
    /// <overview>
    /// No Take-Over is set
    /// </overview>
    None = 0,
    /// <overview>
    /// The Agent will recontact the call.
    /// The inbound phone line will be blocked.
    /// </overview>
    Warm = 1,
    /// <overview>
    /// The Agent has called a terminal manually.
    /// The inbound phone line will be blocked.
    /// </overview>
    Reconnect = 2
}
