/*
 * Field edit permission: protected 0, editable 1, or invisible 2.
 */
namespace AgentClient.Core.Enums
{
    public enum EditPermission
    {
        Protected = 0,
        Editable = 1,
        Invisible = 2,
    }
}
