/*
 * Display modes for the agent monitor grid, with fixed values 4, 1 and 3.
 */
namespace AgentClient.App.Controls.AgentMonitorGridView
{
    internal enum AgentMonitorGridViewMode
    {
        Tile = 4,
        Table = 1,
        Small = 3,
    }
}
