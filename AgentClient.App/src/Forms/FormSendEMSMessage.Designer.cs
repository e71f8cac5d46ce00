namespace AgentClient.App.Forms
{
    partial class FormSendEMSMessage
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
            this.tableLayoutHeader = new System.Windows.Forms.TableLayoutPanel();
            this.labelTo = new DevExpress.XtraEditors.LabelControl();
            this.labelCc = new DevExpress.XtraEditors.LabelControl();
            this.labelSubject = new DevExpress.XtraEditors.LabelControl();
            this.textEditTo = new DevExpress.XtraEditors.TextEdit();
            this.textEditCc = new DevExpress.XtraEditors.TextEdit();
            this.textEditSubject = new DevExpress.XtraEditors.TextEdit();
            this.richEditControlMessage = new DevExpress.XtraRichEdit.RichEditControl();
            this.attachmentControl = new AgentClient.App.Controls.AttachmentControl();
            this.flowButtons = new System.Windows.Forms.FlowLayoutPanel();
            this.buttonCancel = new DevExpress.XtraEditors.SimpleButton();
            this.buttonSend = new DevExpress.XtraEditors.SimpleButton();
            this.SuspendLayout();
            // 
            // tableLayoutHeader
            // 
            this.tableLayoutHeader.AutoSize = true;
            this.tableLayoutHeader.ColumnCount = 2;
            this.tableLayoutHeader.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutHeader.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutHeader.Controls.Add(this.labelTo, 0, 0);
            this.tableLayoutHeader.Controls.Add(this.textEditTo, 1, 0);
            this.tableLayoutHeader.Controls.Add(this.labelCc, 0, 1);
            this.tableLayoutHeader.Controls.Add(this.textEditCc, 1, 1);
            this.tableLayoutHeader.Controls.Add(this.labelSubject, 0, 2);
            this.tableLayoutHeader.Controls.Add(this.textEditSubject, 1, 2);
            this.tableLayoutHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.tableLayoutHeader.Name = "tableLayoutHeader";
            this.tableLayoutHeader.RowCount = 3;
            this.labelTo.Name = "labelTo";
            this.labelCc.Name = "labelCc";
            this.labelSubject.Name = "labelSubject";
            this.textEditTo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textEditTo.Name = "textEditTo";
            this.textEditTo.Properties.ReadOnly = true;
            this.textEditCc.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textEditCc.Name = "textEditCc";
            this.textEditCc.Properties.ReadOnly = true;
            this.textEditSubject.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textEditSubject.Name = "textEditSubject";
            this.textEditSubject.Properties.ReadOnly = true;
            // 
            // richEditControlMessage
            // 
            this.richEditControlMessage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.richEditControlMessage.Name = "richEditControlMessage";
            // 
            // attachmentControl
            // 
            this.attachmentControl.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.attachmentControl.Height = 40;
            this.attachmentControl.Name = "attachmentControl";
            // 
            // flowButtons
            // 
            this.flowButtons.AutoSize = true;
            this.flowButtons.Controls.Add(this.buttonCancel);
            this.flowButtons.Controls.Add(this.buttonSend);
            this.flowButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.flowButtons.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
            this.flowButtons.Name = "flowButtons";
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Click += new System.EventHandler(this.HandleCancelClick);
            this.buttonSend.Name = "buttonSend";
            this.buttonSend.Click += new System.EventHandler(this.HandleSendClick);
            // 
            // FormSendEMSMessage
            // 
            this.ClientSize = new System.Drawing.Size(600, 480);
            this.Controls.Add(this.richEditControlMessage);
            this.Controls.Add(this.attachmentControl);
            this.Controls.Add(this.flowButtons);
            this.Controls.Add(this.tableLayoutHeader);
            this.Name = "FormSendEMSMessage";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tableLayoutHeader;
        private DevExpress.XtraEditors.LabelControl labelTo;
        private DevExpress.XtraEditors.LabelControl labelCc;
        private DevExpress.XtraEditors.LabelControl labelSubject;
        private DevExpress.XtraEditors.TextEdit textEditTo;
        private DevExpress.XtraEditors.TextEdit textEditCc;
        private DevExpress.XtraEditors.TextEdit textEditSubject;
        private DevExpress.XtraRichEdit.RichEditControl richEditControlMessage;
        private AgentClient.App.Controls.AttachmentControl attachmentControl;
        private System.Windows.Forms.FlowLayoutPanel flowButtons;
        private DevExpress.XtraEditors.SimpleButton buttonCancel;
        private DevExpress.XtraEditors.SimpleButton buttonSend;
    }
}
