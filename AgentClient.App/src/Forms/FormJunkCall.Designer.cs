namespace AgentClient.App.Forms
{
    partial class FormJunkCall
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
            this.labelCaller = new DevExpress.XtraEditors.LabelControl();
            this.labelComment = new DevExpress.XtraEditors.LabelControl();
            this.memoEditComment = new DevExpress.XtraEditors.MemoEdit();
            this.checkEditPermanent = new DevExpress.XtraEditors.CheckEdit();
            this.buttonOk = new DevExpress.XtraEditors.SimpleButton();
            this.buttonCancel = new DevExpress.XtraEditors.SimpleButton();
            this.SuspendLayout();
            // 
            // labelCaller
            // 
            this.labelCaller.Location = new System.Drawing.Point(12, 12);
            this.labelCaller.Name = "labelCaller";
            this.labelCaller.Size = new System.Drawing.Size(360, 16);
            // 
            // labelComment
            // 
            this.labelComment.Location = new System.Drawing.Point(12, 38);
            this.labelComment.Name = "labelComment";
            this.labelComment.Size = new System.Drawing.Size(360, 16);
            // 
            // memoEditComment
            // 
            this.memoEditComment.Location = new System.Drawing.Point(12, 58);
            this.memoEditComment.Name = "memoEditComment";
            this.memoEditComment.Size = new System.Drawing.Size(360, 90);
            this.memoEditComment.TabIndex = 0;
            // 
            // checkEditPermanent
            // 
            this.checkEditPermanent.Location = new System.Drawing.Point(12, 156);
            this.checkEditPermanent.Name = "checkEditPermanent";
            this.checkEditPermanent.Size = new System.Drawing.Size(360, 20);
            this.checkEditPermanent.TabIndex = 1;
            // 
            // buttonOk
            // 
            this.buttonOk.Location = new System.Drawing.Point(166, 186);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Size = new System.Drawing.Size(110, 24);
            this.buttonOk.TabIndex = 2;
            this.buttonOk.Click += new System.EventHandler(this.HandleButtonOkClick);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Location = new System.Drawing.Point(282, 186);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(90, 24);
            this.buttonCancel.TabIndex = 3;
            this.buttonCancel.Click += new System.EventHandler(this.HandleButtonCancelClick);
            // 
            // FormJunkCall
            // 
            this.AcceptButton = this.buttonOk;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(384, 222);
            this.Controls.Add(this.labelCaller);
            this.Controls.Add(this.labelComment);
            this.Controls.Add(this.memoEditComment);
            this.Controls.Add(this.checkEditPermanent);
            this.Controls.Add(this.buttonOk);
            this.Controls.Add(this.buttonCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormJunkCall";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.ResumeLayout(false);
        }

        #endregion

        private DevExpress.XtraEditors.LabelControl labelCaller;
        private DevExpress.XtraEditors.LabelControl labelComment;
        private DevExpress.XtraEditors.MemoEdit memoEditComment;
        private DevExpress.XtraEditors.CheckEdit checkEditPermanent;
        private DevExpress.XtraEditors.SimpleButton buttonOk;
        private DevExpress.XtraEditors.SimpleButton buttonCancel;
    }
}
