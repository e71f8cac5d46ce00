namespace AgentClient.App.Forms
{
    partial class FormSnomSettings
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
            this.labelIp = new DevExpress.XtraEditors.LabelControl();
            this.textEditIp = new DevExpress.XtraEditors.TextEdit();
            this.labelPort = new DevExpress.XtraEditors.LabelControl();
            this.spinEditPort = new DevExpress.XtraEditors.SpinEdit();
            this.labelUser = new DevExpress.XtraEditors.LabelControl();
            this.textEditUser = new DevExpress.XtraEditors.TextEdit();
            this.labelPassword = new DevExpress.XtraEditors.LabelControl();
            this.textEditPassword = new DevExpress.XtraEditors.TextEdit();
            this.labelPin = new DevExpress.XtraEditors.LabelControl();
            this.textEditPin = new DevExpress.XtraEditors.TextEdit();
            this.labelOwnPort = new DevExpress.XtraEditors.LabelControl();
            this.spinEditOwnPort = new DevExpress.XtraEditors.SpinEdit();
            this.buttonOk = new DevExpress.XtraEditors.SimpleButton();
            this.buttonCancel = new DevExpress.XtraEditors.SimpleButton();
            this.SuspendLayout();
            // 
            // labelIp
            // 
            this.labelIp.Location = new System.Drawing.Point(12, 15);
            this.labelIp.Size = new System.Drawing.Size(120, 16);
            this.labelIp.Name = "labelIp";
            // 
            // textEditIp
            // 
            this.textEditIp.Location = new System.Drawing.Point(138, 12);
            this.textEditIp.Size = new System.Drawing.Size(170, 20);
            this.textEditIp.Name = "textEditIp";
            this.textEditIp.TabIndex = 0;
            // 
            // labelPort
            // 
            this.labelPort.Location = new System.Drawing.Point(12, 41);
            this.labelPort.Size = new System.Drawing.Size(120, 16);
            this.labelPort.Name = "labelPort";
            // 
            // spinEditPort
            // 
            this.spinEditPort.Location = new System.Drawing.Point(138, 38);
            this.spinEditPort.Size = new System.Drawing.Size(170, 20);
            this.spinEditPort.Name = "spinEditPort";
            this.spinEditPort.TabIndex = 1;
            this.spinEditPort.Properties.MinValue = 0;
            this.spinEditPort.Properties.MaxValue = 65535;
            // 
            // labelUser
            // 
            this.labelUser.Location = new System.Drawing.Point(12, 67);
            this.labelUser.Size = new System.Drawing.Size(120, 16);
            this.labelUser.Name = "labelUser";
            // 
            // textEditUser
            // 
            this.textEditUser.Location = new System.Drawing.Point(138, 64);
            this.textEditUser.Size = new System.Drawing.Size(170, 20);
            this.textEditUser.Name = "textEditUser";
            this.textEditUser.TabIndex = 2;
            // 
            // labelPassword
            // 
            this.labelPassword.Location = new System.Drawing.Point(12, 93);
            this.labelPassword.Size = new System.Drawing.Size(120, 16);
            this.labelPassword.Name = "labelPassword";
            // 
            // textEditPassword
            // 
            this.textEditPassword.Location = new System.Drawing.Point(138, 90);
            this.textEditPassword.Size = new System.Drawing.Size(170, 20);
            this.textEditPassword.Name = "textEditPassword";
            this.textEditPassword.TabIndex = 3;
            this.textEditPassword.Properties.PasswordChar = '*';
            // 
            // labelPin
            // 
            this.labelPin.Location = new System.Drawing.Point(12, 119);
            this.labelPin.Size = new System.Drawing.Size(120, 16);
            this.labelPin.Name = "labelPin";
            // 
            // textEditPin
            // 
            this.textEditPin.Location = new System.Drawing.Point(138, 116);
            this.textEditPin.Size = new System.Drawing.Size(170, 20);
            this.textEditPin.Name = "textEditPin";
            this.textEditPin.TabIndex = 4;
            this.textEditPin.Properties.PasswordChar = '*';
            // 
            // labelOwnPort
            // 
            this.labelOwnPort.Location = new System.Drawing.Point(12, 145);
            this.labelOwnPort.Size = new System.Drawing.Size(120, 16);
            this.labelOwnPort.Name = "labelOwnPort";
            // 
            // spinEditOwnPort
            // 
            this.spinEditOwnPort.Location = new System.Drawing.Point(138, 142);
            this.spinEditOwnPort.Size = new System.Drawing.Size(170, 20);
            this.spinEditOwnPort.Name = "spinEditOwnPort";
            this.spinEditOwnPort.TabIndex = 5;
            this.spinEditOwnPort.Properties.MinValue = 0;
            this.spinEditOwnPort.Properties.MaxValue = 65535;
            // 
            // buttonOk
            // 
            this.buttonOk.Location = new System.Drawing.Point(122, 176);
            this.buttonOk.Size = new System.Drawing.Size(90, 24);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.TabIndex = 6;
            this.buttonOk.Click += new System.EventHandler(this.HandleButtonOkClick);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Location = new System.Drawing.Point(218, 176);
            this.buttonCancel.Size = new System.Drawing.Size(90, 24);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.TabIndex = 7;
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            // 
            // FormSnomSettings
            // 
            this.ClientSize = new System.Drawing.Size(320, 210);
            this.Controls.Add(this.labelIp);
            this.Controls.Add(this.textEditIp);
            this.Controls.Add(this.labelPort);
            this.Controls.Add(this.spinEditPort);
            this.Controls.Add(this.labelUser);
            this.Controls.Add(this.textEditUser);
            this.Controls.Add(this.labelPassword);
            this.Controls.Add(this.textEditPassword);
            this.Controls.Add(this.labelPin);
            this.Controls.Add(this.textEditPin);
            this.Controls.Add(this.labelOwnPort);
            this.Controls.Add(this.spinEditOwnPort);
            this.Controls.Add(this.buttonOk);
            this.Controls.Add(this.buttonCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.AcceptButton = this.buttonOk;
            this.CancelButton = this.buttonCancel;
            this.Name = "FormSnomSettings";
            this.ResumeLayout(false);
        }

        #endregion

        private DevExpress.XtraEditors.LabelControl labelIp;
        private DevExpress.XtraEditors.TextEdit textEditIp;
        private DevExpress.XtraEditors.LabelControl labelPort;
        private DevExpress.XtraEditors.SpinEdit spinEditPort;
        private DevExpress.XtraEditors.LabelControl labelUser;
        private DevExpress.XtraEditors.TextEdit textEditUser;
        private DevExpress.XtraEditors.LabelControl labelPassword;
        private DevExpress.XtraEditors.TextEdit textEditPassword;
        private DevExpress.XtraEditors.LabelControl labelPin;
        private DevExpress.XtraEditors.TextEdit textEditPin;
        private DevExpress.XtraEditors.LabelControl labelOwnPort;
        private DevExpress.XtraEditors.SpinEdit spinEditOwnPort;
        private DevExpress.XtraEditors.SimpleButton buttonOk;
        private DevExpress.XtraEditors.SimpleButton buttonCancel;
    }
}
