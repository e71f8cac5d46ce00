/*
 * Internal recipient kind; To, with value 1, is the only member.
 */
namespace AgentClient.Core.Enums;

internal enum RecipientType
{
    To = 1
}
