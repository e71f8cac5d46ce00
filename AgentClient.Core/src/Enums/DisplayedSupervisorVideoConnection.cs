/*
 * Names the shown states of a supervisor video connection; each value from 0 to 6 is used once.
 */
namespace AgentClient.Core.Enums
{
    public enum DisplayedSupervisorVideoConnection
    {
        /// <summary>
        /// Nothing is 0, the default.
        /// </summary>
        Nothing = 0,
        Rejected = 1,
        Connected = 2,
        Connecting = 3,
        Inactiv = 4,
        NotAvailable = 5,
        NotConnected = 6
    }
}
