namespace AgentClient.Core.Enums;

/// <summary>
/// New, unified list for availability states for an agent client v6.0 and later
/// </summary>
public enum ExtendedStateValues
{
    /// <summary>
    /// Values are grouped in numbered blocks with gaps, so new states must keep the existing
    /// numbers.
    /// </summary>
    IdleOffline = 0,
    IdleForce = 1,
    IdleTime = 2,
    Pause = 3,
    Free = 4,
    FreeNoAnswer = 5,
    FreeBusy = 6,
    FreeNoConnect = 7,
    Reserved = 10,
    Calling = 11,
    Alerting = 12,
    Whispering = 13,
    Connected = 14,
    Mute = 20,
    OnHold = 21,
    AgentCall = 22,
    WrapUp = 23,
    CallReasonsPhoneInput = 24,
    WrapUpForcedCallReason = 25,
    WrapUpEndForcedCallReason = 26,

    OutboundAgentAlerting = 33,
    OutboundAgentConnected = 34,
    OutboundConnected = 35,
    OutboundNoConnectBusy = 36,
    OutboundNoConnectBlacklist = 37,
    OutboundNoConnectOther = 38,
    OutboundNoConnectInvalidNumber = 39,
    OutboundNoConnectNoAnswer = 40,
    OutboundNoConnectNoPermission = 41,

    Conference = 70,

    Blending = 80,

    ExternBusy = 81,
            
    /// <summary>
    /// Max aliases ExternBusy; a state added above 81 must also move Max, or range checks against
    /// Max will reject it.
    /// </summary>
    Max = ExternBusy
}
