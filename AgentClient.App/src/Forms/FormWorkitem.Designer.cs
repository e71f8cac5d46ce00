namespace AgentClient.App.Forms
{
    partial class FormWorkitem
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
            this.components = new System.ComponentModel.Container();
            this.tableLayoutHeader = new System.Windows.Forms.TableLayoutPanel();
            this.labelFrom = new DevExpress.XtraEditors.LabelControl();
            this.labelTo = new DevExpress.XtraEditors.LabelControl();
            this.labelCc = new DevExpress.XtraEditors.LabelControl();
            this.labelSubject = new DevExpress.XtraEditors.LabelControl();
            this.labelSent = new DevExpress.XtraEditors.LabelControl();
            this.labelControlFromInbox = new DevExpress.XtraEditors.LabelControl();
            this.labelControlToInbox = new DevExpress.XtraEditors.LabelControl();
            this.labelControlCcInbox = new DevExpress.XtraEditors.LabelControl();
            this.labelControlSubjectInbox = new DevExpress.XtraEditors.LabelControl();
            this.labelControlSentInbox = new DevExpress.XtraEditors.LabelControl();
            this.flowButtons = new System.Windows.Forms.FlowLayoutPanel();
            this.buttonReply = new DevExpress.XtraEditors.SimpleButton();
            this.buttonSms = new DevExpress.XtraEditors.SimpleButton();
            this.buttonFax = new DevExpress.XtraEditors.SimpleButton();
            this.buttonLetter = new DevExpress.XtraEditors.SimpleButton();
            this.splitContainerControl = new DevExpress.XtraEditors.SplitContainerControl();
            this.richEditControlInbox = new DevExpress.XtraRichEdit.RichEditControl();
            this.attachmentControl = new AgentClient.App.Controls.AttachmentControl();
            this.pdfViewer = new DevExpress.XtraPdfViewer.PdfViewer();
            this.pictureEdit = new DevExpress.XtraEditors.PictureEdit();
            this.splitContainerInfo = new DevExpress.XtraEditors.SplitContainerControl();
            this.workitemInfoMail = new AgentClient.App.Controls.WorkitemInfo();
            this.workitemInfoDataSet = new AgentClient.App.Controls.WorkitemInfo();
            this.SuspendLayout();
            // 
            // tableLayoutHeader
            // 
            this.tableLayoutHeader.AutoSize = true;
            this.tableLayoutHeader.ColumnCount = 2;
            this.tableLayoutHeader.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutHeader.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutHeader.Controls.Add(this.labelFrom, 0, 0);
            this.tableLayoutHeader.Controls.Add(this.labelControlFromInbox, 1, 0);
            this.tableLayoutHeader.Controls.Add(this.labelTo, 0, 1);
            this.tableLayoutHeader.Controls.Add(this.labelControlToInbox, 1, 1);
            this.tableLayoutHeader.Controls.Add(this.labelCc, 0, 2);
            this.tableLayoutHeader.Controls.Add(this.labelControlCcInbox, 1, 2);
            this.tableLayoutHeader.Controls.Add(this.labelSubject, 0, 3);
            this.tableLayoutHeader.Controls.Add(this.labelControlSubjectInbox, 1, 3);
            this.tableLayoutHeader.Controls.Add(this.labelSent, 0, 4);
            this.tableLayoutHeader.Controls.Add(this.labelControlSentInbox, 1, 4);
            this.tableLayoutHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.tableLayoutHeader.Name = "tableLayoutHeader";
            this.tableLayoutHeader.RowCount = 5;
            // 
            // labels
            // 
            this.labelFrom.Name = "labelFrom";
            this.labelTo.Name = "labelTo";
            this.labelCc.Name = "labelCc";
            this.labelSubject.Name = "labelSubject";
            this.labelSent.Name = "labelSent";
            this.labelControlFromInbox.Name = "labelControlFromInbox";
            this.labelControlToInbox.Name = "labelControlToInbox";
            this.labelControlCcInbox.Name = "labelControlCcInbox";
            this.labelControlSubjectInbox.Name = "labelControlSubjectInbox";
            this.labelControlSentInbox.Name = "labelControlSentInbox";
            // 
            // flowButtons
            // 
            this.flowButtons.AutoSize = true;
            this.flowButtons.Controls.Add(this.buttonReply);
            this.flowButtons.Controls.Add(this.buttonSms);
            this.flowButtons.Controls.Add(this.buttonFax);
            this.flowButtons.Controls.Add(this.buttonLetter);
            this.flowButtons.Dock = System.Windows.Forms.DockStyle.Top;
            this.flowButtons.Name = "flowButtons";
            this.buttonReply.Name = "buttonReply";
            this.buttonReply.Click += new System.EventHandler(this.HandleReplyButtonClick);
            this.buttonSms.Name = "buttonSms";
            this.buttonSms.Click += new System.EventHandler(this.HandleChannelButtonClick);
            this.buttonFax.Name = "buttonFax";
            this.buttonFax.Click += new System.EventHandler(this.HandleChannelButtonClick);
            this.buttonLetter.Name = "buttonLetter";
            this.buttonLetter.Click += new System.EventHandler(this.HandleChannelButtonClick);
            // 
            // splitContainerControl: the message left, the opened attachment right
            // 
            this.splitContainerControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerControl.Name = "splitContainerControl";
            this.splitContainerControl.Panel1.Controls.Add(this.richEditControlInbox);
            this.splitContainerControl.Panel1.Controls.Add(this.attachmentControl);
            this.splitContainerControl.Panel2.Controls.Add(this.pdfViewer);
            this.splitContainerControl.Panel2.Controls.Add(this.pictureEdit);
            this.splitContainerControl.PanelVisibility = DevExpress.XtraEditors.SplitPanelVisibility.Panel1;
            // 
            // richEditControlInbox
            // 
            this.richEditControlInbox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.richEditControlInbox.Name = "richEditControlInbox";
            this.richEditControlInbox.ReadOnly = true;
            this.richEditControlInbox.HyperlinkClick += new DevExpress.XtraRichEdit.HyperlinkClickEventHandler(this.HandleInboxHyperlinkClick);
            // 
            // attachmentControl
            // 
            this.attachmentControl.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.attachmentControl.Name = "attachmentControl";
            this.attachmentControl.Height = 40;
            this.attachmentControl.AttachmentClick += new System.EventHandler(this.HandleAttachmentClick);
            // 
            // pdfViewer, pictureEdit
            // 
            this.pdfViewer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pdfViewer.Name = "pdfViewer";
            this.pictureEdit.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pictureEdit.Name = "pictureEdit";
            this.pictureEdit.MouseWheel += new System.Windows.Forms.MouseEventHandler(HandleMouseWheel);
            // 
            // splitContainerInfo: the message above, notes and history below
            // 
            this.splitContainerInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerInfo.Horizontal = false;
            this.splitContainerInfo.Name = "splitContainerInfo";
            this.splitContainerInfo.Panel1.Controls.Add(this.splitContainerControl);
            this.splitContainerInfo.Panel2.Controls.Add(this.workitemInfoMail);
            this.splitContainerInfo.Panel2.Controls.Add(this.workitemInfoDataSet);
            this.splitContainerInfo.SplitterPosition = 300;
            this.workitemInfoMail.Dock = System.Windows.Forms.DockStyle.Fill;
            this.workitemInfoMail.Name = "workitemInfoMail";
            this.workitemInfoDataSet.Dock = System.Windows.Forms.DockStyle.Right;
            this.workitemInfoDataSet.Name = "workitemInfoDataSet";
            // 
            // FormWorkitem
            // 
            this.ClientSize = new System.Drawing.Size(700, 560);
            this.Controls.Add(this.splitContainerInfo);
            this.Controls.Add(this.flowButtons);
            this.Controls.Add(this.tableLayoutHeader);
            this.Name = "FormWorkitem";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tableLayoutHeader;
        private DevExpress.XtraEditors.LabelControl labelFrom;
        private DevExpress.XtraEditors.LabelControl labelTo;
        private DevExpress.XtraEditors.LabelControl labelCc;
        private DevExpress.XtraEditors.LabelControl labelSubject;
        private DevExpress.XtraEditors.LabelControl labelSent;
        private DevExpress.XtraEditors.LabelControl labelControlFromInbox;
        private DevExpress.XtraEditors.LabelControl labelControlToInbox;
        private DevExpress.XtraEditors.LabelControl labelControlCcInbox;
        private DevExpress.XtraEditors.LabelControl labelControlSubjectInbox;
        private DevExpress.XtraEditors.LabelControl labelControlSentInbox;
        private System.Windows.Forms.FlowLayoutPanel flowButtons;
        private DevExpress.XtraEditors.SimpleButton buttonReply;
        private DevExpress.XtraEditors.SimpleButton buttonSms;
        private DevExpress.XtraEditors.SimpleButton buttonFax;
        private DevExpress.XtraEditors.SimpleButton buttonLetter;
        private DevExpress.XtraEditors.SplitContainerControl splitContainerControl;
        private DevExpress.XtraRichEdit.RichEditControl richEditControlInbox;
        private AgentClient.App.Controls.AttachmentControl attachmentControl;
        private DevExpress.XtraPdfViewer.PdfViewer pdfViewer;
        private DevExpress.XtraEditors.PictureEdit pictureEdit;
        private DevExpress.XtraEditors.SplitContainerControl splitContainerInfo;
        private AgentClient.App.Controls.WorkitemInfo workitemInfoMail;
        private AgentClient.App.Controls.WorkitemInfo workitemInfoDataSet;
    }
}
