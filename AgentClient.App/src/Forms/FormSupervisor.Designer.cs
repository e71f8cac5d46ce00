namespace AgentClient.App.Forms
{
  using System;

  using WeifenLuo.WinFormsUI.Docking;

  partial class FormSupervisor
  {
    /// <summary>
    ///  Erforderliche Designervariable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary>
    /// Verwendete Ressourcen bereinigen.
    /// </summary>
    /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
    protected override void Dispose(bool disposing)
    {
      if (disposing && this.components != null)
      {
        this.components.Dispose();
      }

      base.Dispose(disposing);
    }

    #region Vom Windows Form-Designer generierter Code

    /// <summary>
    /// Erforderliche Methode für die Designerunterstützung.
    /// Der Inhalt der Methode mit dem Code-Editor nicht geändert werden.
    /// </summary>
    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormSupervisor));
      WeifenLuo.WinFormsUI.Docking.DockPanelSkin dockPanelSkin1 = new WeifenLuo.WinFormsUI.Docking.DockPanelSkin();
      WeifenLuo.WinFormsUI.Docking.AutoHideStripSkin autoHideStripSkin1 = new WeifenLuo.WinFormsUI.Docking.AutoHideStripSkin();
      WeifenLuo.WinFormsUI.Docking.DockPanelGradient dockPanelGradient1 = new WeifenLuo.WinFormsUI.Docking.DockPanelGradient();
      WeifenLuo.WinFormsUI.Docking.TabGradient tabGradient1 = new WeifenLuo.WinFormsUI.Docking.TabGradient();
      WeifenLuo.WinFormsUI.Docking.DockPaneStripSkin dockPaneStripSkin1 = new WeifenLuo.WinFormsUI.Docking.DockPaneStripSkin();
      WeifenLuo.WinFormsUI.Docking.DockPaneStripGradient dockPaneStripGradient1 = new WeifenLuo.WinFormsUI.Docking.DockPaneStripGradient();
      WeifenLuo.WinFormsUI.Docking.TabGradient tabGradient2 = new WeifenLuo.WinFormsUI.Docking.TabGradient();
      WeifenLuo.WinFormsUI.Docking.DockPanelGradient dockPanelGradient2 = new WeifenLuo.WinFormsUI.Docking.DockPanelGradient();
      WeifenLuo.WinFormsUI.Docking.TabGradient tabGradient3 = new WeifenLuo.WinFormsUI.Docking.TabGradient();
      WeifenLuo.WinFormsUI.Docking.DockPaneStripToolWindowGradient dockPaneStripToolWindowGradient1 = new WeifenLuo.WinFormsUI.Docking.DockPaneStripToolWindowGradient();
      WeifenLuo.WinFormsUI.Docking.TabGradient tabGradient4 = new WeifenLuo.WinFormsUI.Docking.TabGradient();
      WeifenLuo.WinFormsUI.Docking.TabGradient tabGradient5 = new WeifenLuo.WinFormsUI.Docking.TabGradient();
      WeifenLuo.WinFormsUI.Docking.DockPanelGradient dockPanelGradient3 = new WeifenLuo.WinFormsUI.Docking.DockPanelGradient();
      WeifenLuo.WinFormsUI.Docking.TabGradient tabGradient6 = new WeifenLuo.WinFormsUI.Docking.TabGradient();
      WeifenLuo.WinFormsUI.Docking.TabGradient tabGradient7 = new WeifenLuo.WinFormsUI.Docking.TabGradient();
      this.trackBarImage = new System.Windows.Forms.TrackBar();
      this.dockPanel = new WeifenLuo.WinFormsUI.Docking.DockPanel();
      this.dockPanel.Theme = new DockPanelTheme.PlainTheme();
      this.supervisorCommonToolStrip = new AgentClient.App.ToolStrips.SupervisorCommonToolStrip();
      this.menuStrip = new System.Windows.Forms.MenuStrip();
      this.loginToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.logoutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripMenuItemRefresh = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
      this.menuItemShowAgentMonitor = new System.Windows.Forms.ToolStripMenuItem();
      this.menuItemShowVideoMonitor = new System.Windows.Forms.ToolStripMenuItem();
      this.einstellungenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.menuItemAutoCallAnswer = new System.Windows.Forms.ToolStripMenuItem();
      this.statusStrip = new System.Windows.Forms.StatusStrip();
      this.toolStripStatusLedAcdAgent = new AgentClient.App.Controls.ToolStripStatusLed();
      this.toolStripStatusLedDialerAgent = new AgentClient.App.Controls.ToolStripStatusLed();
      this.toolStripStatusLed = new AgentClient.App.Controls.ToolStripStatusLed();
      this.customerToolStripStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
      this.toolStripStatusSipLedGreen = new System.Windows.Forms.ToolStripStatusLabel();
      this.toolStripStatusSipLedRed = new System.Windows.Forms.ToolStripStatusLabel();
      this.statusLabelSip = new System.Windows.Forms.ToolStripButton();
      this.statusLabelConnectionError = new System.Windows.Forms.ToolStripStatusLabel();
      this.toolStripImageTransferRate = new System.Windows.Forms.ToolStripSplitButton();
      this.toolStripMenuItem0 = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripMenuItem4 = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripMenuItem5 = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripMenuItem6 = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripMenuItem7 = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripMenuItem8 = new System.Windows.Forms.ToolStripMenuItem();
      ((System.ComponentModel.ISupportInitialize)(this.trackBarImage)).BeginInit();
      this.menuStrip.SuspendLayout();
      this.statusStrip.SuspendLayout();
      this.SuspendLayout();
      // 
      // trackBarImage
      // 
      resources.ApplyResources(this.trackBarImage, "trackBarImage");
      this.trackBarImage.Maximum = 100;
      this.trackBarImage.Name = "trackBarImage";
      this.trackBarImage.TickFrequency = 0;
      this.trackBarImage.Value = 1;
      // 
      // dockPanel
      // 
      this.dockPanel.BackColor = global::AgentClient.App.Properties.Settings.Default.FormBackColor;
      resources.ApplyResources(this.dockPanel, "dockPanel");
      this.dockPanel.DockBackColor = global::AgentClient.App.Properties.Settings.Default.FormBackColor;
      this.dockPanel.DocumentStyle = WeifenLuo.WinFormsUI.Docking.DocumentStyle.DockingWindow;
      this.dockPanel.Name = "dockPanel";
      this.dockPanel.ShowDocumentIcon = true;
      dockPanelGradient1.EndColor = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(223)))), ((int)(((byte)(220)))));
      dockPanelGradient1.StartColor = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(223)))), ((int)(((byte)(220)))));
      autoHideStripSkin1.DockStripGradient = dockPanelGradient1;
      tabGradient1.EndColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(243)))), ((int)(((byte)(240)))));
      tabGradient1.LinearGradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
      tabGradient1.StartColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(243)))), ((int)(((byte)(240)))));
      tabGradient1.TextColor = System.Drawing.Color.Black;
      autoHideStripSkin1.TabGradient = tabGradient1;
      autoHideStripSkin1.TextFont = new System.Drawing.Font("Segoe UI", 9F);
      dockPanelSkin1.AutoHideStripSkin = autoHideStripSkin1;
      tabGradient2.EndColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(243)))), ((int)(((byte)(240)))));
      tabGradient2.LinearGradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
      tabGradient2.StartColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(243)))), ((int)(((byte)(240)))));
      tabGradient2.TextColor = System.Drawing.Color.Black;
      dockPaneStripGradient1.ActiveTabGradient = tabGradient2;
      dockPanelGradient2.EndColor = System.Drawing.Color.FromArgb(((int)(((byte)(155)))), ((int)(((byte)(144)))), ((int)(((byte)(130)))));
      dockPanelGradient2.LinearGradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
      dockPanelGradient2.StartColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(234)))), ((int)(((byte)(232)))));
      dockPaneStripGradient1.DockStripGradient = dockPanelGradient2;
      tabGradient3.EndColor = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(233)))), ((int)(((byte)(230)))));
      tabGradient3.LinearGradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
      tabGradient3.StartColor = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(223)))), ((int)(((byte)(220)))));
      tabGradient3.TextColor = System.Drawing.Color.Black;
      dockPaneStripGradient1.InactiveTabGradient = tabGradient3;
      dockPaneStripSkin1.DocumentGradient = dockPaneStripGradient1;
      dockPaneStripSkin1.TextFont = new System.Drawing.Font("Segoe UI", 9F);
      tabGradient4.EndColor = System.Drawing.Color.FromArgb(((int)(((byte)(208)))), ((int)(((byte)(203)))), ((int)(((byte)(196)))));
      tabGradient4.LinearGradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
      tabGradient4.StartColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(213)))), ((int)(((byte)(206)))));
      tabGradient4.TextColor = System.Drawing.Color.Black;
      dockPaneStripToolWindowGradient1.ActiveCaptionGradient = tabGradient4;
      tabGradient5.EndColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(243)))), ((int)(((byte)(240)))));
      tabGradient5.LinearGradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
      tabGradient5.StartColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(243)))), ((int)(((byte)(240)))));
      tabGradient5.TextColor = System.Drawing.SystemColors.ControlText;
      dockPaneStripToolWindowGradient1.ActiveTabGradient = tabGradient5;
      dockPanelGradient3.EndColor = System.Drawing.Color.FromArgb(((int)(((byte)(155)))), ((int)(((byte)(144)))), ((int)(((byte)(130)))));
      dockPanelGradient3.LinearGradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
      dockPanelGradient3.StartColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(234)))), ((int)(((byte)(232)))));
      dockPaneStripToolWindowGradient1.DockStripGradient = dockPanelGradient3;
      tabGradient6.EndColor = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(233)))), ((int)(((byte)(230)))));
      tabGradient6.LinearGradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
      tabGradient6.StartColor = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(223)))), ((int)(((byte)(220)))));
      tabGradient6.TextColor = System.Drawing.Color.Black;
      dockPaneStripToolWindowGradient1.InactiveCaptionGradient = tabGradient6;
      tabGradient7.EndColor = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(233)))), ((int)(((byte)(230)))));
      tabGradient7.StartColor = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(223)))), ((int)(((byte)(220)))));
      tabGradient7.TextColor = System.Drawing.Color.Black;
      dockPaneStripToolWindowGradient1.InactiveTabGradient = tabGradient7;
      dockPaneStripSkin1.ToolWindowGradient = dockPaneStripToolWindowGradient1;
      dockPanelSkin1.DockPaneStripSkin = dockPaneStripSkin1;
      ((DockPanelTheme.PlainTheme)this.dockPanel.Theme).Skin = dockPanelSkin1;
      // 
      // supervisorCommonToolStrip
      // 
      resources.ApplyResources(this.supervisorCommonToolStrip, "supervisorCommonToolStrip");
      this.supervisorCommonToolStrip.Name = "supervisorCommonToolStrip";
      // 
      // menuStrip
      // 
      this.menuStrip.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(77)))), ((int)(((byte)(77)))), ((int)(((byte)(77)))));
      resources.ApplyResources(this.menuStrip, "menuStrip");
      this.menuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.loginToolStripMenuItem,
            this.einstellungenToolStripMenuItem});
      this.menuStrip.Name = "menuStrip";
      this.menuStrip.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
      // 
      // loginToolStripMenuItem
      // 
      this.loginToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.logoutToolStripMenuItem,
            this.toolStripMenuItemRefresh,
            this.toolStripSeparator1,
            this.menuItemShowAgentMonitor,
            this.menuItemShowVideoMonitor});
      this.loginToolStripMenuItem.ForeColor = System.Drawing.Color.Snow;
      this.loginToolStripMenuItem.Name = "loginToolStripMenuItem";
      resources.ApplyResources(this.loginToolStripMenuItem, "loginToolStripMenuItem");
      // 
      // logoutToolStripMenuItem
      // 
      this.logoutToolStripMenuItem.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
      this.logoutToolStripMenuItem.ForeColor = System.Drawing.Color.Black;
      this.logoutToolStripMenuItem.Name = "logoutToolStripMenuItem";
      resources.ApplyResources(this.logoutToolStripMenuItem, "logoutToolStripMenuItem");
      // 
      // toolStripMenuItemRefresh
      // 
      this.toolStripMenuItemRefresh.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
      this.toolStripMenuItemRefresh.ForeColor = System.Drawing.Color.Black;
      this.toolStripMenuItemRefresh.Name = "toolStripMenuItemRefresh";
      resources.ApplyResources(this.toolStripMenuItemRefresh, "toolStripMenuItemRefresh");
      // 
      // toolStripSeparator1
      // 
      this.toolStripSeparator1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
      this.toolStripSeparator1.Name = "toolStripSeparator1";
      resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
      // 
      // menuItemShowAgentMonitor
      // 
      this.menuItemShowAgentMonitor.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
      this.menuItemShowAgentMonitor.ForeColor = System.Drawing.Color.Black;
      this.menuItemShowAgentMonitor.Name = "menuItemShowAgentMonitor";
      resources.ApplyResources(this.menuItemShowAgentMonitor, "menuItemShowAgentMonitor");
      this.menuItemShowAgentMonitor.Click += new System.EventHandler(this.MenuItemShowAgentMonitorClick);
      // 
      // menuItemShowVideoMonitor
      // 
      this.menuItemShowVideoMonitor.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
      this.menuItemShowVideoMonitor.ForeColor = System.Drawing.Color.Black;
      this.menuItemShowVideoMonitor.Name = "menuItemShowVideoMonitor";
      resources.ApplyResources(this.menuItemShowVideoMonitor, "menuItemShowVideoMonitor");
      this.menuItemShowVideoMonitor.Click += new System.EventHandler(this.MenuItemShowVideoMonitorClick);
      // 
      // einstellungenToolStripMenuItem
      // 
      this.einstellungenToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuItemAutoCallAnswer});
      this.einstellungenToolStripMenuItem.ForeColor = System.Drawing.Color.Snow;
      this.einstellungenToolStripMenuItem.Name = "einstellungenToolStripMenuItem";
      resources.ApplyResources(this.einstellungenToolStripMenuItem, "einstellungenToolStripMenuItem");
      // 
      // menuItemAutoCallAnswer
      // 
      this.menuItemAutoCallAnswer.Name = "menuItemAutoCallAnswer";
      resources.ApplyResources(this.menuItemAutoCallAnswer, "menuItemAutoCallAnswer");
      this.menuItemAutoCallAnswer.Click += new System.EventHandler(this.AutoCallAnswerClick);
      // 
      // statusStrip
      // 
      this.statusStrip.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(243)))), ((int)(((byte)(240)))));
      this.statusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLedAcdAgent,
            this.toolStripStatusLedDialerAgent,
            this.toolStripStatusLed,
            this.customerToolStripStatusLabel,
            this.toolStripStatusSipLedGreen,
            this.toolStripStatusSipLedRed,
            this.statusLabelSip,
            this.statusLabelConnectionError,
            this.toolStripImageTransferRate});
      resources.ApplyResources(this.statusStrip, "statusStrip");
      this.statusStrip.Name = "statusStrip";
      this.statusStrip.ShowItemToolTips = true;
      this.statusStrip.SizingGrip = false;
      // 
      // toolStripStatusLedAcdAgent
      // 
      this.toolStripStatusLedAcdAgent.LedStyle = AgentClient.App.Controls.ToolStripStatusLed.ToolStripStatusLedStyles.Embedded17P;
      this.toolStripStatusLedAcdAgent.Name = "toolStripStatusLedAcdAgent";
      resources.ApplyResources(this.toolStripStatusLedAcdAgent, "toolStripStatusLedAcdAgent");
      this.toolStripStatusLedAcdAgent.StatusColor = AgentClient.App.Controls.ToolStripStatusLed.ToolStripStatusLedColors.Grey;
      // 
      // toolStripStatusLedDialerAgent
      // 
      this.toolStripStatusLedDialerAgent.LedStyle = AgentClient.App.Controls.ToolStripStatusLed.ToolStripStatusLedStyles.Embedded17P;
      this.toolStripStatusLedDialerAgent.Name = "toolStripStatusLedDialerAgent";
      resources.ApplyResources(this.toolStripStatusLedDialerAgent, "toolStripStatusLedDialerAgent");
      this.toolStripStatusLedDialerAgent.StatusColor = AgentClient.App.Controls.ToolStripStatusLed.ToolStripStatusLedColors.Grey;
      // 
      // toolStripStatusLed
      // 
      this.toolStripStatusLed.LedStyle = AgentClient.App.Controls.ToolStripStatusLed.ToolStripStatusLedStyles.Embedded17P;
      this.toolStripStatusLed.Margin = new System.Windows.Forms.Padding(5, 3, 5, 2);
      this.toolStripStatusLed.Name = "toolStripStatusLed";
      resources.ApplyResources(this.toolStripStatusLed, "toolStripStatusLed");
      this.toolStripStatusLed.StatusColor = AgentClient.App.Controls.ToolStripStatusLed.ToolStripStatusLedColors.Grey;
      // 
      // customerToolStripStatusLabel
      // 
      this.customerToolStripStatusLabel.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Left;
      this.customerToolStripStatusLabel.BorderStyle = System.Windows.Forms.Border3DStyle.Etched;
      this.customerToolStripStatusLabel.Name = "customerToolStripStatusLabel";
      resources.ApplyResources(this.customerToolStripStatusLabel, "customerToolStripStatusLabel");
      // 
      // toolStripStatusSipLedGreen
      // 
      this.toolStripStatusSipLedGreen.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Left;
      this.toolStripStatusSipLedGreen.Name = "toolStripStatusSipLedGreen";
      resources.ApplyResources(this.toolStripStatusSipLedGreen, "toolStripStatusSipLedGreen");
      // 
      // toolStripStatusSipLedRed
      // 
      this.toolStripStatusSipLedRed.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Left;
      this.toolStripStatusSipLedRed.Name = "toolStripStatusSipLedRed";
      resources.ApplyResources(this.toolStripStatusSipLedRed, "toolStripStatusSipLedRed");
      // 
      // statusLabelSip
      // 
      this.statusLabelSip.Name = "statusLabelSip";
      this.statusLabelSip.Padding = new System.Windows.Forms.Padding(6, 0, 0, 0);
      resources.ApplyResources(this.statusLabelSip, "statusLabelSip");
      this.statusLabelSip.Click += new System.EventHandler(this.HandleStatusLedSipPhoneClick);
      // 
      // statusLabelConnectionError
      // 
      this.statusLabelConnectionError.BackColor = System.Drawing.Color.Transparent;
      resources.ApplyResources(this.statusLabelConnectionError, "statusLabelConnectionError");
      this.statusLabelConnectionError.BorderStyle = System.Windows.Forms.Border3DStyle.Adjust;
      this.statusLabelConnectionError.ForeColor = System.Drawing.Color.White;
      this.statusLabelConnectionError.Name = "statusLabelConnectionError";
      this.statusLabelConnectionError.Padding = new System.Windows.Forms.Padding(30, 0, 30, 0);
      // 
      // toolStripImageTransferRate
      // 
      this.toolStripImageTransferRate.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
      this.toolStripImageTransferRate.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
      this.toolStripImageTransferRate.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem0,
            this.toolStripMenuItem1,
            this.toolStripMenuItem2,
            this.toolStripMenuItem3,
            this.toolStripMenuItem4,
            this.toolStripMenuItem5,
            this.toolStripMenuItem6,
            this.toolStripMenuItem7,
            this.toolStripMenuItem8});
      resources.ApplyResources(this.toolStripImageTransferRate, "toolStripImageTransferRate");
      this.toolStripImageTransferRate.Name = "toolStripImageTransferRate";
      this.toolStripImageTransferRate.ButtonClick += new System.EventHandler(this.ToolStripImageTransferRateButtonClick);
      this.toolStripImageTransferRate.DropDownItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.ToolStripSplitButton1DropDownItemClicked);
      // 
      // toolStripMenuItem0
      // 
      this.toolStripMenuItem0.Name = "toolStripMenuItem0";
      resources.ApplyResources(this.toolStripMenuItem0, "toolStripMenuItem0");
      this.toolStripMenuItem0.Tag = "1";
      // 
      // toolStripMenuItem1
      // 
      this.toolStripMenuItem1.Checked = true;
      this.toolStripMenuItem1.CheckState = System.Windows.Forms.CheckState.Checked;
      this.toolStripMenuItem1.Name = "toolStripMenuItem1";
      resources.ApplyResources(this.toolStripMenuItem1, "toolStripMenuItem1");
      this.toolStripMenuItem1.Tag = "2";
      // 
      // toolStripMenuItem2
      // 
      this.toolStripMenuItem2.Name = "toolStripMenuItem2";
      resources.ApplyResources(this.toolStripMenuItem2, "toolStripMenuItem2");
      this.toolStripMenuItem2.Tag = "3";
      // 
      // toolStripMenuItem3
      // 
      this.toolStripMenuItem3.Name = "toolStripMenuItem3";
      resources.ApplyResources(this.toolStripMenuItem3, "toolStripMenuItem3");
      this.toolStripMenuItem3.Tag = "4";
      // 
      // toolStripMenuItem4
      // 
      this.toolStripMenuItem4.Name = "toolStripMenuItem4";
      resources.ApplyResources(this.toolStripMenuItem4, "toolStripMenuItem4");
      this.toolStripMenuItem4.Tag = "5";
      // 
      // toolStripMenuItem5
      // 
      this.toolStripMenuItem5.Name = "toolStripMenuItem5";
      resources.ApplyResources(this.toolStripMenuItem5, "toolStripMenuItem5");
      this.toolStripMenuItem5.Tag = "6";
      // 
      // toolStripMenuItem6
      // 
      this.toolStripMenuItem6.Name = "toolStripMenuItem6";
      resources.ApplyResources(this.toolStripMenuItem6, "toolStripMenuItem6");
      this.toolStripMenuItem6.Tag = "7";
      // 
      // toolStripMenuItem7
      // 
      this.toolStripMenuItem7.Name = "toolStripMenuItem7";
      resources.ApplyResources(this.toolStripMenuItem7, "toolStripMenuItem7");
      this.toolStripMenuItem7.Tag = "8";
      // 
      // toolStripMenuItem8
      // 
      this.toolStripMenuItem8.Name = "toolStripMenuItem8";
      resources.ApplyResources(this.toolStripMenuItem8, "toolStripMenuItem8");
      this.toolStripMenuItem8.Tag = "9";
      // 
      // $this
      // 
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.trackBarImage);
      this.Controls.Add(this.dockPanel);
      this.Controls.Add(this.supervisorCommonToolStrip);
      this.Controls.Add(this.menuStrip);
      this.Controls.Add(this.statusStrip);
      this.DoubleBuffered = true;
      this.KeyPreview = true;
      this.Name = "FormSupervisor";
      this.ResizeBegin += new System.EventHandler(this.FormSupervisorResizeBegin);
      this.ResizeEnd += new System.EventHandler(this.FormSupervisorResizeEnd);
      ((System.ComponentModel.ISupportInitialize)(this.trackBarImage)).EndInit();
      this.menuStrip.ResumeLayout(false);
      this.menuStrip.PerformLayout();
      this.statusStrip.ResumeLayout(false);
      this.statusStrip.PerformLayout();
      this.ResumeLayout(false);
      this.PerformLayout();
    }

    #endregion
    private Controls.ToolStripStatusLed toolStripStatusLedAcdAgent;
    private System.Windows.Forms.StatusStrip statusStrip;
    private Controls.ToolStripStatusLed toolStripStatusLedDialerAgent;
    private System.Windows.Forms.ToolStripStatusLabel customerToolStripStatusLabel;
    private DockPanel dockPanel;
    private System.Windows.Forms.MenuStrip menuStrip;
    private System.Windows.Forms.ToolStripMenuItem loginToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem logoutToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemRefresh;
    private ToolStrips.SupervisorCommonToolStrip supervisorCommonToolStrip;
    private System.Windows.Forms.ToolStripSplitButton toolStripImageTransferRate;
    private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem1;
    private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem2;
    private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem3;
    private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem4;
    private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem5;
    private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem6;
    private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem7;
    private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem8;
    private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem0;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
    private System.Windows.Forms.ToolStripMenuItem menuItemShowAgentMonitor;
    private System.Windows.Forms.ToolStripMenuItem menuItemShowVideoMonitor;
    private Controls.ToolStripStatusLed toolStripStatusLed;
    private System.Windows.Forms.ToolStripStatusLabel statusLabelConnectionError;
    private System.Windows.Forms.TrackBar trackBarImage;
    private System.Windows.Forms.ToolStripStatusLabel toolStripStatusSipLedGreen;
    private System.Windows.Forms.ToolStripStatusLabel toolStripStatusSipLedRed;
    private System.Windows.Forms.ToolStripButton statusLabelSip;
    private System.Windows.Forms.ToolStripMenuItem einstellungenToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem menuItemAutoCallAnswer;
  }
}
