namespace AgentClient.App.Forms
{
    partial class FormConnectionConfiguration
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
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
            this.labelControlInfo = new DevExpress.XtraEditors.LabelControl();
            this.memoEditConfiguration = new DevExpress.XtraEditors.MemoEdit();
            this.checkEditWriteToFile = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditReplace = new DevExpress.XtraEditors.CheckEdit();
            this.simpleButtonOk = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonCancel = new DevExpress.XtraEditors.SimpleButton();
            this.SuspendLayout();
            // 
            // labelControlInfo
            // 
            this.labelControlInfo.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelControlInfo.Location = new System.Drawing.Point(12, 12);
            this.labelControlInfo.Name = "labelControlInfo";
            this.labelControlInfo.Size = new System.Drawing.Size(400, 30);
            // 
            // memoEditConfiguration
            // 
            this.memoEditConfiguration.Location = new System.Drawing.Point(12, 48);
            this.memoEditConfiguration.Name = "memoEditConfiguration";
            this.memoEditConfiguration.Size = new System.Drawing.Size(400, 80);
            this.memoEditConfiguration.TabIndex = 0;
            // 
            // checkEditWriteToFile
            // 
            this.checkEditWriteToFile.Location = new System.Drawing.Point(12, 134);
            this.checkEditWriteToFile.Name = "checkEditWriteToFile";
            this.checkEditWriteToFile.Size = new System.Drawing.Size(400, 19);
            this.checkEditWriteToFile.TabIndex = 1;
            // 
            // checkEditReplace
            // 
            this.checkEditReplace.Location = new System.Drawing.Point(12, 159);
            this.checkEditReplace.Name = "checkEditReplace";
            this.checkEditReplace.Size = new System.Drawing.Size(400, 19);
            this.checkEditReplace.TabIndex = 2;
            // 
            // simpleButtonOk
            // 
            this.simpleButtonOk.Location = new System.Drawing.Point(231, 190);
            this.simpleButtonOk.Name = "simpleButtonOk";
            this.simpleButtonOk.Size = new System.Drawing.Size(85, 23);
            this.simpleButtonOk.TabIndex = 3;
            this.simpleButtonOk.Click += new System.EventHandler(this.HandleOkClick);
            // 
            // simpleButtonCancel
            // 
            this.simpleButtonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.simpleButtonCancel.Location = new System.Drawing.Point(327, 190);
            this.simpleButtonCancel.Name = "simpleButtonCancel";
            this.simpleButtonCancel.Size = new System.Drawing.Size(85, 23);
            this.simpleButtonCancel.TabIndex = 4;
            // 
            // FormConnectionConfiguration
            // 
            this.AcceptButton = this.simpleButtonOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.simpleButtonCancel;
            this.ClientSize = new System.Drawing.Size(424, 225);
            this.Controls.Add(this.labelControlInfo);
            this.Controls.Add(this.memoEditConfiguration);
            this.Controls.Add(this.checkEditWriteToFile);
            this.Controls.Add(this.checkEditReplace);
            this.Controls.Add(this.simpleButtonOk);
            this.Controls.Add(this.simpleButtonCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormConnectionConfiguration";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.ResumeLayout(false);
        }

        #endregion

        private DevExpress.XtraEditors.LabelControl labelControlInfo;
        private DevExpress.XtraEditors.MemoEdit memoEditConfiguration;
        private DevExpress.XtraEditors.CheckEdit checkEditWriteToFile;
        private DevExpress.XtraEditors.CheckEdit checkEditReplace;
        private DevExpress.XtraEditors.SimpleButton simpleButtonOk;
        private DevExpress.XtraEditors.SimpleButton simpleButtonCancel;
    }
}
