namespace AgentClient.Core.Supervisor;

/// <summary>
/// status of the agent for scoreboard etc.
/// </summary>
/// <remarks>
/// from .net AcSimplifiedStateSupervisor = enum AcSimplifiedState
/// </remarks>
public enum SimplifiedAgentStateValues
{
    /// <summary>
    /// MinValue and NotLoggedIn share 0.
    /// </summary>
    MinValue = 0,

    // From OM:
    NotLoggedIn = 0,                        // AcSstNotLoggegIn
    AutoLoggedOff = 1,                      // AcSstAutoLoggedOff
    Pause = 2,                              // AcSstPause
    AvailableBusyLastCall = 3,              // AcSstAvailableBusyLastCall
    AvailableNoConnect = 4,                 // AcSstAvailableNoConnect
    Available = 5,                          // AcSstAvailable
    ReservedAcd = 6,                        // AcSstReservedAcd
    Busy = 7,                               // AcSstBusy
    BusyOtherGroup = 8,                     // AcSstBusyOtherGroup

    // From streamingprotocol:
    OutboundCall = 9,                       // AcSstOutboundCall
    WrapUp = 10,                            // AcSstWrapUp
    BusyLocalTapi = 11,                     // AcSstBusyLocalTapi
    Conference = 12,                        // AcSstConference

    // neuer Status für UMS
    BusyUms = 13,
    BusyUmsOtherGroup = 14,

    Collective = 15,
    BusyDialer = 16,
    PreparationDialer = 17,
    ReservedDialer = 18,

    // blockade
    GroupBlocked = 19,    
            
    /// <summary>
    /// MaxValue is one past the last state, i.e. 20, so it works as an exclusive upper bound for
    /// loops and arrays.
    /// </summary>
    MaxValue = GroupBlocked+1,
    AcwAfterCallExpiredTimeout = 21,
    AcwAfterCallExpiredTimeoutAvailable = 22,
    AcwOutbound = 23,
    AGENT_STATE_OTHERSERVICE = 24,
    Alerting = 25,
    AlertingReady = 26,
    BlindTransferFailed = 27,
    BreakRequested = 28,
    Idle = 29,
    MakeCall = 30,
    NotInGroup = 31,
    NotReady = 32,
    OnMessage = 33,
    Other = 34,
    OutboundReady = 35
}
