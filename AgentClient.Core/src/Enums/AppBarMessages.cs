/*
 * Appbar message codes 0 to 3: new, remove, query position, set position.
 */
namespace AgentClient.Core.Enums
{
    public enum AppBarMessages
    {
        New = 0,
        Remove = 1,
        QueryPos = 2,
        SetPos = 3,
    }
}
