namespace AgentClient.App.Controls
{
    partial class PhoneNumberDomain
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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PhoneNumberDomain));
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.buttonDial1 = new AgentClient.App.ExtendedControls.ButtonEx();
            this.buttonDial2 = new AgentClient.App.ExtendedControls.ButtonEx();
            this.buttonDial3 = new AgentClient.App.ExtendedControls.ButtonEx();
            this.buttonClipboard = new AgentClient.App.ExtendedControls.ButtonEx();
            this.buttonWebsite = new AgentClient.App.ExtendedControls.SplitButton();
            this.tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.radioButtonPhoneNumber1 = new System.Windows.Forms.RadioButton();
            this.textBoxPhoneNumber1 = new AgentClient.App.ExtendedControls.EnhancedTextBox();
            this.flowLayoutPanelButton1 = new System.Windows.Forms.FlowLayoutPanel();
            this.buttonBlock1 = new AgentClient.App.ExtendedControls.ButtonEx();
            this.radioButtonPhoneNumber2 = new System.Windows.Forms.RadioButton();
            this.textBoxPhoneNumber2 = new AgentClient.App.ExtendedControls.EnhancedTextBox();
            this.flowLayoutPanelButton2 = new System.Windows.Forms.FlowLayoutPanel();
            this.buttonBlock2 = new AgentClient.App.ExtendedControls.ButtonEx();
            this.radioButtonPhoneNumber3 = new System.Windows.Forms.RadioButton();
            this.textBoxPhoneNumber3 = new AgentClient.App.ExtendedControls.EnhancedTextBox();
            this.flowLayoutPanelButton3 = new System.Windows.Forms.FlowLayoutPanel();
            this.buttonBlock3 = new AgentClient.App.ExtendedControls.ButtonEx();
            this.labelCustomerNumber = new DevExpress.XtraEditors.LabelControl();
            this.textBoxCustomerNumber = new AgentClient.App.ExtendedControls.EnhancedTextBox();
            this.tableLayoutPanel.SuspendLayout();
            this.flowLayoutPanelButton1.SuspendLayout();
            this.flowLayoutPanelButton2.SuspendLayout();
            this.flowLayoutPanelButton3.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonDial1
            // 
            resources.ApplyResources(this.buttonDial1, "buttonDial1");
            this.buttonDial1.FlatAppearance.BorderSize = 0;
            this.buttonDial1.Image = global::AgentClient.App.Properties.Resources.anrufen_Size18;
            this.buttonDial1.Name = "buttonDial1";
            this.buttonDial1.ScaleImage = true;
            this.buttonDial1.UseVisualStyleBackColor = true;
            this.buttonDial1.Click += new System.EventHandler(this.HandleButtonDialClick);
            // 
            // buttonDial2
            // 
            resources.ApplyResources(this.buttonDial2, "buttonDial2");
            this.buttonDial2.FlatAppearance.BorderSize = 0;
            this.buttonDial2.Image = global::AgentClient.App.Properties.Resources.anrufen_Size18;
            this.buttonDial2.Name = "buttonDial2";
            this.buttonDial2.ScaleImage = true;
            this.buttonDial2.UseVisualStyleBackColor = true;
            this.buttonDial2.Click += new System.EventHandler(this.HandleButtonDialClick);
            // 
            // buttonDial3
            // 
            resources.ApplyResources(this.buttonDial3, "buttonDial3");
            this.buttonDial3.FlatAppearance.BorderSize = 0;
            this.buttonDial3.Image = global::AgentClient.App.Properties.Resources.anrufen_Size18;
            this.buttonDial3.Name = "buttonDial3";
            this.buttonDial3.ScaleImage = true;
            this.buttonDial3.UseVisualStyleBackColor = true;
            this.buttonDial3.Click += new System.EventHandler(this.HandleButtonDialClick);
            // 
            // buttonClipboard
            // 
            resources.ApplyResources(this.buttonClipboard, "buttonClipboard");
            this.buttonClipboard.Image = global::AgentClient.App.Properties.Resources.CopyToClipboard;
            this.buttonClipboard.Name = "buttonClipboard";
            this.buttonClipboard.UseVisualStyleBackColor = true;
            this.buttonClipboard.Click += new System.EventHandler(this.HandleButtonClipboardClick);
            // 
            // buttonWebsite
            // 
            resources.ApplyResources(this.buttonWebsite, "buttonWebsite");
            this.buttonWebsite.FlatAppearance.BorderSize = 0;
            this.buttonWebsite.ForeColor = System.Drawing.Color.Black;
            this.buttonWebsite.Image = global::AgentClient.App.Properties.Resources.GotoWebPage;
            this.buttonWebsite.Name = "buttonWebsite";
            this.buttonWebsite.UseVisualStyleBackColor = true;
            this.buttonWebsite.Click += new System.EventHandler(this.HandleButtonWebsiteClick);
            // 
            // tableLayoutPanel
            // 
            resources.ApplyResources(this.tableLayoutPanel, "tableLayoutPanel");
            this.tableLayoutPanel.Controls.Add(this.radioButtonPhoneNumber1, 0, 0);
            this.tableLayoutPanel.Controls.Add(this.textBoxPhoneNumber1, 1, 0);
            this.tableLayoutPanel.Controls.Add(this.flowLayoutPanelButton1, 2, 0);
            this.tableLayoutPanel.Controls.Add(this.radioButtonPhoneNumber2, 3, 0);
            this.tableLayoutPanel.Controls.Add(this.textBoxPhoneNumber2, 4, 0);
            this.tableLayoutPanel.Controls.Add(this.flowLayoutPanelButton2, 5, 0);
            this.tableLayoutPanel.Controls.Add(this.radioButtonPhoneNumber3, 6, 0);
            this.tableLayoutPanel.Controls.Add(this.textBoxPhoneNumber3, 7, 0);
            this.tableLayoutPanel.Controls.Add(this.flowLayoutPanelButton3, 8, 0);
            this.tableLayoutPanel.Controls.Add(this.labelCustomerNumber, 9, 0);
            this.tableLayoutPanel.Controls.Add(this.textBoxCustomerNumber, 10, 0);
            this.tableLayoutPanel.Controls.Add(this.buttonClipboard, 11, 0);
            this.tableLayoutPanel.Controls.Add(this.buttonWebsite, 13, 0);
            this.tableLayoutPanel.GrowStyle = System.Windows.Forms.TableLayoutPanelGrowStyle.AddColumns;
            this.tableLayoutPanel.Name = "tableLayoutPanel";
            // 
            // radioButtonPhoneNumber1
            // 
            resources.ApplyResources(this.radioButtonPhoneNumber1, "radioButtonPhoneNumber1");
            this.radioButtonPhoneNumber1.Name = "radioButtonPhoneNumber1";
            this.radioButtonPhoneNumber1.TabStop = true;
            this.radioButtonPhoneNumber1.UseVisualStyleBackColor = true;
            this.radioButtonPhoneNumber1.CheckedChanged += new System.EventHandler(this.HandleRadioButtonPhoneNumberCheckedChanged);
            // 
            // textBoxPhoneNumber1
            // 
            resources.ApplyResources(this.textBoxPhoneNumber1, "textBoxPhoneNumber1");
            this.textBoxPhoneNumber1.Name = "textBoxPhoneNumber1";
            this.textBoxPhoneNumber1.TextChanged += new System.EventHandler(this.HandleTextBoxPhoneNumberTextChanged);
            // 
            // flowLayoutPanelButton1
            // 
            resources.ApplyResources(this.flowLayoutPanelButton1, "flowLayoutPanelButton1");
            this.flowLayoutPanelButton1.Controls.Add(this.buttonDial1);
            this.flowLayoutPanelButton1.Controls.Add(this.buttonBlock1);
            this.flowLayoutPanelButton1.Name = "flowLayoutPanelButton1";
            // 
            // buttonBlock1
            // 
            resources.ApplyResources(this.buttonBlock1, "buttonBlock1");
            this.buttonBlock1.FlatAppearance.BorderSize = 0;
            this.buttonBlock1.Image = global::AgentClient.App.Properties.Resources.warning_24x24;
            this.buttonBlock1.Name = "buttonBlock1";
            this.buttonBlock1.ScaleImage = true;
            this.buttonBlock1.UseVisualStyleBackColor = true;
            this.buttonBlock1.Click += new System.EventHandler(this.HandleButtonBlockClick);
            // 
            // radioButtonPhoneNumber2
            // 
            resources.ApplyResources(this.radioButtonPhoneNumber2, "radioButtonPhoneNumber2");
            this.radioButtonPhoneNumber2.Name = "radioButtonPhoneNumber2";
            this.radioButtonPhoneNumber2.TabStop = true;
            this.radioButtonPhoneNumber2.UseVisualStyleBackColor = true;
            this.radioButtonPhoneNumber2.CheckedChanged += new System.EventHandler(this.HandleRadioButtonPhoneNumberCheckedChanged);
            // 
            // textBoxPhoneNumber2
            // 
            resources.ApplyResources(this.textBoxPhoneNumber2, "textBoxPhoneNumber2");
            this.textBoxPhoneNumber2.Name = "textBoxPhoneNumber2";
            this.textBoxPhoneNumber2.TextChanged += new System.EventHandler(this.HandleTextBoxPhoneNumberTextChanged);
            // 
            // flowLayoutPanelButton2
            // 
            resources.ApplyResources(this.flowLayoutPanelButton2, "flowLayoutPanelButton2");
            this.flowLayoutPanelButton2.Controls.Add(this.buttonDial2);
            this.flowLayoutPanelButton2.Controls.Add(this.buttonBlock2);
            this.flowLayoutPanelButton2.Name = "flowLayoutPanelButton2";
            // 
            // buttonBlock2
            // 
            resources.ApplyResources(this.buttonBlock2, "buttonBlock2");
            this.buttonBlock2.FlatAppearance.BorderSize = 0;
            this.buttonBlock2.Image = global::AgentClient.App.Properties.Resources.warning_24x24;
            this.buttonBlock2.Name = "buttonBlock2";
            this.buttonBlock2.ScaleImage = true;
            this.buttonBlock2.UseVisualStyleBackColor = true;
            this.buttonBlock2.Click += new System.EventHandler(this.HandleButtonBlockClick);
            // 
            // radioButtonPhoneNumber3
            // 
            resources.ApplyResources(this.radioButtonPhoneNumber3, "radioButtonPhoneNumber3");
            this.radioButtonPhoneNumber3.Name = "radioButtonPhoneNumber3";
            this.radioButtonPhoneNumber3.TabStop = true;
            this.radioButtonPhoneNumber3.UseVisualStyleBackColor = true;
            this.radioButtonPhoneNumber3.CheckedChanged += new System.EventHandler(this.HandleRadioButtonPhoneNumberCheckedChanged);
            // 
            // textBoxPhoneNumber3
            // 
            resources.ApplyResources(this.textBoxPhoneNumber3, "textBoxPhoneNumber3");
            this.textBoxPhoneNumber3.Name = "textBoxPhoneNumber3";
            this.textBoxPhoneNumber3.TextChanged += new System.EventHandler(this.HandleTextBoxPhoneNumberTextChanged);
            // 
            // flowLayoutPanelButton3
            // 
            resources.ApplyResources(this.flowLayoutPanelButton3, "flowLayoutPanelButton3");
            this.flowLayoutPanelButton3.Controls.Add(this.buttonDial3);
            this.flowLayoutPanelButton3.Controls.Add(this.buttonBlock3);
            this.flowLayoutPanelButton3.Name = "flowLayoutPanelButton3";
            // 
            // buttonBlock3
            // 
            resources.ApplyResources(this.buttonBlock3, "buttonBlock3");
            this.buttonBlock3.FlatAppearance.BorderSize = 0;
            this.buttonBlock3.Image = global::AgentClient.App.Properties.Resources.warning_24x24;
            this.buttonBlock3.Name = "buttonBlock3";
            this.buttonBlock3.ScaleImage = true;
            this.buttonBlock3.UseVisualStyleBackColor = true;
            this.buttonBlock3.Click += new System.EventHandler(this.HandleButtonBlockClick);
            // 
            // labelCustomerNumber
            // 
            resources.ApplyResources(this.labelCustomerNumber, "labelCustomerNumber");
            this.labelCustomerNumber.Name = "labelCustomerNumber";
            // 
            // textBoxCustomerNumber
            // 
            resources.ApplyResources(this.textBoxCustomerNumber, "textBoxCustomerNumber");
            this.textBoxCustomerNumber.Name = "textBoxCustomerNumber";
            this.textBoxCustomerNumber.TextChanged += new System.EventHandler(this.HandleTextBoxPhoneNumberTextChanged);
            // 
            // PhoneNumberDomain
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel);
            this.Name = "PhoneNumberDomain";
            this.tableLayoutPanel.ResumeLayout(false);
            this.tableLayoutPanel.PerformLayout();
            this.flowLayoutPanelButton1.ResumeLayout(false);
            this.flowLayoutPanelButton1.PerformLayout();
            this.flowLayoutPanelButton2.ResumeLayout(false);
            this.flowLayoutPanelButton2.PerformLayout();
            this.flowLayoutPanelButton3.ResumeLayout(false);
            this.flowLayoutPanelButton3.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel;
        private System.Windows.Forms.RadioButton radioButtonPhoneNumber1;
        private System.Windows.Forms.RadioButton radioButtonPhoneNumber2;
        private System.Windows.Forms.RadioButton radioButtonPhoneNumber3;
        private ExtendedControls.ButtonEx buttonDial3;
        private ExtendedControls.ButtonEx buttonDial2;
        private ExtendedControls.EnhancedTextBox textBoxCustomerNumber;
        private ExtendedControls.EnhancedTextBox textBoxPhoneNumber3;
        private ExtendedControls.EnhancedTextBox textBoxPhoneNumber2;
        private ExtendedControls.EnhancedTextBox textBoxPhoneNumber1;
        private ExtendedControls.ButtonEx buttonClipboard;
        private ExtendedControls.ButtonEx buttonDial1;
        private DevExpress.XtraEditors.LabelControl labelCustomerNumber;
        private System.Windows.Forms.ToolTip toolTip;
        private ExtendedControls.SplitButton buttonWebsite;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanelButton1;
        private ExtendedControls.ButtonEx buttonBlock1;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanelButton2;
        private ExtendedControls.ButtonEx buttonBlock2;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanelButton3;
        private ExtendedControls.ButtonEx buttonBlock3;
    }
}
