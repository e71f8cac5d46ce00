/*
 * Unknown is explicitly 0; later members count up implicitly, ending with InCallOutbound at 7.
 */
namespace AgentClient.Core.Enums
{
    public enum AgentOnlineStates
    {
        Unknown = 0,
        Offline,
        Connecting,
        ProxyAuthentication,
        ServerAuthentication,
        OnlineBroken,
        OnlineReady,
        InCallOutbound
    }
}
