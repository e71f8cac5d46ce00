using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using AgentClient.Core.Acd.ConfigData;
using AgentClient.Core.Acd.GroupData;
using AgentClient.Core.Resources;
using DevExpress.XtraEditors;

namespace AgentClient.App.Forms
{
    /// <summary>
    /// Edits the group monitor filter: whether it is on, and which groups and which aggregated
    /// groups (summaries) the monitor shows.
    /// </summary>
    internal partial class FormGroupMonitorFilter : XtraForm
    {
        internal FormGroupMonitorFilter(GroupMonitorFilter filter, ConfigController configController)
        {
            InitializeComponent();

            Text = Captions.ACD_Gruppen_Monitor_Filter;
            labelHeader.Text = Captions.GruppenMonitorFilter_Header;
            checkEditActive.Text = Captions.Gruppenfilter_aktivieren;
            labelGroups.Text = Captions.Gruppen;
            labelSummaries.Text = Captions.Zusammenfassung;
            buttonOk.Text = Captions.Ok;
            buttonCancel.Text = Captions.Abbrechen;

            filter = filter ?? new GroupMonitorFilter();
            checkEditActive.Checked = filter.Active;
            Fill(checkedListBoxGroups, configController.AllGroups.Cast<Group>(), filter.VisibleGroups);
            Fill(checkedListBoxSummaries, configController.AggregationGroups?.Values ?? Enumerable.Empty<Group>(), filter.VisibleSummarys);
        }

        internal GroupMonitorFilter GetFilter()
        {
            return new GroupMonitorFilter
            {
                Active = checkEditActive.Checked,
                VisibleGroups = CheckedIds(checkedListBoxGroups),
                VisibleSummarys = CheckedIds(checkedListBoxSummaries)
            };
        }

        private static void Fill(CheckedListBox listBox, IEnumerable<Group> groups, ICollection<int> visible)
        {
            foreach (var group in groups)
                listBox.Items.Add(group, visible != null && visible.Contains(group.ItemId));
        }

        private static IList<int> CheckedIds(CheckedListBox listBox)
        {
            return listBox.CheckedItems.Cast<Group>().Select(g => g.ItemId).ToList();
        }
    }
}
