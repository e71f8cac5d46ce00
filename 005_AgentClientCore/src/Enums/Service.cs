namespace AgentClient.Core.Enums;

/// <summary>
/// Powers of two, so services can be combined as bits.
/// </summary>
public enum Service
{
    Nothing = 0,
    ACD = 1,
    OM = 2,
    AcdDemo = 4,
    DialerDemo = 8,
    RemoteAdmin = 16
}
