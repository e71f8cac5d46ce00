namespace AgentClient.App.Controls.AgentMonitorGridView
{
    /// <summary>
    /// A tile per agent: state symbol, name and the chosen description lines; the state text
    /// names the break reason when showBreakReason is set.
    /// </summary>
    internal class DataGridViewAgentMonitorTileColumn : DataGridViewAgentMonitorColumn
    {
        internal DataGridViewAgentMonitorTileColumn(bool showBreakReason)
            : base(showBreakReason)
        {
        }
    }
}
