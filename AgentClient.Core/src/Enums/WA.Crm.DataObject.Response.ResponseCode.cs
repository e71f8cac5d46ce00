/*
 * Result codes for sub-requests: Ok is 0, UnknownError is -1, general errors run from 1 to 15, and
 * a second block starts at 1000.
 */
namespace AgentClient.Core.Enums;

/// <summary>
/// Enthaelt alle Fehler und OK-Lösungen für subrequests im highlevelprotocol
/// </summary>
public enum ResponseCode
{
    UnknownError = -1,
    Ok = 0,

    MessageUnknown = 1,
    SystemFailure = 2,
    NoServiceAvailable = 3,
    NotLoggedIn = 4,
    UserNotPermitted = 5,
    InvalidFieldValue = 6,
    FeatureNotActivated = 7,
    NoDataset = 8,
    InvalidState = 9,
    RequestBlocked = 10,
    NoFreeLicenses = 11,
    OtherAgent = 12,
    InvalidSessionKey = 13,
    CyrptingError = 14,
    BigData = 15,

    /// <summary>
    /// Codes 16 to 999 have no member, so such a value cast to this type has no name.
    /// </summary>
    GrcServiceLoginFailure = 1000,
    NotOwner = 1001,
    ToGoInUseByOtherUser = 1002,
    ToGoNotFound = 1003,
    ToGoQueryAborted = 1004
}
