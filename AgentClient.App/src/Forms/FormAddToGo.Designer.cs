namespace AgentClient.App.Forms
{
    partial class FormAddToGo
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
            this.labelCampaign = new DevExpress.XtraEditors.LabelControl();
            this.comboBoxCampaign = new DevExpress.XtraEditors.ComboBoxEdit();
            this.labelPhoneNumber = new DevExpress.XtraEditors.LabelControl();
            this.textEditPhoneNumber = new DevExpress.XtraEditors.TextEdit();
            this.buttonOk = new DevExpress.XtraEditors.SimpleButton();
            this.buttonCancel = new DevExpress.XtraEditors.SimpleButton();
            this.SuspendLayout();
            // 
            // labelCampaign
            // 
            this.labelCampaign.Location = new System.Drawing.Point(12, 15);
            this.labelCampaign.Size = new System.Drawing.Size(100, 16);
            this.labelCampaign.Name = "labelCampaign";
            // 
            // comboBoxCampaign
            // 
            this.comboBoxCampaign.Location = new System.Drawing.Point(118, 12);
            this.comboBoxCampaign.Size = new System.Drawing.Size(200, 20);
            this.comboBoxCampaign.Name = "comboBoxCampaign";
            this.comboBoxCampaign.TabIndex = 0;
            this.comboBoxCampaign.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboBoxCampaign.EditValueChanged += new System.EventHandler(this.HandleValueChanged);
            // 
            // labelPhoneNumber
            // 
            this.labelPhoneNumber.Location = new System.Drawing.Point(12, 45);
            this.labelPhoneNumber.Size = new System.Drawing.Size(100, 16);
            this.labelPhoneNumber.Name = "labelPhoneNumber";
            // 
            // textEditPhoneNumber
            // 
            this.textEditPhoneNumber.Location = new System.Drawing.Point(118, 42);
            this.textEditPhoneNumber.Size = new System.Drawing.Size(200, 20);
            this.textEditPhoneNumber.Name = "textEditPhoneNumber";
            this.textEditPhoneNumber.TabIndex = 1;
            this.textEditPhoneNumber.EditValueChanged += new System.EventHandler(this.HandleValueChanged);
            // 
            // buttonOk
            // 
            this.buttonOk.Location = new System.Drawing.Point(132, 76);
            this.buttonOk.Size = new System.Drawing.Size(90, 24);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.TabIndex = 2;
            this.buttonOk.DialogResult = System.Windows.Forms.DialogResult.Yes;
            // 
            // buttonCancel
            // 
            this.buttonCancel.Location = new System.Drawing.Point(228, 76);
            this.buttonCancel.Size = new System.Drawing.Size(90, 24);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.TabIndex = 3;
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            // 
            // FormAddToGo
            // 
            this.ClientSize = new System.Drawing.Size(330, 110);
            this.Controls.Add(this.labelCampaign);
            this.Controls.Add(this.comboBoxCampaign);
            this.Controls.Add(this.labelPhoneNumber);
            this.Controls.Add(this.textEditPhoneNumber);
            this.Controls.Add(this.buttonOk);
            this.Controls.Add(this.buttonCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.AcceptButton = this.buttonOk;
            this.CancelButton = this.buttonCancel;
            this.Name = "FormAddToGo";
            this.ResumeLayout(false);
        }

        #endregion

        private DevExpress.XtraEditors.LabelControl labelCampaign;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxCampaign;
        private DevExpress.XtraEditors.LabelControl labelPhoneNumber;
        private DevExpress.XtraEditors.TextEdit textEditPhoneNumber;
        private DevExpress.XtraEditors.SimpleButton buttonOk;
        private DevExpress.XtraEditors.SimpleButton buttonCancel;
    }
}
