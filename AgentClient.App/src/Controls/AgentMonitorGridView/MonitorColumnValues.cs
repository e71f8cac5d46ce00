/*
 * Column identifiers for the agent monitor grid, numbered 0 to 4.
 */
namespace AgentClient.App.Controls.AgentMonitorGridView
{
    internal enum MonitorColumnValues
    {
        Name = 0,
        PhoneNumber = 1,
        StateDescription = 2,
        StateDuration = 3,
        GroupName = 4
    }
}
