namespace AgentClient.App.Forms
{
    partial class FormSupervisorInfo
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
            this.labelInfo = new DevExpress.XtraEditors.LabelControl();
            this.buttonClose = new DevExpress.XtraEditors.SimpleButton();
            this.SuspendLayout();
            // 
            // labelInfo
            // 
            this.labelInfo.Location = new System.Drawing.Point(12, 16);
            this.labelInfo.Size = new System.Drawing.Size(276, 20);
            this.labelInfo.Name = "labelInfo";
            // 
            // buttonClose
            // 
            this.buttonClose.Location = new System.Drawing.Point(198, 54);
            this.buttonClose.Size = new System.Drawing.Size(90, 24);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.TabIndex = 0;
            this.buttonClose.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonClose.Click += (s, e) => this.Close();
            // 
            // FormSupervisorInfo
            // 
            this.ClientSize = new System.Drawing.Size(300, 90);
            this.Controls.Add(this.labelInfo);
            this.Controls.Add(this.buttonClose);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.AcceptButton = this.buttonClose;
            this.TopMost = true;
            this.ShowInTaskbar = false;
            this.Name = "FormSupervisorInfo";
            this.ResumeLayout(false);
        }

        #endregion

        private DevExpress.XtraEditors.LabelControl labelInfo;
        private DevExpress.XtraEditors.SimpleButton buttonClose;
    }
}
