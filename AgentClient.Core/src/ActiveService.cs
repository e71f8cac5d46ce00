/*
 * Identifies the active service, ACD or dialer, with zero meaning unknown.
 */
namespace AgentClient.Core
{
    public enum ActiveService
    {
        unknown = 0,
        acd = 1,
        dialer = 2
    }
}
