/*
 * Login by a person (0) or by reconnect (1), stored in a single byte.
 */
namespace AgentClient.Core.Enums;

public enum LoginMode : byte
{
    Human, 
    Reconnect
}
