/*
 * Audio connection status shown for a supervisor.
 */
namespace AgentClient.Core.Enums
{
    public enum DisplayedSupervisorAudioConnection
    {
        Nothing = 0,
        NoCall = 1,
        Rejected = 2,
        Inactiv = 3,
        Connecting = 4,
        Disconnected = 5,
        Connected = 6,
        Standby = 7,
        BlockedGroup = 8,
        /// <summary>
        /// MAX is 9 and bounds only the values 0 to 8; members from 10 upward lie above it.
        /// </summary>
        MAX = 9,
        AnotherSupervisorIsConnected = 10,
        ListeningNotPossible = 11,
        ListeningPossible = 12,
        NotAvailable = 13,
        NotConnected = 14
    }
}
