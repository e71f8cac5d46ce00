/*
 * Login outcomes: Success is 0, Invalid is -1, specific failures run from 1 to 17, and
 * SystemFailure is 99.
 */
namespace AgentClient.Core.Enums;

public enum LoginResult
{
    Invalid = -1,
    Success = 0,
    DataInvalid = 1,
    AlreadyLoggedIn = 2,
    DatabaseFailure = 3,
    MsgVersionTooLow = 4,
    AgentHaveNoGroup = 5,
    NoFreeLicence = 6,
    SupervisorNotActive = 7,
    NoSupervisorPrivileges = 8,
    WrongSupervisorPassword = 9,
    ServiceNotAvailable = 10,
    WrongUserId = 11,
    WrongAcdGruppe = 12,
    UnknownCustomerSession = 13,
    AllCampaignsBlocked = 14,
    AsLrPasswordExpired = 15,
    AsLrUserLockedOut = 16,
    AsLrInvalidCredentials = 17,
    /// <summary>
    /// Numbers 18 to 98 have no member, so such a code cast to this type has no name.
    /// </summary>
    SystemFailure = 99
}
