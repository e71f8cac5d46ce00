/*
 * Keeps two group-selection dropdowns, a DevExpress bar lookup editor and a WinForms combo box,
 * fed with the same groups, and shows only one of them depending on whether the view is docked.
 * The docked flag, set through IsDockedView, decides which control Visible and EditValue act on,
 * while DataSource always feeds both. AdditionalSetupForCombobox makes the lookup display group
 * names but hold ItemId values, matching the id the docked getter returns. When docked, a
 * selection by id is resolved against the config controller's group list, which
 * SetConfigCrontroller can replace later.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using AgentClient.Core.Acd.ConfigData;
using AgentClient.Core.Acd.GroupData;
using AgentClient.CrossCutting.Logger;
using DevExpress.XtraBars;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace AgentClient.App.Controls
{
    /// <summary>
    /// Group box manager class. Ensure easy and simple dropdown management insight of application
    /// </summary>
    internal class GroupBoxManager
    {
        /// <summary>
        /// Dropdown row count used by AdditionalSetupForCombobox and whenever the data source is
        /// not an IList of AcdGroup.
        /// </summary>
        private const int DefaultGroupfilterHeight = 15;

        private BarEditItem devExpressBox;
        private ComboBox winFormsBox;
        private bool isDocked;
        private ConfigController configController;

        /// <summary>
        /// Initializes a new instance of the <see cref="GroupBoxManager"/> class.
        /// </summary>
        /// <param name="dxBox">The dx box.</param>
        /// <param name="winBox">The win box.</param>
        /// <param name="configController">The configuration controller.</param>
        /// <param name="isDocked">if set to <c>true</c> [is docked].</param>
        public GroupBoxManager(BarEditItem dxBox, ComboBox winBox, ConfigController configController, bool isDocked)
        {
            this.devExpressBox = dxBox;
            this.winFormsBox = winBox;
            this.configController = configController;
            // Assigning through the property rather than the field applies visibility to both
            // controls right away.
            this.IsDockedView = isDocked;
        }
        
        public bool IsDockedView
        {
            set
            {
                isDocked = value;
                // Docked shows the combo box and hides the bar item; undocked does the reverse, so
                // exactly one is visible after this setter.
                winFormsBox.Visible = isDocked;
                this.devExpressBox.Visibility = isDocked ? BarItemVisibility.Never : BarItemVisibility.Always;
            }
        }

        public bool Visible
        {
            set
            {
                // Only the control for the current mode is changed; the other stays hidden as
                // IsDockedView left it.
                if (isDocked)
                {
                    this.winFormsBox.Visible = value;
                }
                else
                {
                    this.devExpressBox.Visibility = value ? BarItemVisibility.Always : BarItemVisibility.Never;
                }
            }
        }

        public object DataSource
        {
            get
            {
                // Reads only the lookup's source, which the setter keeps identical to the combo
                // box's.
                return ((RepositoryItemLookUpEdit)this.devExpressBox.Edit).DataSource;
            }
            set
            {
                var groups = (value as IList<AcdGroup>);
                // For example, a list of 4 groups gives a 4-row dropdown, while null or a non-list
                // source gives 15 rows.
                int height = groups != null ? groups.Count : DefaultGroupfilterHeight;
                this.winFormsBox.DataSource = value;
                ((RepositoryItemLookUpEdit)this.devExpressBox.Edit).DropDownRows = height;
                ((RepositoryItemLookUpEdit)this.devExpressBox.Edit).DataSource = value;
            }
        }

        public object EditValue
        {
            get
            {
                if (this.isDocked)
                {
                    var selectedValue = (AcdGroup)this.winFormsBox.SelectedItem;
                    // With nothing selected the cast yields null and null is returned. Otherwise
                    // returns the group's ItemId, the same key the lookup uses
                    // as its value member.
                    return selectedValue?.ItemId;
                }
                else
                {
                    return this.devExpressBox.EditValue;
                }
            }
            set
            {
                try
                {
                    if (this.isDocked)
                    {
                        // The cast to int throws on null or a non-int value, which the catch below
                        // logs; an unknown id leaves the current selection unchanged.
                        var group = this.configController.Groups.All.FirstOrDefault(x => x.ItemId == (int)value);
                        if (group != null)
                        {
                            this.winFormsBox.SelectedItem = group;
                        }
                    }
                    else
                    {
                        this.devExpressBox.EditValue = value;
                    }
                }
                catch (Exception ex)
                {
                    // Errors are logged and not rethrown, so callers see no failure and the
                    // earlier selection stays.
                    Logger.ErrorException(ex, null);
                }
            }
        }

        public void SetConfigCrontroller(ConfigController configController)
        {
            this.configController = configController;
        }

        /// <summary>
        /// Edit must be a RepositoryItemLookUpEdit or the casts throw; the steps leave a single
        /// Name column with no header or footer and ItemId as the value, the same int key the
        /// EditValue setter looks up.
        /// </summary>
        public void AdditionalSetupForCombobox()
        {
            ((RepositoryItemLookUpEdit)this.devExpressBox.Edit).DisplayMember = nameof(AcdGroup.Name);
            ((RepositoryItemLookUpEdit)this.devExpressBox.Edit).ValueMember = nameof(AcdGroup.ItemId);
            ((RepositoryItemLookUpEdit)this.devExpressBox.Edit).Columns.Clear();
            ((RepositoryItemLookUpEdit)this.devExpressBox.Edit).Columns.Add(new LookUpColumnInfo(nameof(AcdGroup.Name)));
            ((RepositoryItemLookUpEdit)this.devExpressBox.Edit).ShowFooter = false;
            ((RepositoryItemLookUpEdit)this.devExpressBox.Edit).ShowHeader = false;
            ((RepositoryItemLookUpEdit)this.devExpressBox.Edit).DropDownRows = DefaultGroupfilterHeight;
        }
    }
}
