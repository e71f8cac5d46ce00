/*
 * Agent-supervisor connection status shown; Nothing is 0, the default value.
 */
namespace AgentClient.Core.Enums
{
    public enum DisplayedAgentSupervisorConnection
    {
        Nothing = 0,
        Connected = 1,
        Connecting = 2,
        Disconnected = 3,
        NotConnected = 4
    }
}
