/*
 * Server connection priority: Normal is 0 and Preferred is 1.
 */
namespace AgentClient.Core.Enums
{
    public enum AgentServerConnectionPriory
    {
        Normal = 0,
        Preferred = 1
    }
}
