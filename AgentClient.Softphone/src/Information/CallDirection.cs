/*
 * Records whether a call was received or placed. Incoming has the value 0, so
 * default(CallDirection) is Incoming.
 */
namespace AgentClient.Softphone.Information
{
    public enum CallDirection
    {
        Incoming,
        Outgoing
    }
}
