namespace AgentClient.Core.Enums;

/// <summary>
/// used for LogFile
/// </summary>
public enum UsageTag {
    /// <summary>
    /// Demo is last, so Dialer (0) is the default.
    /// </summary>
    Dialer,
    EditToGoAcd,
    EditToGoDialer,
    Demo,
    Automatic,
    CallActivity,
    Campaign,
    HomeAgent,
    NonService,
    Profesional
}
