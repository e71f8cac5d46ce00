namespace AgentClient.App.Forms
{
    partial class FormLogin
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
            this.labelControlCustomer = new DevExpress.XtraEditors.LabelControl();
            this.lookUpEditCustomer = new DevExpress.XtraEditors.LookUpEdit();
            this.labelControlLoginAs = new DevExpress.XtraEditors.LabelControl();
            this.comboBoxEditLoginAs = new DevExpress.XtraEditors.ComboBoxEdit();
            this.labelControlUser = new DevExpress.XtraEditors.LabelControl();
            this.textEditUser = new DevExpress.XtraEditors.TextEdit();
            this.labelControlPassword = new DevExpress.XtraEditors.LabelControl();
            this.textEditPassword = new DevExpress.XtraEditors.TextEdit();
            this.labelControlPhone = new DevExpress.XtraEditors.LabelControl();
            this.textEditPhone = new DevExpress.XtraEditors.TextEdit();
            this.labelControlLanguage = new DevExpress.XtraEditors.LabelControl();
            this.comboBoxEditLanguage = new DevExpress.XtraEditors.ComboBoxEdit();
            this.labelControlMessage = new DevExpress.XtraEditors.LabelControl();
            this.simpleButtonConfigure = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonLogin = new DevExpress.XtraEditors.SimpleButton();
            this.SuspendLayout();
            // 
            // labelControlCustomer
            // 
            this.labelControlCustomer.Location = new System.Drawing.Point(12, 15);
            this.labelControlCustomer.Name = "labelControlCustomer";
            this.labelControlCustomer.Size = new System.Drawing.Size(100, 13);
            // 
            // lookUpEditCustomer
            // 
            this.lookUpEditCustomer.Location = new System.Drawing.Point(118, 12);
            this.lookUpEditCustomer.Name = "lookUpEditCustomer";
            this.lookUpEditCustomer.Properties.DisplayMember = "Description";
            this.lookUpEditCustomer.Properties.ValueMember = "RowIndex";
            this.lookUpEditCustomer.Size = new System.Drawing.Size(220, 20);
            this.lookUpEditCustomer.TabIndex = 0;
            this.lookUpEditCustomer.EditValueChanged += new System.EventHandler(this.HandleCustomerEditValueChanged);
            // 
            // labelControlLoginAs
            // 
            this.labelControlLoginAs.Location = new System.Drawing.Point(12, 41);
            this.labelControlLoginAs.Name = "labelControlLoginAs";
            this.labelControlLoginAs.Size = new System.Drawing.Size(100, 13);
            // 
            // comboBoxEditLoginAs
            // 
            this.comboBoxEditLoginAs.Location = new System.Drawing.Point(118, 38);
            this.comboBoxEditLoginAs.Name = "comboBoxEditLoginAs";
            this.comboBoxEditLoginAs.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboBoxEditLoginAs.Size = new System.Drawing.Size(220, 20);
            this.comboBoxEditLoginAs.TabIndex = 1;
            this.comboBoxEditLoginAs.EditValueChanged += new System.EventHandler(this.HandleLoginAsEditValueChanged);
            // 
            // labelControlUser
            // 
            this.labelControlUser.Location = new System.Drawing.Point(12, 67);
            this.labelControlUser.Name = "labelControlUser";
            this.labelControlUser.Size = new System.Drawing.Size(100, 13);
            // 
            // textEditUser
            // 
            this.textEditUser.Location = new System.Drawing.Point(118, 64);
            this.textEditUser.Name = "textEditUser";
            this.textEditUser.Size = new System.Drawing.Size(220, 20);
            this.textEditUser.TabIndex = 2;
            // 
            // labelControlPassword
            // 
            this.labelControlPassword.Location = new System.Drawing.Point(12, 93);
            this.labelControlPassword.Name = "labelControlPassword";
            this.labelControlPassword.Size = new System.Drawing.Size(100, 13);
            // 
            // textEditPassword
            // 
            this.textEditPassword.Location = new System.Drawing.Point(118, 90);
            this.textEditPassword.Name = "textEditPassword";
            this.textEditPassword.Properties.UseSystemPasswordChar = true;
            this.textEditPassword.Size = new System.Drawing.Size(220, 20);
            this.textEditPassword.TabIndex = 3;
            // 
            // labelControlPhone
            // 
            this.labelControlPhone.Location = new System.Drawing.Point(12, 119);
            this.labelControlPhone.Name = "labelControlPhone";
            this.labelControlPhone.Size = new System.Drawing.Size(100, 13);
            // 
            // textEditPhone
            // 
            this.textEditPhone.Location = new System.Drawing.Point(118, 116);
            this.textEditPhone.Name = "textEditPhone";
            this.textEditPhone.Size = new System.Drawing.Size(220, 20);
            this.textEditPhone.TabIndex = 4;
            // 
            // labelControlLanguage
            // 
            this.labelControlLanguage.Location = new System.Drawing.Point(12, 145);
            this.labelControlLanguage.Name = "labelControlLanguage";
            this.labelControlLanguage.Size = new System.Drawing.Size(100, 13);
            // 
            // comboBoxEditLanguage
            // 
            this.comboBoxEditLanguage.Location = new System.Drawing.Point(118, 142);
            this.comboBoxEditLanguage.Name = "comboBoxEditLanguage";
            this.comboBoxEditLanguage.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboBoxEditLanguage.Size = new System.Drawing.Size(220, 20);
            this.comboBoxEditLanguage.TabIndex = 5;
            // 
            // labelControlMessage
            // 
            this.labelControlMessage.Appearance.ForeColor = System.Drawing.Color.Firebrick;
            this.labelControlMessage.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelControlMessage.Location = new System.Drawing.Point(12, 171);
            this.labelControlMessage.Name = "labelControlMessage";
            this.labelControlMessage.Size = new System.Drawing.Size(326, 40);
            // 
            // simpleButtonConfigure
            // 
            this.simpleButtonConfigure.Location = new System.Drawing.Point(12, 220);
            this.simpleButtonConfigure.Name = "simpleButtonConfigure";
            this.simpleButtonConfigure.Size = new System.Drawing.Size(100, 23);
            this.simpleButtonConfigure.TabIndex = 7;
            this.simpleButtonConfigure.Click += new System.EventHandler(this.HandleConfigureClick);
            // 
            // simpleButtonLogin
            // 
            this.simpleButtonLogin.Location = new System.Drawing.Point(238, 220);
            this.simpleButtonLogin.Name = "simpleButtonLogin";
            this.simpleButtonLogin.Size = new System.Drawing.Size(100, 23);
            this.simpleButtonLogin.TabIndex = 6;
            this.simpleButtonLogin.Click += new System.EventHandler(this.HandleLoginClick);
            // 
            // FormLogin
            // 
            this.AcceptButton = this.simpleButtonLogin;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(350, 255);
            this.Controls.Add(this.labelControlCustomer);
            this.Controls.Add(this.lookUpEditCustomer);
            this.Controls.Add(this.labelControlLoginAs);
            this.Controls.Add(this.comboBoxEditLoginAs);
            this.Controls.Add(this.labelControlUser);
            this.Controls.Add(this.textEditUser);
            this.Controls.Add(this.labelControlPassword);
            this.Controls.Add(this.textEditPassword);
            this.Controls.Add(this.labelControlPhone);
            this.Controls.Add(this.textEditPhone);
            this.Controls.Add(this.labelControlLanguage);
            this.Controls.Add(this.comboBoxEditLanguage);
            this.Controls.Add(this.labelControlMessage);
            this.Controls.Add(this.simpleButtonConfigure);
            this.Controls.Add(this.simpleButtonLogin);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "FormLogin";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.ResumeLayout(false);
        }

        #endregion

        private DevExpress.XtraEditors.LabelControl labelControlCustomer;
        private DevExpress.XtraEditors.LookUpEdit lookUpEditCustomer;
        private DevExpress.XtraEditors.LabelControl labelControlLoginAs;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxEditLoginAs;
        private DevExpress.XtraEditors.LabelControl labelControlUser;
        private DevExpress.XtraEditors.TextEdit textEditUser;
        private DevExpress.XtraEditors.LabelControl labelControlPassword;
        private DevExpress.XtraEditors.TextEdit textEditPassword;
        private DevExpress.XtraEditors.LabelControl labelControlPhone;
        private DevExpress.XtraEditors.TextEdit textEditPhone;
        private DevExpress.XtraEditors.LabelControl labelControlLanguage;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxEditLanguage;
        private DevExpress.XtraEditors.LabelControl labelControlMessage;
        private DevExpress.XtraEditors.SimpleButton simpleButtonConfigure;
        private DevExpress.XtraEditors.SimpleButton simpleButtonLogin;
    }
}
