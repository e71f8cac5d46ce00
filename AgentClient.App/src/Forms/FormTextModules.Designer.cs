namespace AgentClient.App.Forms
{
    partial class FormTextModules
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.gridControl = new DevExpress.XtraGrid.GridControl();
            this.gridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.columnCollection = new DevExpress.XtraGrid.Columns.GridColumn();
            this.columnName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.columnAttachments = new DevExpress.XtraGrid.Columns.GridColumn();
            this.SuspendLayout();
            // 
            // gridControl
            // 
            this.gridControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControl.Name = "gridControl";
            this.gridControl.TabIndex = 0;
            this.gridControl.MainView = this.gridView;
            this.gridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { this.gridView });
            // 
            // gridView
            // 
            this.gridView.Name = "gridView";
            this.gridView.GridControl = this.gridControl;
            this.gridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] { this.columnCollection, this.columnName, this.columnAttachments });
            this.gridView.OptionsBehavior.Editable = false;
            this.gridView.OptionsView.ShowGroupPanel = false;
            this.gridView.DoubleClick += new System.EventHandler(this.HandleGridViewDoubleClick);
            // 
            // columnCollection
            // 
            this.columnCollection.Name = "columnCollection";
            this.columnCollection.FieldName = "Collection";
            this.columnCollection.Visible = true;
            this.columnCollection.VisibleIndex = 0;
            // 
            // columnName
            // 
            this.columnName.Name = "columnName";
            this.columnName.FieldName = "Name";
            this.columnName.Visible = true;
            this.columnName.VisibleIndex = 1;
            // 
            // columnAttachments
            // 
            this.columnAttachments.Name = "columnAttachments";
            this.columnAttachments.FieldName = "Attachments";
            this.columnAttachments.Visible = true;
            this.columnAttachments.VisibleIndex = 2;
            // 
            // FormTextModules
            // 
            this.ClientSize = new System.Drawing.Size(500, 400);
            this.Controls.Add(this.gridControl);
            this.DoubleBuffered = true;
            this.Name = "FormTextModules";
            this.ResumeLayout(false);
        }

        #endregion

        private DevExpress.XtraGrid.GridControl gridControl;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView;
        private DevExpress.XtraGrid.Columns.GridColumn columnCollection;
        private DevExpress.XtraGrid.Columns.GridColumn columnName;
        private DevExpress.XtraGrid.Columns.GridColumn columnAttachments;
    }
}
