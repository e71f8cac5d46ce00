using System;
using System.Drawing;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;

namespace AgentClient.App.Forms
{
    internal partial class FormMain : Form4Com
    {
        #region --- Initialization

        /// <summary>
        /// Builds menus, dock panel and status bar; all four dock-side items share one handler.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormMain));
            this.webBrowser = new System.Windows.Forms.WebBrowser();
            this.tableLayoutPanelMain = new System.Windows.Forms.TableLayoutPanel();
            this.dockPanel = new WeifenLuo.WinFormsUI.Docking.DockPanel();
            this.dockPanel.Theme = new DockPanelTheme.PlainTheme();
            this.dialerCommonToolStrip = new AgentClient.App.ToolStrips.DialerCommonToolStrip();
            this.menuStrip = new System.Windows.Forms.MenuStrip();
            this.loginToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.logoutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemRefresh = new System.Windows.Forms.ToolStripMenuItem();
            this.acdToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemAcdGroupBlocking = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator10 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItemAgentCallHistory = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemCallInfoText = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemBrowser = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemChatBrowser = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemCallReason = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItemEmailQualifying = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemCustomerFeedback = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemWorkFlow = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemGroupMonitor = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemShowGroupMonitor = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemGroupMonitorFilter = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItemCallPicking = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemPhoneBook = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemCallHistory = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemShowAcdCallControl = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemQuickDialRegister = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemMessenger = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemAgentMonitor = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemWorkitem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemCallInfo = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator11 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItemAcdShortCuts = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemStandingData = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemAcdAgentStatistic = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemTextModules = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemVBScript = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemDataSetImport = new System.Windows.Forms.ToolStripMenuItem();
            this.dialerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemCampaignList = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemCallPreview = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemAgentsAppointments = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemAppointmentReminder = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemToGoSearch = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemResultStatistic = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemDialerOnlineTimeStatistic = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemDialerLastCalls = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemBrowserCall = new System.Windows.Forms.ToolStripMenuItem();
            this.viewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.miniViewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.appBarToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.dockTopToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.dockBottomToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.dockRightToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.dockLeftToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.activateOnCalToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.activateOnUmsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator13 = new System.Windows.Forms.ToolStripSeparator();
            this.safeViewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.resetViewMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.manageViewsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.mergeTabViewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mergeSingleTabViewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.extraToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemAutoCallAnswer = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemAutoCallAnswerInbound = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemAutoCallAnswerOutbound = new System.Windows.Forms.ToolStripMenuItem();
            this.tapiToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.disableTapiToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tapiConfigToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator12 = new System.Windows.Forms.ToolStripSeparator();
            this.resetTapiLineToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.nonVoiceToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.openAttachmentsInClientWindowToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.sendFormAlwaysOnTopToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemAutoClipBoard = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemAudioSettings = new System.Windows.Forms.ToolStripMenuItem();
            this.updateStartMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.defaultLookAndFeel = new DevExpress.LookAndFeel.DefaultLookAndFeel();
            this.barManager = new DevExpress.XtraBars.BarManager();
            this.bar3 = new DevExpress.XtraBars.Bar();
            this.skinBarSubItem = new DevExpress.XtraBars.SkinBarSubItem();
            this.customerStatusLabel = new DevExpress.XtraBars.BarStaticItem();
            this.toolStripStatusLabelTapiController = new DevExpress.XtraBars.BarStaticItem();
            this.tapiLineAcdStatusLabel = new DevExpress.XtraBars.BarStaticItem();
            this.statusLedAcdAgent = new DevExpress.XtraBars.BarStaticItem();
            this.statusLedDialerAgent = new DevExpress.XtraBars.BarStaticItem();
            this.statusLabelSip = new DevExpress.XtraBars.BarButtonItem();
            this.statusLabelSipTls = new DevExpress.XtraBars.BarStaticItem();
            this.statusLabelConnectionError = new DevExpress.XtraBars.BarStaticItem();
            this.barStaticItemAcdAgentState = new DevExpress.XtraBars.BarStaticItem();
            this.barStaticItemDialerAgentState = new DevExpress.XtraBars.BarStaticItem();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.tableLayoutPanelMain.SuspendLayout();
            this.menuStrip.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).BeginInit();
            this.SuspendLayout();
            //
            // webBrowser
            //
            this.webBrowser.Dock = System.Windows.Forms.DockStyle.Right;
            this.webBrowser.IsWebBrowserContextMenuEnabled = false;
            this.webBrowser.Location = new System.Drawing.Point(1311, 0);
            this.webBrowser.Margin = new System.Windows.Forms.Padding(0);
            this.webBrowser.MaximumSize = new System.Drawing.Size(1, 1);
            this.webBrowser.MinimumSize = new System.Drawing.Size(1, 1);
            this.webBrowser.Name = "webBrowser";
            this.webBrowser.Size = new System.Drawing.Size(1, 1);
            this.webBrowser.TabIndex = 8;
            this.webBrowser.TabStop = false;
            this.webBrowser.Visible = false;
            this.webBrowser.WebBrowserShortcutsEnabled = false;
            //
            // tableLayoutPanelMain
            //
            this.tableLayoutPanelMain.ColumnCount = 1;
            this.tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelMain.Controls.Add(this.dockPanel, 0, 3);
            this.tableLayoutPanelMain.Controls.Add(this.menuStrip, 0, 0);
            this.tableLayoutPanelMain.Controls.Add(this.dialerCommonToolStrip, 0, 2);
            this.tableLayoutPanelMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelMain.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanelMain.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanelMain.Name = "tableLayoutPanelMain";
            this.tableLayoutPanelMain.RowCount = 5;
            this.tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelMain.Size = new System.Drawing.Size(1312, 600);
            this.tableLayoutPanelMain.TabIndex = 6;
            //
            // dockPanel
            //
            this.dockPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(243)))), ((int)(((byte)(240)))));
            this.dockPanel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.dockPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dockPanel.DockBackColor = System.Drawing.SystemColors.Control;
            this.dockPanel.DocumentStyle = WeifenLuo.WinFormsUI.Docking.DocumentStyle.DockingWindow;
            this.dockPanel.Font = new System.Drawing.Font("Arial", 8.25F);
            this.dockPanel.Location = new System.Drawing.Point(0, 59);
            this.dockPanel.Margin = new System.Windows.Forms.Padding(0);
            this.dockPanel.Name = "dockPanel";
            this.dockPanel.ShowDocumentIcon = true;
            this.dockPanel.Size = new System.Drawing.Size(1312, 541);
            DockPanelSkin skin1 = new DockPanelSkin();
            AutoHideStripSkin autoHideStripSkin1 = new AutoHideStripSkin();
            DockPanelGradient dockPanelGradient14 = new DockPanelGradient();
            dockPanelGradient14.EndColor = Color.FromArgb(225, 223, 220);
            dockPanelGradient14.StartColor = Color.FromArgb(225, 223, 220);
            autoHideStripSkin1.DockStripGradient = dockPanelGradient14;
            TabGradient tabGradient25 = new TabGradient();
            tabGradient25.EndColor = Color.FromArgb(245, 243, 240);
            tabGradient25.LinearGradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            tabGradient25.StartColor = Color.FromArgb(245, 243, 240);
            tabGradient25.TextColor = Color.Black;
            autoHideStripSkin1.TabGradient = tabGradient25;
            autoHideStripSkin1.TextFont = new Font("Segoe UI", 9F);
            skin1.AutoHideStripSkin = autoHideStripSkin1;
            DockPaneStripSkin dockPaneStripSkin1 = new DockPaneStripSkin();
            DockPaneStripGradient dockPaneStripGradient1 = new DockPaneStripGradient();
            TabGradient tabGradient26 = new TabGradient();
            tabGradient26.EndColor = Color.FromArgb(245, 243, 240);
            tabGradient26.LinearGradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            tabGradient26.StartColor = Color.FromArgb(245, 243, 240);
            tabGradient26.TextColor = Color.Black;
            dockPaneStripGradient1.ActiveTabGradient = tabGradient26;
            DockPanelGradient dockPanelGradient15 = new DockPanelGradient();
            dockPanelGradient15.EndColor = Color.FromArgb(155, 144, 130);
            dockPanelGradient15.LinearGradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            dockPanelGradient15.StartColor = Color.FromArgb(236, 234, 232);
            dockPaneStripGradient1.DockStripGradient = dockPanelGradient15;
            TabGradient tabGradient27 = new TabGradient();
            tabGradient27.EndColor = Color.FromArgb(235, 233, 230);
            tabGradient27.LinearGradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            tabGradient27.StartColor = Color.FromArgb(225, 223, 220);
            tabGradient27.TextColor = Color.Black;
            dockPaneStripGradient1.InactiveTabGradient = tabGradient27;
            dockPaneStripSkin1.DocumentGradient = dockPaneStripGradient1;
            dockPaneStripSkin1.TextFont = new Font("Segoe UI", 9F);
            DockPaneStripToolWindowGradient dockPaneStripToolWindowGradient1 = new DockPaneStripToolWindowGradient();
            TabGradient tabGradient28 = new TabGradient();
            tabGradient28.EndColor = Color.FromArgb(208, 203, 196);
            tabGradient28.LinearGradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            tabGradient28.StartColor = Color.FromArgb(218, 213, 206);
            tabGradient28.TextColor = Color.Black;
            dockPaneStripToolWindowGradient1.ActiveCaptionGradient = tabGradient28;
            TabGradient tabGradient29 = new TabGradient();
            tabGradient29.EndColor = Color.FromArgb(245, 243, 240);
            tabGradient29.LinearGradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            tabGradient29.StartColor = Color.FromArgb(245, 243, 240);
            tabGradient29.TextColor = System.Drawing.SystemColors.ControlText;
            dockPaneStripToolWindowGradient1.ActiveTabGradient = tabGradient29;
            DockPanelGradient dockPanelGradient16 = new DockPanelGradient();
            dockPanelGradient16.EndColor = Color.FromArgb(155, 144, 130);
            dockPanelGradient16.LinearGradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            dockPanelGradient16.StartColor = Color.FromArgb(236, 234, 232);
            dockPaneStripToolWindowGradient1.DockStripGradient = dockPanelGradient16;
            TabGradient tabGradient30 = new TabGradient();
            tabGradient30.EndColor = Color.FromArgb(235, 233, 230);
            tabGradient30.LinearGradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            tabGradient30.StartColor = Color.FromArgb(225, 223, 220);
            tabGradient30.TextColor = Color.Black;
            dockPaneStripToolWindowGradient1.InactiveCaptionGradient = tabGradient30;
            TabGradient tabGradient31 = new TabGradient();
            tabGradient31.EndColor = Color.FromArgb(235, 233, 230);
            tabGradient31.StartColor = Color.FromArgb(225, 223, 220);
            tabGradient31.TextColor = Color.Black;
            dockPaneStripToolWindowGradient1.InactiveTabGradient = tabGradient31;
            dockPaneStripSkin1.ToolWindowGradient = dockPaneStripToolWindowGradient1;
            skin1.DockPaneStripSkin = dockPaneStripSkin1;
            ((DockPanelTheme.PlainTheme)this.dockPanel.Theme).Skin = skin1;
            this.dockPanel.TabIndex = 5;
            //
            // menuStrip
            //
            this.menuStrip.BackColor = System.Drawing.Color.FromArgb(77, 77, 77);
            this.menuStrip.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.5F);
            this.menuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.loginToolStripMenuItem,
            this.acdToolStripMenuItem,
            this.dialerToolStripMenuItem,
            this.viewToolStripMenuItem,
            this.extraToolStripMenuItem});
            this.menuStrip.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.HorizontalStackWithOverflow;
            this.menuStrip.Location = new System.Drawing.Point(0, 0);
            this.menuStrip.Name = "menuStrip";
            this.menuStrip.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
            this.menuStrip.Size = new System.Drawing.Size(1312, 24);
            this.menuStrip.TabIndex = 2;
            this.menuStrip.Text = "menuStrip";
            //
            // loginToolStripMenuItem
            //
            this.loginToolStripMenuItem.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.loginToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.logoutToolStripMenuItem,
            this.toolStripMenuItemRefresh});
            this.loginToolStripMenuItem.ForeColor = System.Drawing.Color.White;
            this.loginToolStripMenuItem.Name = "loginToolStripMenuItem";
            this.loginToolStripMenuItem.Size = new System.Drawing.Size(49, 20);
            this.loginToolStripMenuItem.Text = "User";
            //
            // logoutToolStripMenuItem
            //
            this.logoutToolStripMenuItem.AutoToolTip = true;
            this.logoutToolStripMenuItem.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            this.logoutToolStripMenuItem.ForeColor = System.Drawing.Color.Black;
            this.logoutToolStripMenuItem.Image = global::AgentClient.App.Properties.Resources.quit_client;
            this.logoutToolStripMenuItem.Name = "logoutToolStripMenuItem";
            this.logoutToolStripMenuItem.Size = new System.Drawing.Size(248, 22);
            this.logoutToolStripMenuItem.Text = "Professional Client schließen";
            this.logoutToolStripMenuItem.Click += new System.EventHandler(this.HandleLogoutClick);
            //
            // toolStripMenuItemRefresh
            //
            this.toolStripMenuItemRefresh.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            this.toolStripMenuItemRefresh.ForeColor = System.Drawing.Color.Black;
            this.toolStripMenuItemRefresh.Image = global::AgentClient.App.Properties.Resources.refresh_24x24;
            this.toolStripMenuItemRefresh.Name = "toolStripMenuItemRefresh";
            this.toolStripMenuItemRefresh.Size = new System.Drawing.Size(248, 22);
            this.toolStripMenuItemRefresh.Text = "Aktualisieren";
            this.toolStripMenuItemRefresh.Click += new System.EventHandler(this.HandleToolStripMenuItemRefreshClick);
            //
            // acdToolStripMenuItem
            //
            this.acdToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemAcdGroupBlocking,
            this.toolStripSeparator10,
            this.toolStripMenuItemAgentCallHistory,
            this.toolStripMenuItemCallInfoText,
            this.toolStripMenuItemBrowser,
            this.toolStripMenuItemChatBrowser,
            this.toolStripMenuItemCallReason,
            this.toolStripSeparator2,
            this.toolStripMenuItemEmailQualifying,
            this.toolStripMenuItemCustomerFeedback,
            this.toolStripMenuItemWorkFlow,
            this.toolStripMenuItemGroupMonitor,
            this.toolStripSeparator4,
            this.toolStripMenuItemCallPicking,
            this.toolStripMenuItemPhoneBook,
            this.toolStripMenuItemCallHistory,
            this.toolStripMenuItemShowAcdCallControl,
            this.toolStripMenuItemQuickDialRegister,
            this.toolStripMenuItemMessenger,
            this.toolStripMenuItemAgentMonitor,
            this.toolStripMenuItemWorkitem,
            this.toolStripMenuItemCallInfo,
            this.toolStripSeparator11,
            this.toolStripMenuItemAcdShortCuts,
            this.toolStripMenuItemStandingData,
            this.toolStripMenuItemAcdAgentStatistic,
            this.toolStripMenuItemTextModules,
            this.toolStripMenuItemVBScript,
            this.toolStripMenuItemDataSetImport});
            this.acdToolStripMenuItem.ForeColor = System.Drawing.Color.White;
            this.acdToolStripMenuItem.Name = "acdToolStripMenuItem";
            this.acdToolStripMenuItem.Size = new System.Drawing.Size(48, 20);
            this.acdToolStripMenuItem.Text = "ACD";
            //
            // toolStripMenuItemAcdGroupBlocking
            //
            this.toolStripMenuItemAcdGroupBlocking.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            this.toolStripMenuItemAcdGroupBlocking.Enabled = false;
            this.toolStripMenuItemAcdGroupBlocking.Image = global::AgentClient.App.Properties.Resources.gruppenauswahl_24x24;
            this.toolStripMenuItemAcdGroupBlocking.Name = "toolStripMenuItemAcdGroupBlocking";
            this.toolStripMenuItemAcdGroupBlocking.Size = new System.Drawing.Size(252, 22);
            this.toolStripMenuItemAcdGroupBlocking.Text = "Gruppenauswahl";
            this.toolStripMenuItemAcdGroupBlocking.Click += new System.EventHandler(this.HandleAcdMenuItemClick);
            //
            // toolStripSeparator10
            //
            this.toolStripSeparator10.Name = "toolStripSeparator10";
            this.toolStripSeparator10.Size = new System.Drawing.Size(249, 6);
            //
            // toolStripMenuItemAgentCallHistory
            //
            this.toolStripMenuItemAgentCallHistory.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            this.toolStripMenuItemAgentCallHistory.Enabled = false;
            this.toolStripMenuItemAgentCallHistory.Image = global::AgentClient.App.Properties.Resources.anrufliste_agent_Size18;
            this.toolStripMenuItemAgentCallHistory.Name = "toolStripMenuItemAgentCallHistory";
            this.toolStripMenuItemAgentCallHistory.Size = new System.Drawing.Size(252, 22);
            this.toolStripMenuItemAgentCallHistory.Text = "Anruflisten";
            this.toolStripMenuItemAgentCallHistory.Click += new System.EventHandler(this.HandleAcdMenuItemClick);
            //
            // toolStripMenuItemCallInfoText
            //
            this.toolStripMenuItemCallInfoText.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            this.toolStripMenuItemCallInfoText.Enabled = false;
            this.toolStripMenuItemCallInfoText.Image = global::AgentClient.App.Properties.Resources.CallUmsInfo_Size16;
            this.toolStripMenuItemCallInfoText.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStripMenuItemCallInfoText.Name = "toolStripMenuItemCallInfoText";
            this.toolStripMenuItemCallInfoText.Size = new System.Drawing.Size(252, 22);
            this.toolStripMenuItemCallInfoText.Text = "Anruf- und UMS-Informationen";
            this.toolStripMenuItemCallInfoText.Click += new System.EventHandler(this.HandleAcdMenuItemClick);
            //
            // toolStripMenuItemBrowser
            //
            this.toolStripMenuItemBrowser.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            this.toolStripMenuItemBrowser.Enabled = false;
            this.toolStripMenuItemBrowser.Image = global::AgentClient.App.Properties.Resources.globe_Size18;
            this.toolStripMenuItemBrowser.Name = "toolStripMenuItemBrowser";
            this.toolStripMenuItemBrowser.Size = new System.Drawing.Size(252, 22);
            this.toolStripMenuItemBrowser.Text = "Browser";
            this.toolStripMenuItemBrowser.Click += new System.EventHandler(this.HandleAcdMenuItemClick);
            //
            // toolStripMenuItemChatBrowser
            //
            this.toolStripMenuItemChatBrowser.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            this.toolStripMenuItemChatBrowser.Enabled = false;
            this.toolStripMenuItemChatBrowser.Image = global::AgentClient.App.Properties.Resources.chat_24x24;
            this.toolStripMenuItemChatBrowser.Name = "toolStripMenuItemChatBrowser";
            this.toolStripMenuItemChatBrowser.Size = new System.Drawing.Size(252, 22);
            this.toolStripMenuItemChatBrowser.Text = "Chat";
            this.toolStripMenuItemChatBrowser.Click += new System.EventHandler(this.HandleAcdMenuItemClick);
            //
            // toolStripMenuItemCallReason
            //
            this.toolStripMenuItemCallReason.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            this.toolStripMenuItemCallReason.Enabled = false;
            this.toolStripMenuItemCallReason.Image = global::AgentClient.App.Properties.Resources.grundcodierung_Size18;
            this.toolStripMenuItemCallReason.Name = "toolStripMenuItemCallReason";
            this.toolStripMenuItemCallReason.Size = new System.Drawing.Size(252, 22);
            this.toolStripMenuItemCallReason.Text = "Codierung";
            this.toolStripMenuItemCallReason.Click += new System.EventHandler(this.HandleAcdMenuItemClick);
            //
            // toolStripSeparator2
            //
            this.toolStripSeparator2.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(249, 6);
            //
            // toolStripMenuItemEmailQualifying
            //
            this.toolStripMenuItemEmailQualifying.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            this.toolStripMenuItemEmailQualifying.Enabled = false;
            this.toolStripMenuItemEmailQualifying.Image = global::AgentClient.App.Properties.Resources.grundcodierung_Size18;
            this.toolStripMenuItemEmailQualifying.Name = "toolStripMenuItemEmailQualifying";
            this.toolStripMenuItemEmailQualifying.Size = new System.Drawing.Size(252, 22);
            this.toolStripMenuItemEmailQualifying.Text = "E-Mail-Qualifizierung";
            this.toolStripMenuItemEmailQualifying.Click += new System.EventHandler(this.HandleAcdMenuItemClick);
            //
            // toolStripMenuItemCustomerFeedback
            //
            this.toolStripMenuItemCustomerFeedback.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            this.toolStripMenuItemCustomerFeedback.Enabled = false;
            this.toolStripMenuItemCustomerFeedback.Image = global::AgentClient.App.Properties.Resources.customerFeedback_24x24;
            this.toolStripMenuItemCustomerFeedback.Name = "toolStripMenuItemCustomerFeedback";
            this.toolStripMenuItemCustomerFeedback.Size = new System.Drawing.Size(252, 22);
            this.toolStripMenuItemCustomerFeedback.Text = "Gesprächsbewertung";
            this.toolStripMenuItemCustomerFeedback.Visible = false;
            this.toolStripMenuItemCustomerFeedback.Click += new System.EventHandler(this.HandleAcdMenuItemClick);
            //
            // toolStripMenuItemWorkFlow
            //
            this.toolStripMenuItemWorkFlow.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            this.toolStripMenuItemWorkFlow.Enabled = false;
            this.toolStripMenuItemWorkFlow.Image = global::AgentClient.App.Properties.Resources.leitfaden_Size18;
            this.toolStripMenuItemWorkFlow.Name = "toolStripMenuItemWorkFlow";
            this.toolStripMenuItemWorkFlow.Size = new System.Drawing.Size(252, 22);
            this.toolStripMenuItemWorkFlow.Text = "Gesprächsleitfaden";
            this.toolStripMenuItemWorkFlow.Click += new System.EventHandler(this.HandleAcdMenuItemClick);
            //
            // toolStripMenuItemGroupMonitor
            //
            this.toolStripMenuItemGroupMonitor.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            this.toolStripMenuItemGroupMonitor.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemShowGroupMonitor,
            this.toolStripMenuItemGroupMonitorFilter});
            this.toolStripMenuItemGroupMonitor.Enabled = false;
            this.toolStripMenuItemGroupMonitor.Image = global::AgentClient.App.Properties.Resources.gruppenmonitor_25x25;
            this.toolStripMenuItemGroupMonitor.Name = "toolStripMenuItemGroupMonitor";
            this.toolStripMenuItemGroupMonitor.Size = new System.Drawing.Size(252, 22);
            this.toolStripMenuItemGroupMonitor.Text = "Gruppen-Monitor";
            //
            // toolStripMenuItemShowGroupMonitor
            //
            this.toolStripMenuItemShowGroupMonitor.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            this.toolStripMenuItemShowGroupMonitor.Image = global::AgentClient.App.Properties.Resources.gruppenmonitor_25x25;
            this.toolStripMenuItemShowGroupMonitor.Name = "toolStripMenuItemShowGroupMonitor";
            this.toolStripMenuItemShowGroupMonitor.Size = new System.Drawing.Size(132, 22);
            this.toolStripMenuItemShowGroupMonitor.Text = "Anzeigen";
            this.toolStripMenuItemShowGroupMonitor.Click += new System.EventHandler(this.HandleAcdMenuItemClick);
            //
            // toolStripMenuItemGroupMonitorFilter
            //
            this.toolStripMenuItemGroupMonitorFilter.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            this.toolStripMenuItemGroupMonitorFilter.Image = global::AgentClient.App.Properties.Resources.filter_25x25;
            this.toolStripMenuItemGroupMonitorFilter.Name = "toolStripMenuItemGroupMonitorFilter";
            this.toolStripMenuItemGroupMonitorFilter.Size = new System.Drawing.Size(132, 22);
            this.toolStripMenuItemGroupMonitorFilter.Text = "Filter";
            this.toolStripMenuItemGroupMonitorFilter.Click += new System.EventHandler(this.HandleAcdMenuItemClick);
            //
            // toolStripSeparator4
            //
            this.toolStripSeparator4.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(249, 6);
            //
            // toolStripMenuItemCallPicking
            //
            this.toolStripMenuItemCallPicking.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            this.toolStripMenuItemCallPicking.Enabled = false;
            this.toolStripMenuItemCallPicking.Image = global::AgentClient.App.Properties.Resources.anruf_holen_Size18;
            this.toolStripMenuItemCallPicking.Name = "toolStripMenuItemCallPicking";
            this.toolStripMenuItemCallPicking.Size = new System.Drawing.Size(252, 22);
            this.toolStripMenuItemCallPicking.Text = "Kontakt holen";
            this.toolStripMenuItemCallPicking.Click += new System.EventHandler(this.HandleAcdMenuItemClick);
            //
            // toolStripMenuItemPhoneBook
            //
            this.toolStripMenuItemPhoneBook.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            this.toolStripMenuItemPhoneBook.Enabled = false;
            this.toolStripMenuItemPhoneBook.Image = global::AgentClient.App.Properties.Resources.telefonbuch_Size18;
            this.toolStripMenuItemPhoneBook.Name = "toolStripMenuItemPhoneBook";
            this.toolStripMenuItemPhoneBook.Size = new System.Drawing.Size(252, 22);
            this.toolStripMenuItemPhoneBook.Text = "Kontaktbuch";
            this.toolStripMenuItemPhoneBook.Click += new System.EventHandler(this.HandleAcdMenuItemClick);
            //
            // toolStripMenuItemCallHistory
            //
            this.toolStripMenuItemCallHistory.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            this.toolStripMenuItemCallHistory.Enabled = false;
            this.toolStripMenuItemCallHistory.Image = global::AgentClient.App.Properties.Resources.anrufliste_global_Size18;
            this.toolStripMenuItemCallHistory.Name = "toolStripMenuItemCallHistory";
            this.toolStripMenuItemCallHistory.Size = new System.Drawing.Size(252, 22);
            this.toolStripMenuItemCallHistory.Text = "Kontakthistorie";
            this.toolStripMenuItemCallHistory.Click += new System.EventHandler(this.HandleAcdMenuItemClick);
            //
            // toolStripMenuItemShowAcdCallControl
            //
            this.toolStripMenuItemShowAcdCallControl.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            this.toolStripMenuItemShowAcdCallControl.Enabled = false;
            this.toolStripMenuItemShowAcdCallControl.Image = global::AgentClient.App.Properties.Resources.anrufsteuerung_24_24;
            this.toolStripMenuItemShowAcdCallControl.Name = "toolStripMenuItemShowAcdCallControl";
            this.toolStripMenuItemShowAcdCallControl.Size = new System.Drawing.Size(252, 22);
            this.toolStripMenuItemShowAcdCallControl.Text = "Kontaktsteuerung";
            this.toolStripMenuItemShowAcdCallControl.Click += new System.EventHandler(this.HandleAcdMenuItemClick);
            //
            // toolStripMenuItemQuickDialRegister
            //
            this.toolStripMenuItemQuickDialRegister.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            this.toolStripMenuItemQuickDialRegister.Enabled = false;
            this.toolStripMenuItemQuickDialRegister.Image = global::AgentClient.App.Properties.Resources.quickDial_25x25;
            this.toolStripMenuItemQuickDialRegister.Name = "toolStripMenuItemQuickDialRegister";
            this.toolStripMenuItemQuickDialRegister.Size = new System.Drawing.Size(252, 22);
            this.toolStripMenuItemQuickDialRegister.Text = "Kurzwahl-Register";
            this.toolStripMenuItemQuickDialRegister.Click += new System.EventHandler(this.HandleAcdMenuItemClick);
            //
            // toolStripMenuItemMessenger
            //
            this.toolStripMenuItemMessenger.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            this.toolStripMenuItemMessenger.Enabled = false;
            this.toolStripMenuItemMessenger.Image = global::AgentClient.App.Properties.Resources.messenger_Size18;
            this.toolStripMenuItemMessenger.Name = "toolStripMenuItemMessenger";
            this.toolStripMenuItemMessenger.Size = new System.Drawing.Size(252, 22);
            this.toolStripMenuItemMessenger.Text = "Messenger";
            this.toolStripMenuItemMessenger.Click += new System.EventHandler(this.HandleAcdMenuItemClick);
            //
            // toolStripMenuItemAgentMonitor
            //
            this.toolStripMenuItemAgentMonitor.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            this.toolStripMenuItemAgentMonitor.Enabled = false;
            this.toolStripMenuItemAgentMonitor.Image = global::AgentClient.App.Properties.Resources.agentenmonitor_Size18;
            this.toolStripMenuItemAgentMonitor.Name = "toolStripMenuItemAgentMonitor";
            this.toolStripMenuItemAgentMonitor.Size = new System.Drawing.Size(252, 22);
            this.toolStripMenuItemAgentMonitor.Text = "Monitor ACD-User";
            this.toolStripMenuItemAgentMonitor.Click += new System.EventHandler(this.HandleAcdMenuItemClick);
            //
            // toolStripMenuItemWorkitem
            //
            this.toolStripMenuItemWorkitem.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            this.toolStripMenuItemWorkitem.Enabled = false;
            this.toolStripMenuItemWorkitem.Image = global::AgentClient.App.Properties.Resources.eMail_24x24;
            this.toolStripMenuItemWorkitem.Name = "toolStripMenuItemWorkitem";
            this.toolStripMenuItemWorkitem.Size = new System.Drawing.Size(252, 22);
            this.toolStripMenuItemWorkitem.Text = "Non-Voice-Bearbeitung";
            this.toolStripMenuItemWorkitem.Visible = false;
            this.toolStripMenuItemWorkitem.Click += new System.EventHandler(this.HandleAcdMenuItemClick);
            //
            // toolStripMenuItemCallInfo
            //
            this.toolStripMenuItemCallInfo.Enabled = false;
            this.toolStripMenuItemCallInfo.Image = global::AgentClient.App.Properties.Resources.vorgang_start;
            this.toolStripMenuItemCallInfo.Name = "toolStripMenuItemCallInfo";
            this.toolStripMenuItemCallInfo.Size = new System.Drawing.Size(252, 22);
            this.toolStripMenuItemCallInfo.Text = "AnrufInfo";
            this.toolStripMenuItemCallInfo.Visible = false;
            this.toolStripMenuItemCallInfo.Click += new System.EventHandler(this.HandleAcdMenuItemClick);
            //
            // toolStripSeparator11
            //
            this.toolStripSeparator11.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            this.toolStripSeparator11.Name = "toolStripSeparator11";
            this.toolStripSeparator11.Size = new System.Drawing.Size(249, 6);
            //
            // toolStripMenuItemAcdShortCuts
            //
            this.toolStripMenuItemAcdShortCuts.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            this.toolStripMenuItemAcdShortCuts.Enabled = false;
            this.toolStripMenuItemAcdShortCuts.Image = global::AgentClient.App.Properties.Resources.shortcuts_24x24;
            this.toolStripMenuItemAcdShortCuts.Name = "toolStripMenuItemAcdShortCuts";
            this.toolStripMenuItemAcdShortCuts.Size = new System.Drawing.Size(252, 22);
            this.toolStripMenuItemAcdShortCuts.Text = "Schnelltasten-Übersicht";
            this.toolStripMenuItemAcdShortCuts.Click += new System.EventHandler(this.HandleAcdMenuItemClick);
            //
            // toolStripMenuItemStandingData
            //
            this.toolStripMenuItemStandingData.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            this.toolStripMenuItemStandingData.Enabled = false;
            this.toolStripMenuItemStandingData.Image = global::AgentClient.App.Properties.Resources.stammdaten_Size18;
            this.toolStripMenuItemStandingData.Name = "toolStripMenuItemStandingData";
            this.toolStripMenuItemStandingData.Size = new System.Drawing.Size(252, 22);
            this.toolStripMenuItemStandingData.Text = "Stammdaten";
            this.toolStripMenuItemStandingData.Click += new System.EventHandler(this.HandleAcdMenuItemClick);
            //
            // toolStripMenuItemAcdAgentStatistic
            //
            this.toolStripMenuItemAcdAgentStatistic.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            this.toolStripMenuItemAcdAgentStatistic.Enabled = false;
            this.toolStripMenuItemAcdAgentStatistic.Image = global::AgentClient.App.Properties.Resources.statistic_25x25;
            this.toolStripMenuItemAcdAgentStatistic.Name = "toolStripMenuItemAcdAgentStatistic";
            this.toolStripMenuItemAcdAgentStatistic.Size = new System.Drawing.Size(252, 22);
            this.toolStripMenuItemAcdAgentStatistic.Text = "Statistik";
            this.toolStripMenuItemAcdAgentStatistic.Click += new System.EventHandler(this.HandleAcdMenuItemClick);
            //
            // toolStripMenuItemTextModules
            //
            this.toolStripMenuItemTextModules.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            this.toolStripMenuItemTextModules.Enabled = false;
            this.toolStripMenuItemTextModules.Image = global::AgentClient.App.Properties.Resources.textModule_25x25;
            this.toolStripMenuItemTextModules.Name = "toolStripMenuItemTextModules";
            this.toolStripMenuItemTextModules.Size = new System.Drawing.Size(252, 22);
            this.toolStripMenuItemTextModules.Text = "Textbausteine";
            this.toolStripMenuItemTextModules.Visible = false;
            this.toolStripMenuItemTextModules.Click += new System.EventHandler(this.HandleAcdMenuItemClick);
            //
            // toolStripMenuItemVBScript
            //
            this.toolStripMenuItemVBScript.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            this.toolStripMenuItemVBScript.Enabled = false;
            this.toolStripMenuItemVBScript.Image = global::AgentClient.App.Properties.Resources.script_25x25;
            this.toolStripMenuItemVBScript.Name = "toolStripMenuItemVBScript";
            this.toolStripMenuItemVBScript.Size = new System.Drawing.Size(252, 22);
            this.toolStripMenuItemVBScript.Text = "VB-Script";
            this.toolStripMenuItemVBScript.Click += new System.EventHandler(this.HandleAcdMenuItemClick);
            //
            // toolStripMenuItemDataSetImport
            //
            this.toolStripMenuItemDataSetImport.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            this.toolStripMenuItemDataSetImport.Enabled = false;
            this.toolStripMenuItemDataSetImport.ForeColor = System.Drawing.Color.Black;
            this.toolStripMenuItemDataSetImport.Image = global::AgentClient.App.Properties.Resources.vorgang_start;
            this.toolStripMenuItemDataSetImport.Name = "toolStripMenuItemDataSetImport";
            this.toolStripMenuItemDataSetImport.Size = new System.Drawing.Size(252, 22);
            this.toolStripMenuItemDataSetImport.Text = "Vorgangsbearbeitung";
            this.toolStripMenuItemDataSetImport.Click += new System.EventHandler(this.HandleAcdMenuItemClick);
            //
            // dialerToolStripMenuItem
            //
            this.dialerToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemCampaignList,
            this.toolStripMenuItemCallPreview,
            this.toolStripMenuItemAgentsAppointments,
            this.toolStripMenuItemAppointmentReminder,
            this.toolStripMenuItemToGoSearch,
            this.toolStripMenuItemResultStatistic,
            this.toolStripMenuItemDialerOnlineTimeStatistic,
            this.toolStripMenuItemDialerLastCalls,
            this.toolStripMenuItemBrowserCall});
            this.dialerToolStripMenuItem.ForeColor = System.Drawing.Color.White;
            this.dialerToolStripMenuItem.Name = "dialerToolStripMenuItem";
            this.dialerToolStripMenuItem.Size = new System.Drawing.Size(56, 20);
            this.dialerToolStripMenuItem.Text = "Dialer";
            //
            // toolStripMenuItemCampaignList
            //
            this.toolStripMenuItemCampaignList.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            this.toolStripMenuItemCampaignList.Enabled = false;
            this.toolStripMenuItemCampaignList.Image = global::AgentClient.App.Properties.Resources.kampagne_24x24;
            this.toolStripMenuItemCampaignList.Name = "toolStripMenuItemCampaignList";
            this.toolStripMenuItemCampaignList.Size = new System.Drawing.Size(215, 22);
            this.toolStripMenuItemCampaignList.Text = "Kampagnenauswahl";
            this.toolStripMenuItemCampaignList.Click += new System.EventHandler(this.HandleDialerMenuItemClick);
            //
            // toolStripMenuItemCallPreview
            //
            this.toolStripMenuItemCallPreview.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            this.toolStripMenuItemCallPreview.Enabled = false;
            this.toolStripMenuItemCallPreview.Image = global::AgentClient.App.Properties.Resources.talk_to_agent_24x24;
            this.toolStripMenuItemCallPreview.Name = "toolStripMenuItemCallPreview";
            this.toolStripMenuItemCallPreview.Size = new System.Drawing.Size(215, 22);
            this.toolStripMenuItemCallPreview.Text = "Anwahlvorschau";
            this.toolStripMenuItemCallPreview.Click += new System.EventHandler(this.HandleDialerMenuItemClick);
            //
            // toolStripMenuItemAgentsAppointments
            //
            this.toolStripMenuItemAgentsAppointments.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            this.toolStripMenuItemAgentsAppointments.Enabled = false;
            this.toolStripMenuItemAgentsAppointments.Image = global::AgentClient.App.Properties.Resources.termin_wiedervorlage_25x25;
            this.toolStripMenuItemAgentsAppointments.Name = "toolStripMenuItemAgentsAppointments";
            this.toolStripMenuItemAgentsAppointments.Size = new System.Drawing.Size(215, 22);
            this.toolStripMenuItemAgentsAppointments.Text = "Termin- / WV-Übersicht";
            this.toolStripMenuItemAgentsAppointments.Click += new System.EventHandler(this.HandleDialerMenuItemClick);
            //
            // toolStripMenuItemAppointmentReminder
            //
            this.toolStripMenuItemAppointmentReminder.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            this.toolStripMenuItemAppointmentReminder.Enabled = false;
            this.toolStripMenuItemAppointmentReminder.ForeColor = System.Drawing.Color.Black;
            this.toolStripMenuItemAppointmentReminder.Image = global::AgentClient.App.Properties.Resources.wecker_24x24;
            this.toolStripMenuItemAppointmentReminder.Name = "toolStripMenuItemAppointmentReminder";
            this.toolStripMenuItemAppointmentReminder.Size = new System.Drawing.Size(215, 22);
            this.toolStripMenuItemAppointmentReminder.Text = "Terminerinnerung";
            this.toolStripMenuItemAppointmentReminder.Click += new System.EventHandler(this.HandleDialerMenuItemClick);
            //
            // toolStripMenuItemToGoSearch
            //
            this.toolStripMenuItemToGoSearch.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            this.toolStripMenuItemToGoSearch.Enabled = false;
            this.toolStripMenuItemToGoSearch.Image = global::AgentClient.App.Properties.Resources.stammdaten_Size18;
            this.toolStripMenuItemToGoSearch.Name = "toolStripMenuItemToGoSearch";
            this.toolStripMenuItemToGoSearch.Size = new System.Drawing.Size(215, 22);
            this.toolStripMenuItemToGoSearch.Text = "Datensatzsuche";
            this.toolStripMenuItemToGoSearch.Click += new System.EventHandler(this.HandleDialerMenuItemClick);
            //
            // toolStripMenuItemResultStatistic
            //
            this.toolStripMenuItemResultStatistic.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            this.toolStripMenuItemResultStatistic.Enabled = false;
            this.toolStripMenuItemResultStatistic.Image = global::AgentClient.App.Properties.Resources.statistic_25x25;
            this.toolStripMenuItemResultStatistic.Name = "toolStripMenuItemResultStatistic";
            this.toolStripMenuItemResultStatistic.Size = new System.Drawing.Size(215, 22);
            this.toolStripMenuItemResultStatistic.Text = "Statistik";
            this.toolStripMenuItemResultStatistic.Click += new System.EventHandler(this.HandleDialerMenuItemClick);
            //
            // toolStripMenuItemDialerOnlineTimeStatistic
            //
            this.toolStripMenuItemDialerOnlineTimeStatistic.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            this.toolStripMenuItemDialerOnlineTimeStatistic.Enabled = false;
            this.toolStripMenuItemDialerOnlineTimeStatistic.Image = global::AgentClient.App.Properties.Resources.gruppenmonitor_25x25;
            this.toolStripMenuItemDialerOnlineTimeStatistic.Name = "toolStripMenuItemDialerOnlineTimeStatistic";
            this.toolStripMenuItemDialerOnlineTimeStatistic.Size = new System.Drawing.Size(215, 22);
            this.toolStripMenuItemDialerOnlineTimeStatistic.Text = "Statuszeiten";
            this.toolStripMenuItemDialerOnlineTimeStatistic.Click += new System.EventHandler(this.HandleDialerMenuItemClick);
            //
            // toolStripMenuItemDialerLastCalls
            //
            this.toolStripMenuItemDialerLastCalls.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            this.toolStripMenuItemDialerLastCalls.Enabled = false;
            this.toolStripMenuItemDialerLastCalls.Image = global::AgentClient.App.Properties.Resources.anrufliste_agent_Size18;
            this.toolStripMenuItemDialerLastCalls.Name = "toolStripMenuItemDialerLastCalls";
            this.toolStripMenuItemDialerLastCalls.Size = new System.Drawing.Size(215, 22);
            this.toolStripMenuItemDialerLastCalls.Text = "Anruf-Übersicht";
            this.toolStripMenuItemDialerLastCalls.Click += new System.EventHandler(this.HandleDialerMenuItemClick);
            //
            // toolStripMenuItemBrowserCall
            //
            this.toolStripMenuItemBrowserCall.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            this.toolStripMenuItemBrowserCall.Enabled = false;
            this.toolStripMenuItemBrowserCall.Image = global::AgentClient.App.Properties.Resources.globe1;
            this.toolStripMenuItemBrowserCall.Name = "toolStripMenuItemBrowserCall";
            this.toolStripMenuItemBrowserCall.Size = new System.Drawing.Size(215, 22);
            this.toolStripMenuItemBrowserCall.Text = "Browser";
            this.toolStripMenuItemBrowserCall.Click += new System.EventHandler(this.HandleDialerMenuItemClick);
            //
            // viewToolStripMenuItem
            //
            this.viewToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miniViewToolStripMenuItem,
            this.appBarToolStripMenuItem,
            this.toolStripSeparator3,
            this.activateOnCalToolStripMenuItem,
            this.activateOnUmsToolStripMenuItem,
            this.toolStripSeparator13,
            this.safeViewToolStripMenuItem,
            this.resetViewMenuItem,
            this.manageViewsToolStripMenuItem,
            this.toolStripSeparator5,
            this.mergeTabViewToolStripMenuItem,
            this.mergeSingleTabViewToolStripMenuItem,
            this.toolStripSeparator1});
            this.viewToolStripMenuItem.ForeColor = System.Drawing.Color.White;
            this.viewToolStripMenuItem.Name = "viewToolStripMenuItem";
            this.viewToolStripMenuItem.Size = new System.Drawing.Size(63, 20);
            this.viewToolStripMenuItem.Text = "Ansicht";
            //
            // miniViewToolStripMenuItem
            //
            this.miniViewToolStripMenuItem.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            this.miniViewToolStripMenuItem.Image = global::AgentClient.App.Properties.Resources.minimieren;
            this.miniViewToolStripMenuItem.Name = "miniViewToolStripMenuItem";
            this.miniViewToolStripMenuItem.Size = new System.Drawing.Size(250, 22);
            this.miniViewToolStripMenuItem.Text = "Miniansicht";
            this.miniViewToolStripMenuItem.Click += new System.EventHandler(this.HandleMiniViewClick);
            //
            // appBarToolStripMenuItem
            //
            this.appBarToolStripMenuItem.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            this.appBarToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.dockTopToolStripMenuItem,
            this.dockBottomToolStripMenuItem,
            this.dockRightToolStripMenuItem,
            this.dockLeftToolStripMenuItem});
            this.appBarToolStripMenuItem.Name = "appBarToolStripMenuItem";
            this.appBarToolStripMenuItem.Size = new System.Drawing.Size(250, 22);
            this.appBarToolStripMenuItem.Text = "Professional Client andocken";
            //
            // dockTopToolStripMenuItem
            //
            this.dockTopToolStripMenuItem.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            this.dockTopToolStripMenuItem.Name = "dockTopToolStripMenuItem";
            this.dockTopToolStripMenuItem.Size = new System.Drawing.Size(118, 22);
            this.dockTopToolStripMenuItem.Text = "Oben";
            this.dockTopToolStripMenuItem.Click += new System.EventHandler(this.dockRightToolStripMenuItem_Click);
            //
            // dockBottomToolStripMenuItem
            //
            this.dockBottomToolStripMenuItem.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            this.dockBottomToolStripMenuItem.Name = "dockBottomToolStripMenuItem";
            this.dockBottomToolStripMenuItem.Size = new System.Drawing.Size(118, 22);
            this.dockBottomToolStripMenuItem.Text = "Unten";
            this.dockBottomToolStripMenuItem.Click += new System.EventHandler(this.dockRightToolStripMenuItem_Click);
            //
            // dockRightToolStripMenuItem
            //
            this.dockRightToolStripMenuItem.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            this.dockRightToolStripMenuItem.Name = "dockRightToolStripMenuItem";
            this.dockRightToolStripMenuItem.Size = new System.Drawing.Size(118, 22);
            this.dockRightToolStripMenuItem.Text = "Rechts";
            this.dockRightToolStripMenuItem.Click += new System.EventHandler(this.dockRightToolStripMenuItem_Click);
            //
            // dockLeftToolStripMenuItem
            //
            this.dockLeftToolStripMenuItem.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            this.dockLeftToolStripMenuItem.Name = "dockLeftToolStripMenuItem";
            this.dockLeftToolStripMenuItem.Size = new System.Drawing.Size(118, 22);
            this.dockLeftToolStripMenuItem.Text = "Links";
            this.dockLeftToolStripMenuItem.Click += new System.EventHandler(this.dockRightToolStripMenuItem_Click);
            //
            // toolStripSeparator3
            //
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(247, 6);
            //
            // activateOnCalToolStripMenuItem
            //
            this.activateOnCalToolStripMenuItem.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            this.activateOnCalToolStripMenuItem.Name = "activateOnCalToolStripMenuItem";
            this.activateOnCalToolStripMenuItem.Size = new System.Drawing.Size(250, 22);
            this.activateOnCalToolStripMenuItem.Text = "Bei Anruf in Vordergrund";
            this.activateOnCalToolStripMenuItem.Click += new System.EventHandler(this.HandleActivateOnCallItemClick);
            //
            // activateOnUmsToolStripMenuItem
            //
            this.activateOnUmsToolStripMenuItem.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            this.activateOnUmsToolStripMenuItem.Name = "activateOnUmsToolStripMenuItem";
            this.activateOnUmsToolStripMenuItem.Size = new System.Drawing.Size(250, 22);
            this.activateOnUmsToolStripMenuItem.Text = "Bei UMS in Vordergrund";
            this.activateOnUmsToolStripMenuItem.Click += new System.EventHandler(this.HandleActivateOnUmsItemClick);
            //
            // toolStripSeparator13
            //
            this.toolStripSeparator13.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            this.toolStripSeparator13.Name = "toolStripSeparator13";
            this.toolStripSeparator13.Size = new System.Drawing.Size(247, 6);
            //
            // safeViewToolStripMenuItem
            //
            this.safeViewToolStripMenuItem.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            this.safeViewToolStripMenuItem.Enabled = false;
            this.safeViewToolStripMenuItem.Image = global::AgentClient.App.Properties.Resources.ViewSave_Size16;
            this.safeViewToolStripMenuItem.Name = "safeViewToolStripMenuItem";
            this.safeViewToolStripMenuItem.Size = new System.Drawing.Size(250, 22);
            this.safeViewToolStripMenuItem.Text = "Speichern";
            this.safeViewToolStripMenuItem.Click += new System.EventHandler(this.HandleSafeViewClick);
            //
            // resetViewMenuItem
            //
            this.resetViewMenuItem.Image = global::AgentClient.App.Properties.Resources.View;
            this.resetViewMenuItem.Name = "resetViewMenuItem";
            this.resetViewMenuItem.Size = new System.Drawing.Size(250, 22);
            this.resetViewMenuItem.Text = "Zurücksetzen";
            this.resetViewMenuItem.Click += new System.EventHandler(this.HandleResetViewClick);
            //
            // manageViewsToolStripMenuItem
            //
            this.manageViewsToolStripMenuItem.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            this.manageViewsToolStripMenuItem.Enabled = false;
            this.manageViewsToolStripMenuItem.Image = global::AgentClient.App.Properties.Resources.ViewManage_Size16;
            this.manageViewsToolStripMenuItem.Name = "manageViewsToolStripMenuItem";
            this.manageViewsToolStripMenuItem.Size = new System.Drawing.Size(250, 22);
            this.manageViewsToolStripMenuItem.Text = "Ansichten verwalten";
            this.manageViewsToolStripMenuItem.Click += new System.EventHandler(this.HandleManageViewsToolStripMenuItemClick);
            //
            // toolStripSeparator5
            //
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(247, 6);
            //
            // mergeTabViewToolStripMenuItem
            //
            this.mergeTabViewToolStripMenuItem.Name = "mergeTabViewToolStripMenuItem";
            this.mergeTabViewToolStripMenuItem.Size = new System.Drawing.Size(250, 22);
            this.mergeTabViewToolStripMenuItem.Text = "TabView erzeugen";
            this.mergeTabViewToolStripMenuItem.Click += new System.EventHandler(this.HandleTabViewMerge);
            //
            // mergeSingleTabViewToolStripMenuItem
            //
            this.mergeSingleTabViewToolStripMenuItem.Name = "mergeSingleTabViewToolStripMenuItem";
            this.mergeSingleTabViewToolStripMenuItem.Size = new System.Drawing.Size(250, 22);
            this.mergeSingleTabViewToolStripMenuItem.Text = "Einzlen Tab erzeugen";
            this.mergeSingleTabViewToolStripMenuItem.Click += new System.EventHandler(this.HandleMergeSingleTabView);
            //
            // toolStripSeparator1
            //
            this.toolStripSeparator1.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(247, 6);
            //
            // extraToolStripMenuItem
            //
            this.extraToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuItemAutoCallAnswer,
            this.tapiToolStripMenuItem,
            this.nonVoiceToolStripMenuItem,
            this.menuItemAutoClipBoard,
            this.menuItemAudioSettings,
            this.updateStartMenuItem});
            this.extraToolStripMenuItem.ForeColor = System.Drawing.Color.White;
            this.extraToolStripMenuItem.ImageTransparentColor = System.Drawing.Color.White;
            this.extraToolStripMenuItem.Name = "extraToolStripMenuItem";
            this.extraToolStripMenuItem.Size = new System.Drawing.Size(57, 20);
            this.extraToolStripMenuItem.Text = "Extras";
            //
            // menuItemAutoCallAnswer
            //
            this.menuItemAutoCallAnswer.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            this.menuItemAutoCallAnswer.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuItemAutoCallAnswerInbound,
            this.menuItemAutoCallAnswerOutbound});
            this.menuItemAutoCallAnswer.Name = "menuItemAutoCallAnswer";
            this.menuItemAutoCallAnswer.Size = new System.Drawing.Size(246, 22);
            this.menuItemAutoCallAnswer.Text = "Automatische Anrufannahme";
            //
            // menuItemAutoCallAnswerInbound
            //
            this.menuItemAutoCallAnswerInbound.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            this.menuItemAutoCallAnswerInbound.Enabled = false;
            this.menuItemAutoCallAnswerInbound.Name = "menuItemAutoCallAnswerInbound";
            this.menuItemAutoCallAnswerInbound.Size = new System.Drawing.Size(194, 22);
            this.menuItemAutoCallAnswerInbound.Text = "Eingehende Anrufe";
            //
            // menuItemAutoCallAnswerOutbound
            //
            this.menuItemAutoCallAnswerOutbound.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            this.menuItemAutoCallAnswerOutbound.Enabled = false;
            this.menuItemAutoCallAnswerOutbound.Name = "menuItemAutoCallAnswerOutbound";
            this.menuItemAutoCallAnswerOutbound.Size = new System.Drawing.Size(194, 22);
            this.menuItemAutoCallAnswerOutbound.Text = "Ausgehende Anrufe";
            //
            // tapiToolStripMenuItem
            //
            this.tapiToolStripMenuItem.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            this.tapiToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.disableTapiToolStripMenuItem,
            this.tapiConfigToolStripMenuItem,
            this.toolStripSeparator12,
            this.resetTapiLineToolStripMenuItem});
            this.tapiToolStripMenuItem.Enabled = false;
            this.tapiToolStripMenuItem.Name = "tapiToolStripMenuItem";
            this.tapiToolStripMenuItem.Size = new System.Drawing.Size(246, 22);
            this.tapiToolStripMenuItem.Text = "TAPI";
            //
            // disableTapiToolStripMenuItem
            //
            this.disableTapiToolStripMenuItem.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            this.disableTapiToolStripMenuItem.Name = "disableTapiToolStripMenuItem";
            this.disableTapiToolStripMenuItem.Size = new System.Drawing.Size(199, 22);
            this.disableTapiToolStripMenuItem.Text = "Deaktivieren";
            this.disableTapiToolStripMenuItem.Click += new System.EventHandler(this.HandleDisableTapiToolStripMenuItem_Click);
            //
            // tapiConfigToolStripMenuItem
            //
            this.tapiConfigToolStripMenuItem.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            this.tapiConfigToolStripMenuItem.Image = global::AgentClient.App.Properties.Resources.cog_16x16;
            this.tapiConfigToolStripMenuItem.Name = "tapiConfigToolStripMenuItem";
            this.tapiConfigToolStripMenuItem.Size = new System.Drawing.Size(199, 22);
            this.tapiConfigToolStripMenuItem.Text = "Einstellungen";
            this.tapiConfigToolStripMenuItem.Click += new System.EventHandler(this.HandleTapiConfigToolStripMenuItemClick);
            //
            // toolStripSeparator12
            //
            this.toolStripSeparator12.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            this.toolStripSeparator12.Name = "toolStripSeparator12";
            this.toolStripSeparator12.Size = new System.Drawing.Size(196, 6);
            //
            // resetTapiLineToolStripMenuItem
            //
            this.resetTapiLineToolStripMenuItem.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            this.resetTapiLineToolStripMenuItem.Image = global::AgentClient.App.Properties.Resources.auflegen_Size18;
            this.resetTapiLineToolStripMenuItem.Name = "resetTapiLineToolStripMenuItem";
            this.resetTapiLineToolStripMenuItem.Size = new System.Drawing.Size(199, 22);
            this.resetTapiLineToolStripMenuItem.Text = "Leitung zurücksetzen";
            this.resetTapiLineToolStripMenuItem.Click += new System.EventHandler(this.HandleResetTapiLineClick);
            //
            // nonVoiceToolStripMenuItem
            //
            this.nonVoiceToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.openAttachmentsInClientWindowToolStripMenuItem,
            this.sendFormAlwaysOnTopToolStripMenuItem});
            this.nonVoiceToolStripMenuItem.Name = "nonVoiceToolStripMenuItem";
            this.nonVoiceToolStripMenuItem.Size = new System.Drawing.Size(246, 22);
            this.nonVoiceToolStripMenuItem.Text = "Non-Voice";
            //
            // openAttachmentsInClientWindowToolStripMenuItem
            //
            this.openAttachmentsInClientWindowToolStripMenuItem.Name = "openAttachmentsInClientWindowToolStripMenuItem";
            this.openAttachmentsInClientWindowToolStripMenuItem.Size = new System.Drawing.Size(388, 22);
            this.openAttachmentsInClientWindowToolStripMenuItem.Text = "Anhänge im Fenster \"Non-Voice-Bearbeitung\" öffnen";
            this.openAttachmentsInClientWindowToolStripMenuItem.Click += new System.EventHandler(this.OpenAttachmentsInClientWindowToolStripMenuItemClick);
            //
            // sendFormAlwaysOnTopToolStripMenuItem
            //
            this.sendFormAlwaysOnTopToolStripMenuItem.Name = "sendFormAlwaysOnTopToolStripMenuItem";
            this.sendFormAlwaysOnTopToolStripMenuItem.Size = new System.Drawing.Size(388, 22);
            this.sendFormAlwaysOnTopToolStripMenuItem.Click += new System.EventHandler(this.SendFormAlwaysOnTopToolStripMenuItemClick);
            //
            // menuItemAutoClipBoard
            //
            this.menuItemAutoClipBoard.Name = "menuItemAutoClipBoard";
            this.menuItemAutoClipBoard.Size = new System.Drawing.Size(246, 22);
            this.menuItemAutoClipBoard.Text = "Zwischenablage nicht füllen";
            this.menuItemAutoClipBoard.Click += new System.EventHandler(this.HandleAutoClipBoardToolStripMenuItem_Click);
            //
            // menuItemAudioSettings
            //
            this.menuItemAudioSettings.Name = "menuItemAudioSettings";
            this.menuItemAudioSettings.Size = new System.Drawing.Size(246, 22);
            this.menuItemAudioSettings.Click += new System.EventHandler(this.HandleAudioSettingsToolStripMenuItem_Click);
            //
            // updateStartMenuItem
            //
            this.updateStartMenuItem.Name = "updateStartMenuItem";
            this.updateStartMenuItem.Size = new System.Drawing.Size(246, 22);
            this.updateStartMenuItem.Text = "Update suchen";
            this.updateStartMenuItem.Click += new System.EventHandler(this.HandleStartUpdate);
            //
            // dialerCommonToolStrip
            //
            this.dialerCommonToolStrip.AutoSize = true;
            this.dialerCommonToolStrip.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dialerCommonToolStrip.Location = new System.Drawing.Point(0, 24);
            this.dialerCommonToolStrip.Margin = new System.Windows.Forms.Padding(0);
            this.dialerCommonToolStrip.Name = "dialerCommonToolStrip";
            this.dialerCommonToolStrip.Size = new System.Drawing.Size(1312, 35);
            this.dialerCommonToolStrip.TabIndex = 9;
            this.dialerCommonToolStrip.Visible = false;
            //
            // defaultLookAndFeel
            //
            this.defaultLookAndFeel.LookAndFeel.SkinName = "AgentClient-Skin";
            //
            // barManager
            //
            this.barManager.AllowCustomization = false;
            this.barManager.AllowMoveBarOnToolbar = false;
            this.barManager.AllowQuickCustomization = false;
            this.barManager.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.bar3});
            this.barManager.DockControls.Add(this.barDockControlTop);
            this.barManager.DockControls.Add(this.barDockControlBottom);
            this.barManager.DockControls.Add(this.barDockControlLeft);
            this.barManager.DockControls.Add(this.barDockControlRight);
            this.barManager.Form = this;
            this.barManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.customerStatusLabel,
            this.toolStripStatusLabelTapiController,
            this.tapiLineAcdStatusLabel,
            this.barStaticItemDialerAgentState,
            this.barStaticItemAcdAgentState,
            this.statusLabelConnectionError,
            this.statusLabelSip,
            this.statusLedDialerAgent,
            this.statusLedAcdAgent,
            this.skinBarSubItem,
            this.statusLabelSipTls});
            this.barManager.MaxItemId = 13;
            this.barManager.StatusBar = this.bar3;
            //
            // bar3
            //
            this.bar3.BarName = "Statusleiste";
            this.bar3.CanDockStyle = DevExpress.XtraBars.BarCanDockStyle.Bottom;
            this.bar3.DockCol = 0;
            this.bar3.DockRow = 0;
            this.bar3.DockStyle = DevExpress.XtraBars.BarDockStyle.Bottom;
            this.bar3.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.skinBarSubItem, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(this.customerStatusLabel),
            new DevExpress.XtraBars.LinkPersistInfo(this.toolStripStatusLabelTapiController),
            new DevExpress.XtraBars.LinkPersistInfo(this.tapiLineAcdStatusLabel),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.statusLedAcdAgent, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.statusLedDialerAgent, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.statusLabelSip, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.statusLabelSipTls, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(this.statusLabelConnectionError),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.barStaticItemAcdAgentState, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.barStaticItemDialerAgentState, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph)});
            this.bar3.OptionsBar.AllowQuickCustomization = false;
            this.bar3.OptionsBar.DisableClose = true;
            this.bar3.OptionsBar.DisableCustomization = true;
            this.bar3.OptionsBar.DrawDragBorder = false;
            this.bar3.OptionsBar.UseWholeRow = true;
            this.bar3.Text = "Statusleiste";
            //
            // skinBarSubItem
            //
            this.skinBarSubItem.Caption = "Style";
            this.skinBarSubItem.Glyph = global::AgentClient.App.Properties.Resources.palette_16x16;
            this.skinBarSubItem.Id = 9;
            this.skinBarSubItem.LargeGlyph = global::AgentClient.App.Properties.Resources.palette_16x16;
            this.skinBarSubItem.Name = "skinBarSubItem";
            this.skinBarSubItem.Visibility = DevExpress.XtraBars.BarItemVisibility.OnlyInCustomizing;
            //
            // customerStatusLabel
            //
            this.customerStatusLabel.Caption = "customer";
            this.customerStatusLabel.Id = 0;
            this.customerStatusLabel.Name = "customerStatusLabel";
            this.customerStatusLabel.TextAlignment = System.Drawing.StringAlignment.Near;
            //
            // toolStripStatusLabelTapiController
            //
            this.toolStripStatusLabelTapiController.Caption = "tapi-controller";
            this.toolStripStatusLabelTapiController.Id = 1;
            this.toolStripStatusLabelTapiController.Name = "toolStripStatusLabelTapiController";
            this.toolStripStatusLabelTapiController.TextAlignment = System.Drawing.StringAlignment.Near;
            //
            // tapiLineAcdStatusLabel
            //
            this.tapiLineAcdStatusLabel.Caption = "tapi-line";
            this.tapiLineAcdStatusLabel.Id = 2;
            this.tapiLineAcdStatusLabel.Name = "tapiLineAcdStatusLabel";
            this.tapiLineAcdStatusLabel.TextAlignment = System.Drawing.StringAlignment.Near;
            //
            // statusLedAcdAgent
            //
            this.statusLedAcdAgent.Caption = "acdConnection";
            this.statusLedAcdAgent.Glyph = global::AgentClient.App.Properties.Resources.Led_Grey_Embedded_17;
            this.statusLedAcdAgent.Id = 8;
            this.statusLedAcdAgent.Name = "statusLedAcdAgent";
            this.statusLedAcdAgent.TextAlignment = System.Drawing.StringAlignment.Near;
            this.statusLedAcdAgent.Visibility = DevExpress.XtraBars.BarItemVisibility.OnlyInCustomizing;
            //
            // statusLedDialerAgent
            //
            this.statusLedDialerAgent.Caption = "dialerConnection";
            this.statusLedDialerAgent.Glyph = global::AgentClient.App.Properties.Resources.Led_Grey_Embedded_17;
            this.statusLedDialerAgent.Id = 7;
            this.statusLedDialerAgent.Name = "statusLedDialerAgent";
            this.statusLedDialerAgent.TextAlignment = System.Drawing.StringAlignment.Near;
            this.statusLedDialerAgent.Visibility = DevExpress.XtraBars.BarItemVisibility.OnlyInCustomizing;
            //
            // statusLabelSip
            //
            this.statusLabelSip.Caption = "SIP";
            this.statusLabelSip.Glyph = global::AgentClient.App.Properties.Resources.Led_Grey_Embedded_17;
            this.statusLabelSip.Id = 6;
            this.statusLabelSip.Name = "statusLabelSip";
            this.statusLabelSip.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.HandleStatusLedSipPhone_Click);
            //
            // statusLabelSipTls
            //
            this.statusLabelSipTls.Glyph = global::AgentClient.App.Properties.Resources.LockClosed_Dockbar_Size18;
            this.statusLabelSipTls.Id = 12;
            this.statusLabelSipTls.Name = "statusLabelSipTls";
            this.statusLabelSipTls.TextAlignment = System.Drawing.StringAlignment.Near;
            //
            // statusLabelConnectionError
            //
            this.statusLabelConnectionError.Caption = "                     Keine Verbindung zum Server                     ";
            this.statusLabelConnectionError.Id = 5;
            this.statusLabelConnectionError.ItemAppearance.Normal.BackColor = System.Drawing.Color.Red;
            this.statusLabelConnectionError.ItemAppearance.Normal.ForeColor = System.Drawing.Color.White;
            this.statusLabelConnectionError.ItemAppearance.Normal.Options.UseBackColor = true;
            this.statusLabelConnectionError.ItemAppearance.Normal.Options.UseForeColor = true;
            this.statusLabelConnectionError.Name = "statusLabelConnectionError";
            this.statusLabelConnectionError.TextAlignment = System.Drawing.StringAlignment.Near;
            //
            // barStaticItemAcdAgentState
            //
            this.barStaticItemAcdAgentState.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.barStaticItemAcdAgentState.Border = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.barStaticItemAcdAgentState.Glyph = global::AgentClient.App.Properties.Resources.frei_25x25;
            this.barStaticItemAcdAgentState.Id = 4;
            this.barStaticItemAcdAgentState.Name = "barStaticItemAcdAgentState";
            this.barStaticItemAcdAgentState.TextAlignment = System.Drawing.StringAlignment.Near;
            //
            // barStaticItemDialerAgentState
            //
            this.barStaticItemDialerAgentState.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.barStaticItemDialerAgentState.Border = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.barStaticItemDialerAgentState.Caption = "dialerAgentState";
            this.barStaticItemDialerAgentState.Glyph = global::AgentClient.App.Properties.Resources.frei_25x25;
            this.barStaticItemDialerAgentState.Id = 3;
            this.barStaticItemDialerAgentState.Name = "barStaticItemDialerAgentState";
            this.barStaticItemDialerAgentState.TextAlignment = System.Drawing.StringAlignment.Near;
            //
            // barDockControlTop
            //
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
            this.barDockControlTop.Size = new System.Drawing.Size(1312, 0);
            //
            // barDockControlBottom
            //
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControlBottom.Location = new System.Drawing.Point(0, 600);
            this.barDockControlBottom.Size = new System.Drawing.Size(1312, 35);
            //
            // barDockControlLeft
            //
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControlLeft.Location = new System.Drawing.Point(0, 0);
            this.barDockControlLeft.Size = new System.Drawing.Size(0, 600);
            //
            // barDockControlRight
            //
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControlRight.Location = new System.Drawing.Point(1312, 0);
            this.barDockControlRight.Size = new System.Drawing.Size(0, 600);
            //
            // FormMain
            //
            this.Appearance.Options.UseFont = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1312, 635);
            this.Controls.Add(this.webBrowser);
            this.Controls.Add(this.tableLayoutPanelMain);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.DoubleBuffered = true;
            this.Font = new System.Drawing.Font("Arial", 8.25F);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.IsMdiContainer = true;
            this.KeyPreview = true;
            this.MainMenuStrip = this.menuStrip;
            this.Name = "FormMain";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Professional Client";
            this.ResizeBegin += new System.EventHandler(this.FormMainResizeBegin);
            this.ResizeEnd += new System.EventHandler(this.FormMainResizeEnd);
            this.Resize += new System.EventHandler(this.FormMainResize);
            this.tableLayoutPanelMain.ResumeLayout(false);
            this.tableLayoutPanelMain.PerformLayout();
            this.menuStrip.ResumeLayout(false);
            this.menuStrip.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
