using AgentClient.App.ExtendedControls;
using AgentClient.Core.Supervisor;

namespace AgentClient.App.Forms
{
    partial class FormChat
    {
        /// <summary>
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Windows Form-Designer generierter Code

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormChat));
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.buttonSend = new ButtonEx();
            this.label1 = new DevExpress.XtraEditors.LabelControl();
            this.textboxOwnMessage = new System.Windows.Forms.RichTextBox();
            this.textboxChatHistory = new System.Windows.Forms.RichTextBox();
            this.labelUserType = new DevExpress.XtraEditors.LabelControl();
            this.labelName = new DevExpress.XtraEditors.LabelControl();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.groupBox1.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Controls.Add(this.buttonSend);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.textboxOwnMessage);
            this.groupBox1.Controls.Add(this.textboxChatHistory);
            this.groupBox1.ForeColor = System.Drawing.Color.Black;
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // buttonSend
            // 
            resources.ApplyResources(this.buttonSend, "buttonSend");
            this.buttonSend.Name = "buttonSend";
            this.buttonSend.UseVisualStyleBackColor = true;
            this.buttonSend.Click += new System.EventHandler(this.SendNewMessage);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("label1.Appearance.Font")));
            this.label1.Name = "label1";
            // 
            // textboxOwnMessage
            // 
            resources.ApplyResources(this.textboxOwnMessage, "textboxOwnMessage");
            this.textboxOwnMessage.BackColor = System.Drawing.Color.White;
            this.textboxOwnMessage.Name = "textboxOwnMessage";
            this.textboxOwnMessage.KeyDown += new System.Windows.Forms.KeyEventHandler(this.TextboxOwnMessageKeyDown);
            // 
            // textboxChatHistory
            // 
            resources.ApplyResources(this.textboxChatHistory, "textboxChatHistory");
            this.textboxChatHistory.BackColor = System.Drawing.Color.White;
            this.textboxChatHistory.Name = "textboxChatHistory";
            this.textboxChatHistory.ReadOnly = true;
            // 
            // labelUserType
            // 
            resources.ApplyResources(this.labelUserType, "labelUserType");
            this.labelUserType.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("labelUserType.Appearance.Font")));
            this.labelUserType.Name = "labelUserType";
            // 
            // labelName
            // 
            resources.ApplyResources(this.labelName, "labelName");
            this.labelName.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("labelName.Appearance.Font")));
            this.labelName.Name = "labelName";
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.labelUserType, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.labelName, 0, 1);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // FormChat
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Controls.Add(this.groupBox1);
            this.Name = "FormChat";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private delegate void AddChatPartnerOfflineDelegate();

        private delegate void AddMessageDelegate(string message, bool sender);

        private string chatMessage;
        private readonly ChatController chatController;
        private System.Windows.Forms.GroupBox groupBox1;
        private ButtonEx buttonSend;
        private DevExpress.XtraEditors.LabelControl label1;
        private System.Windows.Forms.RichTextBox textboxOwnMessage;
        private System.Windows.Forms.RichTextBox textboxChatHistory;
        private DevExpress.XtraEditors.LabelControl labelUserType;
        private DevExpress.XtraEditors.LabelControl labelName;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
    }
}
