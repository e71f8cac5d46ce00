/*
 * Phone book scope; Combined is 3, equal to Global plus Personal, though no Flags attribute is
 * set.
 */
namespace AgentClient.Core.Enums;

public enum PhoneBookType
{
    Global = 1,
    Personal = 2,
    Combined = 3
}
