using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using AgentClient.Core.Acd.AgentMonitor;
using AgentClient.Core.Acd.GroupData;

namespace AgentClient.App.Controls.AgentMonitorGridView
{
    /// <summary>
    /// Column whose cells each draw one monitored agent: the state symbol, the name and, below
    /// it, the lines the column shows (state, phone number, state duration, current group).
    /// </summary>
    internal abstract class DataGridViewAgentMonitorColumn : DataGridViewColumn
    {
        private readonly bool showBreakReason;

        protected DataGridViewAgentMonitorColumn(bool showBreakReason)
            : base(new DataGridViewAgentMonitorCell())
        {
            this.showBreakReason = showBreakReason;
        }

        internal Font AgentNameFont { get; set; } = new Font("Arial", 8, FontStyle.Bold);

        internal Color AgentNameColor { get; set; } = Color.Black;

        internal Font DescriptionFont { get; set; } = new Font("Arial", 8);

        internal Color DescriptionColor { get; set; } = Color.DimGray;

        internal StateSymbolSize StateSymbolSize { get; set; } = StateSymbolSize.Size23X20;

        internal bool StateSymbolVisible { get; set; } = true;

        internal AgentSymbolSize AgentSymbolSize { get; set; }

        internal bool AgentSymbolVisible { get; set; }

        internal bool StateVisible { get; set; }

        internal bool PhoneNumberVisible { get; set; }

        internal bool StateDurationVisible { get; set; }

        internal bool CurrentGroupVisible { get; set; }

        internal List<AcdGroup> AllGroups { get; set; }

        /// <summary>
        /// The group the grid shows; an agent blocked for it is described as blocked.
        /// </summary>
        internal int GroupId { get; set; }

        /// <summary>
        /// The lines under the agent's name, as far as this column shows them.
        /// </summary>
        internal virtual IEnumerable<string> GetDescriptionLines(MonitorItem item)
        {
            if (StateVisible) yield return AcdAgentStateView.GetDescription(item, showBreakReason, GroupId);
            if (PhoneNumberVisible) yield return item.PhoneNumber;
            if (StateDurationVisible) yield return item.GetStatusDuration().ToString(@"hh\:mm\:ss");
            if (CurrentGroupVisible) yield return item.GetGroupName();
        }
    }
}
