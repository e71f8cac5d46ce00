/*
 * Agent connection state: -1 for a request, 0 off, 1 on.
 */
namespace AgentClient.Core.Enums
{
    public enum AgentConnectStateValues
    {
        AgentConnectStateRequest = -1,
        AgentConnectStateOff = 0,
        AgentConnectStateOn = 1
    }
}
