using AgentClient.App.ExtendedControls;
using AgentClient.App.Properties;
using AgentClient.App.ToolStrips;
using DevExpress.XtraEditors;


namespace AgentClient.App.Forms
{
    internal partial class FormDialerCallsHistory : XtraForm
    {
        System.Windows.Forms.GroupBox groupBox1;
        ToolStripEx toolStripEx1;
        System.Windows.Forms.ToolStripButton buttonOk;
        System.Windows.Forms.ToolStripButton buttonBackward;
        System.Windows.Forms.ToolStripLabel labelSite;
        System.Windows.Forms.ToolStripButton buttonForeward;
        System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        LabelControl labelDate;
        EnhancedTextBox labelDateValue;
        LabelControl labelAgent;
        EnhancedTextBox textBoxAgentValue;
        LabelControl labelCampaign;
        EnhancedTextBox textBoxCampaignValue;
        LabelControl labelDuration;
        EnhancedTextBox textBoxDurationValue;
        LabelControl labelPhoneNumber;
        EnhancedTextBox textBoxPhoneNumberValue;
        LabelControl labelResult;
        EnhancedTextBox textBoxResultValue;
        LabelControl labelComment;
        EnhancedTextBox textBoxCommentValue;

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
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormDialerCallsHistory));
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.labelDateValue = new EnhancedTextBox();
            this.textBoxCommentValue = new EnhancedTextBox();
            this.textBoxResultValue = new EnhancedTextBox();
            this.textBoxPhoneNumberValue = new EnhancedTextBox();
            this.textBoxDurationValue = new EnhancedTextBox();
            this.textBoxCampaignValue = new EnhancedTextBox();
            this.textBoxAgentValue = new EnhancedTextBox();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.labelDate = new LabelControl();
            this.labelAgent = new LabelControl();
            this.labelCampaign = new LabelControl();
            this.labelDuration = new LabelControl();
            this.labelPhoneNumber = new LabelControl();
            this.labelResult = new LabelControl();
            this.labelComment = new LabelControl();
            this.toolStripEx1 = new ToolStripEx();
            this.buttonOk = new System.Windows.Forms.ToolStripButton();
            this.buttonBackward = new System.Windows.Forms.ToolStripButton();
            this.labelSite = new System.Windows.Forms.ToolStripLabel();
            this.buttonForeward = new System.Windows.Forms.ToolStripButton();
            this.groupBox1.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.toolStripEx1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.BackColor = Settings.Default.FormBackColor;
            this.groupBox1.Controls.Add(this.tableLayoutPanel1);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.labelDate, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.labelDateValue, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.labelAgent, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.textBoxAgentValue, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.labelCampaign, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.textBoxCampaignValue, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.labelDuration, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.textBoxDurationValue, 1, 3);
            this.tableLayoutPanel1.Controls.Add(this.labelPhoneNumber, 0, 4);
            this.tableLayoutPanel1.Controls.Add(this.textBoxPhoneNumberValue, 1, 4);
            this.tableLayoutPanel1.Controls.Add(this.labelResult, 0, 5);
            this.tableLayoutPanel1.Controls.Add(this.textBoxResultValue, 1, 5);
            this.tableLayoutPanel1.Controls.Add(this.labelComment, 0, 6);
            this.tableLayoutPanel1.Controls.Add(this.textBoxCommentValue, 1, 6);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // labelDate
            // 
            resources.ApplyResources(this.labelDate, "labelDate");
            this.labelDate.Name = "labelDate";
            // 
            // labelDateValue
            // 
            this.labelDateValue.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            resources.ApplyResources(this.labelDateValue, "labelDateValue");
            this.labelDateValue.ForeColor = System.Drawing.Color.Black;
            this.labelDateValue.Name = "labelDateValue";
            this.labelDateValue.ReadOnly = true;
            // 
            // labelAgent
            // 
            resources.ApplyResources(this.labelAgent, "labelAgent");
            this.labelAgent.Name = "labelAgent";
            // 
            // textBoxAgentValue
            // 
            this.textBoxAgentValue.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            resources.ApplyResources(this.textBoxAgentValue, "textBoxAgentValue");
            this.textBoxAgentValue.ForeColor = System.Drawing.Color.Black;
            this.textBoxAgentValue.Name = "textBoxAgentValue";
            this.textBoxAgentValue.ReadOnly = true;
            // 
            // labelCampaign
            // 
            resources.ApplyResources(this.labelCampaign, "labelCampaign");
            this.labelCampaign.Name = "labelCampaign";
            // 
            // textBoxCampaignValue
            // 
            this.textBoxCampaignValue.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            resources.ApplyResources(this.textBoxCampaignValue, "textBoxCampaignValue");
            this.textBoxCampaignValue.ForeColor = System.Drawing.Color.Black;
            this.textBoxCampaignValue.Name = "textBoxCampaignValue";
            this.textBoxCampaignValue.ReadOnly = true;
            // 
            // labelDuration
            // 
            resources.ApplyResources(this.labelDuration, "labelDuration");
            this.labelDuration.Name = "labelDuration";
            // 
            // textBoxDurationValue
            // 
            this.textBoxDurationValue.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            resources.ApplyResources(this.textBoxDurationValue, "textBoxDurationValue");
            this.textBoxDurationValue.ForeColor = System.Drawing.Color.Black;
            this.textBoxDurationValue.Name = "textBoxDurationValue";
            this.textBoxDurationValue.ReadOnly = true;
            // 
            // labelPhoneNumber
            // 
            resources.ApplyResources(this.labelPhoneNumber, "labelPhoneNumber");
            this.labelPhoneNumber.Name = "labelPhoneNumber";
            // 
            // textBoxPhoneNumberValue
            // 
            this.textBoxPhoneNumberValue.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            resources.ApplyResources(this.textBoxPhoneNumberValue, "textBoxPhoneNumberValue");
            this.textBoxPhoneNumberValue.ForeColor = System.Drawing.Color.Black;
            this.textBoxPhoneNumberValue.Name = "textBoxPhoneNumberValue";
            this.textBoxPhoneNumberValue.ReadOnly = true;
            // 
            // labelResult
            // 
            resources.ApplyResources(this.labelResult, "labelResult");
            this.labelResult.Name = "labelResult";
            // 
            // textBoxResultValue
            // 
            this.textBoxResultValue.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            resources.ApplyResources(this.textBoxResultValue, "textBoxResultValue");
            this.textBoxResultValue.ForeColor = System.Drawing.Color.Black;
            this.textBoxResultValue.Name = "textBoxResultValue";
            this.textBoxResultValue.ReadOnly = true;
            // 
            // labelComment
            // 
            resources.ApplyResources(this.labelComment, "labelComment");
            this.labelComment.Name = "labelComment";
            // 
            // textBoxCommentValue
            // 
            this.textBoxCommentValue.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            resources.ApplyResources(this.textBoxCommentValue, "textBoxCommentValue");
            this.textBoxCommentValue.ForeColor = System.Drawing.Color.Black;
            this.textBoxCommentValue.Name = "textBoxCommentValue";
            this.textBoxCommentValue.ReadOnly = true;
            // 
            // toolStripEx1
            // 
            resources.ApplyResources(this.toolStripEx1, "toolStripEx1");
            this.toolStripEx1.BackgroundImage = Properties.Resources.BackgroundImage;
            this.toolStripEx1.ClickThrough = true;
            this.toolStripEx1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStripEx1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.buttonOk,
            this.buttonBackward,
            this.labelSite,
            this.buttonForeward});
            this.toolStripEx1.Name = "toolStripEx1";
            // 
            // buttonOk
            // 
            this.buttonOk.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.buttonOk.Image = Properties.Resources.check_green_24x24;
            resources.ApplyResources(this.buttonOk, "buttonOk");
            this.buttonOk.Margin = new System.Windows.Forms.Padding(0);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Click += new System.EventHandler(this.ButtonOkClick);
            // 
            // buttonBackward
            // 
            this.buttonBackward.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.buttonBackward.Image = Properties.Resources.arrowIn_24x24;
            resources.ApplyResources(this.buttonBackward, "buttonBackward");
            this.buttonBackward.Name = "buttonBackward";
            this.buttonBackward.Click += new System.EventHandler(this.ButtonBackwardClick);
            // 
            // labelSite
            // 
            this.labelSite.Name = "labelSite";
            resources.ApplyResources(this.labelSite, "labelSite");
            // 
            // buttonForeward
            // 
            this.buttonForeward.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.buttonForeward.Image = Properties.Resources.arrowOut_24x24;
            resources.ApplyResources(this.buttonForeward, "buttonForeward");
            this.buttonForeward.Name = "buttonForeward";
            this.buttonForeward.Click += new System.EventHandler(this.ButtonForewardClick);
            // 
            // FormDialerCallsHistory
            // 
            this.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("FormDialerCallsHistory.Appearance.ForeColor")));
            this.Appearance.Options.UseForeColor = true;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.toolStripEx1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormDialerCallsHistory";
            this.groupBox1.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.toolStripEx1.ResumeLayout(false);
            this.toolStripEx1.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}
