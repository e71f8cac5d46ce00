/*
 * User roles as powers of two, from Agent at 1 up to Support at 64.
 */
namespace AgentClient.Core.Enums;

public enum UserType
{
    Agent = 1,
    Supervisor = 2,
    Admin = 4,
    Demo = 8,
    TapiController = 16,
    Collective = 32,
    Support = 64
}
