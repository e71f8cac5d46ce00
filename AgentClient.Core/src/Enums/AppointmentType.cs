/*
 * Appointment scope: Global is 1, Personal is 2; 0 is unassigned.
 */
namespace AgentClient.Core.Enums
{
    public enum AppointmentType
    {
        Global = 1,
        Personal = 2
    }
}
