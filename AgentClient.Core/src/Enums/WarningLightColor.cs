/*
 * Warning light colors; Invisible is -1, so Off is 0 and Green is 3.
 */
namespace AgentClient.Core.Enums;

public enum WarningLightColor
{
    Invisible = -1,
    Off,
    Red,
    Yellow,
    Green
}
