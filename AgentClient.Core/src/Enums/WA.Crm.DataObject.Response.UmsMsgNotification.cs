/*
 * Channel template states: Nothing is -1, Ok is 0, and the other results and loading stages run
 * from 1 to 9.
 */
namespace AgentClient.Core.Enums;
public enum UmsChannelTemplateStates
{
    Nothing = -1,
    Ok = 0,
    InvalidId = 1,
    InvalidRequest = 2,
    NoTextFile = 3,
    OtherFailure = 4,
    InvalidUsage = 5,
    OkButDeactivated = 6,
    Initialized = 7,
    MarkedForReload = 8,
    RequiredButNotYetLoaded = 9
}
