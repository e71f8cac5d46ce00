namespace AgentClient.App.Forms
{
    partial class FormGroupMonitorFilter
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
            this.labelHeader = new DevExpress.XtraEditors.LabelControl();
            this.checkEditActive = new DevExpress.XtraEditors.CheckEdit();
            this.labelGroups = new DevExpress.XtraEditors.LabelControl();
            this.checkedListBoxGroups = new System.Windows.Forms.CheckedListBox();
            this.labelSummaries = new DevExpress.XtraEditors.LabelControl();
            this.checkedListBoxSummaries = new System.Windows.Forms.CheckedListBox();
            this.buttonOk = new DevExpress.XtraEditors.SimpleButton();
            this.buttonCancel = new DevExpress.XtraEditors.SimpleButton();
            this.SuspendLayout();
            // 
            // labelHeader
            // 
            this.labelHeader.Location = new System.Drawing.Point(12, 12);
            this.labelHeader.Name = "labelHeader";
            this.labelHeader.Size = new System.Drawing.Size(456, 16);
            // 
            // checkEditActive
            // 
            this.checkEditActive.Location = new System.Drawing.Point(12, 34);
            this.checkEditActive.Name = "checkEditActive";
            this.checkEditActive.Size = new System.Drawing.Size(456, 20);
            this.checkEditActive.TabIndex = 0;
            // 
            // labelGroups
            // 
            this.labelGroups.Location = new System.Drawing.Point(12, 62);
            this.labelGroups.Name = "labelGroups";
            this.labelGroups.Size = new System.Drawing.Size(222, 16);
            // 
            // checkedListBoxGroups
            // 
            this.checkedListBoxGroups.CheckOnClick = true;
            this.checkedListBoxGroups.Location = new System.Drawing.Point(12, 82);
            this.checkedListBoxGroups.Name = "checkedListBoxGroups";
            this.checkedListBoxGroups.Size = new System.Drawing.Size(222, 260);
            this.checkedListBoxGroups.TabIndex = 1;
            // 
            // labelSummaries
            // 
            this.labelSummaries.Location = new System.Drawing.Point(246, 62);
            this.labelSummaries.Name = "labelSummaries";
            this.labelSummaries.Size = new System.Drawing.Size(222, 16);
            // 
            // checkedListBoxSummaries
            // 
            this.checkedListBoxSummaries.CheckOnClick = true;
            this.checkedListBoxSummaries.Location = new System.Drawing.Point(246, 82);
            this.checkedListBoxSummaries.Name = "checkedListBoxSummaries";
            this.checkedListBoxSummaries.Size = new System.Drawing.Size(222, 260);
            this.checkedListBoxSummaries.TabIndex = 2;
            // 
            // buttonOk
            // 
            this.buttonOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOk.Location = new System.Drawing.Point(282, 352);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Size = new System.Drawing.Size(90, 24);
            this.buttonOk.TabIndex = 3;
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(378, 352);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(90, 24);
            this.buttonCancel.TabIndex = 4;
            // 
            // FormGroupMonitorFilter
            // 
            this.AcceptButton = this.buttonOk;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(480, 388);
            this.Controls.Add(this.labelHeader);
            this.Controls.Add(this.checkEditActive);
            this.Controls.Add(this.labelGroups);
            this.Controls.Add(this.checkedListBoxGroups);
            this.Controls.Add(this.labelSummaries);
            this.Controls.Add(this.checkedListBoxSummaries);
            this.Controls.Add(this.buttonOk);
            this.Controls.Add(this.buttonCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormGroupMonitorFilter";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.ResumeLayout(false);
        }

        #endregion

        private DevExpress.XtraEditors.LabelControl labelHeader;
        private DevExpress.XtraEditors.CheckEdit checkEditActive;
        private DevExpress.XtraEditors.LabelControl labelGroups;
        private System.Windows.Forms.CheckedListBox checkedListBoxGroups;
        private DevExpress.XtraEditors.LabelControl labelSummaries;
        private System.Windows.Forms.CheckedListBox checkedListBoxSummaries;
        private DevExpress.XtraEditors.SimpleButton buttonOk;
        private DevExpress.XtraEditors.SimpleButton buttonCancel;
    }
}
