/*
 * URL call mode: inactive, manual, automatic, or on connect, numbered 0 to 3.
 */
namespace AgentClient.Core.Enums;

public enum UrlCallMode
{
    Inactive = 0,
    Manually = 1,
    Automatic = 2,
    OnConnect = 3
}
