using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using AgentClient.Core.Acd.GroupData;
using AgentClient.Core.Resources;
using DevExpress.XtraEditors;

namespace AgentClient.App.Forms
{
    /// <summary>
    /// Lets the agent pick the ACD groups to work in, within the least and most number of groups
    /// the customer configuration allows; the groups left unpicked are the ones to block.
    /// </summary>
    internal partial class FormAcdGroupSelection : XtraForm
    {
        public FormAcdGroupSelection()
        {
            InitializeComponent();

            // assign localized texts
            Text = Captions.Gruppenauswahl;
            simpleButtonOk.Text = Captions.Ok;
            simpleButtonCancel.Text = Captions.Abbrechen;
        }

        public List<AcdGroup> Groups { get; set; }

        public IEnumerable<AcdGroup> SelectedGroups { get; set; }

        public int MinSelectedGroups { get; set; }

        public int MaxSelectedGroups { get; set; }

        public IEnumerable<int> SelectedGroupIds
        {
            get { return checkedListBoxGroups.CheckedItems.Cast<AcdGroup>().Select(g => g.ItemId).ToList(); }
        }

        public IEnumerable<int> DeselectedGroupIds
        {
            get { return Groups.Where(g => !checkedListBoxGroups.CheckedItems.Contains(g)).Select(g => g.ItemId).ToList(); }
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            foreach (var group in Groups)
                checkedListBoxGroups.Items.Add(group, SelectedGroups.Contains(group));

            labelControlLimits.Text = LimitText(Captions.Min_Auswahl_0_Gruppe, Captions.Min_Auswahl_0_Gruppen, MinSelectedGroups) + Environment.NewLine
                + LimitText(Captions.Max_Auswahl_0_Gruppe, Captions.Max_Auswahl_0_Gruppen, MaxSelectedGroups);
        }

        private static string LimitText(string one, string many, int count)
        {
            return (count == 1 ? one : many).Replace("0", count.ToString());
        }

        private void HandleOkClick(object sender, EventArgs e)
        {
            // A maximum of 0 sets no upper limit.
            var count = checkedListBoxGroups.CheckedItems.Count;
            if (count < MinSelectedGroups || (MaxSelectedGroups > 0 && count > MaxSelectedGroups))
            {
                XtraMessageBox.Show(this, labelControlLimits.Text, Captions.Gruppenauswahl, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            DialogResult = DialogResult.OK;
        }
    }
}
