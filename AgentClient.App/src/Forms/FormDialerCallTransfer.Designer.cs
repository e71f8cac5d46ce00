namespace AgentClient.App.Forms
{
    partial class FormDialerCallTransfer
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
            this.listBoxQuickDials = new System.Windows.Forms.ListBox();
            this.buttonInquiry = new DevExpress.XtraEditors.SimpleButton();
            this.buttonBlind = new DevExpress.XtraEditors.SimpleButton();
            this.buttonCommit = new DevExpress.XtraEditors.SimpleButton();
            this.buttonReconnect = new DevExpress.XtraEditors.SimpleButton();
            this.buttonClose = new DevExpress.XtraEditors.SimpleButton();
            this.SuspendLayout();
            // 
            // listBoxQuickDials
            // 
            this.listBoxQuickDials.Location = new System.Drawing.Point(12, 12);
            this.listBoxQuickDials.Size = new System.Drawing.Size(280, 216);
            this.listBoxQuickDials.Name = "listBoxQuickDials";
            this.listBoxQuickDials.TabIndex = 0;
            // 
            // buttonInquiry
            // 
            this.buttonInquiry.Location = new System.Drawing.Point(304, 12);
            this.buttonInquiry.Size = new System.Drawing.Size(104, 26);
            this.buttonInquiry.Name = "buttonInquiry";
            this.buttonInquiry.TabIndex = 1;
            this.buttonInquiry.Click += new System.EventHandler(this.HandleButtonInquiryClick);
            // 
            // buttonBlind
            // 
            this.buttonBlind.Location = new System.Drawing.Point(304, 44);
            this.buttonBlind.Size = new System.Drawing.Size(104, 26);
            this.buttonBlind.Name = "buttonBlind";
            this.buttonBlind.TabIndex = 2;
            this.buttonBlind.Click += new System.EventHandler(this.HandleButtonBlindClick);
            // 
            // buttonCommit
            // 
            this.buttonCommit.Location = new System.Drawing.Point(304, 90);
            this.buttonCommit.Size = new System.Drawing.Size(104, 26);
            this.buttonCommit.Name = "buttonCommit";
            this.buttonCommit.TabIndex = 3;
            this.buttonCommit.Click += new System.EventHandler(this.HandleButtonCommitClick);
            // 
            // buttonReconnect
            // 
            this.buttonReconnect.Location = new System.Drawing.Point(304, 122);
            this.buttonReconnect.Size = new System.Drawing.Size(104, 26);
            this.buttonReconnect.Name = "buttonReconnect";
            this.buttonReconnect.TabIndex = 4;
            this.buttonReconnect.Click += new System.EventHandler(this.HandleButtonReconnectClick);
            // 
            // buttonClose
            // 
            this.buttonClose.Location = new System.Drawing.Point(304, 202);
            this.buttonClose.Size = new System.Drawing.Size(104, 26);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.TabIndex = 5;
            this.buttonClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            // 
            // FormDialerCallTransfer
            // 
            this.ClientSize = new System.Drawing.Size(420, 240);
            this.Controls.Add(this.listBoxQuickDials);
            this.Controls.Add(this.buttonInquiry);
            this.Controls.Add(this.buttonBlind);
            this.Controls.Add(this.buttonCommit);
            this.Controls.Add(this.buttonReconnect);
            this.Controls.Add(this.buttonClose);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.CancelButton = this.buttonClose;
            this.Name = "FormDialerCallTransfer";
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.ListBox listBoxQuickDials;
        private DevExpress.XtraEditors.SimpleButton buttonInquiry;
        private DevExpress.XtraEditors.SimpleButton buttonBlind;
        private DevExpress.XtraEditors.SimpleButton buttonCommit;
        private DevExpress.XtraEditors.SimpleButton buttonReconnect;
        private DevExpress.XtraEditors.SimpleButton buttonClose;
    }
}
