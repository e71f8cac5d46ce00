namespace AgentClient.App.Forms
{
    partial class FormCallbackDisplay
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
            this.labelQuestion = new DevExpress.XtraEditors.LabelControl();
            this.labelSenderCaption = new DevExpress.XtraEditors.LabelControl();
            this.labelSender = new DevExpress.XtraEditors.LabelControl();
            this.labelCaller = new DevExpress.XtraEditors.LabelControl();
            this.memoEditRemark = new DevExpress.XtraEditors.MemoEdit();
            this.labelDeclineReason = new DevExpress.XtraEditors.LabelControl();
            this.textEditDeclineReason = new DevExpress.XtraEditors.TextEdit();
            this.buttonYes = new DevExpress.XtraEditors.SimpleButton();
            this.buttonNo = new DevExpress.XtraEditors.SimpleButton();
            this.SuspendLayout();
            // 
            // labelQuestion
            // 
            this.labelQuestion.Location = new System.Drawing.Point(12, 12);
            this.labelQuestion.Size = new System.Drawing.Size(336, 16);
            this.labelQuestion.Name = "labelQuestion";
            // 
            // labelSenderCaption
            // 
            this.labelSenderCaption.Location = new System.Drawing.Point(12, 36);
            this.labelSenderCaption.Size = new System.Drawing.Size(110, 16);
            this.labelSenderCaption.Name = "labelSenderCaption";
            // 
            // labelSender
            // 
            this.labelSender.Location = new System.Drawing.Point(128, 36);
            this.labelSender.Size = new System.Drawing.Size(220, 16);
            this.labelSender.Name = "labelSender";
            // 
            // labelCaller
            // 
            this.labelCaller.Location = new System.Drawing.Point(12, 58);
            this.labelCaller.Size = new System.Drawing.Size(336, 16);
            this.labelCaller.Name = "labelCaller";
            // 
            // memoEditRemark
            // 
            this.memoEditRemark.Location = new System.Drawing.Point(12, 80);
            this.memoEditRemark.Size = new System.Drawing.Size(336, 80);
            this.memoEditRemark.Name = "memoEditRemark";
            this.memoEditRemark.TabIndex = 0;
            this.memoEditRemark.Properties.ReadOnly = true;
            // 
            // labelDeclineReason
            // 
            this.labelDeclineReason.Location = new System.Drawing.Point(12, 170);
            this.labelDeclineReason.Size = new System.Drawing.Size(336, 16);
            this.labelDeclineReason.Name = "labelDeclineReason";
            // 
            // textEditDeclineReason
            // 
            this.textEditDeclineReason.Location = new System.Drawing.Point(12, 190);
            this.textEditDeclineReason.Size = new System.Drawing.Size(336, 20);
            this.textEditDeclineReason.Name = "textEditDeclineReason";
            this.textEditDeclineReason.TabIndex = 1;
            // 
            // buttonYes
            // 
            this.buttonYes.Location = new System.Drawing.Point(122, 218);
            this.buttonYes.Size = new System.Drawing.Size(130, 24);
            this.buttonYes.Name = "buttonYes";
            this.buttonYes.TabIndex = 2;
            this.buttonYes.DialogResult = System.Windows.Forms.DialogResult.Yes;
            // 
            // buttonNo
            // 
            this.buttonNo.Location = new System.Drawing.Point(258, 218);
            this.buttonNo.Size = new System.Drawing.Size(90, 24);
            this.buttonNo.Name = "buttonNo";
            this.buttonNo.TabIndex = 3;
            this.buttonNo.DialogResult = System.Windows.Forms.DialogResult.No;
            // 
            // FormCallbackDisplay
            // 
            this.ClientSize = new System.Drawing.Size(360, 250);
            this.Controls.Add(this.labelQuestion);
            this.Controls.Add(this.labelSenderCaption);
            this.Controls.Add(this.labelSender);
            this.Controls.Add(this.labelCaller);
            this.Controls.Add(this.memoEditRemark);
            this.Controls.Add(this.labelDeclineReason);
            this.Controls.Add(this.textEditDeclineReason);
            this.Controls.Add(this.buttonYes);
            this.Controls.Add(this.buttonNo);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.AcceptButton = this.buttonYes;
            this.CancelButton = this.buttonNo;
            this.Name = "FormCallbackDisplay";
            this.ResumeLayout(false);
        }

        #endregion

        private DevExpress.XtraEditors.LabelControl labelQuestion;
        private DevExpress.XtraEditors.LabelControl labelSenderCaption;
        private DevExpress.XtraEditors.LabelControl labelSender;
        private DevExpress.XtraEditors.LabelControl labelCaller;
        private DevExpress.XtraEditors.MemoEdit memoEditRemark;
        private DevExpress.XtraEditors.LabelControl labelDeclineReason;
        private DevExpress.XtraEditors.TextEdit textEditDeclineReason;
        private DevExpress.XtraEditors.SimpleButton buttonYes;
        private DevExpress.XtraEditors.SimpleButton buttonNo;
    }
}
