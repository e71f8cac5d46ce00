/*
 * Quick-dial entry types: 0 for a normal number, 1 for a group.
 */
namespace AgentClient.Core.Enums
{
    public enum AcdQuickDialNumberType
    {
        Normal = 0,
        Group = 1
    }
}
