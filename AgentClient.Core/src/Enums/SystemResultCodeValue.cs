namespace AgentClient.Core.Enums;

/// <summary>
/// List of all defined system result codes like phone number codes,
/// dialer codes and some other codes to be used for highlevelmessages 
/// and our statistics
/// </summary>
public enum SystemResultCodeValue
{
    /// <summary>
    /// The values are sent to the server; NoConnectInvalidNumber (12) is kept only on the client.
    /// </summary>
    Nothing = 0,
    Connect = 1,
    ConnectFax = 2,
    ConnectVoiceBox = 3,
    ConnectWrongNumber = 4,
    NoConnectBusy = 5,
    NoConnectNoAnswer = 6,
    NoConnectOther = 7,
    ConnectDropped = 8,
    NoConnectMaxBusy = 9,
    NoConnectMaxOther = 10,
    NoConnectMaxNoAnswer = 11,
    NoConnectInvalidNumber = 12, // never send to server
    NoConnectBlackList = 13,
    ConnectInterrupt = 14,
    MaxTime = 15,

    DisplayedOnly = 16
}
