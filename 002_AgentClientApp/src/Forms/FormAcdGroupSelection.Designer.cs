namespace AgentClient.App.Forms
{
    partial class FormAcdGroupSelection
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
            this.labelHint = new DevExpress.XtraEditors.LabelControl();
            this.checkedListBoxGroups = new System.Windows.Forms.CheckedListBox();
            this.labelMin = new DevExpress.XtraEditors.LabelControl();
            this.labelMax = new DevExpress.XtraEditors.LabelControl();
            this.buttonOk = new DevExpress.XtraEditors.SimpleButton();
            this.buttonCancel = new DevExpress.XtraEditors.SimpleButton();
            this.SuspendLayout();
            // 
            // labelHint
            // 
            this.labelHint.Location = new System.Drawing.Point(12, 12);
            this.labelHint.Name = "labelHint";
            this.labelHint.Size = new System.Drawing.Size(320, 32);
            // 
            // checkedListBoxGroups
            // 
            this.checkedListBoxGroups.CheckOnClick = true;
            this.checkedListBoxGroups.Location = new System.Drawing.Point(12, 50);
            this.checkedListBoxGroups.Name = "checkedListBoxGroups";
            this.checkedListBoxGroups.Size = new System.Drawing.Size(320, 260);
            this.checkedListBoxGroups.TabIndex = 0;
            this.checkedListBoxGroups.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.HandleItemCheck);
            // 
            // labelMin
            // 
            this.labelMin.Location = new System.Drawing.Point(12, 318);
            this.labelMin.Name = "labelMin";
            this.labelMin.Size = new System.Drawing.Size(320, 16);
            // 
            // labelMax
            // 
            this.labelMax.Location = new System.Drawing.Point(12, 338);
            this.labelMax.Name = "labelMax";
            this.labelMax.Size = new System.Drawing.Size(320, 16);
            // 
            // buttonOk
            // 
            this.buttonOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOk.Location = new System.Drawing.Point(146, 364);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Size = new System.Drawing.Size(90, 24);
            this.buttonOk.TabIndex = 1;
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(242, 364);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(90, 24);
            this.buttonCancel.TabIndex = 2;
            // 
            // FormAcdGroupSelection
            // 
            this.AcceptButton = this.buttonOk;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(344, 400);
            this.Controls.Add(this.labelHint);
            this.Controls.Add(this.checkedListBoxGroups);
            this.Controls.Add(this.labelMin);
            this.Controls.Add(this.labelMax);
            this.Controls.Add(this.buttonOk);
            this.Controls.Add(this.buttonCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormAcdGroupSelection";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.ResumeLayout(false);
        }

        #endregion

        private DevExpress.XtraEditors.LabelControl labelHint;
        private System.Windows.Forms.CheckedListBox checkedListBoxGroups;
        private DevExpress.XtraEditors.LabelControl labelMin;
        private DevExpress.XtraEditors.LabelControl labelMax;
        private DevExpress.XtraEditors.SimpleButton buttonOk;
        private DevExpress.XtraEditors.SimpleButton buttonCancel;
    }
}
