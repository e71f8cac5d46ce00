/*
 * The supervisor main window: it wires a SupervisorSession's controllers and events to the status
 * strip, menus, toolbar and dock panel, and hands the form to those controllers as their
 * SynchronizingObject. The constructor subscribes to session, softphone, controller and
 * view-profile events, and HandleFormClosed detaches most of them again. The dock layout comes
 * from view profiles: the default profile's XML is loaded once the form exists and the profile
 * controller is initialized, and the live layout is written back into the current profile before a
 * switch and on close. Closing takes two passes: the first request starts the client exit
 * procedure and is cancelled, and ClientExitReady closes the form again. Chats and monitoring act
 * on the focused monitor item, matched against the controller's connected clients.
 */
namespace AgentClient.App.Forms
{
  using System;
  using System.ComponentModel;
  using System.IO;
  using System.Reflection;
  using System.Windows.Forms;

  using AgentClient.App.Controls;
  using AgentClient.App.Properties;
  using AgentClient.App.Resources;
  using AgentClient.Core.Acd.AgentMonitor;
  using AgentClient.Core.Annotations;
  using AgentClient.Core.Common;
  using AgentClient.Core.CustomEventArgs;
  using AgentClient.Core.RemoteAgent;
  using AgentClient.Core.Supervisor;
  using AgentClient.Core.ViewProfiles;
  using AgentClient.CrossCutting;
  using AgentClient.CrossCutting.Logger;
  using AgentClient.CrossCutting.SoftphoneInterface;

  using WeifenLuo.WinFormsUI.Docking;

  using AcdSupervisorSession = AgentClient.Core.Session.AcdSupervisorSession;
  using ConnectionState = AgentClient.Core.Enums.ConnectionState;
  using DialerSupervisorSession = AgentClient.Core.Session.DialerSupervisorSession;
  using SupervisorSession = AgentClient.Core.Session.SupervisorSession;

  public sealed partial class FormSupervisor : Form4Com
  {
    /// <summary>
    /// Builds dock contents from persist strings when a layout is loaded, and raises the focus and
    /// double-click events for monitor items.
    /// </summary>
    private readonly SupervisorFormManager formManager;
    private readonly SupervisorSession supervisorSession;
    private readonly SupervisorControllerBase supervisorController;
    private readonly ViewProfileController viewProfileController;
    /// <summary>
    /// Stays null until a profile has been applied; while it is null, load and Changed events apply
    /// the default profile and SaveCurrentViewProfile does nothing.
    /// </summary>
    private ViewProfile currentViewProfile;
    /// <summary>
    /// Last monitor item reported by formManager; null means nothing is selected, and the chat and
    /// double-click handlers then return early.
    /// </summary>
    private MonitorItem focusedItem;
    /// <summary>
    /// Backing fields for the two data-bound properties below.
    /// </summary>
    private bool allowToLoginService;
    private bool allowToMonitorAgent;

    public FormSupervisor(SupervisorSession supervisorSession, AgentClientApplicationInfo applicationInfo)
      : base(supervisorSession)
    {
      // Failures in visual setup are logged, not thrown, so session wiring below still runs.
      try
      {
        this.InitializeComponent();
        // Both localizers are assigned through static Active properties, so they apply to every
        // grid and editor in the process, not just this form.
        DevExpress.XtraGrid.Localization.GridLocalizer.Active = new DevExpressGridLocalizer();
        DevExpress.XtraEditors.Controls.Localizer.Active = new DevExpressLocalizer();
        this.SetCaptionText();
        this.menuStrip.Renderer = new CustomToolStripRenderer();
        // Only top-level ToolStripMenuItems get the drop-down and mouse handlers; the as-cast
        // skips other item types, and nested drop-down items are not visited.
        foreach (object item in this.menuStrip.Items)
        {
          ToolStripMenuItem toolStripMenuItem = item as ToolStripMenuItem;
          if (toolStripMenuItem != null)
          {
            toolStripMenuItem.DropDownClosed += this.ToolStripMenuItemDropDownClosed;
            toolStripMenuItem.DropDownOpening += this.ToolStripMenuItemDropDownOpening;
            toolStripMenuItem.MouseEnter += this.ToolStripMenuItemMouseEnter;
            toolStripMenuItem.MouseLeave += this.ToolStripMenuItemMouseLeave;
          }
        }
      }
      catch (Exception exception)
      {
        Logger.ErrorException(exception);
      }

      this.viewProfileController = supervisorSession.ViewProfileController;
      this.viewProfileController.SynchronizingObject = this;
      this.viewProfileController.Changed += this.HandleViewProfileControllerChanged;
      this.supervisorSession = supervisorSession;
      // The softphone controller may be null; then no softphone events are attached and
      // ShowSoftphoneStatus hides every SIP item.
      if (supervisorSession.SoftphoneController != null)
      {
        supervisorSession.SoftphoneController.SynchronizingObject = this;
        supervisorSession.SoftphoneController.AvailableChanged += this.HandleSoftphoneStatusChanged;
        supervisorSession.SoftphoneController.RegisteredChanged += this.HandleSoftphoneStatusChanged;
      }

      supervisorSession.NumberCompletionError += this.HandleNumberCompletionError;
      supervisorSession.SynchronizingObject = this;
      this.supervisorSession.Supervisor.ClientExitReady += this.HandleClientExitReady;
      supervisorSession.AgentOnlineStateChanged += this.ShowAcdAgentOnlineState;
      supervisorSession.ClientStop += Form4Com.HandleClientStop;
      // The manager places its contents in the dockPanel created by InitializeComponent and
      // receives this form as a second argument.
      this.formManager = new SupervisorFormManager(this.dockPanel, this);
      this.formManager.SupervisorSession = supervisorSession;
      this.formManager.FocusedItemChangedEventhandler += this.HandleFocusedItemChanged;
      this.formManager.FocusedItemDoubleClickEventhandler += this.HandleFocusedItemDoubleClick;
      this.supervisorController = supervisorSession.SupervisorController;
      this.supervisorController.SynchronizingObject = this;
      this.supervisorCommonToolStrip.Initialize(this.supervisorController, supervisorSession.AgentInfo);
      this.supervisorCommonToolStrip.StartChat += this.SelectAgentForChatting;
      this.InitEventListener();
      // Bindings are resolved by property name, so these strings must match AllowToLoginService
      // and AllowToMonitorAgent, which is why those properties carry UsedImplicitly.
      this.DataBindings.Add("AllowToLoginService", this.supervisorController, "AbleToLoginService");
      this.DataBindings.Add("AllowToMonitorAgent", this.supervisorController, "AbleToMonitorAgent");
      this.Load += this.HandleFormLoad;
      this.Closing += this.HandleFormClosing;
      this.Closed += this.HandleFormClosed;
      this.customerToolStripStatusLabel.Text = supervisorSession.CustomerName;
      this.customerToolStripStatusLabel.Visible = true;
      // Replaces the caption set by SetCaptionText; a title "Client" and agent "Smith" give
      // "Client (Smith)".
      this.Text = string.Format("{0} ({1})", applicationInfo.Title, supervisorSession.AgentInfo.Name);
      // Sets the LED and enabled state once from the current connection state, before any
      // state-change event arrives.
      this.ShowAcdAgentOnlineState();
      // Scrolls go to formManager, while the bound Value writes back to PictureScalar as soon as
      // it changes because of OnPropertyChanged.
      this.trackBarImage.Scroll += this.formManager.PictureScaleScroll;
      this.trackBarImage.DataBindings.Add("Value", this.supervisorController, "PictureScalar", false, DataSourceUpdateMode.OnPropertyChanged);
      KId = supervisorSession.CustomerId;
      AgentId = supervisorSession.AgentInfo.AgentId;
      AgentName = supervisorSession.AgentInfo.Name;
      CustomerName = supervisorSession.CustomerName;

      // Overwrites the text SetCaptionText gave this item with two captions joined by a space, the
      // second one lower-cased.
      this.menuItemShowAgentMonitor.Text = string.Format("{0} {1}", Core.Resources.Captions.Monitor_ACD_User, Core.Resources.Captions.Anzeigen.ToLower());
      this.ShowSoftphoneStatus();
    }
    /// <summary>
    /// Adapts the session event to the parameterless overload and logs the call.
    /// </summary>
    private void ShowAcdAgentOnlineState(object sender, AgentOnlineStatesEventArgs e)
    {
      Logger.Debug("{0}.{1}", MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);
      this.ShowAcdAgentOnlineState();
    }
    /// <summary>
    /// The nine rate items show 1 to 9 seconds, matching their designer Tags "1" to "9", which
    /// ToolStripSplitButton1DropDownItemClicked parses; toolStripMenuItem3, for example, shows 4
    /// and carries Tag "4".
    /// </summary>
    private void SetCaptionText()
    {
      this.Text = Core.Resources.Captions.Coach;
      this.loginToolStripMenuItem.Text = Core.Resources.Captions.Coach;
      this.einstellungenToolStripMenuItem.Text = Core.Resources.Captions.Einstellungen;
      this.logoutToolStripMenuItem.Text = Core.Resources.Captions.Abmelden;
      this.menuItemAutoCallAnswer.Text = Core.Resources.Captions.Automatische_Anrufannahme;
      this.menuItemShowAgentMonitor.Text = Core.Resources.Captions.ShowAgentMonitor;
      this.menuItemShowVideoMonitor.Text = Core.Resources.Captions.ShowVideoMonitor;
      this.statusLabelConnectionError.Text = Core.Resources.Captions.Keine_Verbindung_zum_Server;
      this.toolStripImageTransferRate.Text = Core.Resources.Captions.Aktualisieren;
      this.toolStripMenuItem0.Text = string.Format(Core.Resources.Captions.Create_new_image_every_0_sec, 1);
      this.toolStripMenuItem1.Text = string.Format(Core.Resources.Captions.Create_new_image_every_0_sec, 2);
      this.toolStripMenuItem2.Text = string.Format(Core.Resources.Captions.Create_new_image_every_0_sec, 3);
      this.toolStripMenuItem3.Text = string.Format(Core.Resources.Captions.Create_new_image_every_0_sec, 4);
      this.toolStripMenuItem4.Text = string.Format(Core.Resources.Captions.Create_new_image_every_0_sec, 5);
      this.toolStripMenuItem5.Text = string.Format(Core.Resources.Captions.Create_new_image_every_0_sec, 6);
      this.toolStripMenuItem6.Text = string.Format(Core.Resources.Captions.Create_new_image_every_0_sec, 7);
      this.toolStripMenuItem7.Text = string.Format(Core.Resources.Captions.Create_new_image_every_0_sec, 8);
      this.toolStripMenuItem8.Text = string.Format(Core.Resources.Captions.Create_new_image_every_0_sec, 9);
      this.toolStripMenuItemRefresh.Text = Core.Resources.Captions.Aktualisieren;
    }
    private void ShowAcdAgentOnlineState()
    {
      try
      {
        // Called from session events and the constructor; off the UI thread it re-enters itself
        // through Invoke, which blocks until the update has run.
        if (this.InvokeRequired)
        {
          this.Invoke(new Action(this.ShowAcdAgentOnlineState));
        }
        else
        {
          ConnectionStateEventArgs connectionState = this.supervisorSession.GetConnectionState();
          ConnectionState currentState = connectionState.CurrentState;
          bool connected;
          // Confirmed (logged in) gives green. ServerLogoffSuccess, Connecting and Reconnecting give
          // yellow. Every other state gives red. Only Confirmed enables the login menu and the
          // supervisor toolbar.
          switch (currentState)
          {
            case ConnectionState.Confirmed:
              this.toolStripStatusLed.StatusColor = ToolStripStatusLed.ToolStripStatusLedColors.Green;
              connected = true;
              break;
            case ConnectionState.ServerLogoffSuccess:
            case ConnectionState.Connecting:
            case ConnectionState.Reconnecting:
              this.toolStripStatusLed.StatusColor = ToolStripStatusLed.ToolStripStatusLedColors.Yellow;
              connected = false;
              break;
            default:
              this.toolStripStatusLed.StatusColor = ToolStripStatusLed.ToolStripStatusLedColors.Red;
              connected = false;
              break;
          }

          // Reads the connection state a second time just for the IP address shown beside the LED.
          this.toolStripStatusLed.Text = this.supervisorSession.GetConnectionState().IpAddress.ToString();
          // The error label shows in the yellow states as well as the red ones, since only
          // Confirmed sets connected.
          this.statusLabelConnectionError.Visible = !connected;
          this.loginToolStripMenuItem.Enabled = connected;
          this.supervisorCommonToolStrip.Enabled = connected;
        }
      }
      catch (Exception exception)
      {
        Logger.ErrorException(exception);
      }
    }

    /// <summary>
    /// Both subscriptions are removed again in HandleFormClosed.
    /// </summary>
    private void InitEventListener()
    {
      this.supervisorController.OpenNewChatWindowEventHandler += this.OpenNewChatWindow;
      this.supervisorController.SupervisorLoggedOut += this.HandleLogoutSupervisor;
    }

    private void HandleSoftphoneStatusChanged(object sender, EventArgs args)
    {
      this.ShowSoftphoneStatus();
    }
    /// <summary>
    /// Same Invoke pattern as ShowAcdAgentOnlineState. Without an available softphone every SIP
    /// item and the settings menu (whose only entry is auto-answer) are hidden; otherwise exactly
    /// one of the green and red LEDs is visible, chosen by IsRegistered.
    /// </summary>
    private void ShowSoftphoneStatus()
    {
      try
      {
        if (this.InvokeRequired)
        {
          this.Invoke(new Action(this.ShowSoftphoneStatus));
        }
        else
        {
          if (this.supervisorSession.SoftphoneController == null || !this.supervisorSession.SoftphoneController.Available)
          {
            this.statusLabelSip.Visible = false;
            this.toolStripStatusSipLedGreen.Visible = false;
            this.toolStripStatusSipLedRed.Visible = false;
            this.einstellungenToolStripMenuItem.Visible = false;
            this.menuItemAutoCallAnswer.Visible = false;
          }
          else
          {
            this.statusLabelSip.Visible = true;
            einstellungenToolStripMenuItem.Visible = true;
            this.menuItemAutoCallAnswer.Visible = true;
            // The checkmark mirrors the session value, which AutoCallAnswerClick writes.
            this.menuItemAutoCallAnswer.Checked = this.supervisorSession.VoIpAutoCallAnswer;
            if (this.supervisorSession.SoftphoneController.IsRegistered)
            {
              this.toolStripStatusSipLedGreen.Visible = true;
              this.toolStripStatusSipLedRed.Visible = false;
              // A registered name "1001" shows as "SIP: 1001".
              this.statusLabelSip.Text = "SIP: " + this.supervisorSession.SoftphoneController.RegisterName;
            }
            else
            {
              this.toolStripStatusSipLedGreen.Visible = false;
              this.toolStripStatusSipLedRed.Visible = true;
              this.statusLabelSip.Text = Core.Resources.Captions.SIP_Nicht_registriert;
            }
          }
        }
      }
      catch (Exception exception)
      {
        Logger.ErrorException(exception);
      }
    }

    /// <summary>
    /// Keeps the toolbar's FocusedItem in step with the form's focusedItem.
    /// </summary>
    private void HandleFocusedItemChanged(object sender, MonitorItemEventArgs args)
    {
      try
      {
        this.focusedItem = args.MonitorItem;
        this.supervisorCommonToolStrip.FocusedItem = this.focusedItem;
      }
      catch (Exception exception)
      {
        Logger.ErrorException(exception);
      }
    }

    private void HandleFocusedItemDoubleClick(object sender, MonitorItemEventArgs args)
    {
      try
      {
        // The guard checks the previously stored focusedItem, not args, so a double-click before
        // any focus change does nothing.
        if (this.focusedItem == null)
        {
          return;
        }

        // Both suspend calls are undone below in reverse order, so the toolbar relayouts once
        // after FocusedItem changes.
        this.supervisorCommonToolStrip.SuspendLayout();
        this.supervisorCommonToolStrip.StartSuspendLayout();
        this.focusedItem = args.MonitorItem;
        this.supervisorCommonToolStrip.FocusedItem = this.focusedItem;
        foreach (ConnectedClientItem item in this.supervisorController.ConnectedClientItems)
        {
          // A client matches only if both id and name agree and it is not the supervisor's own id;
          // the first match starts monitoring and the loop stops.
          if (this.focusedItem.AgentId == item.AgentId && this.focusedItem.Name == item.AgentName && this.focusedItem.AgentId != this.supervisorSession.AgentInfo.AgentId)
          {
            this.supervisorController.StartNewMonitoring(new BasicAgentInformation(this.focusedItem.AgentId, this.focusedItem.Name, item.AgentMode, item.AgentUserType));
            break;
          }
        }

        this.supervisorCommonToolStrip.StartResumeLayout();
        this.supervisorCommonToolStrip.ResumeLayout(true);
      }
      catch (Exception exception)
      {
        Logger.ErrorException(exception);
      }
    }

    [UsedImplicitly]
    public bool AllowToLoginService
    {
      get
      {
        return this.allowToLoginService;
      }

      set
      {
        this.allowToLoginService = value;
      }
    }

    [UsedImplicitly]
    public bool AllowToMonitorAgent
    {
      get
      {
        return this.allowToMonitorAgent;
      }

      set
      {
        this.allowToMonitorAgent = value;
      }
    }

    /// <summary>
    /// Load and the profile controller's Changed event share one guard, so the default profile is
    /// applied by whichever arrives first with an initialized controller, and never again once
    /// currentViewProfile is set.
    /// </summary>
    private void HandleFormLoad(object sender, EventArgs args)
    {
      if (this.currentViewProfile == null && this.viewProfileController.Initialized)
      {
        this.RealizeViewProfile(this.viewProfileController.DefaultViewProfile);
      }
    }

    private void HandleViewProfileControllerChanged(object sender, EventArgs args)
    {
      if (this.currentViewProfile == null && this.viewProfileController.Initialized)
      {
        this.RealizeViewProfile(this.viewProfileController.DefaultViewProfile);
      }
    }

    private void RealizeViewProfile(ViewProfile viewProfile)
    {
      // Before the window handle exists nothing is applied, and currentViewProfile stays null so a
      // later event can retry.
      if (!this.Created)
      {
        return;
      }
      if (this.InvokeRequired)
      {
        this.Invoke(new Action<ViewProfile>(this.RealizeViewProfile), viewProfile);
      }
      else
      {
        Logger.Debug("FormSupervisor.RealizeViewProfile {0}", viewProfile.Name);
        this.dockPanel.SuspendLayout(true);
        // Must run before currentViewProfile is replaced, otherwise the old profile would not
        // receive the layout it had on screen.
        this.SaveCurrentViewProfile();
        this.currentViewProfile = viewProfile;
        // Empties the panel so the saved layout is loaded into a panel with no open contents.
        this.CloseAllDocuments(this.dockPanel);
        // Uses the same encoding that SaveCurrentViewProfile writes with, so a saved layout reads
        // back unchanged.
        MemoryStream stream = new MemoryStream(GlobalConstantValues.Encoding.GetBytes(viewProfile.Data));
        // Each persist string in the XML is turned into a dock content by formManager.
        this.dockPanel.LoadFromXml(stream, persistString => this.formManager.GetContentFromPersistString(persistString, null, null), true);
        this.dockPanel.ResumeLayout(true, true);
      }
    }

    /// <summary>
    /// Only called while closing with a confirmed connection: the on-screen layout is stored first,
    /// then the profiles are handed to the controller.
    /// </summary>
    private void UpdateViewProfiles()
    {
      Logger.Debug("FormSupervisor.UpdateViewProfiles");
      this.SaveCurrentViewProfile();
      this.viewProfileController.UpdateViewProfiles(this.currentViewProfile, null);
    }

    private void SaveCurrentViewProfile()
    {
      if (this.currentViewProfile == null)
      {
        return;
      }

      Logger.Trace("SaveCurrentViewProfile ('{0}')", this.currentViewProfile.Name);
      MemoryStream stream = new MemoryStream();
      // SaveAsXml leaves the position at the end of the stream, so it is rewound before the XML is
      // read back as text.
      this.dockPanel.SaveAsXml(stream, GlobalConstantValues.Encoding, true);
      stream.Position = 0;
      this.currentViewProfile.Data = new StreamReader(stream).ReadToEnd();
      stream.Close();
    }

    private void CloseAllDocuments(DockPanel panel)
    {
      // The designer sets DockingWindow style, so the else branch is the one this form normally
      // takes.
      if (panel.DocumentStyle == DocumentStyle.SystemMdi)
      {
        foreach (Form frm in this.MdiChildren)
        {
          frm.Close();
        }
      }
      else
      {
        // Walks backwards because closing a content removes it from Contents; going forward over
        // three contents would shift the later ones down and skip some of them.
        for (int index = panel.Contents.Count - 1; index >= 0; index--)
        {
          if (panel.Contents[index] != null)
          {
            IDockContent content = panel.Contents[index];
            content.DockHandler.Close();
          }
        }
      }
    }

    private void HandleFormClosing(object sender, CancelEventArgs args)
    {
      try
      {
        // Only with a confirmed connection is the agent disconnected and the layout stored.
        if (this.supervisorSession.ConnectionState == ConnectionState.Confirmed)
        {
          this.supervisorController.DisconnectAgent();
          this.UpdateViewProfiles();
        }

        // First pass: start the exit procedure and cancel this close; HandleClientExitReady calls
        // Close again once the session reports it is ready.
        if (!this.supervisorSession.IsClientExitReady)
        {
          this.supervisorSession.StartClientExitProcedure();
          args.Cancel = true;
        }
      }
      catch (Exception exception)
      {
        Logger.ErrorException(exception);
      }
    }

    /// <summary>
    /// Detaches the handlers attached in the constructor and InitEventListener, so the session and
    /// controllers stop calling into the closed form.
    /// </summary>
    private void HandleFormClosed(object sender, EventArgs args)
    {
      this.Closing -= this.HandleFormClosing;
      this.Closed -= this.HandleFormClosed;
      this.Load -= this.HandleFormLoad;
      if (this.supervisorSession != null)
      {
        if (this.supervisorSession.SoftphoneController != null)
        {
          this.supervisorSession.SoftphoneController.AvailableChanged -= this.HandleSoftphoneStatusChanged;
          this.supervisorSession.SoftphoneController.RegisteredChanged -= this.HandleSoftphoneStatusChanged;
        }

        this.supervisorSession.NumberCompletionError -= this.HandleNumberCompletionError;
        this.supervisorSession.Supervisor.ClientExitReady -= this.HandleClientExitReady;
        this.supervisorSession.AgentOnlineStateChanged -= this.ShowAcdAgentOnlineState;
        this.supervisorSession.ClientStop -= Form4Com.HandleClientStop;
      }

      if (this.supervisorSession != null)
      {
        this.supervisorController.OpenNewChatWindowEventHandler -= this.OpenNewChatWindow;
        this.supervisorController.SupervisorLoggedOut -= this.HandleLogoutSupervisor;
      }

      if (this.supervisorSession != null)
      {
        this.viewProfileController.Changed -= this.HandleViewProfileControllerChanged;
      }

    }

    /// <summary>
    /// Second pass of the close sequence started in HandleFormClosing.
    /// </summary>
    private void HandleClientExitReady(object sender, EventArgs args)
    {
      try
      {
        this.Close();
      }
      catch (Exception exception)
      {
        Logger.ErrorException(exception);
      }
    }

    private void OpenNewChatWindow(object sender, C2CChatEventArgs args)
    {
      try
      {
        // Incoming chat: a controller is created for the sender and a window opens, owned by this
        // form so it closes and minimizes with it.
        ChatController controller = this.supervisorSession.CreateChatController(args.MessageC2CChat.SenderInformation);
        FormChat formChat = new FormChat(controller, args);
        formChat.Owner = this;
        formChat.Show();
      }
      catch (Exception exception)
      {
        Logger.ErrorException(exception);
      }
    }

    /// <summary>
    /// Opens a chat with the focused agent if it matches a connected client by id and name, is not
    /// the supervisor and has no open chat yet.
    /// </summary>
    private void SelectAgentForChatting(object sender, EventArgs args)
    {
      try
      {
        if (this.focusedItem == null)
        {
          return;
        }

        foreach (ConnectedClientItem item in this.supervisorController.ConnectedClientItems)
        {
          if (item.AgentId == this.focusedItem.AgentId && item.AgentName == this.focusedItem.Name &&
              !this.supervisorController.OpenChats.Contains(this.focusedItem.AgentId) &&
              this.focusedItem.AgentId != this.supervisorSession.AgentInfo.AgentId)
          {
            BasicAgentInformation basicAgentInformation = new BasicAgentInformation(this.focusedItem.AgentId, this.focusedItem.Name, item.AgentMode, item.AgentUserType);
            ChatController controller = this.supervisorSession.CreateChatController(basicAgentInformation);
            FormChat formChat = new FormChat(controller);
            formChat.Owner = this;
            formChat.Show();
            // Recording the id stops a later match in this loop or a later request from opening a
            // second window for the same agent.
            this.supervisorController.OpenChats.Add(basicAgentInformation.AgentId);
          }
        }
      }
      catch (Exception exception)
      {
        Logger.ErrorException(exception);
      }
    }

    /// <summary>
    /// A logout closes the form through the same two-pass closing sequence.
    /// </summary>
    private void HandleLogoutSupervisor(object sender, EventArgs eventArgs)
    {
      try
      {
        this.Close();
      }
      catch (Exception exception)
      {
        Logger.ErrorException(exception);
      }
    }

    private void ToolStripSplitButton1DropDownItemClicked(object sender, ToolStripItemClickedEventArgs e)
    {
      try
      {
        // The Tag is parsed as the rate; clicking toolStripMenuItem4 (Tag "5") sets 5.
        this.supervisorController.ImageTransferRate = Convert.ToInt32(e.ClickedItem.Tag.ToString());
        // Unchecks all nine items and then checks the clicked one, so exactly one rate stays
        // checked; the designer starts with toolStripMenuItem1 (2 seconds) checked.
        foreach (ToolStripMenuItem item in this.toolStripImageTransferRate.DropDownItems)
        {
          item.Checked = false;
        }

        ((ToolStripMenuItem)e.ClickedItem).Checked = true;
      }
      catch (Exception exception)
      {
        Logger.ErrorException(exception);
      }
    }

    private void ToolStripImageTransferRateButtonClick(object sender, EventArgs e)
    {
      try
      {
        // The button part opens the list too, so either part of the split button shows the
        // choices.
        this.toolStripImageTransferRate.ShowDropDown();
      }
      catch (Exception exception)
      {
        Logger.ErrorException(exception);
      }
    }

    private void MenuItemShowAgentMonitorClick(object sender, EventArgs e)
    {
      this.formManager.TryShowAgentMonitor();
    }

    private void MenuItemShowVideoMonitorClick(object sender, EventArgs e)
    {
      this.formManager.TryShowVideoMonitoring();
    }

    protected override ConnectionState CurrentConnectionState
    {
      get
      {
        // Falls back to the base value when no session is present.
        return this.supervisorSession != null ? this.supervisorSession.ConnectionState : base.CurrentConnectionState;
      }
    }

    /// <summary>
    /// Layout is suspended for the whole resize and resumed with an immediate layout at the end, so
    /// the toolbar is not laid out at every step.
    /// </summary>
    private void FormSupervisorResizeBegin(object sender, EventArgs e)
    {
      this.supervisorCommonToolStrip.SuspendLayout();
    }

    private void FormSupervisorResizeEnd(object sender, EventArgs e)
    {
      this.supervisorCommonToolStrip.ResumeLayout(true);
    }

    private void HandleStatusLedSipPhoneClick(object sender, EventArgs e)
    {
      // The agent's complete number is parsed as a SIP URI; without AgentInfo an empty string is
      // parsed instead.
      SipUriParser sipUri = null;
      if (this.supervisorSession.AgentInfo != null)
      {
        sipUri = new SipUriParser(this.supervisorSession.AgentInfo.CurrentAgentNumber.CompleteNumber);
      }

      if (sipUri == null)
      {
        sipUri = new SipUriParser(string.Empty);
      }

      FormSoftphoneSettings settingsForm;
      AcdSupervisorSession acdSupervisorSession = this.supervisorSession as AcdSupervisorSession;
      if (acdSupervisorSession != null)
      {
        // ACD sessions take the host from the parsed URI, pass true and use the selectable break
        // reasons.
        SoftphoneUserData userData = new SoftphoneUserData(sipUri.User, acdSupervisorSession.AgentPin, sipUri.Host, true, acdSupervisorSession.ConfigController.SoftphoneSecurtiySetting);
        settingsForm = new FormSoftphoneSettings(acdSupervisorSession.SoftphoneController.Softphone, true, acdSupervisorSession.ConfigController.SelectAbleBreakReasons, userData, null);
      }
      else
      {
        DialerSupervisorSession dialerSupervisorSession = this.supervisorSession as DialerSupervisorSession;
        if (dialerSupervisorSession == null)
        {
          // Sessions that are neither ACD nor dialer open no dialog.
          return;
        }

        // Dialer sessions take the host from the supervisor's SIP proxy address, pass false and
        // use the customer config's security setting and all break reasons.
        SoftphoneUserData userData = new SoftphoneUserData(sipUri.User, dialerSupervisorSession.AgentPin, dialerSupervisorSession.Supervisor.SipProxyAddress, false, dialerSupervisorSession.ConfigController.CustomerConfig.SoftphoneSecurtiySetting);
        settingsForm = new FormSoftphoneSettings(dialerSupervisorSession.SoftphoneController.Softphone, false, dialerSupervisorSession.ConfigController.BreakReasons, userData, null);
      }

      // Shown modally with this form as owner.
      settingsForm.ShowDialog(this);
    }

    private void AutoCallAnswerClick(object sender, EventArgs e)
    {
      Logger.TraceUserPressed(this, this.menuItemAutoCallAnswer);
      if (this.supervisorSession != null)
      {
        ToolStripMenuItem toolStripMenuItem = (ToolStripMenuItem)sender;
        if (toolStripMenuItem != null)
        {
          // The designer does not set CheckOnClick on this item, so the check state is flipped
          // here and then written to the session, which ShowSoftphoneStatus reads back.
          toolStripMenuItem.Checked = !toolStripMenuItem.Checked;
          this.supervisorSession.VoIpAutoCallAnswer = toolStripMenuItem.Checked;
        }
      }
    }
  }
}
