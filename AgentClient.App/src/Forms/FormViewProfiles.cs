/*
 * Lets the user create, rename and delete view profiles, with every change going through a
 * ViewProfileController. The constructor fills the template lookup and the profile list from the
 * controller, then subscribes to its Changed event. User actions call InsertViewProfile,
 * DeleteViewProfile or RenameViewItem and do not touch the lists themselves. The controller's
 * Changed event then rebuilds both lists and re-checks the Add button, marshalled onto the UI
 * thread. CheckName is the one name rule behind the Add button, the Add action and rename
 * suffixing. The handlers are detached again when the form closes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using AgentClient.Core.ViewProfiles;
using AgentClient.CrossCutting.Logger;
using DevExpress.XtraEditors.Controls;

namespace AgentClient.App.Forms
{
    /// <summary>
    /// Dialog for creating view profiles from templates or existing profiles, and for renaming and
    /// deleting them.
    /// </summary>
    internal class FormViewProfiles : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Null when the parameterless constructor is used, which is why CheckName and
        /// HandleFormClosed test it before use.
        /// </summary>
        private readonly ViewProfileController viewProfileController;
        /// <summary>
        /// The profile passed in at construction; selection handling keeps the Delete button
        /// disabled while it is selected.
        /// </summary>
        private readonly ViewProfile currentViewProfile;
        private ExtendedControls.ButtonEx buttonAdd;
        private ExtendedControls.ButtonEx buttonAbort;
        private DevExpress.XtraEditors.LookUpEdit comboBoxTemplates;
        private DevExpress.XtraEditors.LabelControl label1;
        private TextBox textBoxName;
        private DevExpress.XtraEditors.LabelControl label2;
        private GroupBox groupBoxNew;
        private GroupBox groupBoxList;
        private ExtendedControls.ButtonEx buttonDelete;
        /// <summary>
        /// Each item carries its ViewProfile in Tag, and delete, rename and selection handling read
        /// it back from there.
        /// </summary>
        private ListView listViewViewProfiles;
        private IContainer components = null;
        /// <summary>
        /// Serves as both the small and large image list of the list view, so item image index 0
        /// works in either view mode.
        /// </summary>
        private ImageList imageListSmall;

        #region Construction & Destruction

        /// <summary>
        /// Builds and captions the controls only; it subscribes to no controller, so a form made
        /// this way has empty lists.
        /// </summary>
        public FormViewProfiles()
        {
            InitializeComponent();

            // GridLocalizer.Active and Localizer.Active are static, so these assignments replace
            // the active DevExpress localizers for the whole process, not just this dialog.
            DevExpress.XtraGrid.Localization.GridLocalizer.Active = new Resources.DevExpressGridLocalizer();
            DevExpress.XtraEditors.Controls.Localizer.Active = new Resources.DevExpressLocalizer();
            Text = Core.Resources.Captions.Ansicht;
            buttonAbort.Text = Core.Resources.Captions.Schließen;
            buttonAdd.Text = Core.Resources.Captions.Hinzufügen;
            buttonDelete.Text = Core.Resources.Captions.Entfernen;
            groupBoxList.Text = Core.Resources.Captions.Ansichten;
            groupBoxNew.Text = Core.Resources.Captions.NeueAnsicht;
            label1.Text = Core.Resources.Captions.Vorlage;
            label2.Text = Core.Resources.Captions.NameDerNeuenAnsicht;
        }

        /// <summary>
        /// Chains to the parameterless constructor first, so every control exists before the lists
        /// are filled.
        /// </summary>
        internal FormViewProfiles(ViewProfileController viewProfileController, ViewProfile currentViewProfile)
            : this()
        {
            this.viewProfileController = viewProfileController;
            this.currentViewProfile = currentViewProfile;

            // Fill the lists before subscribing, so the first Changed event finds populated
            // controls.
            RefreshLists(viewProfileController);

            listViewViewProfiles.AfterLabelEdit += HandleListViewViewProfilesAfterLabelEdit;
            viewProfileController.Changed += HandleViewProfileControllerChanged;

            // Handlers are removed on close so the controller, which outlives the dialog, stops
            // holding and calling this form.
            Closed += HandleFormClosed;
        }

        /// <summary>
        /// Unsubscribing itself first means a later Closed does not run this cleanup again.
        /// </summary>
        private void HandleFormClosed(object sender, EventArgs e)
        {
            Closed -= HandleFormClosed;

            if (listViewViewProfiles != null) {
                listViewViewProfiles.AfterLabelEdit -= HandleListViewViewProfilesAfterLabelEdit;
            }
            if (viewProfileController != null) {
                viewProfileController.Changed -= HandleViewProfileControllerChanged;
            }
        }

        #endregion Construction & Destruction

        /// <summary>
        /// The parameter shadows the field of the same name; callers pass the field.
        /// </summary>
        private void RefreshLists(ViewProfileController viewProfileController)
        {
            // Controller events may be raised off the UI thread; the call is marshalled back
            // before touching controls.
            if (InvokeRequired) {
                // Invoke passes the controller on, so the marshalled call receives the same
                // parameter.
                Invoke(new Action<ViewProfileController>(RefreshLists), viewProfileController);
                return;
            }

            // Existing profiles are offered next to the templates, so a new view can start as a
            // copy of one the user already has.
            SetViewProfilesTemplates(viewProfileController.ViewProfilesTemplates, viewProfileController.ViewProfiles);
            SetViewProfiles(viewProfileController.ViewProfiles);
            // Update repaints the list view at once instead of waiting for the next paint message.
            listViewViewProfiles.Update();
        }

        #region User Interface Actions

        private void SetViewProfilesTemplates(IEnumerable<ViewProfile> templateProfiles, IEnumerable<ViewProfile> viewProfiles)
        {
            try {
                // The previous selection is read before the data source is replaced, then restored
                // by name further down.
                var currentSelectedRow = comboBoxTemplates.GetSelectedDataRow() as ViewProfile;
                var profiles = new List<ViewProfile>();
                // An empty profile is always offered first, so a new view can be created without
                // copying a template.
                profiles.Add(new ViewProfile("Leeres Profil", ProfileTypes.Phone, string.Empty));
                profiles.AddRange(templateProfiles);
                profiles.AddRange(viewProfiles);
                // Setting null before the new list makes the lookup rebind even when the list
                // contents changed in place.
                comboBoxTemplates.Properties.DataSource = null;
                comboBoxTemplates.Properties.DataSource = profiles;
                comboBoxTemplates.Properties.DisplayMember = "Name";
                comboBoxTemplates.Properties.ValueMember = "Name";
                comboBoxTemplates.Properties.Columns.Clear();
                comboBoxTemplates.Properties.Columns.Add(new LookUpColumnInfo("Name"));
                comboBoxTemplates.Properties.Columns["Name"].SortOrder = DevExpress.Data.ColumnSortOrder.Ascending;
                comboBoxTemplates.Properties.ShowFooter = false;
                // The drop-down shows at most 15 rows, for example 20 profiles show 15 rows and 4
                // profiles show 4.
                comboBoxTemplates.Properties.DropDownRows = profiles.Count > 15 ? 15 : profiles.Count;
                // If the previously selected name no longer exists, the lookup shows no selection.
                comboBoxTemplates.EditValue = currentSelectedRow == null ? null : currentSelectedRow.Name;
            }
            catch (Exception exc) {
                Logger.ErrorException(exc);
            }
        }

        /// <summary>
        /// Called with the controller's ViewProfiles, not the templates; the list is rebuilt from
        /// scratch on each refresh.
        /// </summary>
        private void SetViewProfiles(IEnumerable<ViewProfile> templateProfiles)
        {
            listViewViewProfiles.Items.Clear();
            foreach (var profile in templateProfiles)
            {
                // Image index 0 is the single icon in imageListSmall.
                var item = new System.Windows.Forms.ListViewItem(profile.Name, 0);
                // The profile is kept in Tag so delete and rename can recover it from the list
                // item.
                item.Tag = profile;
                listViewViewProfiles.Items.Add(item);
            }
        }

        /// <summary>
        /// Enter in the name box adds the profile without clicking Add; failures are logged and not
        /// shown.
        /// </summary>
        private void OnTextBoxNameKeyDown(object sender, KeyEventArgs args)
        {
            try {
                if (args.KeyCode == Keys.Return || args.KeyCode == Keys.Return) {
                    AddProfile();
                }
            }
            catch (Exception exc) {
                Logger.ErrorException(exc);
            }
        }

        private void OnButtonAddClick(object sender, EventArgs args)
        {
            try {
                AddProfile();
            }
            catch (Exception exc) {
                Logger.ErrorException(exc);
            }
        }
        #endregion User Interface Actions

        private void AddProfile()
        {
            // Trimming before the check means a name of only spaces becomes empty and is rejected.
            textBoxName.Text = textBoxName.Text.Trim();
            if (CheckName(textBoxName.Text)) {
                // The list is not refreshed here; it updates through the controller's Changed
                // event.
                viewProfileController.InsertViewProfile(CreateNewViewProfile());
            }
        }
        /// <summary>
        /// Uses whatever row the template lookup holds, including the empty profile; with no
        /// selection at all a new Phone profile is created.
        /// </summary>
        private ViewProfile CreateNewViewProfile()
        {
            var viewProfileTemplate = comboBoxTemplates.GetSelectedDataRow() as ViewProfile;

            // A clone keeps the template unchanged when the new profile gets its name.
            var viewProfile = viewProfileTemplate != null ? viewProfileTemplate.Clone() : new ViewProfile(ProfileTypes.Phone);
            viewProfile.Name = textBoxName.Text;
            return viewProfile;
        }

        private void HandleButtonAbortClick(object sender, EventArgs args)
        {
            Close();
        }

        /// <summary>
        /// Deletion is left to the controller; the list empties and refills through the Changed
        /// event.
        /// </summary>
        private void HandleButtonDeleteClick(object sender, EventArgs args)
        {
            // MultiSelect is off, so at most one item is selected.
            if (listViewViewProfiles.SelectedItems.Count > 0) {
                var viewProfile = listViewViewProfiles.SelectedItems[0].Tag as ViewProfile;
                if (viewProfile != null) {
                    viewProfileController.DeleteViewProfile(viewProfile);
                }
            }
        }

        private void HandleListViewViewProfilesAfterLabelEdit(object sender, LabelEditEventArgs args)
        {
            try {
                Logger.Debug("HandleListViewViewProfiles_AfterLabelEdit {0}", args.Label);
                var viewProfileItem = listViewViewProfiles.Items[args.Item].Tag as ViewProfile;

                // A taken name gets a numeric suffix: if "Sales" exists the rename becomes
                // "Sales#2", then "Sales#3" if that exists too.
                var newViewProfileName = args.Label;
                // Each candidate is built from the original label, so the suffix is replaced, not
                // stacked: after "Sales#2" fails the next try is "Sales#3", not "Sales#2#3".
                for (var index = 2; !CheckName(newViewProfileName); index++) {
                    newViewProfileName = args.Label + "#" + index;
                }
                viewProfileController.RenameViewItem(viewProfileItem, newViewProfileName);
                // The rename changes the set of taken names, so the name typed in the Add box may
                // now be valid or invalid.
                ValidateAddButton();
            }
            catch (Exception exc) {
                Logger.ErrorException(exc);
            }
        }

        /// <summary>
        /// Refreshes the lists before validating, so the Add button is judged against the updated
        /// profiles; for example, it turns off once the name just added exists.
        /// </summary>
        private void HandleViewProfileControllerChanged(object sender, EventArgs args)
        {
            RefreshLists(viewProfileController);
            ValidateAddButton();
        }

        private void OnTextBoxNameTextChanged(object sender, EventArgs args)
        {
            ValidateAddButton();
        }

        /// <summary>
        /// Invoke is synchronous, so the button state is settled by the time a call from another
        /// thread returns.
        /// </summary>
        private void ValidateAddButton()
        {
            if (InvokeRequired) {
                Invoke(new Action(ValidateAddButton));
                return;
            }

            buttonAdd.Enabled = CheckName(textBoxName.Text);
        }
        /// <summary>
        /// A name is valid only if it is non-empty and matches no existing profile exactly,
        /// including case.
        /// </summary>
        private bool CheckName(string name)
        {
            // Only the user's profiles are compared, not templates, so a new profile may share a
            // name with a template.
            if (name.Length <= 0)
                return false;

            // Without a controller every non-empty name counts as free.
            if (viewProfileController == null)
                return true;

            foreach (var viewProfile in viewProfileController.ViewProfiles) {
                if (viewProfile.Name == name) {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// With no selection, as after the list is rebuilt, Delete is disabled.
        /// </summary>
        private void HandleListViewItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs args)
        {
            try {
                if (listViewViewProfiles.SelectedItems.Count > 0) {
                    var viewProfile = listViewViewProfiles.SelectedItems[0].Tag as ViewProfile;
                    // The profile shown when the dialog opened cannot be deleted.
                    buttonDelete.Enabled = (viewProfile != currentViewProfile); // never delete the current profile
                }
                else {
                    buttonDelete.Enabled = false;
                }
            }
            catch (Exception exc) {
                Logger.ErrorException(exc);
            }
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components owns imageListSmall, so disposing it frees the image list with the form.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormViewProfiles));
            this.buttonAdd = new AgentClient.App.ExtendedControls.ButtonEx();
            this.buttonAbort = new AgentClient.App.ExtendedControls.ButtonEx();
            this.comboBoxTemplates = new DevExpress.XtraEditors.LookUpEdit();
            this.label1 = new DevExpress.XtraEditors.LabelControl();
            this.textBoxName = new System.Windows.Forms.TextBox();
            this.label2 = new DevExpress.XtraEditors.LabelControl();
            this.groupBoxNew = new System.Windows.Forms.GroupBox();
            this.groupBoxList = new System.Windows.Forms.GroupBox();
            this.buttonDelete = new AgentClient.App.ExtendedControls.ButtonEx();
            this.listViewViewProfiles = new System.Windows.Forms.ListView();
            this.imageListSmall = new System.Windows.Forms.ImageList(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxTemplates.Properties)).BeginInit();
            this.groupBoxNew.SuspendLayout();
            this.groupBoxList.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonAdd
            // 
            resources.ApplyResources(this.buttonAdd, "buttonAdd");
            this.buttonAdd.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonAdd.Name = "buttonAdd";
            this.buttonAdd.UseVisualStyleBackColor = true;
            this.buttonAdd.Click += new System.EventHandler(this.OnButtonAddClick);
            // 
            // buttonAbort
            // 
            this.buttonAbort.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.buttonAbort, "buttonAbort");
            this.buttonAbort.Name = "buttonAbort";
            this.buttonAbort.UseVisualStyleBackColor = true;
            this.buttonAbort.Click += new System.EventHandler(this.HandleButtonAbortClick);
            // 
            // comboBoxTemplates
            // 
            resources.ApplyResources(this.comboBoxTemplates, "comboBoxTemplates");
            this.comboBoxTemplates.Name = "comboBoxTemplates";
            this.comboBoxTemplates.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("comboBoxTemplates.Properties.Buttons"))))});
            this.comboBoxTemplates.Properties.NullText = resources.GetString("comboBoxTemplates.Properties.NullText");
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // textBoxName
            // 
            resources.ApplyResources(this.textBoxName, "textBoxName");
            this.textBoxName.Name = "textBoxName";
            this.textBoxName.TextChanged += new System.EventHandler(this.OnTextBoxNameTextChanged);
            this.textBoxName.KeyDown += new KeyEventHandler(this.OnTextBoxNameKeyDown);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // groupBoxNew
            // 
            this.groupBoxNew.Controls.Add(this.label1);
            this.groupBoxNew.Controls.Add(this.buttonAdd);
            this.groupBoxNew.Controls.Add(this.textBoxName);
            this.groupBoxNew.Controls.Add(this.label2);
            this.groupBoxNew.Controls.Add(this.comboBoxTemplates);
            resources.ApplyResources(this.groupBoxNew, "groupBoxNew");
            this.groupBoxNew.Name = "groupBoxNew";
            this.groupBoxNew.TabStop = false;
            // 
            // groupBoxList
            // 
            this.groupBoxList.Controls.Add(this.buttonDelete);
            this.groupBoxList.Controls.Add(this.listViewViewProfiles);
            resources.ApplyResources(this.groupBoxList, "groupBoxList");
            this.groupBoxList.Name = "groupBoxList";
            this.groupBoxList.TabStop = false;
            // 
            // buttonDelete
            // 
            resources.ApplyResources(this.buttonDelete, "buttonDelete");
            this.buttonDelete.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonDelete.Name = "buttonDelete";
            this.buttonDelete.UseVisualStyleBackColor = true;
            this.buttonDelete.Click += new System.EventHandler(this.HandleButtonDeleteClick);
            // 
            // listViewViewProfiles
            // 
            resources.ApplyResources(this.listViewViewProfiles, "listViewViewProfiles");
            this.listViewViewProfiles.LabelEdit = true;
            this.listViewViewProfiles.LargeImageList = this.imageListSmall;
            this.listViewViewProfiles.MultiSelect = false;
            this.listViewViewProfiles.Name = "listViewViewProfiles";
            this.listViewViewProfiles.SmallImageList = this.imageListSmall;
            this.listViewViewProfiles.UseCompatibleStateImageBehavior = false;
            this.listViewViewProfiles.View = System.Windows.Forms.View.List;
            this.listViewViewProfiles.ItemSelectionChanged += new System.Windows.Forms.ListViewItemSelectionChangedEventHandler(this.HandleListViewItemSelectionChanged);
            // 
            // imageListSmall
            // 
            this.imageListSmall.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListSmall.ImageStream")));
            this.imageListSmall.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListSmall.Images.SetKeyName(0, "View.png");
            // 
            // FormViewProfiles
            // 
            this.Appearance.Options.UseFont = true;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBoxList);
            this.Controls.Add(this.groupBoxNew);
            this.Controls.Add(this.buttonAbort);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "FormViewProfiles";
            this.ShowInTaskbar = false;
            this.TopMost = true;
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxTemplates.Properties)).EndInit();
            this.groupBoxNew.ResumeLayout(false);
            this.groupBoxNew.PerformLayout();
            this.groupBoxList.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
        #endregion
    }
}
