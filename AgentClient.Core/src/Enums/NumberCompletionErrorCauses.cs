/*
 * Reasons a number completion failed, from NotSpecified at 0 up to 6, in declaration order.
 */
namespace AgentClient.Core.Enums;

public enum NumberCompletionErrorCauses
{
    NotSpecified,
    AgentNumberAlreadyInUse,
    AgentNumberOnBlackList,
    NoFreeLicenses,
    ServiceNotAvailableAtTheMoment,
    ExtensionNotAvailable,
    ExtensionWrongFormat
}
