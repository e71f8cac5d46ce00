namespace AgentClient.App.Forms
{
    partial class FormCallbackRequest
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
            this.labelCallerNameCaption = new DevExpress.XtraEditors.LabelControl();
            this.labelCallerName = new DevExpress.XtraEditors.LabelControl();
            this.labelCallerNumberCaption = new DevExpress.XtraEditors.LabelControl();
            this.labelCallerNumber = new DevExpress.XtraEditors.LabelControl();
            this.labelRemark = new DevExpress.XtraEditors.LabelControl();
            this.memoEditRemark = new DevExpress.XtraEditors.MemoEdit();
            this.buttonOk = new DevExpress.XtraEditors.SimpleButton();
            this.buttonCancel = new DevExpress.XtraEditors.SimpleButton();
            this.SuspendLayout();
            // 
            // labelCallerNameCaption
            // 
            this.labelCallerNameCaption.Location = new System.Drawing.Point(12, 12);
            this.labelCallerNameCaption.Size = new System.Drawing.Size(110, 16);
            this.labelCallerNameCaption.Name = "labelCallerNameCaption";
            // 
            // labelCallerName
            // 
            this.labelCallerName.Location = new System.Drawing.Point(128, 12);
            this.labelCallerName.Size = new System.Drawing.Size(220, 16);
            this.labelCallerName.Name = "labelCallerName";
            // 
            // labelCallerNumberCaption
            // 
            this.labelCallerNumberCaption.Location = new System.Drawing.Point(12, 34);
            this.labelCallerNumberCaption.Size = new System.Drawing.Size(110, 16);
            this.labelCallerNumberCaption.Name = "labelCallerNumberCaption";
            // 
            // labelCallerNumber
            // 
            this.labelCallerNumber.Location = new System.Drawing.Point(128, 34);
            this.labelCallerNumber.Size = new System.Drawing.Size(220, 16);
            this.labelCallerNumber.Name = "labelCallerNumber";
            // 
            // labelRemark
            // 
            this.labelRemark.Location = new System.Drawing.Point(12, 60);
            this.labelRemark.Size = new System.Drawing.Size(336, 16);
            this.labelRemark.Name = "labelRemark";
            // 
            // memoEditRemark
            // 
            this.memoEditRemark.Location = new System.Drawing.Point(12, 80);
            this.memoEditRemark.Size = new System.Drawing.Size(336, 90);
            this.memoEditRemark.Name = "memoEditRemark";
            this.memoEditRemark.TabIndex = 0;
            // 
            // buttonOk
            // 
            this.buttonOk.Location = new System.Drawing.Point(162, 176);
            this.buttonOk.Size = new System.Drawing.Size(90, 24);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.TabIndex = 1;
            this.buttonOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            // 
            // buttonCancel
            // 
            this.buttonCancel.Location = new System.Drawing.Point(258, 176);
            this.buttonCancel.Size = new System.Drawing.Size(90, 24);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.TabIndex = 2;
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            // 
            // FormCallbackRequest
            // 
            this.ClientSize = new System.Drawing.Size(360, 210);
            this.Controls.Add(this.labelCallerNameCaption);
            this.Controls.Add(this.labelCallerName);
            this.Controls.Add(this.labelCallerNumberCaption);
            this.Controls.Add(this.labelCallerNumber);
            this.Controls.Add(this.labelRemark);
            this.Controls.Add(this.memoEditRemark);
            this.Controls.Add(this.buttonOk);
            this.Controls.Add(this.buttonCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.AcceptButton = this.buttonOk;
            this.CancelButton = this.buttonCancel;
            this.TopMost = true;
            this.Name = "FormCallbackRequest";
            this.ResumeLayout(false);
        }

        #endregion

        private DevExpress.XtraEditors.LabelControl labelCallerNameCaption;
        private DevExpress.XtraEditors.LabelControl labelCallerName;
        private DevExpress.XtraEditors.LabelControl labelCallerNumberCaption;
        private DevExpress.XtraEditors.LabelControl labelCallerNumber;
        private DevExpress.XtraEditors.LabelControl labelRemark;
        private DevExpress.XtraEditors.MemoEdit memoEditRemark;
        private DevExpress.XtraEditors.SimpleButton buttonOk;
        private DevExpress.XtraEditors.SimpleButton buttonCancel;
    }
}
