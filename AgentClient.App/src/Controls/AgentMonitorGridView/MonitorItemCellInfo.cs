using System.Windows.Forms;
using AgentClient.Core.Acd.AgentMonitor;

namespace AgentClient.App.Controls.AgentMonitorGridView
{
    /// <summary>
    /// The monitored agent found at a point of the grid, with the cell that shows it.
    /// </summary>
    internal class MonitorItemCellInfo
    {
        internal MonitorItemCellInfo(MonitorItem monitorItem, DataGridViewCell cell)
        {
            MonitorItem = monitorItem;
            Cell = cell;
        }

        internal MonitorItem MonitorItem { get; }

        internal DataGridViewCell Cell { get; }
    }
}
