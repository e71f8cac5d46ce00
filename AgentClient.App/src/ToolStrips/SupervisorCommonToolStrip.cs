/*
 * Builds the supervisor's toolbar: a number input with prefix and postfix labels, a dial-in
 * button, call answer and hang-up, chat, and buttons for monitoring, screen sharing, listening
 * channels and agent talk. Initialize hands in the controller and the supervisor's info; the
 * controller setter subscribes to its events, and every controller value change, and every new
 * focused item, rebuilds visibility and enabled state from the controller's Able flags.
 * Monitoring-related buttons appear only while a monitor item is focused. Button clicks log the
 * press and forward to the controller. The one exception is chat, which is raised as the StartChat
 * event.
 */
#region Using Directives

using System;
using System.Windows.Forms;
using AgentClient.Core.Acd.AgentMonitor;
using AgentClient.Core.Common;
using AgentClient.Core.CustomEventArgs;
using AgentClient.Core.Resources;
using AgentClient.Core.Supervisor;
using AgentClient.Core.Supervisor.Messages;
using AgentClient.CrossCutting.Logger;
using AgentClient.Core.Communication;

#endregion

namespace AgentClient.App.ToolStrips
{
   internal partial class SupervisorCommonToolStrip : UserControl
   {
      #region Events

      /// <summary>
      /// Raised by the chat button with the click's event args, so the host decides how a chat is
      /// opened.
      /// </summary>
      public event EventHandler StartChat;

      #endregion

      #region Fields

      /// <summary>
      /// Null until Initialize; the number-input helpers return early while it is null.
      /// </summary>
      private IAgentInfo m_SupervisorInfo;
      private SupervisorControllerBase m_SupervisorController;
      /// <summary>
      /// While null, AssumeStatePermissions hides or disables every monitoring, channel, talk and
      /// chat button.
      /// </summary>
      private MonitorItem m_FocusedItem;

      #endregion

      #region Constructors

      /// <summary>
      /// InitializeComponent must run first so the items exist before handlers are attached and
      /// captions overwrite the designer resource texts.
      /// </summary>
      internal SupervisorCommonToolStrip()
      {
         InitializeComponent();

         // Typing cleans and resizes the number box; pressing Return in it triggers the dial-in
         // button.
         toolStripTextBoxAgentNumber.TextChanged += HandleTextBoxAgentNumberTextChanged;
         toolStripTextBoxAgentNumber.KeyDown += HandleTextBoxSupervisorNumberKeyDown;
         toolStripButtonHangUp.ToolTipText = Captions.Auflegen;
         toolStripButtonAnswerCall.ToolTipText = Captions.AnswerCall;
         toolStripButtonAnswerCall.Text = Captions.AnswerCall;
         toolStripButtonChangeNumber.Text = Captions.Wechseln;
         toolStripButtonHangUp.Text = Captions.Auflegen;
         toolStripButtonLogout.Text = Captions.Abmelden;
         toolStripButtonMakeOutDialNow.Text = Captions.Einbuchen;
         buttonChat.Text = Captions.Chat;
         buttonStartAgentTalk.Text = Captions.StartAgentTalk;
         buttonStartChannelAgent.Text = Captions.User;
         buttonStartChannelCustomer.Text = Captions.Kunde;
         buttonStartMonitoring.Text = Captions.StartMonitoring;
         buttonStartShareScreen.Text = Captions.StartShareScreen;
         buttonStopAgentTalk.Text = Captions.StopAgentTalk;
         buttonStopChannelAgent.Text = Captions.User;
         buttonStopChannelCustomer.Text = Captions.Kunde;
         buttonStopMonitoring.Text = Captions.StopMonitoring;
         buttonStopShareScreen.Text = Captions.StopShareScreen;
         toolStripButtonLogout.Text = Captions.Abmelden;
         toolStripButtonMakeOutDialNow.Text = Captions.Einbuchen;
      }


      /// <summary>
      /// Forwards a connection change to both right-aligned status items inside one layout
      /// suspension. The status display is updated only when it exists; the monitored-agent item is
      /// always updated.
      /// </summary>
      private void UpdateSupervisorConnectionToolStripItem(object sender, SupervisorAgentConnectionChangedEventArgs args)
      {
         SuspendLayout();

         if (supervisorToolStripItem.SupervisorToolstripStatusDisplay != null)
            supervisorToolStripItem.SupervisorToolstripStatusDisplay.UpdateSupervisorConnectionToolStripItem(args);

         supervisorMonitoredAgentToolStripItem.ChangeAgentImage(args);

         ResumeLayout(true);
      }


      /// <summary>
      /// Clears through the property setters so the four controller event handlers are detached.
      /// With null values, the setters' UI refreshes return early.
      /// </summary>
      ~SupervisorCommonToolStrip()
      {
         SupervisorInfo = null;
         SupervisorController = null;
      }

      #endregion

      #region Properties

      /// <summary>
      /// Assigns the controller before the info so the info setter's refresh can already read the
      /// controller. supervisorController must not be null, because its SupervisorAgent is read to
      /// set the campaign or group.
      /// </summary>
      internal void Initialize(SupervisorControllerBase supervisorController, IAgentInfo supervisorInfo)
      {
         SupervisorController = supervisorController;
         SupervisorInfo = supervisorInfo;
         supervisorMonitoredAgentToolStripItem.SetCampaignOrGroup(supervisorController.SupervisorAgent.Service);
      }

      /// <summary>
      /// Set the agent number properties if a valid agent number is set 
      /// </summary>
      private IAgentInfo SupervisorInfo
      {
         // Write-only. Storing the info immediately refreshes the number controls and the dial-in
         // button.
         set
         {
            m_SupervisorInfo = value;
            SetupSupervisorNumberInputControls(m_SupervisorInfo);
            ValidateOutDialButton(m_SupervisorInfo, SupervisorController);
         }
      }

      private SupervisorControllerBase SupervisorController
      {
         get { return m_SupervisorController; }
         // Detaches handlers from the previous controller before attaching to the new one.
         // Replacing the controller, or assigning the same one again, therefore never leaves
         // duplicate or stale subscriptions.
         set
         {
            if (m_SupervisorController != null)
            {
               m_SupervisorController.ValueChanged -= HandleStateControllerChanged;
               m_SupervisorController.SupervisorAgentConnectionChanged -= UpdateSupervisorConnectionToolStripItem;
               m_SupervisorController.CallCampaignOrGroupChangedEvent -= HandleCallCampaignOrGroupChanged;
               m_SupervisorController.AgentStateChanged -= HandleAgentStateChanged;
            }

            m_SupervisorController = value;
            if (m_SupervisorController != null)
            {
               m_SupervisorController.ValueChanged += HandleStateControllerChanged;
               m_SupervisorController.SupervisorAgentConnectionChanged += UpdateSupervisorConnectionToolStripItem;
               m_SupervisorController.CallCampaignOrGroupChangedEvent += HandleCallCampaignOrGroupChanged;
               m_SupervisorController.AgentStateChanged += HandleAgentStateChanged;
            }

            // For an ACD controller, agent talk is switched off on the status display before the
            // buttons are rebuilt.
            if (m_SupervisorController is AcdSupervisorController)
               supervisorToolStripItem.SupervisorToolstripStatusDisplay.DeactivateAgentTalk();

            AssumeStatePermissions(m_SupervisorController);
         }
      }

      internal MonitorItem FocusedItem
      {
         // A new focus changes the enable flag, so every button's state is recomputed.
         set
         {
            m_FocusedItem = value;
            AssumeStatePermissions(m_SupervisorController);
         }
      }

      #endregion

      #region Methods

      /// <summary>
      /// Ignored until the control's handle exists, because Invoke needs a handle. Off the UI
      /// thread, it re-enters itself synchronously through Invoke so all button changes happen on
      /// the UI thread.
      /// </summary>
      private void HandleStateControllerChanged(object sender, EventArgs args)
      {
         if (!Created) return;
         if (InvokeRequired) Invoke(new EventHandler(HandleStateControllerChanged), sender, args);
         else AssumeStatePermissions(m_SupervisorController);
      }

      /// <summary>
      /// Returns early when no controller is set or the strip is disposed. Most pairs follow one
      /// rule: Visible is the controller's Able flag AND a focused item, and Enabled copies
      /// Visible. Chat only toggles Enabled and stays visible. Answer and hang-up ignore focus.
      /// </summary>
      private void AssumeStatePermissions(SupervisorControllerBase supervisorController)
      {
         if (SupervisorController == null || toolStrip.IsDisposed) return;
         // Gates everything that acts on a specific agent.
         var enable = m_FocusedItem != null;

         SuspendLayout();

         buttonChat.Enabled = supervisorController.AbleToChat && enable;
         buttonStartMonitoring.Visible = supervisorController.AbleToStartMonitoring && enable;
         buttonStartMonitoring.Enabled = buttonStartMonitoring.Visible;
         buttonStopMonitoring.Visible = supervisorController.AbleToStopMonitoring && enable;
         buttonStopMonitoring.Enabled = buttonStopMonitoring.Visible;
         buttonStartShareScreen.Visible = supervisorController.AbleToStartScreenTransfer && enable;
         buttonStartShareScreen.Enabled = buttonStartShareScreen.Visible;
         buttonStopShareScreen.Visible = supervisorController.AbleToStopScreenTransfer && enable;
         buttonStopShareScreen.Enabled = buttonStopShareScreen.Visible;
         // The group separators cascade. separator2 shows when any monitoring or share button is
         // visible. separator3 needs separator2 plus a visible channel button.
         separator2.Visible = buttonStartMonitoring.Visible || buttonStopMonitoring.Visible ||
                             buttonStartShareScreen.Visible || buttonStopShareScreen.Visible;
         buttonStartChannelAgent.Visible = supervisorController.AbleToChangeActivateAgentChannel && enable;
         buttonStartChannelAgent.Enabled = buttonStartChannelAgent.Visible;
         buttonStopChannelAgent.Visible = supervisorController.AbleToChangeDeactivateAgentChannel && enable;
         buttonStopChannelAgent.Enabled = buttonStopChannelAgent.Visible;
         buttonStartChannelCustomer.Visible = supervisorController.AbleToChangeActivateCustomerChannel && enable;
         buttonStartChannelCustomer.Enabled = buttonStartChannelCustomer.Visible;
         buttonStopChannelCustomer.Visible = supervisorController.AbleToChangeDeactivateCustomerChannel && enable;
         buttonStopChannelCustomer.Enabled = buttonStopChannelCustomer.Visible;
         separator3.Visible = separator2.Visible && (buttonStartChannelAgent.Visible || buttonStopChannelAgent.Visible ||
                             buttonStartChannelCustomer.Visible || buttonStopChannelCustomer.Visible);
         buttonStartAgentTalk.Visible = supervisorController.AbleToStartAgentTalk && enable;
         buttonStartAgentTalk.Enabled = buttonStartAgentTalk.Visible;
         buttonStopAgentTalk.Visible = supervisorController.AbleToStopAgentTalk && enable;
         buttonStopAgentTalk.Enabled = buttonStopAgentTalk.Visible;

         toolStripButtonAnswerCall.Visible = supervisorController.AbleToAnswerVoIpCall;
         toolStripButtonAnswerCall.Enabled = toolStripButtonAnswerCall.Visible;
         toolStripButtonHangUp.Visible = supervisorController.AbleToHangUpVoIpCall;
         toolStripButtonHangUp.Enabled = toolStripButtonHangUp.Visible;

         // Example: focus set, only AbleToStartMonitoring true, no channel or talk buttons. Then
         // separator2 is true and separator3 is false, so separator4 = (false) || (true && true) =
         // true.
         separator4.Visible = (separator3.Visible && (buttonStartAgentTalk.Visible || buttonStopAgentTalk.Visible)) ||
                             (!separator3.Visible && separator2.Visible);

         // Able flags such as AbleToLoginService may have changed, so the number input and dial-in
         // button are refreshed too.
         SetupSupervisorNumberInputControls(m_SupervisorInfo);
         ValidateOutDialButton(m_SupervisorInfo, supervisorController);

         ResumeLayout(true);
      }

      #region IAgentInfo

      /// <summary>
      /// Set the agent number properties if a valid agent number is set 
      /// </summary>
      /// <param name="supervisorInfo"></param>
      private void SetupSupervisorNumberInputControls(IAgentInfo supervisorInfo)
      {
         // Exceptions are logged, not rethrown. The method does nothing while the info or
         // controller is null or the strip is disposed. Without login service, the box and both
         // labels are hidden.
         try
         {
            var supervisorController = SupervisorController;
            if (supervisorInfo != null && supervisorController != null && !toolStrip.IsDisposed)
            {
               // Agent number
               if (supervisorController.AbleToLoginService)
               {
                  SetAgentNumber(supervisorInfo.CurrentAgentNumber);
                  toolStripLabelAgentNumberPreFix.Visible = true;
                  toolStripLabelAgentNumberPostFix.Visible = true;
               }
               else
               {
                  toolStripTextBoxAgentNumber.Visible = false;
                  toolStripLabelAgentNumberPreFix.Visible = false;
                  toolStripLabelAgentNumberPostFix.Visible = false;
               }
            }
         }
         catch (Exception e)
         {
            Logger.ErrorException(e);
         }
      }

      /// <summary>
      /// An incomplete number shows an editable box prefilled with the suggested extension. A
      /// complete number hides the box. The labels then frame the box, so the strip reads Number,
      /// extension, NumberPostExtension. Setting the box text raises TextChanged, which cleans and
      /// resizes it.
      /// </summary>
      private void SetAgentNumber(AgentNumber supervisorNumber)
      {
         if (supervisorNumber.Incomplete)
         {
            toolStripTextBoxAgentNumber.Enabled = true;
            toolStripTextBoxAgentNumber.Visible = true;
            toolStripTextBoxAgentNumber.Text = m_SupervisorInfo.SuggestionNumberExtension;
         }
         else
         {
            toolStripTextBoxAgentNumber.Visible = false;
         }
         toolStripLabelAgentNumberPreFix.Text = supervisorNumber.Number;
         toolStripLabelAgentNumberPostFix.Text = supervisorNumber.NumberPostExtension;
      }

      /// <summary>
      /// Cleaning is skipped for SIP addresses. The box is resized to 10 px plus the measured text
      /// width, with a minimum of 30. For example, text measuring 45 px gives 55, and empty text
      /// gives 10, which is clamped to 30.
      /// </summary>
      private void HandleTextBoxAgentNumberTextChanged(object sender, EventArgs args)
      {
         try
         {
            if (m_SupervisorInfo != null && !m_SupervisorInfo.CurrentAgentNumber.NumberIsSipAddress)
               CheckAndCleanSupervisorNumber();
            if (toolStripTextBoxAgentNumber.TextBox != null)
            {
               var newWidth = 10 + TextRenderer.MeasureText(toolStripTextBoxAgentNumber.Text, toolStripTextBoxAgentNumber.TextBox.Font).Width;
               toolStripTextBoxAgentNumber.TextBox.Width = newWidth >= 30 ? newWidth : 30;
            }

            // Typing can change whether the dial-in button is enabled, so it is rechecked after
            // every edit.
            ValidateOutDialButton(m_SupervisorInfo, m_SupervisorController);
         }
         catch (Exception e)
         {
            Logger.ErrorException(e);
         }
      }

      /// <summary>
      /// Saves the caret and selection before cleaning replaces the text. The caret is clamped to
      /// the new length because cleaning may shorten the text. For example, a caret at 8 in an
      /// 8-character text that loses 2 characters ends at 6.
      /// </summary>
      private void CheckAndCleanSupervisorNumber()
      {
         int selStart = toolStripTextBoxAgentNumber.SelectionStart;
         int selLength = toolStripTextBoxAgentNumber.SelectionLength;
         toolStripTextBoxAgentNumber.Text = PhoneNumber.CleanPhoneNumber(toolStripTextBoxAgentNumber.Text);
         //Cursor Pos wieder setzen
         toolStripTextBoxAgentNumber.SelectionStart = Math.Min(selStart, toolStripTextBoxAgentNumber.TextLength);
         // The selection length is restored unchanged.
         toolStripTextBoxAgentNumber.SelectionLength = selLength;
      }

      /// <summary>
      /// Returns without changes when either argument is null. Dial-in is enabled when the box
      /// holds text or the number needs no extension; for example, an incomplete number with an
      /// empty box leaves it disabled.
      /// </summary>
      private void ValidateOutDialButton(IAgentInfo info, SupervisorControllerBase controller)
      {
         if (info == null || controller == null)
            return;

         toolStripButtonMakeOutDialNow.Enabled = toolStripTextBoxAgentNumber.TextLength > 0 ||
                                                 !info.CurrentAgentNumber.Incomplete;
         // Both buttons appear only when login service is possible. The change-number button
         // additionally requires an active alternate number.
         toolStripButtonMakeOutDialNow.Visible = controller.AbleToLoginService;
         toolStripButtonChangeNumber.Visible = info.AlternateNumberActive && controller.AbleToLoginService;
         toolStripButtonChangeNumber.Enabled = toolStripButtonChangeNumber.Visible;  // set if visible
      }


      /// <summary>
      /// Return dials only when login service is possible. PerformClick fires nothing while the
      /// dial-in button is disabled, so an empty incomplete number is not submitted.
      /// </summary>
      private void HandleTextBoxSupervisorNumberKeyDown(object sender, KeyEventArgs args)
      {
         try
         {
            if (args.KeyCode == Keys.Return && m_SupervisorController.AbleToLoginService)
               toolStripButtonMakeOutDialNow.PerformClick();
         }
         catch (Exception e)
         {
            Logger.ErrorException(e);
         }
      }

      #endregion

      #region IToolStripItem

      /// <summary>
      /// For an incomplete number, the typed extension is cleaned (unless it is a SIP address) and
      /// stored on the info before login. A complete number logs in directly.
      /// </summary>
      private void HandleButtonMakeOutDialNowClick(object sender, EventArgs args)
      {
         Logger.TraceUserPressed(this, sender as ToolStripItem);

         if (m_SupervisorInfo.CurrentAgentNumber.Incomplete)
         {
            if (!m_SupervisorInfo.CurrentAgentNumber.NumberIsSipAddress)
               toolStripTextBoxAgentNumber.Text = PhoneNumber.CleanPhoneNumber(toolStripTextBoxAgentNumber.Text);
            m_SupervisorInfo.SetAgentNumberExtension(toolStripTextBoxAgentNumber.Text);
         }

         m_SupervisorController.LoginService();
      }

      /// <summary>
      /// Does nothing without a focused item.
      /// </summary>
      private void ButtonStartMonitoringClick(object sender, EventArgs e)
      {
         Logger.TraceUserPressed(this, sender as ToolStripItem);

         if (m_FocusedItem == null)
            return;

         // finde die Agentenobjekt in der Listevon verbundenen Clients der FocusedItem id entspricht
         foreach (var connectedClientItem in m_SupervisorController.ConnectedClientItems)
         {
            // A connected client must match the focused item's id and name, and must not be the
            // supervisor itself. Only the first match is monitored; with no match, nothing
            // happens.
            if (connectedClientItem.AgentId == m_FocusedItem.AgentId &&
                connectedClientItem.AgentName == m_FocusedItem.Name
                && m_FocusedItem.AgentId != m_SupervisorInfo.AgentId)
            {
               // Mode and user type come from the connected-client entry, not from the focused
               // item.
               var basicInfo = new BasicAgentInformation(m_FocusedItem.AgentId, m_FocusedItem.Name, connectedClientItem.AgentMode, connectedClientItem.AgentUserType);
               m_SupervisorController.StartNewMonitoring(basicInfo);
               break;
            }
         }
      }

      /// <summary>
      /// Occurs when monitored agent moved to a new campaign or group.
      /// The new state will be send for update view.
      /// </summary>
      /// <param name="sender"></param>
      /// <param name="e"></param>
      private void HandleCallCampaignOrGroupChanged(object sender, CampaignOrGroupChangedEventArgs e)
      {
         // Forwards the new service and campaign or group name to the monitored-agent item.
         supervisorMonitoredAgentToolStripItem.ChangeCallCampaignOrGroup(e.Service, e.CampaignOrGroupName);
      }

      private void HandleAgentStateChanged(object sender, AgentStateChangedEventArgs e)
      {
         // Passes the controller's currently connected agent along with the new state.
         supervisorMonitoredAgentToolStripItem.InitializeLabelValues(m_SupervisorController.CurrentConnectedAgent, e);
      }


      private void ButtonChatClick(object sender, EventArgs e)
      {
         Logger.TraceUserPressed(this, sender as ToolStripItem);

         // Raised only when someone has subscribed.
         if (StartChat != null) StartChat(this, e);
      }

      private void ButtonStartShareScreenClick(object sender, EventArgs e)
      {
         Logger.TraceUserPressed(this, sender as ToolStripItem);

         m_SupervisorController.EstablishVideoMonitoringState();
      }

      private void ButtonStartChannelCustomerClick(object sender, EventArgs e)
      {
         Logger.TraceUserPressed(this, sender as ToolStripItem);

         // A visible stop-agent button means the agent channel is already on, so adding the
         // customer channel yields Both; otherwise only Customer. Monitoring is restarted with the
         // new channel.
         m_SupervisorController.MonitoringChannel =
            buttonStopChannelAgent.Visible ? MonitoringChannel.Both : MonitoringChannel.Customer;
         m_SupervisorController.StartMonitoring();
      }

      private void ButtonStartChannelAgentClick(object sender, EventArgs e)
      {
         Logger.TraceUserPressed(this, sender as ToolStripItem);

         // Mirrors the customer case: with the customer channel already on, Both; otherwise only
         // Agent.
         m_SupervisorController.MonitoringChannel =
            buttonStopChannelCustomer.Visible ? MonitoringChannel.Both : MonitoringChannel.Agent;
         m_SupervisorController.StartMonitoring();
      }

      private void ButtonStopChannelAgentClick(object sender, EventArgs e)
      {
         Logger.TraceUserPressed(this, sender as ToolStripItem);

         // A channel can only be dropped from Both. When the agent channel is the only one, the
         // click does nothing.
         if (m_SupervisorController.MonitoringChannel != MonitoringChannel.Both)
            return;
         m_SupervisorController.MonitoringChannel = MonitoringChannel.Customer;
         m_SupervisorController.StartMonitoring();
      }

      private void ButtonStopChannelCustomerClick(object sender, EventArgs e)
      {
         Logger.TraceUserPressed(this, sender as ToolStripItem);

         // Same rule as for the agent channel; dropping the customer channel from Both leaves
         // Agent.
         if (m_SupervisorController.MonitoringChannel != MonitoringChannel.Both)
            return;
         m_SupervisorController.MonitoringChannel = MonitoringChannel.Agent;
         m_SupervisorController.StartMonitoring();
      }

      private void ButtonStopMonitoringClick(object sender, EventArgs e)
      {
         Logger.TraceUserPressed(this, sender as ToolStripItem);
         // Stopping monitoring disconnects from the monitored agent.
         m_SupervisorController.DisconnectAgent();
      }

      private void ButtonStartAgentTalkClick(object sender, EventArgs e)
      {
         Logger.TraceUserPressed(this, sender as ToolStripItem);
         m_SupervisorController.TalkToAgent();
      }

      private void ButtonStopAgentTalkClick(object sender, EventArgs e)
      {
         Logger.TraceUserPressed(this, sender as ToolStripItem);
         m_SupervisorController.StopTalkToAgent();
      }


      private void ButtonStopShareScreenClick(object sender, EventArgs e)
      {
         Logger.TraceUserPressed(this, sender as ToolStripItem);

         m_SupervisorController.PauseScreenTransmission();
      }


      private void ToolStripButtonLogoutClick(object sender, EventArgs e)
      {
         Logger.TraceUserPressed(this, sender as ToolStripItem);

         // Without login service, the click hangs up the agent connection instead of logging the
         // supervisor out.
         if (!m_SupervisorController.AbleToLoginService)
         {
            // if call is not established, then temporarily monitoring must be stopped 
            m_SupervisorController.HangUpAgent();
         }
         else
         {
            m_SupervisorController.LogoutSupervisor();
         }
      }

      #endregion

      #endregion

      /// <summary>
      /// Suspends layout of the monitored agent's status panel. Callers pair it with
      /// StartResumeLayout.
      /// </summary>
      internal void StartSuspendLayout()
      {
         supervisorMonitoredAgentToolStripItem.AgentStatusInformationForMonitoring.SuspendLayout();
      }

      internal void StartResumeLayout()
      {
         supervisorMonitoredAgentToolStripItem.AgentStatusInformationForMonitoring.ResumeLayout();
      }

      /// <summary>
      /// Any failure while answering is logged and not rethrown.
      /// </summary>
      private void OnButtonAnswerClick(object sender, EventArgs e)
      {
         try
         {
            Logger.TraceUserPressed(this, sender as ToolStripItem);
            m_SupervisorController.AnswerCall();
         }
         catch (Exception ex)
         {
            Logger.ErrorException(ex);
         }
      }


      /// <summary>
      /// Any failure while hanging up is logged and not rethrown.
      /// </summary>
      private void OnButtonHangUpClick(object sender, EventArgs e)
      {
         try
         {
            Logger.TraceUserPressed(this, sender as ToolStripItem);
            m_SupervisorController.HangUpCall();
         }
         catch (Exception ex)
         {
            Logger.ErrorException(ex);
         }
      }
   }
}
