/*
 * Call progress codes from offline through calling and ringing to connected.
 */
namespace AgentClient.Core.Enums
{
    public enum CallState
    {
        Offline = 0,
        Calling = 1,
        Ringing = 2,
        Connected = 3
    }
}
