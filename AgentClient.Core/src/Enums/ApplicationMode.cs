/*
 * Application mode: none (0), inclusive (1) or exclusive (2).
 */
namespace AgentClient.Core.Enums
{
    public enum ApplicationMode
    {
        None = 0,
        Inclusive = 1,
        Exclusive = 2
    }
}
