namespace AgentClient.App.Forms
{
    partial class FormTapiSettings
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
            this.checkEditAutomatic = new DevExpress.XtraEditors.CheckEdit();
            this.labelLine = new DevExpress.XtraEditors.LabelControl();
            this.comboBoxLine = new DevExpress.XtraEditors.ComboBoxEdit();
            this.labelInternalLength = new DevExpress.XtraEditors.LabelControl();
            this.spinEditInternalLength = new DevExpress.XtraEditors.SpinEdit();
            this.checkEditDisableTapi = new DevExpress.XtraEditors.CheckEdit();
            this.buttonOk = new DevExpress.XtraEditors.SimpleButton();
            this.buttonCancel = new DevExpress.XtraEditors.SimpleButton();
            this.SuspendLayout();
            // 
            // checkEditAutomatic
            // 
            this.checkEditAutomatic.Location = new System.Drawing.Point(12, 12);
            this.checkEditAutomatic.Size = new System.Drawing.Size(336, 20);
            this.checkEditAutomatic.Name = "checkEditAutomatic";
            this.checkEditAutomatic.TabIndex = 0;
            this.checkEditAutomatic.CheckedChanged += new System.EventHandler(this.HandleAutomaticChanged);
            // 
            // labelLine
            // 
            this.labelLine.Location = new System.Drawing.Point(12, 41);
            this.labelLine.Size = new System.Drawing.Size(100, 16);
            this.labelLine.Name = "labelLine";
            // 
            // comboBoxLine
            // 
            this.comboBoxLine.Location = new System.Drawing.Point(118, 38);
            this.comboBoxLine.Size = new System.Drawing.Size(230, 20);
            this.comboBoxLine.Name = "comboBoxLine";
            this.comboBoxLine.TabIndex = 1;
            this.comboBoxLine.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // labelInternalLength
            // 
            this.labelInternalLength.Location = new System.Drawing.Point(12, 67);
            this.labelInternalLength.Size = new System.Drawing.Size(100, 16);
            this.labelInternalLength.Name = "labelInternalLength";
            // 
            // spinEditInternalLength
            // 
            this.spinEditInternalLength.Location = new System.Drawing.Point(118, 64);
            this.spinEditInternalLength.Size = new System.Drawing.Size(80, 20);
            this.spinEditInternalLength.Name = "spinEditInternalLength";
            this.spinEditInternalLength.TabIndex = 2;
            this.spinEditInternalLength.Properties.MinValue = 0;
            this.spinEditInternalLength.Properties.MaxValue = 20;
            // 
            // checkEditDisableTapi
            // 
            this.checkEditDisableTapi.Location = new System.Drawing.Point(12, 90);
            this.checkEditDisableTapi.Size = new System.Drawing.Size(336, 20);
            this.checkEditDisableTapi.Name = "checkEditDisableTapi";
            this.checkEditDisableTapi.TabIndex = 3;
            // 
            // buttonOk
            // 
            this.buttonOk.Location = new System.Drawing.Point(162, 116);
            this.buttonOk.Size = new System.Drawing.Size(90, 24);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.TabIndex = 4;
            this.buttonOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            // 
            // buttonCancel
            // 
            this.buttonCancel.Location = new System.Drawing.Point(258, 116);
            this.buttonCancel.Size = new System.Drawing.Size(90, 24);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.TabIndex = 5;
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            // 
            // FormTapiSettings
            // 
            this.ClientSize = new System.Drawing.Size(360, 150);
            this.Controls.Add(this.checkEditAutomatic);
            this.Controls.Add(this.labelLine);
            this.Controls.Add(this.comboBoxLine);
            this.Controls.Add(this.labelInternalLength);
            this.Controls.Add(this.spinEditInternalLength);
            this.Controls.Add(this.checkEditDisableTapi);
            this.Controls.Add(this.buttonOk);
            this.Controls.Add(this.buttonCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.AcceptButton = this.buttonOk;
            this.CancelButton = this.buttonCancel;
            this.Name = "FormTapiSettings";
            this.ResumeLayout(false);
        }

        #endregion

        private DevExpress.XtraEditors.CheckEdit checkEditAutomatic;
        private DevExpress.XtraEditors.LabelControl labelLine;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxLine;
        private DevExpress.XtraEditors.LabelControl labelInternalLength;
        private DevExpress.XtraEditors.SpinEdit spinEditInternalLength;
        private DevExpress.XtraEditors.CheckEdit checkEditDisableTapi;
        private DevExpress.XtraEditors.SimpleButton buttonOk;
        private DevExpress.XtraEditors.SimpleButton buttonCancel;
    }
}
