/*
 * Numbered availability states of an agent, grouped by number range: idle and pause from 0 to 3,
 * free states from 4 to 7, call and wrap-up states from 10 to 26, outbound results from 33 to 41,
 * then conference, blending and external busy at 70, 80 and 81.
 */
namespace AgentClient.Core.Enums;

/// <summary>
/// New, unified list for availability states for an agent client v6.0 and later
/// </summary>
public enum ExtendedStateValues
{
    /// <summary>
    /// Every number is explicit, so the order of declaration does not affect the values; the gaps
    /// 8–9, 15–19, 27–32 and 42–69 have no member, and an int from such a gap cast to this type has
    /// no name.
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

    /// <summary>
    /// Because Max shares 81 with ExternBusy, ToString on that value may print either name.
    /// </summary>
    ExternBusy = 81,
            
    /// <summary>
    /// Max aliases ExternBusy; the states after it keep their own numbers from 82 on.
    /// </summary>
    Max = ExternBusy,
    /// <summary>
    /// These states lie above Max, so a range check such as value &lt;= Max treats every one of
    /// them as outside the range even though each is a declared member.
    /// </summary>
    AbleToMakeCalls = 82,
    AbleToReceiveCalls = 83,
    ACD = 84,
    ACD_INACTIV = 85,
    AcdSupervisorAnschalteCall = 86,
    AcdSupervisorAnschalteInterceptCall = 87,
    AcdSupervisorAnschalteRepeatCall = 88,
    AcdSupervisorInquiryCall = 89,
    AvailableViaStation = 90,
    BesprechenMenü = 91,
    CallProcessing = 92,
    CallRelease = 93,
    ConnectInformationArrived = 94,
    DelayState = 95,
    DisplayDock = 96,
    EstablishConference = 97,
    ExtendedHistEnterEnabled = 98,
    HelperState = 99,
    HoldedInboundCallArrived = 100,
    HoldedInquiryCallArrived = 101,
    HoldedInternalCallArrived = 102,
    HoldedOutboundCallArrived = 103,
    MakeCallManually = 104,
    MakeCallWithKeypad = 105,
    NotReady = 106,
    PrepareAddOnCallWithKeypad = 107,
    PrepareInboundCall = 108,
    PrepareInternalCall = 109,
    PrepareOutboundCall = 110,
    PrepareOutboundCallFromPreview = 111,
    Preview = 112,
    ReceiveCallOrAddOnConference = 113,
    ReceiveCallPickupOrCallback = 114,
    ReceiveInboundCall = 115,
    ReceiveInquiryCall = 116,
    ReceiveInternalCall = 117,
    ReceiveOutboundCall = 118,
    Rueckfragsgespraech = 119,
    SendPermissionArrived = 120,
    SendPermissionWrapUpArrived = 121,
    SynchronousPreview = 122,
    Unknown = 123,
    WaitForReconnect = 124,
    WaitForReconnectAfterWrapup = 125,
    ForwardCall = 126
}
