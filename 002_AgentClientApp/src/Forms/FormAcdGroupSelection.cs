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
    /// Lets the agent choose the groups he takes calls for; OK is offered only while the number of
    /// checked groups lies between MinSelectedGroups and MaxSelectedGroups (0 means no limit).
    /// </summary>
    internal partial class FormAcdGroupSelection : XtraForm
    {
        private List<AcdGroup> groups = new List<AcdGroup>();
        private int minSelectedGroups;
        private int maxSelectedGroups;

        public FormAcdGroupSelection()
        {
            InitializeComponent();

            Text = Captions.Gruppenauswahl;
            labelHint.Text = Captions.Help_Hint_Gruppenauswahl;
            buttonOk.Text = Captions.Ok;
            buttonCancel.Text = Captions.Abbrechen;
            UpdateLimits();
        }

        internal List<AcdGroup> Groups
        {
            get => groups;
            set
            {
                groups = value ?? new List<AcdGroup>();
                checkedListBoxGroups.Items.Clear();
                foreach (var group in groups)
                    checkedListBoxGroups.Items.Add(group);
                UpdateLimits();
            }
        }

        /// <summary>
        /// Checks the given groups among those already set through Groups.
        /// </summary>
        internal IEnumerable<AcdGroup> SelectedGroups
        {
            get => checkedListBoxGroups.CheckedItems.Cast<AcdGroup>().ToList();
            set
            {
                var selected = new HashSet<int>((value ?? Enumerable.Empty<AcdGroup>()).Select(g => g.ItemId));
                for (int i = 0; i < checkedListBoxGroups.Items.Count; i++)
                    checkedListBoxGroups.SetItemChecked(i, selected.Contains(((AcdGroup)checkedListBoxGroups.Items[i]).ItemId));
                UpdateLimits();
            }
        }

        internal int MinSelectedGroups
        {
            get => minSelectedGroups;
            set { minSelectedGroups = value; UpdateLimits(); }
        }

        internal int MaxSelectedGroups
        {
            get => maxSelectedGroups;
            set { maxSelectedGroups = value; UpdateLimits(); }
        }

        internal IEnumerable<int> SelectedGroupIds => SelectedGroups.Select(g => g.ItemId).ToList();

        internal IEnumerable<int> DeselectedGroupIds => groups.Select(g => g.ItemId).Except(SelectedGroupIds).ToList();

        /// <summary>
        /// True when the count lies within the limits; a limit of 0 or less bounds nothing.
        /// </summary>
        internal static bool IsSelectionCountAllowed(int count, int min, int max)
        {
            return (min <= 0 || count >= min) && (max <= 0 || count <= max);
        }

        private void UpdateLimits(int? checkedCount = null)
        {
            labelMin.Text = minSelectedGroups <= 0 ? Captions.Min_Auswahl_unbegrenzt
                : string.Format(minSelectedGroups == 1 ? Captions.Min_Auswahl_0_Gruppe : Captions.Min_Auswahl_0_Gruppen, minSelectedGroups);
            labelMax.Text = maxSelectedGroups <= 0 ? Captions.Max_Auswahl_unbegrenzt
                : string.Format(maxSelectedGroups == 1 ? Captions.Max_Auswahl_0_Gruppe : Captions.Max_Auswahl_0_Gruppen, maxSelectedGroups);
            buttonOk.Enabled = IsSelectionCountAllowed(checkedCount ?? checkedListBoxGroups.CheckedItems.Count, minSelectedGroups, maxSelectedGroups);
        }

        private void HandleItemCheck(object sender, ItemCheckEventArgs e)
        {
            // ItemCheck comes before the list changes, so the count is worked out from the new value.
            int count = checkedListBoxGroups.CheckedItems.Count + (e.NewValue == CheckState.Checked ? 1 : 0) - (e.CurrentValue == CheckState.Checked ? 1 : 0);
            UpdateLimits(count);
        }
    }
}
