namespace AgentClient.App.ToolStrips
{
   partial class SupervisorCommonToolStrip
   {
      /// <summary>
      /// Required designer variable.
      /// </summary>
      private System.ComponentModel.IContainer components = null;

      #region Windows Form Designer generated code

      /// <summary>
      /// Clean up any resources being used.
      /// </summary>
      /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
      protected override void Dispose(bool disposing)
      {
         if (disposing && components != null)
         {
            components.Dispose();
         }
         base.Dispose(disposing);
      }

      /// <summary>
      /// Required method for Designer support - do not modify
      /// the contents of this method with the code editor.
      /// </summary>
      private void InitializeComponent()
      {
         System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SupervisorCommonToolStrip));
         this.toolStrip = new AgentClient.App.ToolStrips.ToolStripEx();
         this.toolStripButtonLogout = new System.Windows.Forms.ToolStripButton();
         this.toolStripLabelAgentNumberPreFix = new System.Windows.Forms.ToolStripLabel();
         this.toolStripTextBoxAgentNumber = new System.Windows.Forms.ToolStripTextBox();
         this.toolStripLabelAgentNumberPostFix = new System.Windows.Forms.ToolStripLabel();
         this.toolStripButtonChangeNumber = new System.Windows.Forms.ToolStripButton();
         this.toolStripButtonMakeOutDialNow = new System.Windows.Forms.ToolStripButton();
         this.toolStripButtonAnswerCall = new System.Windows.Forms.ToolStripButton();
         this.toolStripButtonHangUp = new System.Windows.Forms.ToolStripButton();
         this.separator1 = new System.Windows.Forms.ToolStripSeparator();
         this.buttonChat = new System.Windows.Forms.ToolStripButton();
         this.separator2 = new System.Windows.Forms.ToolStripSeparator();
         this.buttonStartMonitoring = new System.Windows.Forms.ToolStripButton();
         this.buttonStopMonitoring = new System.Windows.Forms.ToolStripButton();
         this.buttonStartShareScreen = new System.Windows.Forms.ToolStripButton();
         this.buttonStopShareScreen = new System.Windows.Forms.ToolStripButton();
         this.separator3 = new System.Windows.Forms.ToolStripSeparator();
         this.buttonStopChannelAgent = new System.Windows.Forms.ToolStripButton();
         this.buttonStartChannelAgent = new System.Windows.Forms.ToolStripButton();
         this.buttonStopChannelCustomer = new System.Windows.Forms.ToolStripButton();
         this.buttonStartChannelCustomer = new System.Windows.Forms.ToolStripButton();
         this.separator4 = new System.Windows.Forms.ToolStripSeparator();
         this.buttonStartAgentTalk = new System.Windows.Forms.ToolStripButton();
         this.buttonStopAgentTalk = new System.Windows.Forms.ToolStripButton();
         this.supervisorToolStripItem = new AgentClient.App.Controls.SupervisorToolStripItem();
         this.supervisorMonitoredAgentToolStripItem = new AgentClient.App.Controls.SupervisorMonitoredAgentToolStripItem();
         this.toolStrip.SuspendLayout();
         this.SuspendLayout();
         // 
         // toolStrip
         // 
         resources.ApplyResources(this.toolStrip, "toolStrip");
         this.toolStrip.BackColor = System.Drawing.SystemColors.Control;
         this.toolStrip.BackgroundImage = global::AgentClient.App.Properties.Resources.BackgroundImage;
         this.toolStrip.ClickThrough = true;
         this.toolStrip.GripMargin = new System.Windows.Forms.Padding(0);
         this.toolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
         this.toolStrip.ImageScalingSize = new System.Drawing.Size(40, 40);
         this.toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButtonLogout,
            this.toolStripLabelAgentNumberPreFix,
            this.toolStripTextBoxAgentNumber,
            this.toolStripLabelAgentNumberPostFix,
            this.toolStripButtonChangeNumber,
            this.toolStripButtonMakeOutDialNow,
            this.toolStripButtonAnswerCall,
            this.toolStripButtonHangUp,
            this.separator1,
            this.buttonChat,
            this.separator2,
            this.buttonStartMonitoring,
            this.buttonStopMonitoring,
            this.buttonStartShareScreen,
            this.buttonStopShareScreen,
            this.separator3,
            this.buttonStopChannelAgent,
            this.buttonStartChannelAgent,
            this.buttonStopChannelCustomer,
            this.buttonStartChannelCustomer,
            this.separator4,
            this.buttonStartAgentTalk,
            this.buttonStopAgentTalk,
            this.supervisorToolStripItem,
            this.supervisorMonitoredAgentToolStripItem});
         this.toolStrip.Name = "toolStrip";
         this.toolStrip.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
         this.toolStrip.Stretch = true;
         // 
         // toolStripButtonLogout
         // 
         this.toolStripButtonLogout.BackColor = System.Drawing.Color.Transparent;
         this.toolStripButtonLogout.Image = global::AgentClient.App.Properties.Resources.LockClosed_Dockbar;
         resources.ApplyResources(this.toolStripButtonLogout, "toolStripButtonLogout");
         this.toolStripButtonLogout.Name = "toolStripButtonLogout";
         this.toolStripButtonLogout.Click += new System.EventHandler(this.ToolStripButtonLogoutClick);
         // 
         // toolStripLabelAgentNumberPreFix
         // 
         this.toolStripLabelAgentNumberPreFix.BackColor = System.Drawing.Color.Transparent;
         resources.ApplyResources(this.toolStripLabelAgentNumberPreFix, "toolStripLabelAgentNumberPreFix");
         this.toolStripLabelAgentNumberPreFix.Name = "toolStripLabelAgentNumberPreFix";
         // 
         // toolStripTextBoxAgentNumber
         // 
         resources.ApplyResources(this.toolStripTextBoxAgentNumber, "toolStripTextBoxAgentNumber");
         this.toolStripTextBoxAgentNumber.Name = "toolStripTextBoxAgentNumber";
         // 
         // toolStripLabelAgentNumberPostFix
         // 
         this.toolStripLabelAgentNumberPostFix.BackColor = System.Drawing.Color.Transparent;
         resources.ApplyResources(this.toolStripLabelAgentNumberPostFix, "toolStripLabelAgentNumberPostFix");
         this.toolStripLabelAgentNumberPostFix.Name = "toolStripLabelAgentNumberPostFix";
         // 
         // toolStripButtonChangeNumber
         // 
         this.toolStripButtonChangeNumber.BackColor = System.Drawing.Color.Transparent;
         resources.ApplyResources(this.toolStripButtonChangeNumber, "toolStripButtonChangeNumber");
         this.toolStripButtonChangeNumber.Image = global::AgentClient.App.Properties.Resources.wechseln;
         this.toolStripButtonChangeNumber.Name = "toolStripButtonChangeNumber";
         // 
         // toolStripButtonMakeOutDialNow
         // 
         this.toolStripButtonMakeOutDialNow.BackColor = System.Drawing.Color.Transparent;
         resources.ApplyResources(this.toolStripButtonMakeOutDialNow, "toolStripButtonMakeOutDialNow");
         this.toolStripButtonMakeOutDialNow.Image = global::AgentClient.App.Properties.Resources.user_25x25;
         this.toolStripButtonMakeOutDialNow.Name = "toolStripButtonMakeOutDialNow";
         this.toolStripButtonMakeOutDialNow.Click += new System.EventHandler(this.HandleButtonMakeOutDialNowClick);
         // 
         // toolStripButtonAnswerCall
         // 
         resources.ApplyResources(this.toolStripButtonAnswerCall, "toolStripButtonAnswerCall");
         this.toolStripButtonAnswerCall.BackColor = System.Drawing.Color.Transparent;
         this.toolStripButtonAnswerCall.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
         this.toolStripButtonAnswerCall.Image = global::AgentClient.App.Properties.Resources.annehmen;
         this.toolStripButtonAnswerCall.Name = "toolStripButtonAnswerCall";
         this.toolStripButtonAnswerCall.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
         this.toolStripButtonAnswerCall.Click += new System.EventHandler(this.OnButtonAnswerClick);
         // 
         // toolStripButtonHangUp
         // 
         this.toolStripButtonHangUp.BackColor = System.Drawing.Color.Transparent;
         this.toolStripButtonHangUp.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
         resources.ApplyResources(this.toolStripButtonHangUp, "toolStripButtonHangUp");
         this.toolStripButtonHangUp.Image = global::AgentClient.App.Properties.Resources.auflegen;
         this.toolStripButtonHangUp.Margin = new System.Windows.Forms.Padding(5, 1, 5, 2);
         this.toolStripButtonHangUp.Name = "toolStripButtonHangUp";
         this.toolStripButtonHangUp.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
         this.toolStripButtonHangUp.Click += new System.EventHandler(this.OnButtonHangUpClick);
         // 
         // separator1
         // 
         this.separator1.Name = "separator1";
         resources.ApplyResources(this.separator1, "separator1");
         // 
         // buttonChat
         // 
         this.buttonChat.BackColor = System.Drawing.Color.Transparent;
         resources.ApplyResources(this.buttonChat, "buttonChat");
         this.buttonChat.Image = global::AgentClient.App.Properties.Resources.chat_24x24;
         this.buttonChat.Name = "buttonChat";
         this.buttonChat.Click += new System.EventHandler(this.ButtonChatClick);
         // 
         // separator2
         // 
         this.separator2.Name = "separator2";
         resources.ApplyResources(this.separator2, "separator2");
         // 
         // buttonStartMonitoring
         // 
         this.buttonStartMonitoring.BackColor = System.Drawing.Color.Transparent;
         resources.ApplyResources(this.buttonStartMonitoring, "buttonStartMonitoring");
         this.buttonStartMonitoring.Image = global::AgentClient.App.Properties.Resources.Rückfrage_Size241;
         this.buttonStartMonitoring.Name = "buttonStartMonitoring";
         this.buttonStartMonitoring.Click += new System.EventHandler(this.ButtonStartMonitoringClick);
         // 
         // buttonStopMonitoring
         // 
         this.buttonStopMonitoring.BackColor = System.Drawing.Color.Transparent;
         resources.ApplyResources(this.buttonStopMonitoring, "buttonStopMonitoring");
         this.buttonStopMonitoring.Image = global::AgentClient.App.Properties.Resources.user_25x25;
         this.buttonStopMonitoring.Name = "buttonStopMonitoring";
         this.buttonStopMonitoring.Click += new System.EventHandler(this.ButtonStopMonitoringClick);
         // 
         // buttonStartShareScreen
         // 
         this.buttonStartShareScreen.BackColor = System.Drawing.Color.Transparent;
         resources.ApplyResources(this.buttonStartShareScreen, "buttonStartShareScreen");
         this.buttonStartShareScreen.Image = global::AgentClient.App.Properties.Resources.monitor_ansehen_24x24;
         this.buttonStartShareScreen.Name = "buttonStartShareScreen";
         this.buttonStartShareScreen.Click += new System.EventHandler(this.ButtonStartShareScreenClick);
         // 
         // buttonStopShareScreen
         // 
         this.buttonStopShareScreen.BackColor = System.Drawing.Color.Transparent;
         resources.ApplyResources(this.buttonStopShareScreen, "buttonStopShareScreen");
         this.buttonStopShareScreen.Image = global::AgentClient.App.Properties.Resources.monitor_aus_24x24;
         this.buttonStopShareScreen.Name = "buttonStopShareScreen";
         this.buttonStopShareScreen.Click += new System.EventHandler(this.ButtonStopShareScreenClick);
         // 
         // separator3
         // 
         this.separator3.Name = "separator3";
         resources.ApplyResources(this.separator3, "separator3");
         // 
         // buttonStopChannelAgent
         // 
         this.buttonStopChannelAgent.BackColor = System.Drawing.Color.Transparent;
         resources.ApplyResources(this.buttonStopChannelAgent, "buttonStopChannelAgent");
         this.buttonStopChannelAgent.Image = global::AgentClient.App.Properties.Resources.lautsprecher_25x25;
         this.buttonStopChannelAgent.Name = "buttonStopChannelAgent";
         this.buttonStopChannelAgent.Click += new System.EventHandler(this.ButtonStopChannelAgentClick);
         // 
         // buttonStartChannelAgent
         // 
         this.buttonStartChannelAgent.BackColor = System.Drawing.Color.Transparent;
         resources.ApplyResources(this.buttonStartChannelAgent, "buttonStartChannelAgent");
         this.buttonStartChannelAgent.Image = global::AgentClient.App.Properties.Resources.lautsprecher_aus_24x24;
         this.buttonStartChannelAgent.Name = "buttonStartChannelAgent";
         this.buttonStartChannelAgent.Click += new System.EventHandler(this.ButtonStartChannelAgentClick);
         // 
         // buttonStopChannelCustomer
         // 
         this.buttonStopChannelCustomer.BackColor = System.Drawing.Color.Transparent;
         resources.ApplyResources(this.buttonStopChannelCustomer, "buttonStopChannelCustomer");
         this.buttonStopChannelCustomer.Image = global::AgentClient.App.Properties.Resources.lautsprecher_25x25;
         this.buttonStopChannelCustomer.Name = "buttonStopChannelCustomer";
         this.buttonStopChannelCustomer.Click += new System.EventHandler(this.ButtonStopChannelCustomerClick);
         // 
         // buttonStartChannelCustomer
         // 
         this.buttonStartChannelCustomer.BackColor = System.Drawing.Color.Transparent;
         resources.ApplyResources(this.buttonStartChannelCustomer, "buttonStartChannelCustomer");
         this.buttonStartChannelCustomer.Image = global::AgentClient.App.Properties.Resources.lautsprecher_aus_24x24;
         this.buttonStartChannelCustomer.Name = "buttonStartChannelCustomer";
         this.buttonStartChannelCustomer.Click += new System.EventHandler(this.ButtonStartChannelCustomerClick);
         // 
         // separator4
         // 
         this.separator4.Name = "separator4";
         resources.ApplyResources(this.separator4, "separator4");
         // 
         // buttonStartAgentTalk
         // 
         this.buttonStartAgentTalk.BackColor = System.Drawing.Color.Transparent;
         resources.ApplyResources(this.buttonStartAgentTalk, "buttonStartAgentTalk");
         this.buttonStartAgentTalk.Image = global::AgentClient.App.Properties.Resources.talk_to_agent_24x24;
         this.buttonStartAgentTalk.Name = "buttonStartAgentTalk";
         this.buttonStartAgentTalk.Click += new System.EventHandler(this.ButtonStartAgentTalkClick);
         // 
         // buttonStopAgentTalk
         // 
         this.buttonStopAgentTalk.BackColor = System.Drawing.Color.Transparent;
         resources.ApplyResources(this.buttonStopAgentTalk, "buttonStopAgentTalk");
         this.buttonStopAgentTalk.Image = global::AgentClient.App.Properties.Resources.falsche_rufnummer_24x24;
         this.buttonStopAgentTalk.Name = "buttonStopAgentTalk";
         this.buttonStopAgentTalk.Click += new System.EventHandler(this.ButtonStopAgentTalkClick);
         // 
         // supervisorToolStripItem
         // 
         this.supervisorToolStripItem.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
         this.supervisorToolStripItem.BackColor = System.Drawing.Color.Transparent;
         this.supervisorToolStripItem.Name = "supervisorToolStripItem";
         resources.ApplyResources(this.supervisorToolStripItem, "supervisorToolStripItem");
         // 
         // supervisorMonitoredAgentToolStripItem
         // 
         this.supervisorMonitoredAgentToolStripItem.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
         this.supervisorMonitoredAgentToolStripItem.BackColor = System.Drawing.Color.Transparent;
         resources.ApplyResources(this.supervisorMonitoredAgentToolStripItem, "supervisorMonitoredAgentToolStripItem");
         this.supervisorMonitoredAgentToolStripItem.Name = "supervisorMonitoredAgentToolStripItem";
         // 
         // SupervisorCommonToolStrip
         // 
         resources.ApplyResources(this, "$this");
         this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
         this.Controls.Add(this.toolStrip);
         this.Name = "SupervisorCommonToolStrip";
         this.toolStrip.ResumeLayout(false);
         this.toolStrip.PerformLayout();
         this.ResumeLayout(false);

      }

      #endregion

      private ToolStripEx toolStrip;
      public System.Windows.Forms.ToolStripTextBox toolStripTextBoxAgentNumber;
      public System.Windows.Forms.ToolStripButton toolStripButtonLogout;
      public System.Windows.Forms.ToolStripButton toolStripButtonMakeOutDialNow;
      protected System.Windows.Forms.ToolStripSeparator separator1;
      public System.Windows.Forms.ToolStripLabel toolStripLabelAgentNumberPreFix;
      public System.Windows.Forms.ToolStripLabel toolStripLabelAgentNumberPostFix;
      public System.Windows.Forms.ToolStripButton buttonChat;
      public System.Windows.Forms.ToolStripButton buttonStartMonitoring;
      public System.Windows.Forms.ToolStripButton buttonStopMonitoring;
      public System.Windows.Forms.ToolStripButton buttonStartShareScreen;
      public System.Windows.Forms.ToolStripButton buttonStopShareScreen;
      public System.Windows.Forms.ToolStripButton buttonStopChannelAgent;
      public System.Windows.Forms.ToolStripButton buttonStartChannelAgent;
      public System.Windows.Forms.ToolStripButton buttonStopChannelCustomer;
      public System.Windows.Forms.ToolStripButton buttonStartChannelCustomer;
      public System.Windows.Forms.ToolStripButton buttonStartAgentTalk;
      public System.Windows.Forms.ToolStripButton buttonStopAgentTalk;
      private System.Windows.Forms.ToolStripSeparator separator2;
      private System.Windows.Forms.ToolStripSeparator separator3;
      private System.Windows.Forms.ToolStripSeparator separator4;
      private Controls.SupervisorToolStripItem supervisorToolStripItem;
      private Controls.SupervisorMonitoredAgentToolStripItem supervisorMonitoredAgentToolStripItem;
      public System.Windows.Forms.ToolStripButton toolStripButtonAnswerCall;
      public System.Windows.Forms.ToolStripButton toolStripButtonHangUp;
      public System.Windows.Forms.ToolStripButton toolStripButtonChangeNumber;
   }
}
