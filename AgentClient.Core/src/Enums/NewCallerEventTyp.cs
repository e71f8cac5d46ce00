/*
 * Caller event kind: Normal is 0 and Crm is 1.
 */
namespace AgentClient.Core.Enums;

public enum NewCallerEventTyp
{
    Normal = 0,
    Crm = 1
}
