namespace AgentClient.App.Forms
{
    partial class FormLogfile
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
            this.labelControlQuestion = new DevExpress.XtraEditors.LabelControl();
            this.simpleButtonMailWithScreenshot = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonMailWithoutScreenshot = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonZipWithScreenshot = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonZipWithoutScreenshot = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonCancel = new DevExpress.XtraEditors.SimpleButton();
            this.SuspendLayout();
            // 
            // labelControlQuestion
            // 
            this.labelControlQuestion.Location = new System.Drawing.Point(12, 12);
            this.labelControlQuestion.Name = "labelControlQuestion";
            this.labelControlQuestion.Size = new System.Drawing.Size(300, 13);
            // 
            // simpleButtonMailWithScreenshot
            // 
            this.simpleButtonMailWithScreenshot.Location = new System.Drawing.Point(12, 36);
            this.simpleButtonMailWithScreenshot.Name = "simpleButtonMailWithScreenshot";
            this.simpleButtonMailWithScreenshot.Size = new System.Drawing.Size(300, 23);
            this.simpleButtonMailWithScreenshot.TabIndex = 0;
            this.simpleButtonMailWithScreenshot.Click += new System.EventHandler(this.HandleChoiceClick);
            // 
            // simpleButtonMailWithoutScreenshot
            // 
            this.simpleButtonMailWithoutScreenshot.Location = new System.Drawing.Point(12, 65);
            this.simpleButtonMailWithoutScreenshot.Name = "simpleButtonMailWithoutScreenshot";
            this.simpleButtonMailWithoutScreenshot.Size = new System.Drawing.Size(300, 23);
            this.simpleButtonMailWithoutScreenshot.TabIndex = 1;
            this.simpleButtonMailWithoutScreenshot.Click += new System.EventHandler(this.HandleChoiceClick);
            // 
            // simpleButtonZipWithScreenshot
            // 
            this.simpleButtonZipWithScreenshot.Location = new System.Drawing.Point(12, 94);
            this.simpleButtonZipWithScreenshot.Name = "simpleButtonZipWithScreenshot";
            this.simpleButtonZipWithScreenshot.Size = new System.Drawing.Size(300, 23);
            this.simpleButtonZipWithScreenshot.TabIndex = 2;
            this.simpleButtonZipWithScreenshot.Click += new System.EventHandler(this.HandleChoiceClick);
            // 
            // simpleButtonZipWithoutScreenshot
            // 
            this.simpleButtonZipWithoutScreenshot.Location = new System.Drawing.Point(12, 123);
            this.simpleButtonZipWithoutScreenshot.Name = "simpleButtonZipWithoutScreenshot";
            this.simpleButtonZipWithoutScreenshot.Size = new System.Drawing.Size(300, 23);
            this.simpleButtonZipWithoutScreenshot.TabIndex = 3;
            this.simpleButtonZipWithoutScreenshot.Click += new System.EventHandler(this.HandleChoiceClick);
            // 
            // simpleButtonCancel
            // 
            this.simpleButtonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.simpleButtonCancel.Location = new System.Drawing.Point(212, 158);
            this.simpleButtonCancel.Name = "simpleButtonCancel";
            this.simpleButtonCancel.Size = new System.Drawing.Size(100, 23);
            this.simpleButtonCancel.TabIndex = 4;
            // 
            // FormLogfile
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.simpleButtonCancel;
            this.ClientSize = new System.Drawing.Size(324, 193);
            this.Controls.Add(this.labelControlQuestion);
            this.Controls.Add(this.simpleButtonMailWithScreenshot);
            this.Controls.Add(this.simpleButtonMailWithoutScreenshot);
            this.Controls.Add(this.simpleButtonZipWithScreenshot);
            this.Controls.Add(this.simpleButtonZipWithoutScreenshot);
            this.Controls.Add(this.simpleButtonCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormLogfile";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.ResumeLayout(false);
        }

        #endregion

        private DevExpress.XtraEditors.LabelControl labelControlQuestion;
        private DevExpress.XtraEditors.SimpleButton simpleButtonMailWithScreenshot;
        private DevExpress.XtraEditors.SimpleButton simpleButtonMailWithoutScreenshot;
        private DevExpress.XtraEditors.SimpleButton simpleButtonZipWithScreenshot;
        private DevExpress.XtraEditors.SimpleButton simpleButtonZipWithoutScreenshot;
        private DevExpress.XtraEditors.SimpleButton simpleButtonCancel;
    }
}
