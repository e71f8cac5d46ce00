/*
 * Supervisor chat connection status shown; values skip 1, running from Nothing at 0 to Ringing at
 * 8.
 */
namespace AgentClient.Core.Enums
{
    public enum DisplayedSupervisorC2CConnection
    {
        Nothing = 0,
        Connected = 2,
        Connecting = 3,
        Occupied = 4,
        Disconnected = 5,
        NotConnected = 6,
        Rejected = 7,
        Ringing = 8
    }
}
