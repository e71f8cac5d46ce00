namespace AgentClient.Core.Enums;

/// <summary>
/// List of all availible result data states.
/// </summary>
/// <remarks>
/// When adding states to the list it is important 
/// to add them correpondingly in LoaderFunctions/ResultCodeList.cs
/// </remarks>
public enum ToGoState
{
    // for functionless buttons
    Void = -1,

    /// <summary>
    /// every result code received from the server is Closed
    /// </summary>
    Closed = 0,

    /// <summary>
    /// only used internally in Aclient
    /// </summary>
    InUse = 1,

    /// <summary>
    /// The values have gaps (20, 23, 99); keep the numbers, since server result codes arrive as
    /// Closed (0).
    /// </summary>
    FollowUp = 2,

    /// <summary>
    /// only used internally in Aclient
    /// </summary>
    ConnectFax = 3,

    /// <summary>
    /// only used internally in Aclient
    /// </summary>
    ConnectVoiceBox = 4,
    NoConnectBusy = 5,
    NoConnectNoAnswer = 6,
    NoConnectOther = 7,

    /// <summary>
    /// only used internally in Aclient
    /// </summary>
    NoConnectDropped = 8,
    /// <summary>
    /// New must stay 9; the states above it are referred to by number elsewhere.
    /// </summary>
    New = 9,
    NoConnectInvalidNumber = 20,
    DisplayedOnly = 23,
    Reserved = 99,
    Dialed = 100
}
