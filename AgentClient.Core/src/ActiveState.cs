/*
 * Free or busy state, with zero, the default value, meaning unknown.
 */
namespace AgentClient.Core
{
    public enum ActiveState
    {
        unknown = 0,
        free = 1,
        busy = 2
    }
}
