using System.Collections.Generic;
using System.Linq;
using AgentClient.Core.Acd.AgentMonitor;

namespace AgentClient.App.Controls.AgentMonitorGridView
{
    /// <summary>
    /// One line per agent: state symbol and name only, as the small view and the name column of
    /// the table show it.
    /// </summary>
    internal class DataGridViewAgentMonitorSmallColumn : DataGridViewAgentMonitorColumn
    {
        internal DataGridViewAgentMonitorSmallColumn()
            : base(true)
        {
        }

        internal override IEnumerable<string> GetDescriptionLines(MonitorItem item)
        {
            return Enumerable.Empty<string>();
        }
    }
}
