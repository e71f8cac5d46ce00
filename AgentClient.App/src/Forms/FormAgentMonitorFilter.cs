/*
 * Edits an AgentMonitorFilter in a modal dialog with two tabs. The full constructor fills a
 * checkable show list (groups when the group-filter feature is on, plus agents) and a checkable
 * hide list (agents only), then copies an existing filter into the radio buttons, the checkbox and
 * the check marks. GetFilter reads these controls back into a new filter. Save and Cancel only set
 * DialogResult, so the caller shows the dialog and calls GetFilter after an OK result. Choosing a
 * radio button enables or disables the show list.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using AgentClient.App.Controls;
using AgentClient.Core.Acd.AgentMonitor;
using AgentClient.Core.Acd.ConfigData;
using AgentClient.Core.Acd.GroupData;
using AgentClient.Core.Resources;
using AgentClient.CrossCutting.Logger;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Localization;
using DevExpress.XtraLayout;
using DevExpress.XtraTab;
using AgentClient.App.Resources;

namespace AgentClient.App.Forms
{
    internal class FormAgentMonitorFilter : XtraForm
    {
        private AgentMonitorController monitorController;

        private XtraTabControl tabControlIndividualComposition;
        private XtraTabPage tabPageWhite;
        /// <summary>
        /// Show list: holds FilterItem rows of both group and agent type, and they are told apart
        /// by ItemType when reading and writing the filter.
        /// </summary>
        private ListView listViewWhite;
        private ColumnHeader FilterItemName;
        private ColumnHeader columnHeaderType;
        private RadioButton radioButtonIndividualComposition;
        private RadioButton radioButtonAllAgents;
        private XtraTabPage tabPageBlack;
        /// <summary>
        /// Hide list: holds one FilterItem per agent, and its check marks map to BlackListAgents.
        /// </summary>
        private ListView listViewBlack;
        private ColumnHeader columnHeader1;
        /// <summary>
        /// The checkbox has the opposite sense to its name: checked means offline agents are
        /// hidden, so both SetFilter and GetFilter negate OfflineAgentsVisible.
        /// </summary>
        private CheckBox checkBoxOfflineAgentsVisible;
        private RadioButton radioButtonGroupFilter;
        private RadioButton radioButtonGroupByGroupFilter;
        private BarManager barManager;
        private Bar bar3;
        private BarButtonItem buttonSafe;
        private BarButtonItem buttonClose;
        private BarDockControl barDockControlTop;
        private BarDockControl barDockControlBottom;
        private BarDockControl barDockControlLeft;
        private BarDockControl barDockControlRight;
        private LayoutControl layoutControl;
        private LayoutControlGroup layoutControlGroup1;
        private LayoutControlItem layoutControlItem1;
        private LayoutControl layoutControl2;
        private LayoutControlGroup layoutControlGroup2;
        private LayoutControl layoutControl3;
        private LayoutControlGroup layoutControlGroup3;
        private LayoutControlItem layoutControlItemHide;
        private LayoutControlItem layoutControlItem7;
        private LayoutControlItem layoutControlItem2;
        private LayoutControlItem layoutControlItem3;
        private LayoutControlItem layoutControlItem4;
        private LayoutControlItem layoutControlItem5;
        private LayoutControlItem layoutControlItem6;
        private DefaultLookAndFeel defaultLookAndFeel;
        /// <summary>
        /// Owns the bar manager and the look-and-feel component, which are released in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Builds the controls and replaces the designer's fixed texts with localized captions. The
        /// radio handlers are attached only after InitializeComponent, so the designer's default
        /// check on "all agents" does not run HandleCheckedChanged.
        /// </summary>
        public FormAgentMonitorFilter()
        {
            InitializeComponent();

            Text = Captions.Filter_für_Monitor_ACD_User;

            tabPageWhite.Text = Captions.Anzeigen;
            tabPageBlack.Text = Captions.Ausblenden;
            radioButtonAllAgents.Text = Captions.Alle_User_anzeigen;
            radioButtonIndividualComposition.Text = Captions.Individuelle_Zusammenstellung;
            radioButtonGroupFilter.Text = Captions.Gruppenfilter_aktivieren;
            radioButtonGroupByGroupFilter.Text = Captions.Gruppieren_und_Filtern;
            checkBoxOfflineAgentsVisible.Text = Captions.Abgemeldete_User_ausblenden;
            layoutControlItemHide.Text = Captions.Diese_User_ausblenden;

            columnHeader1.Text = Captions.Name;

            FilterItemName.Text = Captions.Name;
            columnHeaderType.Text = Captions.Typ;

            buttonSafe.Caption = Captions.Speichern;
            buttonClose.Caption = Captions.Abbrechen;

            // Both Active properties are static, so these localizers apply to every DevExpress
            // grid and editor in the process, not only this form.
            GridLocalizer.Active = new DevExpressGridLocalizer();
            Localizer.Active = new DevExpressLocalizer();

            radioButtonAllAgents.CheckedChanged += HandleCheckedChanged;
            radioButtonIndividualComposition.CheckedChanged += HandleCheckedChanged;
            radioButtonGroupFilter.CheckedChanged += HandleCheckedChanged;
            radioButtonGroupByGroupFilter.CheckedChanged += HandleCheckedChanged;
        }

        /// <summary>
        /// Sealing the override keeps subclasses from intercepting the Text assignment made inside
        /// the constructor.
        /// </summary>
        public sealed override string Text
        {
            get => base.Text;
            set => base.Text = value;
        }

        /// <summary>
        /// Order matters here: the sorters and the image list are set up before FillLists adds
        /// items. SetFilter then checks a radio button, which fires HandleCheckedChanged and sets
        /// the show list's Enabled state again, the same rule as the line before it.
        /// </summary>
        internal FormAgentMonitorFilter(AgentMonitorFilter monitorFilter, ConfigController configController,
            AgentMonitorController monitorController) : this()
        {
            var listViewWhiteSorter = new ListViewColumnSorter(listViewWhite, 1);
            listViewWhite.ListViewItemSorter = listViewWhiteSorter;

            // One image list is shared by both lists, so image indices mean the same in each: 0 is
            // the user image and 1 is the conference image, scaled to 16x16.
            listViewWhite.SmallImageList = new ImageList {ImageSize = new Size(16, 16), ColorDepth = ColorDepth.Depth32Bit};
            listViewWhite.SmallImageList.Images.Add(Properties.Resources.user_25x25);
            listViewWhite.SmallImageList.Images.Add(Properties.Resources.konferenz_Size18);

            listViewBlack.SmallImageList = listViewWhite.SmallImageList;


            listViewBlack.ListViewItemSorter = new ListViewColumnSorter(listViewBlack);

            FillLists(configController, monitorController);
            listViewWhite.Enabled = monitorFilter.IsGroupByGroup || monitorFilter.IsIndividualSelection;
            SetFilter(monitorFilter, configController.ClientFeatures.GroupFilterInMonitorActive);

            this.monitorController = monitorController;
        }

        /// <summary>
        /// Groups come from the monitor controller's profile group list when it has one, otherwise
        /// from all configured groups, and none are added when the feature is off. Each agent gets
        /// a separate FilterItem in each list, because a WinForms ListViewItem can belong to only
        /// one ListView.
        /// </summary>
        private void FillLists(ConfigController configController, AgentMonitorController monitorController)
        {
            listViewWhite.BeginUpdate();

            if (configController.ClientFeatures.GroupFilterInMonitorActive)
            {
                if (monitorController.HasProfileGroupList)
                {
                    foreach (AcdGroup acdGroup in monitorController.GroupList)
                    {
                        listViewWhite.Items.Add(new FilterItem(acdGroup, FilterItem.FilterItemType.Group));
                    }
                }
                else
                {
                    foreach (AcdGroup acdGroup in configController.AllGroups)
                    {
                        listViewWhite.Items.Add(new FilterItem(acdGroup, FilterItem.FilterItemType.Group));
                    }
                }

            }

            foreach (AgentMonitorItem agentMonitorItem in monitorController.AllAgentMonitorList)
            {
                listViewWhite.Items.Add(new FilterItem(agentMonitorItem));
                listViewBlack.Items.Add(new FilterItem(agentMonitorItem));
            }

            listViewWhite.EndUpdate();
        }

        /// <summary>
        /// The radio buttons share one container, so checking one clears the others and a later
        /// assignment wins. Example: IsIndividualSelection and IsGroupByGroup both true first
        /// checks "individual", then "group by group" replaces it. If the feature is off but
        /// IsSingleGroupSelection is set, the dialog falls back to "all agents" and hides the
        /// group-filter button.
        /// </summary>
        private void SetFilter(AgentMonitorFilter monitorFilter, bool groupFilterInMonitorActive)
        {
            checkBoxOfflineAgentsVisible.Checked = !monitorFilter.OfflineAgentsVisible;

            radioButtonAllAgents.Checked = !monitorFilter.IsIndividualSelection && !monitorFilter.IsSingleGroupSelection && !monitorFilter.IsGroupByGroup;
            radioButtonIndividualComposition.Checked = monitorFilter.IsIndividualSelection;

            if (monitorFilter.IsGroupByGroup)
            {
                radioButtonGroupByGroupFilter.Checked = true;
            }
            else
            {
                if (groupFilterInMonitorActive)
                {
                    radioButtonGroupFilter.Checked = monitorFilter.IsSingleGroupSelection;
                    radioButtonGroupFilter.Visible = true;
                }
                else
                {
                    if (monitorFilter.IsSingleGroupSelection)
                    {
                        radioButtonAllAgents.Checked = true;
                    }

                    radioButtonGroupFilter.Visible = false;
                }
            }

            // Matches check marks by Id against the agent or group set, depending on the row type.
            foreach (FilterItem filterItem in listViewWhite.Items)
            {
                filterItem.Checked = filterItem.ItemType == FilterItem.FilterItemType.Agent
                    ? monitorFilter.SelectedAgents.Contains(filterItem.Id)
                    : monitorFilter.SelectedGroups.Contains(filterItem.Id);
            }

            foreach (FilterItem filterItem in listViewBlack.Items)
            {
                filterItem.Checked = monitorFilter.BlackListAgents.Contains(filterItem.Id);
            }
        }

        /// <summary>
        /// Builds a new filter and leaves the one passed to the constructor untouched. CheckedItems
        /// ignores Enabled, so rows checked in a disabled show list are still copied into
        /// SelectedAgents and SelectedGroups.
        /// </summary>
        internal AgentMonitorFilter GetFilter()
        {
            AgentMonitorFilter resultFilter = new AgentMonitorFilter
            {
                IsIndividualSelection = radioButtonIndividualComposition.Checked,
                IsSingleGroupSelection = radioButtonGroupFilter.Checked,
                OfflineAgentsVisible = !checkBoxOfflineAgentsVisible.Checked,
                IsGroupByGroup = radioButtonGroupByGroupFilter.Checked
            };

            foreach (ListViewItem item in listViewWhite.CheckedItems)
            {
                // Skips any row that is not a FilterItem, because only FilterItem carries an Id
                // and a type.
                if (!(item is FilterItem filterItem)) continue;

                if (filterItem.ItemType == FilterItem.FilterItemType.Agent)
                    resultFilter.SelectedAgents.Add(filterItem.Id);
                else
                    resultFilter.SelectedGroups.Add(filterItem.Id);
            }

            foreach (ListViewItem item in listViewBlack.CheckedItems)
            {
                if (!(item is FilterItem filterItem)) continue;

                resultFilter.BlackListAgents.Add(filterItem.Id);
            }

            return resultFilter;
        }

        /// <summary>
        /// Handles header clicks for both lists. A list without a ListViewColumnSorter receives a
        /// new one and returns without sorting on this click. Clicking the current column calls
        /// SwitchOrder, and a new column resets to ascending and re-sorts. Errors are logged, and
        /// the finally block always restores the cursor.
        /// </summary>
        private void HandleListViewColumnClick(object sender, ColumnClickEventArgs args)
        {
            try
            {
                Cursor = Cursors.WaitCursor;

                ListView controlSender = (ListView) sender;

                var sorter = controlSender.ListViewItemSorter as ListViewColumnSorter;
                if (sorter == null)
                    controlSender.ListViewItemSorter = new ListViewColumnSorter(controlSender);

                if (sorter == null) return;

                if (!sorter.ChangeSortColumn(args.Column))
                    sorter.SwitchOrder();
                else
                {
                    // if we've clicked on a new column, set it to sort ascending
                    sorter.Sorting = SortOrder.Ascending;
                    controlSender.Sort();
                }
            }
            catch (Exception e)
            {
                Logger.ErrorException(e);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// CheckedChanged fires for the button losing its check as well as the one gaining it, so
        /// only the newly checked button decides the state. "Individual" and "group by group"
        /// enable the show list, and "all agents" and "group filter" disable it.
        /// </summary>
        private void HandleCheckedChanged(object sender, EventArgs e)
        {
            if (!(sender is RadioButton control)) return;
            if (!control.Checked) return;

            if (control == radioButtonIndividualComposition || control == radioButtonGroupByGroupFilter)
                listViewWhite.Enabled = true;
            else
                listViewWhite.Enabled = false;
        }


        /// <summary>
        /// Setting DialogResult on a modal form closes it, and the OK result tells the caller to
        /// read GetFilter.
        /// </summary>
        private void ButtonSafeItemClick(object sender, ItemClickEventArgs e)
        {
            DialogResult = DialogResult.OK;
        }


        private void ButtonCloseItemClick(object sender, ItemClickEventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Frees the components container, which holds barManager and defaultLookAndFeel, before
        /// the base form disposes its child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the control tree in designer style. Every BeginInit and SuspendLayout is paired
        /// with an EndInit and ResumeLayout at the end, and the fixed German texts set here are
        /// later replaced by the constructor's localized captions.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            tabControlIndividualComposition = new XtraTabControl();
            tabPageWhite = new XtraTabPage();
            layoutControl2 = new LayoutControl();
            listViewWhite = new ListView();
            FilterItemName = new ColumnHeader();
            columnHeaderType = new ColumnHeader();
            radioButtonAllAgents = new RadioButton();
            radioButtonIndividualComposition = new RadioButton();
            radioButtonGroupFilter = new RadioButton();
            radioButtonGroupByGroupFilter = new RadioButton();
            layoutControlGroup2 = new LayoutControlGroup();
            layoutControlItem2 = new LayoutControlItem();
            layoutControlItem3 = new LayoutControlItem();
            layoutControlItem4 = new LayoutControlItem();
            layoutControlItem5 = new LayoutControlItem();
            layoutControlItem6 = new LayoutControlItem();
            tabPageBlack = new XtraTabPage();
            layoutControl3 = new LayoutControl();
            listViewBlack = new ListView();
            columnHeader1 = new ColumnHeader();
            checkBoxOfflineAgentsVisible = new CheckBox();
            layoutControlGroup3 = new LayoutControlGroup();
            layoutControlItemHide = new LayoutControlItem();
            layoutControlItem7 = new LayoutControlItem();
            barManager = new BarManager(components);
            bar3 = new Bar();
            buttonSafe = new BarButtonItem();
            buttonClose = new BarButtonItem();
            barDockControlTop = new BarDockControl();
            barDockControlBottom = new BarDockControl();
            barDockControlLeft = new BarDockControl();
            barDockControlRight = new BarDockControl();
            layoutControl = new LayoutControl();
            layoutControlGroup1 = new LayoutControlGroup();
            layoutControlItem1 = new LayoutControlItem();
            defaultLookAndFeel = new DefaultLookAndFeel(components);
            ((System.ComponentModel.ISupportInitialize) tabControlIndividualComposition).BeginInit();
            tabControlIndividualComposition.SuspendLayout();
            tabPageWhite.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize) layoutControl2).BeginInit();
            layoutControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize) layoutControlGroup2).BeginInit();
            ((System.ComponentModel.ISupportInitialize) layoutControlItem2).BeginInit();
            ((System.ComponentModel.ISupportInitialize) layoutControlItem3).BeginInit();
            ((System.ComponentModel.ISupportInitialize) layoutControlItem4).BeginInit();
            ((System.ComponentModel.ISupportInitialize) layoutControlItem5).BeginInit();
            ((System.ComponentModel.ISupportInitialize) layoutControlItem6).BeginInit();
            tabPageBlack.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize) layoutControl3).BeginInit();
            layoutControl3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize) layoutControlGroup3).BeginInit();
            ((System.ComponentModel.ISupportInitialize) layoutControlItemHide).BeginInit();
            ((System.ComponentModel.ISupportInitialize) layoutControlItem7).BeginInit();
            ((System.ComponentModel.ISupportInitialize) barManager).BeginInit();
            ((System.ComponentModel.ISupportInitialize) layoutControl).BeginInit();
            layoutControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize) layoutControlGroup1).BeginInit();
            ((System.ComponentModel.ISupportInitialize) layoutControlItem1).BeginInit();
            SuspendLayout();
            // 
            // tabControlIndividualComposition
            // 
            tabControlIndividualComposition.Location = new Point(2, 5);
            tabControlIndividualComposition.Margin = new Padding(0);
            tabControlIndividualComposition.Name = "tabControlIndividualComposition";
            tabControlIndividualComposition.SelectedTabPage = tabPageWhite;
            tabControlIndividualComposition.Size = new Size(372, 402);
            tabControlIndividualComposition.TabIndex = 9;
            tabControlIndividualComposition.TabPages.AddRange(new XtraTabPage[] {tabPageWhite, tabPageBlack});
            // 
            // tabPageWhite
            // 
            tabPageWhite.Controls.Add(layoutControl2);
            tabPageWhite.Name = "tabPageWhite";
            tabPageWhite.Size = new Size(366, 374);
            tabPageWhite.Text = "Anzeigen";
            // 
            // layoutControl2
            // 
            layoutControl2.AllowCustomization = false;
            layoutControl2.Controls.Add(listViewWhite);
            layoutControl2.Controls.Add(radioButtonAllAgents);
            layoutControl2.Controls.Add(radioButtonIndividualComposition);
            layoutControl2.Controls.Add(radioButtonGroupFilter);
            layoutControl2.Controls.Add(radioButtonGroupByGroupFilter);
            layoutControl2.Dock = DockStyle.Fill;
            layoutControl2.Location = new Point(0, 0);
            layoutControl2.Margin = new Padding(0);
            layoutControl2.Name = "layoutControl2";
            layoutControl2.Root = layoutControlGroup2;
            layoutControl2.Size = new Size(366, 374);
            layoutControl2.TabIndex = 6;
            layoutControl2.Text = "layoutControl2";
            // 
            // listViewWhite
            // 
            listViewWhite.Activation = ItemActivation.OneClick;
            listViewWhite.CheckBoxes = true;
            listViewWhite.Columns.AddRange(new ColumnHeader[] {FilterItemName, columnHeaderType});
            listViewWhite.Font = new Font("Arial", 9F);
            listViewWhite.FullRowSelect = true;
            listViewWhite.Location = new Point(7, 107);
            listViewWhite.Name = "listViewWhite";
            listViewWhite.ShowGroups = false;
            listViewWhite.ShowItemToolTips = true;
            listViewWhite.Size = new Size(352, 260);
            listViewWhite.Sorting = SortOrder.Ascending;
            listViewWhite.TabIndex = 4;
            listViewWhite.UseCompatibleStateImageBehavior = false;
            listViewWhite.View = View.Details;
            listViewWhite.ColumnClick += HandleListViewColumnClick;
            // 
            // FilterItemName
            // 
            FilterItemName.Text = "Name";
            FilterItemName.Width = 270;
            // 
            // columnHeaderType
            // 
            columnHeaderType.Text = "Typ";
            // 
            // radioButtonAllAgents
            // 
            radioButtonAllAgents.Checked = true;
            radioButtonAllAgents.Font = new Font("Arial", 8.25F);
            radioButtonAllAgents.ImeMode = ImeMode.NoControl;
            radioButtonAllAgents.Location = new Point(10, 5);
            radioButtonAllAgents.Name = "radioButtonAllAgents";
            radioButtonAllAgents.Size = new Size(351, 25);
            radioButtonAllAgents.TabIndex = 0;
            radioButtonAllAgents.TabStop = true;
            radioButtonAllAgents.Text = "Alle User anzeigen";
            radioButtonAllAgents.UseVisualStyleBackColor = true;
            // 
            // radioButtonIndividualComposition
            // 
            radioButtonIndividualComposition.Font = new Font("Arial", 8.25F);
            radioButtonIndividualComposition.ImeMode = ImeMode.NoControl;
            radioButtonIndividualComposition.Location = new Point(10, 30);
            radioButtonIndividualComposition.Name = "radioButtonIndividualComposition";
            radioButtonIndividualComposition.Size = new Size(351, 25);
            radioButtonIndividualComposition.TabIndex = 2;
            radioButtonIndividualComposition.Text = "Individuelle Zusammenstellung";
            radioButtonIndividualComposition.UseVisualStyleBackColor = true;
            // 
            // radioButtonGroupFilter
            // 
            radioButtonGroupFilter.Font = new Font("Arial", 8.25F);
            radioButtonGroupFilter.ImeMode = ImeMode.NoControl;
            radioButtonGroupFilter.Location = new Point(10, 55);
            radioButtonGroupFilter.Name = "radioButtonGroupFilter";
            radioButtonGroupFilter.Size = new Size(351, 25);
            radioButtonGroupFilter.TabIndex = 5;
            radioButtonGroupFilter.TabStop = true;
            radioButtonGroupFilter.Text = "Gruppenfilter aktivieren";
            radioButtonGroupFilter.UseVisualStyleBackColor = true;
            // 
            // radioButtonGroupByGroupFilter
            // 
            radioButtonGroupByGroupFilter.Font = new Font("Arial", 8.25F);
            radioButtonGroupByGroupFilter.ImeMode = ImeMode.NoControl;
            radioButtonGroupByGroupFilter.Location = new Point(10, 80);
            radioButtonGroupByGroupFilter.Name = "radioButtonGroupByGroupFilter";
            radioButtonGroupByGroupFilter.Size = new Size(351, 25);
            radioButtonGroupByGroupFilter.TabIndex = 6;
            radioButtonGroupByGroupFilter.TabStop = true;
            radioButtonGroupByGroupFilter.Text = "Gruppieren und filtern";
            radioButtonGroupByGroupFilter.UseVisualStyleBackColor = true;
            // 
            // layoutControlGroup2
            // 
            layoutControlGroup2.CustomizationFormText = "layoutControlGroup2";
            layoutControlGroup2.EnableIndentsWithoutBorders = DefaultBoolean.True;
            layoutControlGroup2.GroupBordersVisible = false;
            layoutControlGroup2.Items.AddRange(new BaseLayoutItem[]
            {
                layoutControlItem2, layoutControlItem3, layoutControlItem4, layoutControlItem5, layoutControlItem6
            });
            layoutControlGroup2.Location = new Point(0, 0);
            layoutControlGroup2.Name = "layoutControlGroup2";
            layoutControlGroup2.Padding = new DevExpress.XtraLayout.Utils.Padding(5, 5, 5, 5);
            layoutControlGroup2.Size = new Size(366, 374);
            layoutControlGroup2.TextVisible = false;
            // 
            // layoutControlItem2
            // 
            layoutControlItem2.Control = listViewWhite;
            layoutControlItem2.CustomizationFormText = "layoutControlItem2";
            layoutControlItem2.Location = new Point(0, 100);
            layoutControlItem2.Name = "layoutControlItem2";
            layoutControlItem2.Size = new Size(356, 264);
            layoutControlItem2.TextSize = new Size(0, 0);
            layoutControlItem2.TextVisible = false;
            // 
            // layoutControlItem3
            // 
            layoutControlItem3.Control = radioButtonGroupFilter;
            layoutControlItem3.CustomizationFormText = "layoutControlItem3";
            layoutControlItem3.Location = new Point(0, 50);
            layoutControlItem3.Name = "layoutControlItem3";
            layoutControlItem3.Padding = new DevExpress.XtraLayout.Utils.Padding(5, 0, 0, 0);
            layoutControlItem3.Size = new Size(356, 25);
            layoutControlItem3.TextSize = new Size(0, 0);
            layoutControlItem3.TextVisible = false;
            // 
            // layoutControlItem4
            // 
            layoutControlItem4.Control = radioButtonIndividualComposition;
            layoutControlItem4.CustomizationFormText = "layoutControlItem4";
            layoutControlItem4.Location = new Point(0, 25);
            layoutControlItem4.Name = "layoutControlItem4";
            layoutControlItem4.Padding = new DevExpress.XtraLayout.Utils.Padding(5, 0, 0, 0);
            layoutControlItem4.Size = new Size(356, 25);
            layoutControlItem4.TextSize = new Size(0, 0);
            layoutControlItem4.TextVisible = false;
            // 
            // layoutControlItem5
            // 
            layoutControlItem5.Control = radioButtonAllAgents;
            layoutControlItem5.CustomizationFormText = "layoutControlItem5";
            layoutControlItem5.Location = new Point(0, 0);
            layoutControlItem5.Name = "layoutControlItem5";
            layoutControlItem5.Padding = new DevExpress.XtraLayout.Utils.Padding(5, 0, 0, 0);
            layoutControlItem5.Size = new Size(356, 25);
            layoutControlItem5.TextSize = new Size(0, 0);
            layoutControlItem5.TextVisible = false;
            // 
            // layoutControlItem6
            // 
            layoutControlItem6.Control = radioButtonGroupByGroupFilter;
            layoutControlItem6.CustomizationFormText = "layoutControlItem6";
            layoutControlItem6.Location = new Point(0, 75);
            layoutControlItem6.Name = "layoutControlItem6";
            layoutControlItem6.Padding = new DevExpress.XtraLayout.Utils.Padding(5, 0, 0, 0);
            layoutControlItem6.Size = new Size(356, 25);
            layoutControlItem6.TextSize = new Size(0, 0);
            layoutControlItem6.TextVisible = false;
            // 
            // tabPageBlack
            // 
            tabPageBlack.Controls.Add(layoutControl3);
            tabPageBlack.Name = "tabPageBlack";
            tabPageBlack.Padding = new Padding(3);
            tabPageBlack.Size = new Size(366, 374);
            tabPageBlack.Text = "Ausblenden";
            // 
            // layoutControl3
            // 
            layoutControl3.AllowCustomization = false;
            layoutControl3.Controls.Add(listViewBlack);
            layoutControl3.Controls.Add(checkBoxOfflineAgentsVisible);
            layoutControl3.Dock = DockStyle.Fill;
            layoutControl3.Location = new Point(3, 3);
            layoutControl3.Name = "layoutControl3";
            layoutControl3.Root = layoutControlGroup3;
            layoutControl3.Size = new Size(360, 368);
            layoutControl3.TabIndex = 9;
            layoutControl3.Text = "layoutControl3";
            // 
            // listViewBlack
            // 
            listViewBlack.Activation = ItemActivation.OneClick;
            listViewBlack.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            listViewBlack.CheckBoxes = true;
            listViewBlack.Columns.AddRange(new ColumnHeader[] {columnHeader1});
            listViewBlack.FullRowSelect = true;
            listViewBlack.Location = new Point(5, 51);
            listViewBlack.Name = "listViewBlack";
            listViewBlack.ShowGroups = false;
            listViewBlack.ShowItemToolTips = true;
            listViewBlack.Size = new Size(350, 312);
            listViewBlack.Sorting = SortOrder.Ascending;
            listViewBlack.TabIndex = 5;
            listViewBlack.UseCompatibleStateImageBehavior = false;
            listViewBlack.View = View.Details;
            listViewBlack.ColumnClick += HandleListViewColumnClick;
            // 
            // columnHeader1
            // 
            columnHeader1.Text = "Name";
            columnHeader1.Width = 325;
            // 
            // checkBoxOfflineAgentsVisible
            // 
            checkBoxOfflineAgentsVisible.ImeMode = ImeMode.NoControl;
            checkBoxOfflineAgentsVisible.Location = new Point(7, 7);
            checkBoxOfflineAgentsVisible.Name = "checkBoxOfflineAgentsVisible";
            checkBoxOfflineAgentsVisible.Size = new Size(346, 20);
            checkBoxOfflineAgentsVisible.TabIndex = 7;
            checkBoxOfflineAgentsVisible.Text = "Abgemeldete User ausblenden";
            checkBoxOfflineAgentsVisible.UseVisualStyleBackColor = true;
            // 
            // layoutControlGroup3
            // 
            layoutControlGroup3.CustomizationFormText = "layoutControlGroup3";
            layoutControlGroup3.EnableIndentsWithoutBorders = DefaultBoolean.True;
            layoutControlGroup3.GroupBordersVisible = false;
            layoutControlGroup3.Items.AddRange(new BaseLayoutItem[] {layoutControlItemHide, layoutControlItem7});
            layoutControlGroup3.Location = new Point(0, 0);
            layoutControlGroup3.Name = "layoutControlGroup3";
            layoutControlGroup3.Padding = new DevExpress.XtraLayout.Utils.Padding(5, 5, 5, 5);
            layoutControlGroup3.Size = new Size(360, 368);
            layoutControlGroup3.TextVisible = false;
            // 
            // layoutControlItemHide
            // 
            layoutControlItemHide.AppearanceItemCaption.Font = new Font("Tahoma", 9F);
            layoutControlItemHide.AppearanceItemCaption.Options.UseFont = true;
            layoutControlItemHide.Control = listViewBlack;
            layoutControlItemHide.CustomizationFormText = "Diese User ausblenden:";
            layoutControlItemHide.Location = new Point(0, 24);
            layoutControlItemHide.Name = "layoutControlItemHide";
            layoutControlItemHide.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 5, 0);
            layoutControlItemHide.Size = new Size(350, 334);
            layoutControlItemHide.Text = "Diese User ausblenden:";
            layoutControlItemHide.TextLocation = Locations.Top;
            layoutControlItemHide.TextSize = new Size(127, 14);
            // 
            // layoutControlItem7
            // 
            layoutControlItem7.Control = checkBoxOfflineAgentsVisible;
            layoutControlItem7.CustomizationFormText = "layoutControlItem7";
            layoutControlItem7.Location = new Point(0, 0);
            layoutControlItem7.Name = "layoutControlItem7";
            layoutControlItem7.Size = new Size(350, 24);
            layoutControlItem7.TextSize = new Size(0, 0);
            layoutControlItem7.TextVisible = false;
            // 
            // barManager
            // 
            barManager.AllowCustomization = false;
            barManager.AllowMoveBarOnToolbar = false;
            barManager.AllowQuickCustomization = false;
            barManager.Bars.AddRange(new Bar[] {bar3});
            barManager.DockControls.Add(barDockControlTop);
            barManager.DockControls.Add(barDockControlBottom);
            barManager.DockControls.Add(barDockControlLeft);
            barManager.DockControls.Add(barDockControlRight);
            barManager.Form = this;
            barManager.Items.AddRange(new BarItem[] {buttonSafe, buttonClose});
            barManager.MaxItemId = 2;
            barManager.StatusBar = bar3;
            // 
            // bar3
            // 
            bar3.BarName = "Statusleiste";
            bar3.CanDockStyle = BarCanDockStyle.Bottom;
            bar3.DockCol = 0;
            bar3.DockRow = 0;
            bar3.DockStyle = BarDockStyle.Bottom;
            bar3.LinksPersistInfo.AddRange(new LinkPersistInfo[]
            {
                new LinkPersistInfo(BarLinkUserDefines.PaintStyle, buttonSafe, BarItemPaintStyle.CaptionGlyph),
                new LinkPersistInfo(BarLinkUserDefines.PaintStyle, buttonClose, BarItemPaintStyle.CaptionGlyph)
            });
            bar3.OptionsBar.AllowQuickCustomization = false;
            bar3.OptionsBar.DisableClose = true;
            bar3.OptionsBar.DisableCustomization = true;
            bar3.OptionsBar.DrawDragBorder = false;
            bar3.OptionsBar.DrawSizeGrip = true;
            bar3.OptionsBar.RotateWhenVertical = false;
            bar3.OptionsBar.UseWholeRow = true;
            bar3.Text = "Statusleiste";
            // 
            // buttonSafe
            // 
            buttonSafe.Alignment = BarItemLinkAlignment.Right;
            buttonSafe.Caption = "Speichern";
            buttonSafe.Glyph = Properties.Resources.check_green_24x24;
            buttonSafe.Id = 0;
            buttonSafe.LargeGlyph = Properties.Resources.check_green_24x24;
            buttonSafe.Name = "buttonSafe";
            buttonSafe.ItemClick += ButtonSafeItemClick;
            // 
            // buttonClose
            // 
            buttonClose.Alignment = BarItemLinkAlignment.Right;
            buttonClose.Caption = "Abbrechen";
            buttonClose.Glyph = Properties.Resources.delete_16x16;
            buttonClose.Id = 1;
            buttonClose.Name = "buttonClose";
            buttonClose.ItemClick += ButtonCloseItemClick;
            // 
            // barDockControlTop
            // 
            barDockControlTop.CausesValidation = false;
            barDockControlTop.Dock = DockStyle.Top;
            barDockControlTop.Location = new Point(0, 0);
            barDockControlTop.Size = new Size(374, 0);
            // 
            // barDockControlBottom
            // 
            barDockControlBottom.CausesValidation = false;
            barDockControlBottom.Dock = DockStyle.Bottom;
            barDockControlBottom.Location = new Point(0, 407);
            barDockControlBottom.Size = new Size(374, 35);
            // 
            // barDockControlLeft
            // 
            barDockControlLeft.CausesValidation = false;
            barDockControlLeft.Dock = DockStyle.Left;
            barDockControlLeft.Location = new Point(0, 0);
            barDockControlLeft.Size = new Size(0, 407);
            // 
            // barDockControlRight
            // 
            barDockControlRight.CausesValidation = false;
            barDockControlRight.Dock = DockStyle.Right;
            barDockControlRight.Location = new Point(374, 0);
            barDockControlRight.Size = new Size(0, 407);
            // 
            // layoutControl
            // 
            layoutControl.AllowCustomization = false;
            layoutControl.Controls.Add(tabControlIndividualComposition);
            layoutControl.Dock = DockStyle.Fill;
            layoutControl.Location = new Point(0, 0);
            layoutControl.Margin = new Padding(0);
            layoutControl.Name = "layoutControl";
            layoutControl.Root = layoutControlGroup1;
            layoutControl.Size = new Size(374, 407);
            layoutControl.TabIndex = 10;
            layoutControl.Text = "layoutControl1";
            // 
            // layoutControlGroup1
            // 
            layoutControlGroup1.CustomizationFormText = "layoutControlGroup1";
            layoutControlGroup1.EnableIndentsWithoutBorders = DefaultBoolean.True;
            layoutControlGroup1.GroupBordersVisible = false;
            layoutControlGroup1.Items.AddRange(new BaseLayoutItem[] {layoutControlItem1});
            layoutControlGroup1.Location = new Point(0, 0);
            layoutControlGroup1.Name = "layoutControlGroup1";
            layoutControlGroup1.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 0, 5, 0);
            layoutControlGroup1.Size = new Size(374, 407);
            layoutControlGroup1.TextVisible = false;
            // 
            // layoutControlItem1
            // 
            layoutControlItem1.AppearanceItemCaption.Font = new Font("Tahoma", 9F);
            layoutControlItem1.AppearanceItemCaption.Options.UseFont = true;
            layoutControlItem1.Control = tabControlIndividualComposition;
            layoutControlItem1.CustomizationFormText = "Wählen Sie aus, welche User in Ihrem Monitor angezeigt werden sollen.";
            layoutControlItem1.Location = new Point(0, 0);
            layoutControlItem1.Name = "layoutControlItem1";
            layoutControlItem1.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            layoutControlItem1.Size = new Size(372, 402);
            layoutControlItem1.TextAlignMode = TextAlignModeItem.AutoSize;
            layoutControlItem1.TextLocation = Locations.Top;
            layoutControlItem1.TextSize = new Size(0, 0);
            layoutControlItem1.TextToControlDistance = 0;
            layoutControlItem1.TextVisible = false;
            // 
            // defaultLookAndFeel
            // 
            defaultLookAndFeel.LookAndFeel.SkinName = "AgentClient-Skin";
            // 
            // FormAgentMonitorFilter
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(374, 442);
            Controls.Add(layoutControl);
            Controls.Add(barDockControlLeft);
            Controls.Add(barDockControlRight);
            Controls.Add(barDockControlBottom);
            Controls.Add(barDockControlTop);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "FormAgentMonitorFilter";
            ShowIcon = false;
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Filter für Monitor ACD-User";
            ((System.ComponentModel.ISupportInitialize) tabControlIndividualComposition).EndInit();
            tabControlIndividualComposition.ResumeLayout(false);
            tabPageWhite.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize) layoutControl2).EndInit();
            layoutControl2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize) layoutControlGroup2).EndInit();
            ((System.ComponentModel.ISupportInitialize) layoutControlItem2).EndInit();
            ((System.ComponentModel.ISupportInitialize) layoutControlItem3).EndInit();
            ((System.ComponentModel.ISupportInitialize) layoutControlItem4).EndInit();
            ((System.ComponentModel.ISupportInitialize) layoutControlItem5).EndInit();
            ((System.ComponentModel.ISupportInitialize) layoutControlItem6).EndInit();
            tabPageBlack.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize) layoutControl3).EndInit();
            layoutControl3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize) layoutControlGroup3).EndInit();
            ((System.ComponentModel.ISupportInitialize) layoutControlItemHide).EndInit();
            ((System.ComponentModel.ISupportInitialize) layoutControlItem7).EndInit();
            ((System.ComponentModel.ISupportInitialize) barManager).EndInit();
            ((System.ComponentModel.ISupportInitialize) layoutControl).EndInit();
            layoutControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize) layoutControlGroup1).EndInit();
            ((System.ComponentModel.ISupportInitialize) layoutControlItem1).EndInit();
            ResumeLayout(false);
        }
    }
}
