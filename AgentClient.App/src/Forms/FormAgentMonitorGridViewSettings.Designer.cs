namespace AgentClient.App.Forms
{
    partial class FormAgentMonitorGridViewSettings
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
            this.checkEditStateSymbol = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditSmallIcons = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditPhoneNumber = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditStatus = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditStateDuration = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditOffline = new DevExpress.XtraEditors.CheckEdit();
            this.labelColumnCount = new DevExpress.XtraEditors.LabelControl();
            this.spinEditColumnCount = new DevExpress.XtraEditors.SpinEdit();
            this.labelRefreshRate = new DevExpress.XtraEditors.LabelControl();
            this.spinEditRefreshRate = new DevExpress.XtraEditors.SpinEdit();
            this.buttonOk = new DevExpress.XtraEditors.SimpleButton();
            this.buttonCancel = new DevExpress.XtraEditors.SimpleButton();
            this.SuspendLayout();
            // 
            // checkEditStateSymbol
            // 
            this.checkEditStateSymbol.Location = new System.Drawing.Point(12, 12);
            this.checkEditStateSymbol.Size = new System.Drawing.Size(276, 20);
            this.checkEditStateSymbol.Name = "checkEditStateSymbol";
            this.checkEditStateSymbol.TabIndex = 0;
            // 
            // checkEditSmallIcons
            // 
            this.checkEditSmallIcons.Location = new System.Drawing.Point(12, 36);
            this.checkEditSmallIcons.Size = new System.Drawing.Size(276, 20);
            this.checkEditSmallIcons.Name = "checkEditSmallIcons";
            this.checkEditSmallIcons.TabIndex = 1;
            // 
            // checkEditPhoneNumber
            // 
            this.checkEditPhoneNumber.Location = new System.Drawing.Point(12, 60);
            this.checkEditPhoneNumber.Size = new System.Drawing.Size(276, 20);
            this.checkEditPhoneNumber.Name = "checkEditPhoneNumber";
            this.checkEditPhoneNumber.TabIndex = 2;
            // 
            // checkEditStatus
            // 
            this.checkEditStatus.Location = new System.Drawing.Point(12, 84);
            this.checkEditStatus.Size = new System.Drawing.Size(276, 20);
            this.checkEditStatus.Name = "checkEditStatus";
            this.checkEditStatus.TabIndex = 3;
            // 
            // checkEditStateDuration
            // 
            this.checkEditStateDuration.Location = new System.Drawing.Point(12, 108);
            this.checkEditStateDuration.Size = new System.Drawing.Size(276, 20);
            this.checkEditStateDuration.Name = "checkEditStateDuration";
            this.checkEditStateDuration.TabIndex = 4;
            // 
            // checkEditOffline
            // 
            this.checkEditOffline.Location = new System.Drawing.Point(12, 132);
            this.checkEditOffline.Size = new System.Drawing.Size(276, 20);
            this.checkEditOffline.Name = "checkEditOffline";
            this.checkEditOffline.TabIndex = 5;
            // 
            // labelColumnCount
            // 
            this.labelColumnCount.Location = new System.Drawing.Point(12, 166);
            this.labelColumnCount.Size = new System.Drawing.Size(180, 16);
            this.labelColumnCount.Name = "labelColumnCount";
            // 
            // spinEditColumnCount
            // 
            this.spinEditColumnCount.Location = new System.Drawing.Point(198, 162);
            this.spinEditColumnCount.Size = new System.Drawing.Size(90, 20);
            this.spinEditColumnCount.Name = "spinEditColumnCount";
            this.spinEditColumnCount.TabIndex = 6;
            this.spinEditColumnCount.Properties.MinValue = 1;
            this.spinEditColumnCount.Properties.MaxValue = 20;
            // 
            // labelRefreshRate
            // 
            this.labelRefreshRate.Location = new System.Drawing.Point(12, 196);
            this.labelRefreshRate.Size = new System.Drawing.Size(180, 16);
            this.labelRefreshRate.Name = "labelRefreshRate";
            // 
            // spinEditRefreshRate
            // 
            this.spinEditRefreshRate.Location = new System.Drawing.Point(198, 192);
            this.spinEditRefreshRate.Size = new System.Drawing.Size(90, 20);
            this.spinEditRefreshRate.Name = "spinEditRefreshRate";
            this.spinEditRefreshRate.TabIndex = 7;
            this.spinEditRefreshRate.Properties.MinValue = 100;
            this.spinEditRefreshRate.Properties.MaxValue = 60000;
            // 
            // buttonOk
            // 
            this.buttonOk.Location = new System.Drawing.Point(102, 260);
            this.buttonOk.Size = new System.Drawing.Size(90, 24);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.TabIndex = 8;
            this.buttonOk.Click += new System.EventHandler(this.HandleButtonOkClick);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Location = new System.Drawing.Point(198, 260);
            this.buttonCancel.Size = new System.Drawing.Size(90, 24);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.TabIndex = 9;
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            // 
            // FormAgentMonitorGridViewSettings
            // 
            this.ClientSize = new System.Drawing.Size(300, 300);
            this.Controls.Add(this.checkEditStateSymbol);
            this.Controls.Add(this.checkEditSmallIcons);
            this.Controls.Add(this.checkEditPhoneNumber);
            this.Controls.Add(this.checkEditStatus);
            this.Controls.Add(this.checkEditStateDuration);
            this.Controls.Add(this.checkEditOffline);
            this.Controls.Add(this.labelColumnCount);
            this.Controls.Add(this.spinEditColumnCount);
            this.Controls.Add(this.labelRefreshRate);
            this.Controls.Add(this.spinEditRefreshRate);
            this.Controls.Add(this.buttonOk);
            this.Controls.Add(this.buttonCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.AcceptButton = this.buttonOk;
            this.CancelButton = this.buttonCancel;
            this.Name = "FormAgentMonitorGridViewSettings";
            this.ResumeLayout(false);
        }

        #endregion

        private DevExpress.XtraEditors.CheckEdit checkEditStateSymbol;
        private DevExpress.XtraEditors.CheckEdit checkEditSmallIcons;
        private DevExpress.XtraEditors.CheckEdit checkEditPhoneNumber;
        private DevExpress.XtraEditors.CheckEdit checkEditStatus;
        private DevExpress.XtraEditors.CheckEdit checkEditStateDuration;
        private DevExpress.XtraEditors.CheckEdit checkEditOffline;
        private DevExpress.XtraEditors.LabelControl labelColumnCount;
        private DevExpress.XtraEditors.SpinEdit spinEditColumnCount;
        private DevExpress.XtraEditors.LabelControl labelRefreshRate;
        private DevExpress.XtraEditors.SpinEdit spinEditRefreshRate;
        private DevExpress.XtraEditors.SimpleButton buttonOk;
        private DevExpress.XtraEditors.SimpleButton buttonCancel;
    }
}
