/*
 * Phone number check result; Ok is 0, the checks run from 1 to 4, and UserBlock is 99.
 */
namespace AgentClient.Core.Enums;

public enum PhoneNumberValidity {
    Ok=0,
    LessThenSixDigits=1,
    LeadingZeroMissing=2,
    Blacklist=3,
    SystemBlock=4,
    UserBlock=99
}
