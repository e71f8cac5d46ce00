using System.Drawing;
using DevExpress.LookAndFeel;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraLayout;
using AgentClient.App.Properties;

namespace AgentClient.App.Controls
{
    partial class InputRecordingSubject
    {
        /// <summary> 
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Component Designer-generierter Code

        /// <summary> 
        /// Erforderliche Methode für die Designerunterstützung. 
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(InputRecordingSubject));
            this.textBoxSubject = new DevExpress.XtraEditors.TextEdit();
            this.layoutControl1 = new DevExpress.XtraLayout.LayoutControl();
            this.buttonSave = new DevExpress.XtraEditors.SimpleButton();
            this.gridControl1 = new DevExpress.XtraGrid.GridControl();
            this.gridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColumnRecordingActive = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnThemeName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnButton = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemButtonEditStop = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.repositoryItemButtonEditStart = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.textBoxSubject2 = new DevExpress.XtraEditors.TextEdit();
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlGroupTextInput = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItemRecordingSubject1 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemRecordingSubject2 = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
            this.popupControlContainer = new DevExpress.XtraBars.PopupControlContainer(this.components);
            this.defaultLookAndFeel1 = new DevExpress.LookAndFeel.DefaultLookAndFeel(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.textBoxSubject.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).BeginInit();
            this.layoutControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemButtonEditStop)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemButtonEditStart)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBoxSubject2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupTextInput)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemRecordingSubject1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemRecordingSubject2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupControlContainer)).BeginInit();
            this.popupControlContainer.SuspendLayout();
            this.SuspendLayout();
            // 
            // textBoxSubject
            // 
            resources.ApplyResources(this.textBoxSubject, "textBoxSubject");
            this.textBoxSubject.Name = "textBoxSubject";
            this.textBoxSubject.StyleController = this.layoutControl1;
            // 
            // layoutControl1
            // 
            this.layoutControl1.AllowCustomization = false;
            this.layoutControl1.Controls.Add(this.buttonSave);
            this.layoutControl1.Controls.Add(this.gridControl1);
            this.layoutControl1.Controls.Add(this.textBoxSubject2);
            this.layoutControl1.Controls.Add(this.textBoxSubject);
            resources.ApplyResources(this.layoutControl1, "layoutControl1");
            this.layoutControl1.Name = "layoutControl1";
            this.layoutControl1.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(42, 139, 337, 350);
            this.layoutControl1.Root = this.layoutControlGroup1;
            // 
            // buttonSave
            // 
            this.buttonSave.Image = ((System.Drawing.Image)(Properties.Resources.check_green_24x24));
            resources.ApplyResources(this.buttonSave, "buttonSave");
            this.buttonSave.Name = "buttonSave";
            this.buttonSave.StyleController = this.layoutControl1;
            // 
            // gridControl1
            // 
            this.gridControl1.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.gridControl1, "gridControl1");
            this.gridControl1.MainView = this.gridView;
            this.gridControl1.Name = "gridControl1";
            this.gridControl1.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemButtonEditStart,
            this.repositoryItemButtonEditStop});
            this.gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView});
            // 
            // gridView
            // 
            this.gridView.Appearance.ColumnFilterButton.BackColor = ((System.Drawing.Color)(resources.GetObject("gridView.Appearance.ColumnFilterButton.BackColor")));
            this.gridView.Appearance.ColumnFilterButton.Options.UseBackColor = true;
            this.gridView.Appearance.EvenRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gridView.Appearance.EvenRow.BackColor")));
            this.gridView.Appearance.EvenRow.Options.UseBackColor = true;
            this.gridView.Appearance.FocusedRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gridView.Appearance.FocusedRow.BackColor")));
            this.gridView.Appearance.FocusedRow.Options.UseBackColor = true;
            this.gridView.Appearance.GroupRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gridView.Appearance.GroupRow.BackColor")));
            this.gridView.Appearance.GroupRow.Options.UseBackColor = true;
            this.gridView.Appearance.HideSelectionRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gridView.Appearance.HideSelectionRow.BackColor")));
            this.gridView.Appearance.HideSelectionRow.Options.UseBackColor = true;
            this.gridView.Appearance.OddRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gridView.Appearance.OddRow.BackColor")));
            this.gridView.Appearance.OddRow.Options.UseBackColor = true;
            this.gridView.Appearance.SelectedRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gridView.Appearance.SelectedRow.BackColor")));
            this.gridView.Appearance.SelectedRow.Options.UseBackColor = true;
            this.gridView.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.gridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumnRecordingActive,
            this.gridColumnThemeName,
            this.gridColumnButton});
            this.gridView.GridControl = this.gridControl1;
            this.gridView.Name = "gridView";
            // 
            // gridColumnRecordingActive
            // 
            resources.ApplyResources(this.gridColumnRecordingActive, "gridColumnRecordingActive");
            this.gridColumnRecordingActive.FieldName = "DisplayRecordingActive";
            this.gridColumnRecordingActive.Name = "gridColumnRecordingActive";
            // 
            // gridColumnThemeName
            // 
            resources.ApplyResources(this.gridColumnThemeName, "gridColumnThemeName");
            this.gridColumnThemeName.FieldName = "DisplayRecordingThemeName";
            this.gridColumnThemeName.Name = "gridColumnThemeName";
            // 
            // gridColumnButton
            // 
            resources.ApplyResources(this.gridColumnButton, "gridColumnButton");
            this.gridColumnButton.ColumnEdit = this.repositoryItemButtonEditStop;
            this.gridColumnButton.Name = "gridColumnButton";
            // 
            // repositoryItemButtonEditStop
            // 
            resources.ApplyResources(this.repositoryItemButtonEditStop, "repositoryItemButtonEditStop");
            this.repositoryItemButtonEditStop.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemButtonEditStop.Buttons"))))});
            this.repositoryItemButtonEditStop.Name = "repositoryItemButtonEditStop";
            this.repositoryItemButtonEditStop.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            // 
            // repositoryItemButtonEditStart
            // 
            resources.ApplyResources(this.repositoryItemButtonEditStart, "repositoryItemButtonEditStart");
            this.repositoryItemButtonEditStart.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemButtonEditStart.Buttons"))))});
            this.repositoryItemButtonEditStart.Name = "repositoryItemButtonEditStart";
            this.repositoryItemButtonEditStart.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            // 
            // textBoxSubject2
            // 
            resources.ApplyResources(this.textBoxSubject2, "textBoxSubject2");
            this.textBoxSubject2.Name = "textBoxSubject2";
            this.textBoxSubject2.StyleController = this.layoutControl1;
            // 
            // layoutControlGroup1
            // 
            resources.ApplyResources(this.layoutControlGroup1, "layoutControlGroup1");
            this.layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroup1.GroupBordersVisible = false;
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem1,
            this.layoutControlGroupTextInput});
            this.layoutControlGroup1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup1.Name = "layoutControlGroup1";
            this.layoutControlGroup1.Padding = new DevExpress.XtraLayout.Utils.Padding(0);
            this.layoutControlGroup1.Size = new System.Drawing.Size(524, 279);
            this.layoutControlGroup1.TextVisible = false;
            // 
            // layoutControlItem1
            // 
            this.layoutControlItem1.Control = this.gridControl1;
            resources.ApplyResources(this.layoutControlItem1, "layoutControlItem1");
            this.layoutControlItem1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Size = new System.Drawing.Size(524, 181);
            this.layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem1.TextToControlDistance = 0;
            this.layoutControlItem1.TextVisible = false;
            // 
            // layoutControlGroupTextInput
            // 
            resources.ApplyResources(this.layoutControlGroupTextInput, "layoutControlGroupTextInput");
            this.layoutControlGroupTextInput.GroupBordersVisible = false;
            this.layoutControlGroupTextInput.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItemRecordingSubject1,
            this.layoutControlItemRecordingSubject2,
            this.emptySpaceItem1,
            this.layoutControlItem2});
            this.layoutControlGroupTextInput.Location = new System.Drawing.Point(0, 181);
            this.layoutControlGroupTextInput.Name = "layoutControlGroupTextInput";
            this.layoutControlGroupTextInput.Size = new System.Drawing.Size(524, 98);
            // 
            // layoutControlItemRecordingSubject1
            // 
            this.layoutControlItemRecordingSubject1.Control = this.textBoxSubject;
            resources.ApplyResources(this.layoutControlItemRecordingSubject1, "layoutControlItemRecordingSubject1");
            this.layoutControlItemRecordingSubject1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItemRecordingSubject1.Name = "layoutControlItemRecordingSubject1";
            this.layoutControlItemRecordingSubject1.Size = new System.Drawing.Size(524, 40);
            this.layoutControlItemRecordingSubject1.TextLocation = DevExpress.Utils.Locations.Top;
            this.layoutControlItemRecordingSubject1.TextSize = new System.Drawing.Size(119, 13);
            // 
            // layoutControlItemRecordingSubject2
            // 
            this.layoutControlItemRecordingSubject2.Control = this.textBoxSubject2;
            resources.ApplyResources(this.layoutControlItemRecordingSubject2, "layoutControlItemRecordingSubject2");
            this.layoutControlItemRecordingSubject2.Location = new System.Drawing.Point(0, 40);
            this.layoutControlItemRecordingSubject2.Name = "layoutControlItemRecordingSubject2";
            this.layoutControlItemRecordingSubject2.Size = new System.Drawing.Size(524, 24);
            this.layoutControlItemRecordingSubject2.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemRecordingSubject2.TextToControlDistance = 0;
            this.layoutControlItemRecordingSubject2.TextVisible = false;
            // 
            // emptySpaceItem1
            // 
            resources.ApplyResources(this.emptySpaceItem1, "emptySpaceItem1");
            this.emptySpaceItem1.AllowHotTrack = false;
            this.emptySpaceItem1.Location = new System.Drawing.Point(0, 64);
            this.emptySpaceItem1.Name = "emptySpaceItem1";
            this.emptySpaceItem1.Size = new System.Drawing.Size(405, 34);
            this.emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlItem2
            // 
            this.layoutControlItem2.Control = this.buttonSave;
            resources.ApplyResources(this.layoutControlItem2, "layoutControlItem2");
            this.layoutControlItem2.Location = new System.Drawing.Point(405, 64);
            this.layoutControlItem2.Name = "layoutControlItem2";
            this.layoutControlItem2.Size = new System.Drawing.Size(119, 34);
            this.layoutControlItem2.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem2.TextToControlDistance = 0;
            this.layoutControlItem2.TextVisible = false;
            // 
            // popupControlContainer
            // 
            resources.ApplyResources(this.popupControlContainer, "popupControlContainer");
            this.popupControlContainer.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.popupControlContainer.Controls.Add(this.layoutControl1);
            this.popupControlContainer.Name = "popupControlContainer";
            // 
            // defaultLookAndFeel1
            // 
            this.defaultLookAndFeel1.LookAndFeel.SkinName = "AgentClient-Skin";
            // 
            // InputRecordingSubject
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.popupControlContainer);
            this.MinimumSize = new System.Drawing.Size(300, 50);
            this.Name = "InputRecordingSubject";
            ((System.ComponentModel.ISupportInitialize)(this.textBoxSubject.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).EndInit();
            this.layoutControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemButtonEditStop)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemButtonEditStart)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBoxSubject2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupTextInput)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemRecordingSubject1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemRecordingSubject2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupControlContainer)).EndInit();
            this.popupControlContainer.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DevExpress.XtraEditors.TextEdit textBoxSubject;
        private DevExpress.XtraEditors.TextEdit textBoxSubject2;
        private LayoutControl layoutControl1;
        private LayoutControlGroup layoutControlGroup1;
        private LayoutControlItem layoutControlItemRecordingSubject2;
        private LayoutControlItem layoutControlItemRecordingSubject1;
        private DevExpress.XtraGrid.GridControl gridControl1;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView;
        private LayoutControlItem layoutControlItem1;
        private DevExpress.XtraBars.PopupControlContainer popupControlContainer;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnRecordingActive;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnThemeName;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnButton;
        private RepositoryItemButtonEdit repositoryItemButtonEditStop;
        private RepositoryItemButtonEdit repositoryItemButtonEditStart;
        private DevExpress.XtraEditors.SimpleButton buttonSave;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroupTextInput;
        private DefaultLookAndFeel defaultLookAndFeel1;
    }
}
