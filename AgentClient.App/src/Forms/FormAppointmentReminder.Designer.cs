namespace AgentClient.App.Forms
{
    partial class FormAppointmentReminder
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
            this.columnNextCall = new DevExpress.XtraGrid.Columns.GridColumn();
            this.columnName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.columnPhoneNumber = new DevExpress.XtraGrid.Columns.GridColumn();
            this.columnCampaign = new DevExpress.XtraGrid.Columns.GridColumn();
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
            this.gridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] { this.columnNextCall, this.columnName, this.columnPhoneNumber, this.columnCampaign });
            this.gridView.OptionsBehavior.Editable = false;
            this.gridView.OptionsView.ShowGroupPanel = false;
            // 
            // columnNextCall
            // 
            this.columnNextCall.Name = "columnNextCall";
            this.columnNextCall.FieldName = "NextCall";
            this.columnNextCall.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.columnNextCall.DisplayFormat.FormatString = "g";
            this.columnNextCall.Visible = true;
            this.columnNextCall.VisibleIndex = 0;
            // 
            // columnName
            // 
            this.columnName.Name = "columnName";
            this.columnName.FieldName = "FixValueNachname";
            this.columnName.Visible = true;
            this.columnName.VisibleIndex = 1;
            // 
            // columnPhoneNumber
            // 
            this.columnPhoneNumber.Name = "columnPhoneNumber";
            this.columnPhoneNumber.FieldName = "PhoneNumber";
            this.columnPhoneNumber.Visible = true;
            this.columnPhoneNumber.VisibleIndex = 2;
            // 
            // columnCampaign
            // 
            this.columnCampaign.Name = "columnCampaign";
            this.columnCampaign.FieldName = "CampaignName";
            this.columnCampaign.Visible = true;
            this.columnCampaign.VisibleIndex = 3;
            // 
            // FormAppointmentReminder
            // 
            this.ClientSize = new System.Drawing.Size(600, 300);
            this.Controls.Add(this.gridControl);
            this.DoubleBuffered = true;
            this.Name = "FormAppointmentReminder";
            this.ResumeLayout(false);
        }

        #endregion

        private DevExpress.XtraGrid.GridControl gridControl;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView;
        private DevExpress.XtraGrid.Columns.GridColumn columnNextCall;
        private DevExpress.XtraGrid.Columns.GridColumn columnName;
        private DevExpress.XtraGrid.Columns.GridColumn columnPhoneNumber;
        private DevExpress.XtraGrid.Columns.GridColumn columnCampaign;
    }
}
