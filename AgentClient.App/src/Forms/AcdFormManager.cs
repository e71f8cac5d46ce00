/*
 * Manages the dockable windows of the agent client for one ACD session. Each window kind has a
 * field holding its single instance, a permit flag, and a getter that checks for a session and for
 * the flag, creates or reuses the instance, applies frozen and layout settings, and returns it. A
 * TryShow wrapper passes that result to the base Show and logs any failure. Assigning AcdSession
 * hooks the session's config, state, call and EMS events, and each config or state change reruns
 * AssumePermittedFeatures. A permit setter that turns false disposes its window. A manager built
 * without a session preloads a few heavy windows, which SetPreloadForms hands over and
 * ResetPreload marks for binding to the next session.
 */
namespace AgentClient.App.Forms
{
     using System;
     using System.Collections.Generic;
     using System.ComponentModel;
     using System.Drawing;
     using System.IO;
     using System.Diagnostics;
     using DevExpress.XtraEditors;
     using CrossCutting.Logger;
     using CrossCutting.Helper;
     using Core.Acd;
     using Core.Acd.ConfigData;
     using Core.Acd.Ums;
     using Core.Common;
     using Core.ViewProfiles;
     using Core.Guideline;
     using Core.Session;
     using Core.Enums;
     using Core.CustomEventArgs;
     using WeifenLuo.WinFormsUI.Docking;
     using ScreenRecording;
     using Core.Ums;
     using Core.XmlSerialization;
     using Controls;
     using Core.Resources;
     using Forms;
     using Core.Ums.UmsChannels;

     /// <summary>
     /// Creates, reuses and shows the dockable work windows of the agent client. Each window kind
     /// has at most one live instance here, is guarded by its own permit flag, and is disposed when
     /// that flag turns false.
     /// </summary>
     public class AcdFormManager : ServiceFormManager, INotifyPropertyChanged
     {
          #region fields
          /// <summary>
          /// Passed to the constructor of each send window that ShowSendMessage creates. Changing
          /// it later has no effect on send windows that are already open, because a reused window
          /// is returned without being rebuilt.
          /// </summary>
          bool emsSendFormAlwaysOnTop = true;
          /// <summary>
          /// The current session. It is null until the AcdSession setter runs. While it is null,
          /// most getters throw InvalidOperationException, and only windows still flagged as
          /// preloaded can be handed out.
          /// </summary>
          AgentClient.Core.Session.AcdSession acdSession;
          /// <summary>
          /// Copied from the session in the AcdSession setter. HandleFormSendEMSClose calls
          /// MarkUmsMessageUnsuccessfull through this field rather than through
          /// acdSession.StateController.
          /// </summary>
          AgentClient.Core.Acd.StateController stateController;
          /// <summary>
          /// One send window per slot. SendMessageForm returns a ref to one of these three fields,
          /// so ShowSendMessage can create a window and store it in the right slot without a switch
          /// of its own.
          /// </summary>
          FormSendEMSMessage mailMessage;
          FormSendEMSMessage interimReplyMessage;
          FormSendEMSMessage forwardMessage;
          
          /// <summary>
          /// Window fields. Each holds at most one instance at a time. The getters replace a null
          /// or disposed instance and reuse a live one, and the permit setters dispose the instance
          /// when its permission is withdrawn, while the field keeps pointing at the disposed
          /// object.
          /// </summary>
          FormAgentMonitor agentMonitorForm;
          FormGroupMonitor groupMonitorForm;
          FormAcdGroupSelection acdGroupSelectionForm;
          FormCallControl callControlForm;
          FormAcdCallHistory callHistoryForm;
          FormCallReason callReasonForm;
          FormPhoneBook phoneBookForm;
          FormAgentCallHistory agentCallHistoryForm;
          FormCallPickList callPickListForm;
          FormAcdAgentStatistic agentStatisticForm;
          FormEmailQualifying emailQualifyingForm;
          FormHotKeyList hotKeyListForm;
          FormStandingData standingDataForm;
          FormGuideline guidelineForm;
          FormClientVBScript vbScriptForm;
          FormUserCallInfo userCallInfoForm;

          /// <summary>
          /// The mini view and the dock bar have no permit flag. Their getters need only a session,
          /// and neither getter sets HideOnClose or calls CheckFormPosition.
          /// </summary>
          FormAcdMini miniAcdForm;
          FormAcdDockBar acdDockBarForm;
          FormQuickDialRegister quickDialRegisterForm;
          FormAcdClientWebBrowser clientWebBrowserForm;
          FormAcdClientChatBrowser clientChatBrowserForm;
          FormDataSetProcessing dataSetImportForm;
          FormAcdInfoText acdInfoTextForm;
          FormTextModules textModulesForm;
          /// <summary>
          /// Static, so every AcdFormManager shares this one workitem window. The parameterless
          /// constructor fills it, and SetPreloadForms copies it over from another manager.
          /// </summary>
          static FormWorkitem workitemForm;
          /// <summary>
          /// Typed as FormMessenger rather than DockingDockContent. GetMessenger returns it
          /// directly and calls SetUmsChannelKind on it for every request.
          /// </summary>
          FormMessenger messengerForm;
          #endregion
          #region permit flags
          /// <summary>
          /// Backing fields for the permit properties. They all start false, so no guarded window
          /// can be obtained until the AcdSession setter, AssumePermittedFeatures or SetPermission
          /// grants it.
          /// </summary>
          bool agentMonitorFormPermitted;
          bool groupMonitorFormPermitted;
          bool acdGroupSelectionFormPermitted;
          bool callControlFormPermitted;
          bool callHistoryFormPermitted;
          bool callReasonFormPermitted;
          bool phoneBookFormPermitted;
          bool agentCallHistoryFormPermitted;
          bool callPickListFormPermitted;
          bool agentStatisticFormPermitted;
          bool emailQualifyingFormPermitted;
          bool hotKeyListFormPermitted;
          bool standingDataFormPermitted;
          bool guidelineFormPermitted;
          bool messengerFormPermitted;
          bool quickDialRegisterFormPermitted;
          bool clientWebBrowserFormPermitted;
          bool clientChatBrowserFormPermitted;
          bool dataSetImportPermitted;
          bool acdInfoTextPermitted;
          bool textModulesFormPermitted;
          bool workitemFormPermitted;
          /// <summary>
          /// Set only from ClientPermissions in AssumePermittedFeatures, and read nowhere in this
          /// class except through its property. No window is tied to this flag here.
          /// </summary>
          bool customerFeedbackPermitted;
          #endregion
          #region properties
          /// <summary>
          /// Set only by the internal constructor. The parameterless constructor leaves it null.
          /// GetAcdDockBarForm reads RunningSystem from it, and GetAcdMiniForm passes it to the
          /// mini view.
          /// </summary>
          readonly AgentClientApplicationInfo applicationInfo;
          /// <summary>
          /// Raised only through InvokeSearchToGoFormRequired. The manager itself never subscribes
          /// to it.
          /// </summary>
          public event EventHandler SearchToGoFormRequired;
          /// <summary>
          /// Raised only by ShowMiniView. Subscribers decide how the mini view is brought up.
          /// </summary>
          public event EventHandler ForceShowMiniView;
          /// <summary>
          /// Re-raises the VoiceThemeIsUp event of the call control window, with this manager as
          /// the sender, through HandleVoiceThemeIsUp.
          /// </summary>
          public event EventHandler<ClientInTaskbarBlinkingEventArgs> VoiceThemeIsUp;
          /// <summary>
          /// The setters of these two flags notify on every assignment, unlike the permit flags,
          /// which notify only on a real change.
          /// </summary>
          bool menuBarPermitted;
          bool changeTapiSettingsPermitted;

          /// <summary>
          /// Re-entrancy guard for HandleInboundMessage. A second voice message arriving while the
          /// workitem window is still being created and shown does not start another Show.
          /// </summary>
          bool nonvoiceFormCreationInProgress = false;
          #endregion
          #region ctor
          #region public
          /// <summary>
          /// Parameterloser Konstruktor wird zur Initialisierung im Main benutzt
          /// </summary>
          public AcdFormManager() : base(null, null)
          {
               // Any exception here is logged and swallowed, so the manager is still constructed.
               // Forms created before a failure stay set, and the ones after it stay null.
               PreLoad();
          }
          #endregion
          #region internal
          /// <summary>
          /// Konstruktor für Windowsanwendung
          /// </summary>
          /// <param name="dockPanel">Referenz auf das Panel für die Dockingform</param>
          /// <param name="ownerForm">Elternfenster</param>
          internal AcdFormManager(DockPanel dockPanel, XtraForm ownerForm, AgentClientApplicationInfo applicationInfo) :
                base(dockPanel, ownerForm)
          {
               // This constructor preloads nothing. Windows are created on demand by the getters
               // or taken over through SetPreloadForms. Because workitemForm is static, a workitem
               // window preloaded by another manager is already visible to this one.
               this.applicationInfo = applicationInfo;
          }
          #endregion
          #endregion
          #region delegates
          #endregion
          #region interface
          #region internal
          /// <summary>
          /// Write-only. Swapping sessions unhooks every handler from the old session before
          /// hooking the new one, so no handler stays subscribed to two sessions.
          /// </summary>
          internal AcdSession AcdSession
          {
#pragma warning disable RECS0017 // Possible compare of value type with 'null'
               set
               {
                    // The -= calls use the same handler methods that the previous assignment
                    // added, so they remove exactly those subscriptions. A first assignment, with
                    // no old session, skips this whole block.
                    if(acdSession != null)
                    {
                         acdSession.ConfigController.CustomerConfigDataChanged -= HandleCustomerConfigDataChanged;
                         acdSession.StateController.Changed -= HandleStateControllerChanged;
                         acdSession.CallController.MultiMsgGetXmlResponse -= HandleMultiMsgGetXmlResponse;
                         if(acdSession.EmsController != null)
                         {
                              acdSession.EmsController.HistoryWorkitemNeeded -= TryShowFormWorkitem;
                              acdSession.EmsController.InboundMessage -= HandleInboundMessage;
                              acdSession.EmsController.OpenChatInternally -= HandleOpenChatInternally;
                         }
                         // Runs the permission check one last time against the outgoing session,
                         // after its handlers are removed and before the field is replaced.
                         HandleCustomerConfigDataChanged(this, EventArgs.Empty);
                    }
                    // The null check comes after the old session is unhooked. Passing null
                    // therefore still detaches the old session, but then throws and keeps the old
                    // reference.
                    if(value == null) throw new ArgumentNullException();
                    // From here on all getters use the new session. Window fields are not cleared,
                    // so a reused window keeps the controllers it was built with. The group
                    // monitor is the exception, since GetGroupMonitorForm reassigns its
                    // MonitorController on every call.
                    acdSession = value;
                    // ClientCache is the inherited property that the settings code in this class
                    // reads and writes. It now points at the new session's cache, so later saves
                    // and loads go there.
                    ClientCache = acdSession.ClientCache;
                    acdSession.ConfigController.CustomerConfigDataChanged += HandleCustomerConfigDataChanged;
                    stateController = acdSession.StateController;
                    // The state controller is also kept in its own field, which
                    // HandleFormSendEMSClose uses to mark an unsuccessful message.
                    stateController.Changed += HandleStateControllerChanged;
                    // A multi-message XML response opens the user call info window through
                    // HandleMultiMsgGetXmlResponse.
                    acdSession.CallController.MultiMsgGetXmlResponse += HandleMultiMsgGetXmlResponse;
                    // At this point IsFixLayoutIndividual still holds the value from before this
                    // assignment. It is only taken from the new agent config a few lines further
                    // down.
                    AssumePermittedFeatures(acdSession.ConfigController, acdSession.StateController);
                    // These windows are granted on every session switch, whatever the agent's
                    // client features say. Under a fixed individual layout, ResetPermission and
                    // SetPermission can withdraw them again.
                    GroupMonitorFormPermitted = true;
                    CallControlFormPermitted = true;
                    CallReasonFormPermitted = true;
                    HotKeyListFormPermitted = true;
                    QuickDialRegisterFormPermitted = true;
                    AgentCallHistoryFormPermitted = true;
                    ClientWebBrowserFormPermitted = true;
                    ClientChatBrowserFormPermitted = true;
                    // Decides which path grants windows: the agent configuration in
                    // AssumePermittedFeatures, or the per-type SetPermission calls. It also sets
                    // HideOnClose on every window handed out afterwards.
                    IsFixLayoutIndividual = acdSession.ConfigController.AgentConfig.IsFixLayoutIndividual;
                    // Only sessions that have an EMS controller get the workitem, inbound-message
                    // and internal-chat handlers. The unhook block above checks for the controller
                    // the same way.
                    if(acdSession.EmsController != null)
                    {
                         // Each history entry request opens a new read-only workitem window
                         // through TryShowFormWorkitem.
                         acdSession.EmsController.HistoryWorkitemNeeded += TryShowFormWorkitem;
                         acdSession.EmsController.InboundMessage += HandleInboundMessage;
                         acdSession.EmsController.OpenChatInternally += HandleOpenChatInternally;
                    }
               }
          }
          /// <summary>
          /// Detaches the child forms from session events. Forms that were never created are
          /// skipped, and the pick list also stops its periodic requery.
          /// </summary>
          internal void DeregisterEventHandler()
          {
               // Only null is checked, so a form that was disposed but is still referenced is also
               // asked to deregister.
               if(agentMonitorForm != null)
               {
                    agentMonitorForm.DeregisterEventHandler();
               }
               if(callReasonForm != null)
               {
                    callReasonForm.DeregisterEventHandler();
               }
               if(phoneBookForm != null)
               {
                    phoneBookForm.DeregisterEventHandler();
               }
               if(agentCallHistoryForm != null)
               {
                    agentCallHistoryForm.DeregisterEventHandler();
               }
               if(callPickListForm != null)
               {
                    callPickListForm.DeregisterEventHandler();
                    // StopRequery here stops the form's own requery. The Closed handler added in
                    // GetCallPickListForm separately stops the session's picking controller.
                    callPickListForm.StopRequery();
               }
               if(agentStatisticForm != null)
               {
                    agentStatisticForm.DeregisterEventHandler();
               }
               if(standingDataForm != null)
               {
                    standingDataForm.DeregisterEventHandler();
               }
          }
          /// <summary>
          /// Deregisters first, so calling this twice does not leave any form subscribed twice to
          /// the same event.
          /// </summary>
          internal void RegisterEventHandler()
          {
               DeregisterEventHandler();
               // Only forms that exist are registered. A window created later registers through
               // its own constructor or binding code, not through this method.
               if(agentMonitorForm != null)
               {
                    agentMonitorForm.RegisterEventHandler();
               }
               if(callReasonForm != null)
               {
                    callReasonForm.RegisterEventHandler();
                    // Lets the call reason form pick up a call that may already be in progress,
                    // without waiting for the next call event.
                    callReasonForm.HandleCall();
               }
               if(phoneBookForm != null)
               {
                    phoneBookForm.RegisterEventHandler();
               }
               if(agentCallHistoryForm != null)
               {
                    agentCallHistoryForm.RegisterEventHandler();
               }
               if(callPickListForm != null)
               {
                    callPickListForm.RegisterEventHandler();
               }
               if(agentStatisticForm != null)
               {
                    agentStatisticForm.RegisterEventHandler();
               }
               if(standingDataForm != null)
               {
                    standingDataForm.RegisterEventHandler();
               }
          }
          /// <summary>
          /// Handles the CallUrl event of the workitem window. The string becomes the URL that the
          /// web browser window navigates to, and the window is created first if needed. Failures
          /// are logged by TryShowClientWebBrowserForm.
          /// </summary>
          void HandleCallingUrl(object sender, StringEventArgs args)
          {
               TryShowClientWebBrowserForm(args.StringValue);
          }

          /// <summary>
          /// If the string is not a UmsChannelKind name, TryParse leaves the channel at the enum's
          /// default value. The messenger then opens with that default instead of failing.
          /// </summary>
          void HandleCallingMessenger(object sender, StringEventArgs args)
          {
               try
               {
                    Enum.TryParse(args.StringValue, out UmsChannelKind channel);
                    // The public overload first asks the state controller for this agent's
                    // messenger issue and shows nothing when there is none.
                    TryShowMessenger(channel);
               }
               catch(Exception exc)
               {
                    // This catch covers the public TryShowMessenger overload, which has no try
                    // block of its own. For example, a missing session throws while reading
                    // acdSession and ends up logged here.
                    Logger.ErrorException(exc);
               }
          }

          /// <summary>
          /// Saves per-window options when the client cache closes. Only windows created in this
          /// session write their keys, so the values stored for the other windows stay as they
          /// were.
          /// </summary>
          protected override void HandleClientCacheClosing(object sender, EventArgs args)
          {
               // Each block is guarded only by a null check, so the values come from the last
               // instance created, even if that window has since been closed.
               if(guidelineForm != null)
               {
                    ClientCache.Save("FormGuideline_OverviewVisible", guidelineForm.OverviewVisible);
               }
               // Also writes the agent monitor settings into the view profile, not only into the
               // client cache.
               ReadAgentMonitorSettings();
               if(groupMonitorForm != null)
               {
                    // These three group filter keys are read back by GetGroupMonitorForm when a
                    // preloaded or new form is bound to a session.
                    ClientCache.Save("FormGroupMonitor_FilterActive", groupMonitorForm.FilterActive);
                    ClientCache.Save("FormGroupMonitor_GroupFilter", groupMonitorForm.GroupFilter);
                    ClientCache.Save("FormGroupMonitor_SummaryFilter", groupMonitorForm.SummaryFilter);
               }
               if(quickDialRegisterForm != null)
               {
                    // These are the keys that GetQuickDialRegisterForm reads when it creates the
                    // window.
                    ClientCache.Save("FormQuickDialRegister_ColumnCount", quickDialRegisterForm.ColumnCount);
                    ClientCache.Save("FormQuickDialRegister_PhoneNumberVisible", quickDialRegisterForm.PhoneNumberVisible);
                    ClientCache.Save("FormQuickDialRegister_HideTabAll", quickDialRegisterForm.HideTabAll);
                    ClientCache.Save("FormQuickDialRegister_RowHeight", quickDialRegisterForm.RowHeight);
               }
               if(clientWebBrowserForm != null)
               {
                    ClientCache.Save("FormAcdClientWebBrowser_ScriptErrorsSuppressed", clientWebBrowserForm.ScriptErrorsSuppressed);
               }
               if(callHistoryForm != null)
               {
                    // The key prefix is FormContactHistory, not the class name. GetCallHistoryForm
                    // reads the same five keys when it creates the window.
                    ClientCache.Save("FormContactHistory_ShowAutoReplies", callHistoryForm.ShowAutoReplies);
                    ClientCache.Save("FormContactHistory_GroupInTimeline", callHistoryForm.GroupInTimeline);
                    ClientCache.Save("FormContactHistory_GroupInTimelineExpand", callHistoryForm.GroupInTimelineExpand);
                    ClientCache.Save("FormContactHistory_LastContactExpand", callHistoryForm.LastContactExpand);
                    ClientCache.Save("FormContactHistory_LastContactCount", callHistoryForm.LastContactCount);
               }
          }
          /// <summary>
          /// The two views store the same cache key in different forms. The dock bar already
          /// returns a settings string, while the agent monitor's object has to be serialized
          /// before it goes into the view profile.
          /// </summary>
          void ReadAgentMonitorSettings()
          {
               // DockBarView, inherited from the base class, selects which of the two views owns
               // the agent list settings. Only that view's settings are saved.
               if(DockBarView)
               {
                    if(acdDockBarForm != null)
                    {
                         var settingValue = acdDockBarForm.AgentMonitorSettings;
                         ClientCache.Save("FormAgentMonitor_AgentListViewSettings", settingValue);
                         // A fresh CacheForm carrying only the agent list value is handed to the
                         // view profile under the FormAgentMonitor type.
                         var cachedForm = new CacheForm();
                         cachedForm.Values.FormAgentMonitor_AgentListViewSettings = settingValue;
                         acdSession.ViewProfileController.SetCacheForm(typeof(FormAgentMonitor), cachedForm);
                    }
               }
               else
               {
                    if(agentMonitorForm != null)
                    {
                         var settingValue = agentMonitorForm.GetAgentListViewSettings();
                         ClientCache.Save("FormAgentMonitor_AgentListViewSettings", settingValue);
                         var cachedForm = new CacheForm();
                         // This serialized string is what GetAgentListViewSettings later
                         // deserializes from the view profile before it falls back to the cache.
                         cachedForm.Values.FormAgentMonitor_AgentListViewSettings = Serialization.SerializeObject(settingValue);
                         acdSession.ViewProfileController.SetCacheForm(typeof(FormAgentMonitor), cachedForm);
                    }
               }
          }

          /// <summary>
          /// Both the agent state and the customer configuration can change which windows are
          /// allowed, so each change re-evaluates all permissions.
          /// </summary>
          void HandleStateControllerChanged(object sender, EventArgs args)
          {
               // Guards against a state change that arrives while no session is set.
               if(acdSession != null)
               {
                    // Reads acdSession rather than the sender, so the permissions always follow
                    // the current session's controllers.
                    AssumePermittedFeatures(acdSession.ConfigController, acdSession.StateController);
               }
          }
          void HandleMultiMsgGetXmlResponse(object sender, EventArgs args)
          {
               // TryShowUserCallInfoForm creates the call info window on first use. Later
               // responses reuse and show the same instance.
               TryShowUserCallInfoForm();
          }

          void HandleCustomerConfigDataChanged(object sender, EventArgs args)
          {
               if(acdSession != null)
               {
                    AssumePermittedFeatures(acdSession.ConfigController, acdSession.StateController);
               }
          }

          void HandleVoiceThemeIsUp(object sender, ClientInTaskbarBlinkingEventArgs args)
          {
               // With no subscriber the event is simply dropped.
               VoiceThemeIsUp?.Invoke(this, args);
          }
#pragma warning restore RECS0017 // Possible compare of value type with 'null'
          /// <summary>
          /// Maps the agent configuration onto the permit flags. Setting a flag to false disposes
          /// its open window, so a config change can close windows that are on screen.
          /// </summary>
          void AssumePermittedFeatures(IAcdConfig config, StateController stateController)
          {
               // With a fixed individual layout the permit flags come only from
               // ResetPermission/SetPermission. The configuration is ignored here, including the
               // menu bar and TAPI settings.
               if(IsFixLayoutIndividual)
                    return;
               // Each assignment goes through its permit setter. A flag that turns from true to
               // false disposes its open window at once, in the order of these assignments.
               AgentMonitorFormPermitted = config.ClientFeatures.AgentMonitorPermitted;
               AcdGroupSelectionFormPermitted = config.ClientFeatures.GroupSelectionPermitted;
               CallHistoryFormPermitted = config.ClientPermissions.CallHistoryPermitted;
               StandingDataFormPermitted = config.ClientFeatures.StandingDataPermitted;
               PhoneBookFormPermitted = config.ClientFeatures.PhoneBookPermitted;
               EmailQualifyingFormPermitted = config.ClientPermissions.EmailQualifyingPermitted;
               AgentStatisticFormPermitted = config.ClientPermissions.AgentStatisticPermitted;
               // The pick list follows a telephony feature instead of a client feature or
               // permission.
               CallPickListFormPermitted = config.TelephonyFeatures.Picking;
               GuidelineFormPermitted = config.GuidelineConfiguration.Featured;
               // The messenger follows the state controller, which is one reason state changes
               // also rerun this method.
               MessengerFormPermitted = stateController.AbleToUseMessenger;
               DataSetImportPermitted = config.ClientPermissions.DataSetImportPermitted;
               AcdInfoTextPermitted = config.ClientPermissions.AcdInfoTextPermitted;
               TextModulesFormPermitted = config.ClientPermissions.TextModulesPermitted;
               WorkitemFormPermitted = config.ClientPermissions.WorkitemFormPermitted;
               // Only stored. No window in this class depends on it.
               CustomerFeedbackPermitted = config.ClientPermissions.CustomerFeedbackPermitted;
               // The config stores negative switches. For example, HideMenuBar = true gives
               // MenuBarPermitted = false.
               MenuBarPermitted = !config.AgentExtendedSettings.HideMenuBar;
               ChangeTapiSettingsPermitted = !config.AgentExtendedSettings.DisableTapiSettings;
               // A plain auto property with no change notification. This is the only line in the
               // class that sets it.
               EnableTabViewCreateAll = config.AgentExtendedSettings.EnableTabViewCreateAll;
          }
          /// <summary>
          /// Sucht zu einem Pesistentstring das passende Fenster.
          /// </summary>
          /// <param name="persistString">Der PersistString.</param>
          /// <returns>Das passende IDockContent-Fenster.</returns>
          internal virtual IDockContent GetContentFromPersistString(string persistString, string dataGridViewSettings,
             string dataUserViewSettings)
          {
               try
               {
                    // Stays null only if a matched getter returned null. Every getter called below
                    // either returns its window or throws.
                    IDockContent content = null;

                    // The grid and user-view settings are only passed on to the windows that have
                    // a configurable grid or filter. All others ignore them.
                    if(persistString == (typeof(FormAgentMonitor)).ToString())
                    {
                         // The agent monitor gets no grid string here. Its list settings come from
                         // GetAgentListViewSettings when the window is created.
                         content = GetAgentMonitorForm();
                    }
                    else if(persistString == (typeof(FormAcdCallHistory)).ToString())
                    {
                         // The grid string only takes effect if this call creates the window. An
                         // existing call history window keeps its current grid.
                         content = GetCallHistoryForm(dataGridViewSettings);
                    }
                    else if(persistString == (typeof(FormGroupMonitor)).ToString())
                    {
                         // The user view string carries the group monitor filter and is only used
                         // while the form is still flagged as preloaded.
                         content = GetGroupMonitorForm(dataGridViewSettings, dataUserViewSettings);
                    }
                    else if(persistString == (typeof(FormCallControl)).ToString())
                    {
                         content = GetCallControlForm();
                    }
                    else if(persistString == (typeof(FormCallReason)).ToString())
                    {
                         content = GetCallReasonForm();
                    }
                    else if(persistString == (typeof(FormPhoneBook)).ToString())
                    {
                         // Unlike most windows, the phone book also applies the grid string to an
                         // instance that already exists.
                         content = GetPhoneBookForm(dataGridViewSettings);
                    }
                    else if(persistString == (typeof(FormAgentCallHistory)).ToString())
                    {
                         content = GetAgentCallHistoryForm(dataGridViewSettings);
                    }
                    else if(persistString == (typeof(FormCallPickList)).ToString())
                    {
                         // The pick list migrates the grid string before it applies it.
                         content = GetCallPickListForm(dataGridViewSettings);
                    }
                    else if(persistString == (typeof(FormAcdAgentStatistic)).ToString())
                    {
                         // For this window the grid string is the list of visible statistic
                         // values.
                         content = GetAgentStatisticForm(dataGridViewSettings);
                    }
                    else if(persistString == (typeof(FormEmailQualifying)).ToString())
                    {
                         content = GetEmailQualifyingForm();
                    }
                    else if(persistString == (typeof(FormHotKeyList)).ToString())
                    {
                         content = GetHotKeyListForm(dataGridViewSettings);
                    }
                    else if(persistString == (typeof(FormStandingData)).ToString())
                    {
                         content = GetStandingDataForm(dataGridViewSettings);
                    }
                    else if(persistString == (typeof(FormGuideline)).ToString())
                    {
                         content = GetGuidelineForm();
                    }
                    else if(persistString == (typeof(FormQuickDialRegister)).ToString())
                    {
                         content = GetQuickDialRegisterForm();
                    }
                    else if(persistString == (typeof(FormAcdClientWebBrowser)).ToString())
                    {
                         content = GetClientWebBrowserForm();
                    }
                    else if(persistString == (typeof(FormAcdClientChatBrowser)).ToString())
                    {
                         content = GetClientChatBrowserForm();
                    }
                    else if(persistString == (typeof(FormDataSetProcessing)).ToString())
                    {
                         content = GetDataSetImportForm();
                    }
                    else if(persistString == (typeof(FormAcdInfoText)).ToString())
                    {
                         content = GetAcdInfoTextForm();
                    }
                    else if(persistString == (typeof(FormTextModules)).ToString())
                    {
                         content = GetTextModulesForm(dataGridViewSettings);
                    }
                    else if(persistString == (typeof(FormWorkitem)).ToString())
                    {
                         // The workitem getter takes no settings. A preloaded workitem window is
                         // bound to the session during this call.
                         content = GetWorkitemForm();
                    }
                    else if(persistString == (typeof(FormClientVBScript)).ToString())
                    {
                         // The VB script and call info windows need only a session, so they are
                         // restored whenever one is set.
                         content = GetVBScriptForm();
                    }
                    else if(persistString == (typeof(FormUserCallInfo)).ToString())
                    {
                         content = GetUserCallInfoForm();
                    }
                    else
                    {
                         // An unknown name is logged by the catch below and gives null. A missing
                         // session or a withdrawn permission ends the same way, so that window is
                         // left out of the restored layout.
                         throw new ArgumentException("No IDocuContent type mapped for: " + persistString);
                    }

                    return content;
               }
               catch(Exception e)
               {
                    Logger.ErrorException(e);
                    // Null tells the caller that this persisted window could not be produced.
                    return null;
               }
          }

          #endregion
          #region private

          /// <summary>
          /// Builds the heavy windows before a session exists. They are marked as preloaded, and
          /// later bound to the session through InitPreloadForm in their getters.
          /// </summary>
          void PreLoad()
          {
               try
               {
                    // Assigns the static field, so every manager built with the parameterless
                    // constructor replaces the workitem window seen by all managers.
                    workitemForm = new FormWorkitem();
                    // Only the group monitor is flagged here. The other preloaded forms must
                    // report IsPreLoaded themselves for the getters to return them without a
                    // session.
                    groupMonitorForm = new FormGroupMonitor { IsPreLoaded = true };
                    // These forms are built without controllers. The getters hand them the
                    // session's controllers through InitPreloadForm once a session exists.
                    phoneBookForm = new FormPhoneBook();
                    agentCallHistoryForm = new FormAgentCallHistory();
                    // Writes the calling member's full name to the debug log after all preloaded
                    // forms were built.
                    Logger.Debug(Logger.GetMyFullName());
               }
               catch(Exception exc)
               {
                    Logger.ErrorException(exc);
               }
          }

          /// <summary>
          /// Fills in the setup information only when a call control window was created. Otherwise
          /// the caller's args are left as they were.
          /// </summary>
          internal void OnCallSetupInfoNeeded(CallSetupInformationEventArgs args)
          {
               if(callControlForm != null)
               {
                    args.CallSetupInformation = callControlForm.GetCallSetupInformation();
               }
          }
          /// <summary>
          /// Opens the workitem window for non-voice transactions.
          /// </summary>
          void HandleInboundMessage(object sender, UmsInboundHandlerEventArgs e)
          {
               try
               {
                    // Calls from a non-UI thread are dropped, not marshalled, so this handler only
                    // acts when raised on the owner form's thread.
                    if(OwnerForm.InvokeRequired)
                    {
                         return;
                    }
                    // The transaction type is only checked when the inbound message itself arrives
                    // on the voice channel.
                    if(e.Message.UmsChannel != UmsInboundChannels.Voice)
                         return;

                    // An already visible workitem window is left alone and not re-shown or reset.
                    if(workitemForm != null && !workitemForm.IsDisposed && workitemForm.Visible)
                    {
                         return;
                    }

                    // Reads the transaction type the EMS controller currently holds. The branch
                    // below treats none as data that has not been fetched yet.
                    var transactionType = acdSession.EmsController.CurrentEmsTransactionType;
                    // The transaction may not have been fetched yet. One request is made, and if
                    // it fails or still gives iUnknown, the error branch below logs it.
                    if(transactionType == EmsChannelSimpleType.none)
                    {
                         Logger.Info("{0}: Transaction data wasn't fetched yet.", Logger.GetMyFullName());
                         // The message's Uuid and false are passed to RequestTransaction. The type
                         // is read again only when that call returns true.
                         if(acdSession.EmsController.RequestTransaction(e.Message.Uuid, false))
                         {
                              transactionType = acdSession.EmsController.CurrentEmsTransactionType;
                         }
                    }

                    if(transactionType != EmsChannelSimpleType.none)
                    {
                         // Only mail, iPrint, fax and sms transactions open the workitem window.
                         // Any other known type is logged and skipped.
                         if(transactionType == EmsChannelSimpleType.mail || transactionType == EmsChannelSimpleType.iPrint ||
                              transactionType == EmsChannelSimpleType.fax || transactionType == EmsChannelSimpleType.sms)
                         {
                              if(!nonvoiceFormCreationInProgress)
                              {
                                   // Set before Show and cleared after, so re-entrant calls during
                                   // Show are skipped. The flag is cleared even if Show throws.
                                   nonvoiceFormCreationInProgress = true;
                                   try
                                   {
                                        // GetWorkitemForm throws without a session or without the
                                        // workitem permission, and the outer catch logs that.
                                        Show(GetWorkitemForm());
                                   }
                                   finally
                                   {
                                        nonvoiceFormCreationInProgress = false;
                                   }
                              }
                         }
                         else
                         {
                              Logger.Info("{0}: Opening Non-Voice window skipped!", Logger.GetMyFullName());
                         }
                    }
                    else
                    {
                         Logger.Error("{0}: No transaction data available.", Logger.GetMyFullName());
                    }
               }
               catch(Exception exc)
               {
                    Logger.ErrorException(exc);
               }
          }

          void HandleOpenChatInternally(object sender, ExecuteCallEventArgs executeCallEventArgs)
          {
               // CallValue.File is used as the chat URL. The chat browser navigates to it only
               // when it is not empty.
               TryShowClientChatBrowserForm(executeCallEventArgs.CallValue.File);
          }

          /// <summary>
          /// Opens a separate, non-docked, read-only workitem window for a history entry. A new
          /// window is created for each request.
          /// </summary>
          void TryShowFormWorkitem(object sender, UmsInboundController.CallHistoryEntryEventArgs args)
          {
               try
               {
                    // Built from the current session's controllers. The form is not stored, so the
                    // manager neither reuses it nor disposes it.
                    var form = new FormWorkitemReadonly(acdSession.StateController, acdSession.EmsController, args.Entry);
                    // Shown by the form itself rather than through the manager's Show, which
                    // places dock content.
                    form.Show();
               }
               catch(Exception exc)
               {
                    Logger.ErrorException(exc);
               }
          }

          #region menu/toolbar command implementation
          /// <summary>
          /// The TryShow methods below log every failure, including a missing session or
          /// permission, and show nothing. Callers get no error.
          /// </summary>
          internal void TryShowAgentMonitor()
          {
               try
               {
                    // GetAgentMonitorForm throws InvalidOperationException without a session and
                    // InvalidStateOrNotPermittedException without permission. Both end in the
                    // catch below.
                    Show(GetAgentMonitorForm());
               }
               catch(Exception exc)
               {
                    Logger.ErrorException(exc);
               }
          }

          internal void TryShowCallHistory()
          {
               try
               {
                    // The parameterless overload passes an empty grid string, so an existing
                    // window's grid is not touched.
                    Show(GetCallHistoryForm());
               }
               catch(Exception exc)
               {
                    Logger.ErrorException(exc);
               }
          }

          internal void TryShowGroupMonitor()
          {
               try
               {
                    // The parameterless overload leaves both settings strings empty, so a
                    // preloaded form only receives the cached filters and the session's
                    // controllers.
                    Show(GetGroupMonitorForm());
               }
               catch(Exception exc)
               {
                    Logger.ErrorException(exc);
               }
          }

          internal void TryShowCallControl()
          {
               try
               {
                    // A preloaded call control window is bound to the session on this request, and
                    // a disposed one is rebuilt.
                    Show(GetCallControlForm());
               }
               catch(Exception exc)
               {
                    Logger.ErrorException(exc);
               }
          }

          internal void TryShowCallReason()
          {
               try
               {
                    Show(GetCallReasonForm());
               }
               catch(Exception exc)
               {
                    Logger.ErrorException(exc);
               }
          }

          internal void TryShowPhoneBook()
          {
               try
               {
                    // An empty grid string keeps whatever grid the phone book already has.
                    Show(GetPhoneBookForm(string.Empty));
               }
               catch(Exception exc)
               {
                    Logger.ErrorException(exc);
               }
          }

          internal void TryShowAgentCallHistory()
          {
               try
               {
                    Show(GetAgentCallHistoryForm());
               }
               catch(Exception exc)
               {
                    Logger.ErrorException(exc);
               }
          }

          internal void TryShowCallPickList()
          {
               try
               {
                    // Creates the pick list on first use. Closing it later stops the session's
                    // pick list requery.
                    Show(GetCallPickListForm());
               }
               catch(Exception exc)
               {
                    Logger.ErrorException(exc);
               }
          }

          internal void TryShowAgentStatistic()
          {
               try
               {
                    Show(GetAgentStatisticForm());
               }
               catch(Exception exc)
               {
                    Logger.ErrorException(exc);
               }
          }

          internal void TryShowEmailQualifying()
          {
               try
               {
                    Show(GetEmailQualifyingForm());
               }
               catch(Exception exc)
               {
                    Logger.ErrorException(exc);
               }
          }

          internal void TryShowHotKeyList()
          {
               try
               {
                    // The hot key getter has no parameterless overload, so an empty grid string is
                    // passed explicitly.
                    Show(GetHotKeyListForm(string.Empty));
               }
               catch(Exception exc)
               {
                    Logger.ErrorException(exc);
               }
          }

          internal void TryShowStandingData()
          {
               try
               {
                    Show(GetStandingDataForm());
               }
               catch(Exception exc)
               {
                    Logger.ErrorException(exc);
               }
          }

          internal void TryShowTextModulesForm()
          {
               try
               {
                    Show(GetTextModulesForm(string.Empty));
               }
               catch(Exception exc)
               {
                    Logger.ErrorException(exc);
               }
          }

          internal void TryShowWorkitemForm()
          {
               try
               {
                    // This uses the same getter as the inbound voice message handler, so a manual
                    // request and an inbound message share one workitem window.
                    Show(GetWorkitemForm());
               }
               catch(Exception exc)
               {
                    Logger.ErrorException(exc);
               }
          }

          internal void TryShowGuidline()
          {
               try
               {
                    // Unlike TryShowIfNotExistGuidline, this shows the window even when it is
                    // already on screen.
                    Show(GetGuidelineForm());
               }
               catch(Exception exc)
               {
                    Logger.ErrorException(exc);
               }
          }

          internal void TryShowVBScriptForm()
          {
               try
               {
                    // Opens the script window without running anything. StartScript both runs code
                    // and shows the window.
                    Show(GetVBScriptForm());
               }
               catch(Exception exc)
               {
                    Logger.ErrorException(exc);
               }
          }

          internal void TryShowUserCallInfoForm()
          {
               try
               {
                    Show(GetUserCallInfoForm());
               }
               catch(Exception exc)
               {
                    Logger.ErrorException(exc);
               }
          }
          internal void TryShowDataSetImport()
          {
               try
               {
                    Show(GetDataSetImportForm());
               }
               catch(Exception exc)
               {
                    Logger.ErrorException(exc);
               }
          }
          internal void TryShowAcdInfoTextForm()
          {
               try
               {
                    Show(GetAcdInfoTextForm());
               }
               catch(Exception exc)
               {
                    Logger.ErrorException(exc);
               }
          }
          /// <summary>
          /// Nothing is shown when the state controller gives no messenger issue for this agent.
          /// </summary>
          internal void TryShowMessenger(UmsChannelKind? kind = default(UmsChannelKind?))
          {
               // Not wrapped in try/catch. Without a session, reading acdSession throws to the
               // caller. HandleCallingMessenger catches that, but other callers must handle it
               // themselves.
               var issue = acdSession.StateController.UseMessenger(acdSession.AgentInfo.Name);
               if(issue != null)
               {
                    // The issue goes to GetMessenger, which uses it only when it creates a new
                    // messenger window.
                    TryShowMessenger(issue, kind);
               }
          }
          internal void TryShowQuickDialRegister()
          {
               try
               {
                    Show(GetQuickDialRegisterForm());
               }
               catch(Exception exc)
               {
                    Logger.ErrorException(exc);
               }
          }

          void TryShowMessenger(IUmsIssue umsIssue, UmsChannelKind? channel)
          {
               try
               {
                    Show(GetMessenger(umsIssue, channel));
               }
               catch(Exception exc)
               {
                    Logger.ErrorException(exc);
               }
          }
          internal void TryShowClientWebBrowserForm(string url = "")
          {
               try
               {
                    // With the default empty URL the window is shown without navigating.
                    Show(GetClientWebBrowserForm(url));
               }
               catch(Exception exc)
               {
                    Logger.ErrorException(exc);
               }
          }
          internal void TryShowClientChatBrowserForm(string url = "")
          {
               try
               {
                    Show(GetClientChatBrowserForm(url));
               }
               catch(Exception exc)
               {
                    Logger.ErrorException(exc);
               }
          }
          /// <summary>
          /// Shows the guideline window only if it is not on screen yet, so a window that is
          /// already placed is not re-activated or moved.
          /// </summary>
          internal void TryShowIfNotExistGuidline()
          {
               try
               {
                    // The getter still runs in full, so it binds and repositions an existing
                    // window before the on-screen check.
                    var content = GetGuidelineForm();
                    if(!IsAlreadyOnScreen(content)) Show(content);
               }
               catch(Exception e)
               {
                    Logger.ErrorException(e);
               }
          }
          #endregion
          #region form getters
          DockingDockContent GetGroupMonitorForm()
          {
               // Passes an empty grid string and a null user view string, so only cached filters
               // apply during binding.
               return GetGroupMonitorForm(string.Empty);
          }
          /// <summary>
          /// Without a session only the preloaded instance can be returned. Everything else needs a
          /// session and the permission.
          /// </summary>
          DockingDockContent GetGroupMonitorForm(string dataGridViewSettings, string dataUserViewSettings = null)
          {
               if(acdSession == null)
               {
                    if(groupMonitorForm != null && groupMonitorForm.IsPreLoaded)
                    {
                         return groupMonitorForm;
                    }
                    throw new InvalidOperationException("No user object setted");
               }
               if(!GroupMonitorFormPermitted)
               {
                    // The exception carries an empty message. Callers such as the TryShow methods
                    // only log it.
                    throw new InvalidStateOrNotPermittedException(string.Empty);
               }
#pragma warning disable RECS0017 // Possible compare of value type with 'null'
               // A disposed window is replaced by a fresh one. The getters below follow the same
               // pattern.
               if(groupMonitorForm == null || groupMonitorForm.IsDisposed)
#pragma warning restore RECS0017 // Possible compare of value type with 'null'
               {
                    // The new instance is flagged as preloaded on purpose, so the block below
                    // binds it to the session and applies its settings just like a preloaded form.
                    groupMonitorForm = new FormGroupMonitor { IsPreLoaded = true };
               }
#pragma warning disable RECS0017 // Possible compare of value type with 'null'
               // After the step above the form is always non-null and not disposed, so this block
               // runs only while IsPreLoaded is set. Settings are applied once, when a preloaded
               // or newly created form is first bound to a session.
               if(!(groupMonitorForm != null && !groupMonitorForm.IsDisposed) || groupMonitorForm.IsPreLoaded)
#pragma warning restore RECS0017 // Possible compare of value type with 'null'
               {
                    // Empty means the layout had no grid string, and the form keeps its current
                    // grid settings.
                    if(!string.IsNullOrEmpty(dataGridViewSettings))
                    {
                         groupMonitorForm.DataGridViewUserSettings = dataGridViewSettings;
                    }
                    // Column selection is off when the layout is frozen or fixed per agent. For
                    // example, Frozen false with IsFixLayoutIndividual true gives false.
                    groupMonitorForm.ColumnSelectionPermitted = Frozen == false && !IsFixLayoutIndividual;
                    groupMonitorForm.Frozen = Frozen;
#pragma warning disable RECS0017 // Possible compare of value type with 'null'
                    if(ClientCache != null)
#pragma warning restore RECS0017 // Possible compare of value type with 'null'
                    {
                         // Cached filters come first. A filter stored in the layout then overrides
                         // them, when the configuration asks for layout filters.
                         groupMonitorForm.GroupFilter = ClientCache.GetIntList("FormGroupMonitor_GroupFilter", new List<int>());
                         groupMonitorForm.SummaryFilter = ClientCache.GetIntList("FormGroupMonitor_SummaryFilter", new List<int>());
                         groupMonitorForm.FilterActive = ClientCache.GetBool("FormGroupMonitor_FilterActive", false);
                    }
                    // The raw user view string is also stored on the form, but only in this
                    // branch.
                    if(acdSession.ConfigController.UseGroupFilterFromLayout && !string.IsNullOrEmpty(dataUserViewSettings))
                    {
                         // Parses the stored string. Active, VisibleGroups and VisibleSummarys
                         // then replace the cached filter values set just above.
                         GroupMonitorFilter filter = new GroupMonitorFilter(dataUserViewSettings);
                         groupMonitorForm.FilterActive = filter.Active;
                         groupMonitorForm.GroupFilter = filter.VisibleGroups;
                         groupMonitorForm.SummaryFilter = filter.VisibleSummarys;

                         groupMonitorForm.DataUserViewSettings = dataUserViewSettings;
                    }
                    // The block controller is only assigned in this binding block. A form reused
                    // without the preloaded flag keeps the controller it was bound with.
                    groupMonitorForm.GroupBlockController = acdSession.GroupBlockController;
                    // Clearing the flag keeps later calls from applying the settings again and
                    // overwriting what the user changed in the window.
                    groupMonitorForm.IsPreLoaded = false;
               }
               else
               {
                    // A form that has already been bound is only moved back onto a screen when
                    // needed.
                    CheckFormPosition(groupMonitorForm);
               }

               // Assigned on every call, so the form always follows the current session's monitor
               // controller.
               groupMonitorForm.MonitorController = acdSession.GroupMonitorController;

               // With a fixed individual layout, closing only hides the window, so the same
               // instance and its dock place stay in the layout.
               groupMonitorForm.DockHandler.HideOnClose = IsFixLayoutIndividual;

               return groupMonitorForm;
          }

          /// <summary>
          /// Reading or writing this property creates the group monitor window if needed. Without a
          /// session or permission it throws.
          /// </summary>
          internal GroupMonitorFilter GroupMonitorFilter
          {
               // The cast holds because GetGroupMonitorForm always returns the groupMonitorForm
               // field, which is a FormGroupMonitor.
               get { return ((FormGroupMonitor) GetGroupMonitorForm()).Filter; }
               set { ((FormGroupMonitor) GetGroupMonitorForm()).Filter = value; }
          }

          internal FormCallControl GetCallControlForm()
          {
               // Before a session exists, only a preloaded call control form can be returned.
               // PreLoad does not create one, so one is only available after ResetPreload flagged
               // it at the end of an earlier session.
               if(acdSession == null)
               {
                    if(callControlForm != null && callControlForm.IsPreLoaded)
                    {
                         return callControlForm;
                    }
                    throw new InvalidOperationException("No user object setted");
               }
               if(!CallControlFormPermitted)
               {
                    throw new InvalidStateOrNotPermittedException(string.Empty);
               }
#pragma warning disable RECS0017 // Possible compare of value type with 'null'
               // A preloaded form is bound to the session here. Because it is not disposed, it
               // then takes the repositioning branch below instead of being rebuilt.
               if(callControlForm != null && callControlForm.IsPreLoaded)
#pragma warning restore RECS0017 // Possible compare of value type with 'null'
               {
                    // Binds the existing form to the current session and to this manager.
                    callControlForm.InitPreloadForm(acdSession, this);
                    callControlForm.Frozen = Frozen;
                    // Each call with IsPreLoaded still set adds the handler again. Only
                    // ResetPreload sets the flag in the shown code.
                    callControlForm.VoiceThemeIsUp += HandleVoiceThemeIsUp;
               }
#pragma warning disable RECS0017 // Possible compare of value type with 'null'
               // A preloaded form that is not disposed skips construction and goes on to
               // CheckFormPosition.
               if(callControlForm == null || callControlForm.IsDisposed)
#pragma warning restore RECS0017 // Possible compare of value type with 'null'
               {
                    // A fresh window is wired the same way as a bound preloaded one: it gets the
                    // frozen state and the voice theme handler.
                    callControlForm = new FormCallControl(acdSession, this);
                    callControlForm.Frozen = Frozen;
                    callControlForm.VoiceThemeIsUp += HandleVoiceThemeIsUp;
               }
               else
               {
                    CheckFormPosition(callControlForm);
               }
               callControlForm.DockHandler.HideOnClose = IsFixLayoutIndividual;

               return callControlForm;
          }

#pragma warning disable RECS0017 // Possible compare of value type with 'null'
          /// <summary>
          /// The mini view is not docked. Its window position is stored in the client cache when it
          /// closes and restored when it is created.
          /// </summary>
          internal FormAcdMini GetAcdMiniForm()
          {
               // Needs a session, but there is no permission flag for the mini view.
               if(acdSession == null)
               {
                    throw new InvalidOperationException("No user object setted");
               }

               // Only a missing or disposed mini view is rebuilt. An existing one is returned
               // without a position check.
               if(miniAcdForm == null || miniAcdForm.IsDisposed)
               {
                    miniAcdForm = new FormAcdMini(acdSession, this, applicationInfo);
                    if(ClientCache != null)
                    {
                         // Each time the window closes, its current window state is saved under
                         // the FormAcdMini key.
                         miniAcdForm.Closing += (a, c) => { ClientCache.Save("FormAcdMini", new WindowSetting(miniAcdForm)); };
                         // With no setting cached yet, Get gives a new, empty one, which leaves
                         // the window's size and place as they are.
                         var setting = ClientCache.Get<WindowSetting>("FormAcdMini");
                         setting.ApplySettings(miniAcdForm);
                    }
               }
               return miniAcdForm;
          }

          internal FormAcdDockBar GetAcdDockBarForm()
          {
               if(acdSession == null)
               {
                    throw new InvalidOperationException("No user object setted");
               }

               // Null-propagation: a missing form gives null, which is not false, so the form is
               // created.
               if(acdDockBarForm?.IsDisposed == false)
               {
                    return acdDockBarForm;
               }

               // Built with this manager, the owner form and the running system from the
               // application info.
               acdDockBarForm = new FormAcdDockBar(acdSession, this, OwnerForm, applicationInfo.RunningSystem);
               if(ClientCache != null)
               {
                    // The position is saved on close and the agent grid settings on refresh, but
                    // only when a client cache exists.
                    acdDockBarForm.Closing += (a, c) => { ClientCache.Save("acdDockBarForm", new DockSetting(acdDockBarForm)); };
                    // Each grid refresh saves the agent list settings through
                    // ReadAgentMonitorSettings, which takes the dock bar branch when DockBarView
                    // is set.
                    acdDockBarForm.AgentGridRefreshed += HandleAgentGridRefreshed;
                    try
                    {
                         // Unlike the mini view, a null setting is checked here and simply
                         // skipped.
                         var setting = ClientCache.Get<DockSetting>("acdDockBarForm");
                         if(setting != null)
                              setting.ApplySettings(acdDockBarForm);
                         // The dock bar takes over the active filter of the group monitor window,
                         // so both show the same filter.
                         if(groupMonitorForm != null && !groupMonitorForm.IsDisposed)
                         {
                              acdDockBarForm.ActiveFilterString = groupMonitorForm.ActiveFilterString;
                         }
                         else
                         {
                              // Creates the group monitor window only to read its active filter.
                              // This throws when the group monitor is not permitted, which falls
                              // through to the default settings below.
                              GetGroupMonitorForm();
                              if(groupMonitorForm != null && !groupMonitorForm.IsDisposed)
                              {
                                   acdDockBarForm.ActiveFilterString = groupMonitorForm.ActiveFilterString;
                              }
                         }

                    }
                    catch(Exception exc)
                    {
                         Logger.ErrorException(exc);
                         // On any failure the dock bar gets a default DockSetting instead of a
                         // half-applied one.
                         var setting = new DockSetting();
                         setting.ApplySettings(acdDockBarForm);
                    }
               }
               // Without a client cache the new dock bar is returned with no saved position, no
               // filter and no grid refresh handler.
               return acdDockBarForm;
          }
#pragma warning restore RECS0017 // Possible compare of value type with 'null'

          internal FormAcdGroupSelection GetAcdGroupSelectionForm()
          {
               if(acdSession == null)
               {
                    throw new InvalidOperationException("No user object setted");
               }
               if(!AcdGroupSelectionFormPermitted)
               {
                    throw new InvalidStateOrNotPermittedException(string.Empty);
               }
#pragma warning disable RECS0017 // Possible compare of value type with 'null'
               if(acdGroupSelectionForm == null || acdGroupSelectionForm.IsDisposed)
#pragma warning restore RECS0017 // Possible compare of value type with 'null'
               {
                    // Built without any session controllers. No frozen state or HideOnClose is set
                    // for this window.
                    acdGroupSelectionForm = new FormAcdGroupSelection();
               }

               return acdGroupSelectionForm;
          }

          internal DockingDockContent GetCallReasonForm()
          {
               if(acdSession == null)
               {
                    throw new InvalidOperationException("No user object setted");
               }
               if(!CallReasonFormPermitted)
               {
                    throw new InvalidStateOrNotPermittedException(string.Empty);
               }
#pragma warning disable RECS0017 // Possible compare of value type with 'null'
               if(callReasonForm == null || callReasonForm.IsDisposed)
#pragma warning restore RECS0017 // Possible compare of value type with 'null'
               {
                    // Built from the current session's dispatcher, state and config controllers.
                    callReasonForm = new FormCallReason(acdSession.CallDispatcher, acdSession.StateController, acdSession.ConfigController);
                    callReasonForm.Frozen = Frozen;
               }
               else
               {
                    CheckFormPosition(callReasonForm);
               }
               callReasonForm.DockHandler.HideOnClose = IsFixLayoutIndividual;

               return callReasonForm;
          }

          /// <summary>
          /// Unlike the other getters, grid settings are also applied to an existing phone book
          /// window, not only to a new one.
          /// </summary>
          internal DockingDockContent GetPhoneBookForm(string dataGridViewSettings)
          {
               if(acdSession == null)
               {
                    if(phoneBookForm != null && phoneBookForm.IsPreLoaded)
                    {
                         return phoneBookForm;
                    }
                    throw new InvalidOperationException("No user object setted");
               }
               if(!PhoneBookFormPermitted)
               {
                    throw new InvalidStateOrNotPermittedException(string.Empty);
               }
#pragma warning disable RECS0017 // Possible compare of value type with 'null'
               // Runs for any form that is not null. If that form is also disposed, the next block
               // replaces it and sets the grid string again on the new one.
               if(phoneBookForm != null)
#pragma warning restore RECS0017 // Possible compare of value type with 'null'
               {
                    if(!string.IsNullOrEmpty(dataGridViewSettings))
                    {
                         phoneBookForm.DataGridViewUserSettings = dataGridViewSettings;
                    }
                    // Binding happens once per preload cycle. Column selection is only allowed
                    // when the layout is neither frozen nor fixed per agent.
                    if(phoneBookForm.IsPreLoaded)
                    {
                         // Binds the preloaded phone book to the session's phone book and state
                         // controllers.
                         phoneBookForm.InitPreloadForm(acdSession.PhoneBookController, acdSession.StateController);
                         phoneBookForm.ColumnSelectionPermitted = Frozen == false && !IsFixLayoutIndividual;
                         phoneBookForm.Frozen = Frozen;
                    }
               }
#pragma warning disable RECS0017 // Possible compare of value type with 'null'
               if(phoneBookForm == null || phoneBookForm.IsDisposed)
#pragma warning restore RECS0017 // Possible compare of value type with 'null'
               {
                    // A new form gets its controllers through the constructor instead of through
                    // InitPreloadForm.
                    phoneBookForm = new FormPhoneBook(acdSession.PhoneBookController, acdSession.StateController);
                    if(!string.IsNullOrEmpty(dataGridViewSettings))
                    {
                         phoneBookForm.DataGridViewUserSettings = dataGridViewSettings;
                    }
                    phoneBookForm.ColumnSelectionPermitted = Frozen == false && !IsFixLayoutIndividual;
                    phoneBookForm.Frozen = Frozen;
               }
               else
               {
                    // Existing forms, preloaded or not, are only repositioned here.
                    CheckFormPosition(phoneBookForm);
               }

               phoneBookForm.DockHandler.HideOnClose = IsFixLayoutIndividual;

               return phoneBookForm;
          }

          DockingDockContent GetAgentCallHistoryForm()
          {
               return GetAgentCallHistoryForm(string.Empty);
          }
          DockingDockContent GetAgentCallHistoryForm(string dataGridViewSettings)
          {
               if(acdSession == null)
               {
                    if(agentCallHistoryForm != null && agentCallHistoryForm.IsPreLoaded)
                    {
                         return agentCallHistoryForm;
                    }
                    throw new InvalidOperationException("No user object setted");
               }
               if(!AgentCallHistoryFormPermitted)
               {
                    throw new InvalidStateOrNotPermittedException(string.Empty);
               }
#pragma warning disable RECS0017 // Possible compare of value type with 'null'
               // While binding, grid settings and column selection are applied just as for a new
               // form.
               if(agentCallHistoryForm != null && agentCallHistoryForm.IsPreLoaded)
#pragma warning restore RECS0017 // Possible compare of value type with 'null'
               {
                    // Each call with IsPreLoaded set creates a new history controller from the
                    // session.
                    agentCallHistoryForm.InitPreloadForm(acdSession.CreateAgentCallHistoryController(), acdSession.StateController);
                    if(!string.IsNullOrEmpty(dataGridViewSettings))
                    {
                         agentCallHistoryForm.DataGridViewUserSettings = dataGridViewSettings;
                    }
                    agentCallHistoryForm.ColumnSelectionPermitted = Frozen == false && !IsFixLayoutIndividual;
                    agentCallHistoryForm.Frozen = Frozen;
               }
#pragma warning disable RECS0017 // Possible compare of value type with 'null'
               if(agentCallHistoryForm == null || agentCallHistoryForm.IsDisposed)
#pragma warning restore RECS0017 // Possible compare of value type with 'null'
               {
                    // A new window also gets a fresh history controller from the session.
                    agentCallHistoryForm = new FormAgentCallHistory(acdSession.CreateAgentCallHistoryController(),
                          acdSession.StateController);
                    if(!string.IsNullOrEmpty(dataGridViewSettings))
                    {
                         agentCallHistoryForm.DataGridViewUserSettings = dataGridViewSettings;
                    }
                    agentCallHistoryForm.ColumnSelectionPermitted = Frozen == false && !IsFixLayoutIndividual;
                    agentCallHistoryForm.Frozen = Frozen;
               }
               else
               {
                    CheckFormPosition(agentCallHistoryForm);
               }

               agentCallHistoryForm.DockHandler.HideOnClose = IsFixLayoutIndividual;

               return agentCallHistoryForm;
          }

          /// <summary>
          /// Requeries only a window that already exists. No window is created.
          /// </summary>
          internal void TryRefreshAgentCallHistory()
          {
               try
               {
#pragma warning disable RECS0017 // Possible compare of value type with 'null'
                    // Disposed forms are skipped here, unlike in DeregisterEventHandler, which
                    // checks only for null.
                    if(agentCallHistoryForm != null && !agentCallHistoryForm.IsDisposed)
#pragma warning restore RECS0017 // Possible compare of value type with 'null'
                    {
                         // Requery errors are logged and not passed on to the caller.
                         agentCallHistoryForm.Requery();
                    }
               }
               catch(Exception exc)
               {
                    Logger.ErrorException(exc);
               }
          }

          internal FormAgentMonitor GetAgentMonitorForm()
          {
               if(acdSession == null)
               {
                    throw new InvalidOperationException("No user object setted");
               }
               if(!AgentMonitorFormPermitted)
               {
                    throw new InvalidStateOrNotPermittedException(string.Empty);
               }
#pragma warning disable RECS0017 // Possible compare of value type with 'null'
               if(agentMonitorForm == null || agentMonitorForm.IsDisposed)
#pragma warning restore RECS0017 // Possible compare of value type with 'null'
               {
                    // Built from the whole session object rather than from single controllers.
                    agentMonitorForm = new FormAgentMonitor(acdSession);
                    agentMonitorForm.Frozen = Frozen;
#pragma warning disable RECS0017 // Possible compare of value type with 'null'
                    if(ClientCache != null)
#pragma warning restore RECS0017 // Possible compare of value type with 'null'
                    {
                         // Passes the property value, which reads the view profile first and falls
                         // back to the client cache.
                         agentMonitorForm.SetAgentListViewSettings(
                             GetAgentListViewSettings);
                    }
                    // Each grid refresh writes the agent list settings back through
                    // ReadAgentMonitorSettings.
                    agentMonitorForm.AgentGridRefreshed += HandleAgentGridRefreshed;
                    // The cast uses as, so an owner that is not a FormMain gives null and the
                    // callback hookup is skipped.
                    var forms = OwnerForm as FormMain;
                    // Wires callback requests only when the owner is the main form and it has a
                    // callback manager.
                    if(forms != null && forms.c2cCallbackManager != null)
                    {
                         // Routes callback request clicks to the owner's c2cCallbackManager. This
                         // only happens when the window is created, not when it is reused.
                         agentMonitorForm.CallbackRequestClicked += forms.c2cCallbackManager.HandleCallbackRequestClicked;
                    }
               }
               else
               {
                    CheckFormPosition(agentMonitorForm);
               }
               agentMonitorForm.DockHandler.HideOnClose = IsFixLayoutIndividual;

               return agentMonitorForm;
          }

          internal DockingDockContent GetCallHistoryForm()
          {
               return GetCallHistoryForm(string.Empty);
          }
          DockingDockContent GetCallHistoryForm(string dataGridViewSettings)
          {
               if(acdSession == null)
               {
                    throw new InvalidOperationException("No user object setted");
               }
               if(!CallHistoryFormPermitted)
               {
                    throw new InvalidStateOrNotPermittedException(string.Empty);
               }
#pragma warning disable RECS0017 // Possible compare of value type with 'null'
               if(callHistoryForm == null || callHistoryForm.IsDisposed)
#pragma warning restore RECS0017 // Possible compare of value type with 'null'
               {
                    // Built on the session's contact history controller.
                    callHistoryForm = new FormAcdCallHistory(acdSession.ContactHistoryController);
                    if(!string.IsNullOrEmpty(dataGridViewSettings))
                    {
                         callHistoryForm.DataGridViewUserSettings = dataGridViewSettings;
                    }
                    callHistoryForm.ColumnSelectionPermitted = Frozen == false && !IsFixLayoutIndividual;
                    callHistoryForm.Frozen = Frozen;
#pragma warning disable RECS0017 // Possible compare of value type with 'null'
                    if(ClientCache != null)
#pragma warning restore RECS0017 // Possible compare of value type with 'null'
                    {
                         // When nothing is cached, auto replies are shown, timeline grouping is
                         // off, and both expand options are off.
                         callHistoryForm.ShowAutoReplies = ClientCache.GetBool("FormContactHistory_ShowAutoReplies", true);
                         callHistoryForm.GroupInTimeline = ClientCache.GetBool("FormContactHistory_GroupInTimeline", false);
                         callHistoryForm.GroupInTimelineExpand = ClientCache.GetBool("FormContactHistory_GroupInTimelineExpand", false);
                         callHistoryForm.LastContactExpand = ClientCache.GetBool("FormContactHistory_LastContactExpand", false);
                         // A count of 0 is the default when nothing is cached.
                         callHistoryForm.LastContactCount = ClientCache.GetInt("FormContactHistory_LastContactCount", 0);
                    }
               }
               else
               {
                    CheckFormPosition(callHistoryForm);
               }
               callHistoryForm.DockHandler.HideOnClose = IsFixLayoutIndividual;

               return callHistoryForm;
          }

          DockingDockContent GetCallPickListForm()
          {
               return GetCallPickListForm(string.Empty);
          }
          DockingDockContent GetCallPickListForm(string dataGridViewSettings)
          {
               if (acdSession == null)
                    throw new InvalidOperationException("No user object setted");

               if (!CallPickListFormPermitted)
                    throw new InvalidStateOrNotPermittedException(string.Empty);

#pragma warning disable RECS0017 // Possible compare of value type with 'null'
               if (callPickListForm == null || callPickListForm.IsDisposed)
#pragma warning restore RECS0017 // Possible compare of value type with 'null'
               {
                    // Built from the whole session object.
                    callPickListForm = new FormCallPickList(acdSession);
                    if (!string.IsNullOrEmpty(dataGridViewSettings))
                    {
                        // Grid settings from a saved layout are migrated before use, so layouts
                        // written in older formats still load.
                         callPickListForm.DataGridViewUserSettings = callPickListForm.MigrateGridViewSettings(dataGridViewSettings);
                    }
                    callPickListForm.ColumnSelectionPermitted = Frozen == false && !IsFixLayoutIndividual;
                    callPickListForm.Frozen = Frozen;
                    // Closing the pick list stops the session's periodic pick list query, so the
                    // query does not keep running for a hidden list.
                    callPickListForm.Closed += (a, c) => { acdSession.ContactPickingController.StopRequery(); };
               }
               else
               {
                    CheckFormPosition(callPickListForm);
               }
               callPickListForm.DockHandler.HideOnClose = IsFixLayoutIndividual;

               return callPickListForm;
          }

          DockingDockContent GetEmailQualifyingForm()
          {
               if(acdSession == null)
               {
                    throw new InvalidOperationException("No user object setted");
               }
               if(!EmailQualifyingFormPermitted)
               {
                    throw new InvalidStateOrNotPermittedException(string.Empty);
               }
#pragma warning disable RECS0017 // Possible compare of value type with 'null'
               if(emailQualifyingForm == null || emailQualifyingForm.IsDisposed)
#pragma warning restore RECS0017 // Possible compare of value type with 'null'
               {
                    emailQualifyingForm = new FormEmailQualifying(acdSession.EmailQualifyingController);
                    emailQualifyingForm.Frozen = Frozen;
               }
               else
               {
                    CheckFormPosition(emailQualifyingForm);
               }
               emailQualifyingForm.DockHandler.HideOnClose = IsFixLayoutIndividual;

               return emailQualifyingForm;
          }

          DockingDockContent GetHotKeyListForm(string dataGridViewSettings)
          {
               if(acdSession == null)
               {
                    throw new InvalidOperationException("No user object setted");
               }
               if(!HotKeyListFormPermitted)
               {
                    throw new InvalidStateOrNotPermittedException(string.Empty);
               }
#pragma warning disable RECS0017 // Possible compare of value type with 'null'
               if(hotKeyListForm == null || hotKeyListForm.IsDisposed)
#pragma warning restore RECS0017 // Possible compare of value type with 'null'
               {
                    // The hot key list is built on the config controller only.
                    hotKeyListForm = new FormHotKeyList(acdSession.ConfigController);
                    if(!string.IsNullOrEmpty(dataGridViewSettings))
                    {
                         hotKeyListForm.DataGridViewUserSettings = dataGridViewSettings;
                    }
                    hotKeyListForm.ColumnSelectionPermitted = Frozen == false && !IsFixLayoutIndividual;
                    hotKeyListForm.Frozen = Frozen;
               }
               else
               {
                    CheckFormPosition(hotKeyListForm);
               }
               hotKeyListForm.DockHandler.HideOnClose = IsFixLayoutIndividual;

               return hotKeyListForm;
          }

          DockingDockContent GetStandingDataForm()
          {
               return GetStandingDataForm(string.Empty);
          }
          DockingDockContent GetStandingDataForm(string dataGridViewSettings)
          {
               if(acdSession == null)
               {
                    throw new InvalidOperationException("No user object setted");
               }
               if(!StandingDataFormPermitted)
               {
                    throw new InvalidStateOrNotPermittedException(string.Empty);
               }
#pragma warning disable RECS0017 // Possible compare of value type with 'null'
               if(standingDataForm == null || standingDataForm.IsDisposed)
#pragma warning restore RECS0017 // Possible compare of value type with 'null'
               {
                    // Built from four session controllers: the dispatcher, phone book, state and
                    // EMS controllers.
                    standingDataForm = new FormStandingData(acdSession.CallDispatcher, acdSession.PhoneBookController, acdSession.StateController, acdSession.EmsController);
                    if(!string.IsNullOrEmpty(dataGridViewSettings))
                    {
                         standingDataForm.DataGridViewUserSettings = dataGridViewSettings;
                    }
                    standingDataForm.ColumnSelectionPermitted = Frozen == false && !IsFixLayoutIndividual;
                    standingDataForm.Frozen = Frozen;
               }
               else
               {
                    CheckFormPosition(standingDataForm);
               }
               standingDataForm.DockHandler.HideOnClose = IsFixLayoutIndividual;

               return standingDataForm;
          }

          DockingDockContent GetTextModulesForm(string dataGridViewSettings)
          {
               if(acdSession == null)
               {
                    throw new InvalidOperationException("No user object setted");
               }
               if(!TextModulesFormPermitted)
               {
                    throw new InvalidStateOrNotPermittedException(string.Empty);
               }
#pragma warning disable RECS0017 // Possible compare of value type with 'null'
               if(textModulesForm == null || textModulesForm.IsDisposed)
#pragma warning restore RECS0017 // Possible compare of value type with 'null'
               {
                    // Text modules need the EMS controller as well as the text module controller.
                    textModulesForm = new FormTextModules(acdSession.TextModuleController, acdSession.EmsController);
                    if(!string.IsNullOrEmpty(dataGridViewSettings))
                    {
                         textModulesForm.DataGridViewUserSettings = dataGridViewSettings;
                    }
                    textModulesForm.ColumnSelectionPermitted = Frozen == false && !IsFixLayoutIndividual;
                    textModulesForm.Frozen = Frozen;
               }
               else
               {
                    CheckFormPosition(textModulesForm);
               }

               textModulesForm.DockHandler.HideOnClose = IsFixLayoutIndividual;

               return textModulesForm;
          }

          DockingDockContent GetWorkitemForm()
          {
               if(acdSession == null)
               {
                    // Without a session, the static workitem window is returned only while it is
                    // flagged as preloaded.
                    if(workitemForm != null && workitemForm.IsPreLoaded)
                    {
                         return workitemForm;
                    }
                    throw new InvalidOperationException("No user object setted");
               }
               if(!WorkitemFormPermitted)
               {
                    throw new InvalidStateOrNotPermittedException(string.Empty);
               }
#pragma warning disable RECS0017 // Possible compare of value type with 'null'
               // Preloaded workitem windows are bound to the session and hooked here. The handlers
               // are added again on each call while IsPreLoaded stays set.
               if(workitemForm != null && workitemForm.IsPreLoaded)
#pragma warning restore RECS0017 // Possible compare of value type with 'null'
               {
                    // The new-instance path below adds the same handlers, so both paths end with
                    // CallUrl and CallMessenger routed to this manager.
                    workitemForm.InitPreloadForm(acdSession.EmsController, acdSession.StateController, this);
                    workitemForm.CallUrl += HandleCallingUrl;
                    workitemForm.CallMessenger += HandleCallingMessenger;
                    workitemForm.Frozen = Frozen;

               }
#pragma warning disable RECS0017 // Possible compare of value type with 'null'
               if(workitemForm == null || workitemForm.IsDisposed)
#pragma warning restore RECS0017 // Possible compare of value type with 'null'
               {
#pragma warning disable RECS0017 // Possible compare of value type with 'null'
                    // The disposed instance is unhooked first, so the old window is not kept
                    // reachable through these events and does not call them twice.
                    if(workitemForm != null)
#pragma warning restore RECS0017 // Possible compare of value type with 'null'
                    {
                         workitemForm.CallUrl -= HandleCallingUrl;
                         workitemForm.CallMessenger -= HandleCallingMessenger;
                    }
                    // Created with the session's EMS and state controllers and this manager, then
                    // stored in the static field shared by all managers.
                    workitemForm = new FormWorkitem(acdSession.EmsController, acdSession.StateController, this);
                    workitemForm.CallUrl += HandleCallingUrl;
                    workitemForm.CallMessenger += HandleCallingMessenger;
                    workitemForm.Frozen = Frozen;
               }
               else
               {
                    CheckFormPosition(workitemForm);
               }

               workitemForm.DockHandler.HideOnClose = IsFixLayoutIndividual;
               return workitemForm;
          }

          DockingDockContent GetGuidelineForm()
          {
               if(acdSession == null)
               {
                    throw new InvalidOperationException("No user object setted");
               }
               if(!GuidelineFormPermitted)
               {
                    throw new InvalidStateOrNotPermittedException(string.Empty);
               }
#pragma warning disable RECS0017 // Possible compare of value type with 'null'
               if(guidelineForm == null || guidelineForm.IsDisposed)
#pragma warning restore RECS0017 // Possible compare of value type with 'null'
               {
                    // Built on the call dispatcher and the guideline controller.
                    guidelineForm = new FormGuideline(acdSession.CallDispatcher, acdSession.GuidelineController);
                    guidelineForm.Frozen = Frozen;
#pragma warning disable RECS0017 // Possible compare of value type with 'null'
                    if(ClientCache != null)
#pragma warning restore RECS0017 // Possible compare of value type with 'null'
                    {
                         // The overview is visible by default when nothing is cached.
                         guidelineForm.OverviewVisible = ClientCache.GetBool("FormGuideline_OverviewVisible", true);
                    }
               }
               else
               {
                    CheckFormPosition(guidelineForm);
               }
               guidelineForm.DockHandler.HideOnClose = IsFixLayoutIndividual;

               return guidelineForm;
          }

          /// <summary>
          /// The VB script window and the call info window need only a session and have no permit
          /// flag.
          /// </summary>
          DockingDockContent GetVBScriptForm()
          {
               if(acdSession == null)
               {
                    throw new InvalidOperationException("No user object setted");
               }
#pragma warning disable RECS0017 // Possible compare of value type with 'null'
               if(vbScriptForm == null || vbScriptForm.IsDisposed)
#pragma warning restore RECS0017 // Possible compare of value type with 'null'
               {
                    // Built from the whole session object.
                    vbScriptForm = new FormClientVBScript(acdSession);
                    vbScriptForm.Frozen = Frozen;
               }
               else
               {
                    CheckFormPosition(vbScriptForm);
               }
               vbScriptForm.DockHandler.HideOnClose = IsFixLayoutIndividual;
               return vbScriptForm;
          }

          DockingDockContent GetUserCallInfoForm()
          {
               if(acdSession == null)
               {
                    throw new InvalidOperationException("No user object setted");
               }
#pragma warning disable RECS0017 // Possible compare of value type with 'null'
               if(userCallInfoForm == null || userCallInfoForm.IsDisposed)
#pragma warning restore RECS0017 // Possible compare of value type with 'null'
               {
                    userCallInfoForm = new FormUserCallInfo(acdSession);
                    userCallInfoForm.Frozen = Frozen;
               }
               else
               {
                    CheckFormPosition(userCallInfoForm);
               }
               userCallInfoForm.DockHandler.HideOnClose = IsFixLayoutIndividual;

               return userCallInfoForm;
          }
          DockingDockContent GetDataSetImportForm()
          {
               if(acdSession == null)
               {
                    throw new InvalidOperationException("No user object setted");
               }
               if(!DataSetImportPermitted)
               {
                    throw new InvalidStateOrNotPermittedException(string.Empty);
               }
#pragma warning disable RECS0017 // Possible compare of value type with 'null'
               if(dataSetImportForm == null || dataSetImportForm.IsDisposed)
#pragma warning restore RECS0017 // Possible compare of value type with 'null'
               {
                    // Needs only the state controller.
                    dataSetImportForm = new FormDataSetProcessing(acdSession.StateController);
                    dataSetImportForm.Frozen = Frozen;
               }
               else
               {
                    CheckFormPosition(dataSetImportForm);
               }
               dataSetImportForm.DockHandler.HideOnClose = IsFixLayoutIndividual;

               return dataSetImportForm;
          }

          DockingDockContent GetAcdInfoTextForm()
          {
               if(acdSession == null)
               {
                    throw new InvalidOperationException("No user object setted");
               }
               if(!AcdInfoTextPermitted)
               {
                    throw new InvalidStateOrNotPermittedException(string.Empty);
               }
#pragma warning disable RECS0017 // Possible compare of value type with 'null'
               if(acdInfoTextForm == null || acdInfoTextForm.IsDisposed)
#pragma warning restore RECS0017 // Possible compare of value type with 'null'
               {
                    // Built on the call and EMS controllers.
                    acdInfoTextForm = new FormAcdInfoText(acdSession.CallController, acdSession.EmsController);
                    acdInfoTextForm.Frozen = Frozen;
               }
               else
               {
                    CheckFormPosition(acdInfoTextForm);
               }
               acdInfoTextForm.DockHandler.HideOnClose = IsFixLayoutIndividual;

               return acdInfoTextForm;
          }
          DockingDockContent GetQuickDialRegisterForm()
          {
               if(acdSession == null)
               {
                    throw new InvalidOperationException("No user object setted");
               }
               if(!QuickDialRegisterFormPermitted)
               {
                    throw new InvalidStateOrNotPermittedException(string.Empty);
               }
#pragma warning disable RECS0017 // Possible compare of value type with 'null'
               if(quickDialRegisterForm == null || quickDialRegisterForm.IsDisposed)
#pragma warning restore RECS0017 // Possible compare of value type with 'null'
               {
                    // Built on the config and state controllers. The layout values below come from
                    // the client cache.
                    quickDialRegisterForm = new FormQuickDialRegister(acdSession.ConfigController, acdSession.StateController);
#pragma warning disable RECS0017 // Possible compare of value type with 'null'
                    if(ClientCache != null)
#pragma warning restore RECS0017 // Possible compare of value type with 'null'
                    {
                         // When nothing is cached, the defaults are 4 columns, no visible phone
                         // numbers, the All tab shown, and rows 25 pixels high.
                         quickDialRegisterForm.ColumnCount = ClientCache.GetInt("FormQuickDialRegister_ColumnCount", 4);
                         quickDialRegisterForm.PhoneNumberVisible = ClientCache.GetBool("FormQuickDialRegister_PhoneNumberVisible", false);
                         quickDialRegisterForm.HideTabAll = ClientCache.GetBool("FormQuickDialRegister_HideTabAll", false);
                         quickDialRegisterForm.RowHeight = ClientCache.GetInt("FormQuickDialRegister_RowHeight", 25);
                    }
                    quickDialRegisterForm.Frozen = Frozen;
               }
               else
               {
                    CheckFormPosition(quickDialRegisterForm);
               }
               quickDialRegisterForm.DockHandler.HideOnClose = IsFixLayoutIndividual;

               return quickDialRegisterForm;
          }

          DockingDockContent GetAgentStatisticForm()
          {
               return GetAgentStatisticForm(string.Empty);
          }
          DockingDockContent GetAgentStatisticForm(string dataGridViewSettings)
          {
               if(acdSession == null)
               {
                    throw new InvalidOperationException("No user object setted");
               }
               if(!AgentStatisticFormPermitted)
               {
                    throw new InvalidStateOrNotPermittedException(string.Empty);
               }
#pragma warning disable RECS0017 // Possible compare of value type with 'null'
               if(agentStatisticForm == null || agentStatisticForm.IsDisposed)
#pragma warning restore RECS0017 // Possible compare of value type with 'null'
               {
                    // The statistic controller is fetched from the session each time the window is
                    // created.
                    agentStatisticForm = new FormAcdAgentStatistic(acdSession.GetAgentStatisticController());
                    if(!string.IsNullOrEmpty(dataGridViewSettings))
                    {
                         // For this window the "grid settings" string holds the list of visible
                         // statistic values.
                         agentStatisticForm.VisibleStatisticValues = dataGridViewSettings;
                    }
                    agentStatisticForm.ColumnSelectionPermitted = Frozen == false && !IsFixLayoutIndividual;
                    agentStatisticForm.Frozen = Frozen;
               }
               else
               {
                    CheckFormPosition(agentStatisticForm);
               }
               agentStatisticForm.DockHandler.HideOnClose = IsFixLayoutIndividual;

               return agentStatisticForm;
          }

          /// <summary>
          /// The default empty URL means the window is returned without navigating.
          /// </summary>
          DockingDockContent GetClientWebBrowserForm(string url = "")
          {
               if(acdSession == null)
               {
                    throw new InvalidOperationException("No user object setted");
               }
               if(!ClientWebBrowserFormPermitted)
               {
                    throw new InvalidStateOrNotPermittedException(string.Empty);
               }
#pragma warning disable RECS0017 // Possible compare of value type with 'null'
               if(clientWebBrowserForm == null || clientWebBrowserForm.IsDisposed)
#pragma warning restore RECS0017 // Possible compare of value type with 'null'
               {
                    // Each new browser window gets its own scripting interface over the current
                    // session.
                    var scriptInterface = new AgentClientScriptingInterface(acdSession.StateController, this, acdSession.ConfigController, acdSession.PhoneBookController);
                    // RamsesWhisper is set to the session object itself.
                    scriptInterface.RamsesWhisper = acdSession;
                    clientWebBrowserForm = new FormAcdClientWebBrowser(acdSession, scriptInterface, false);
                    // The cache is used here without a null check, so this getter needs
                    // ClientCache to be set.
                    clientWebBrowserForm.ScriptErrorsSuppressed = ClientCache.GetBool("FormAcdClientWebBrowser_ScriptErrorsSuppressed", true);
                    clientWebBrowserForm.Frozen = Frozen;
               }
               else
               {
                    CheckFormPosition(clientWebBrowserForm);
               }
               // Navigates on every call with a URL, so reusing an existing window replaces its
               // current page.
               if(!string.IsNullOrEmpty(url))
               {
                    clientWebBrowserForm.Navigate(url);
               }

               clientWebBrowserForm.DockHandler.HideOnClose = IsFixLayoutIndividual;

               return clientWebBrowserForm;
          }

          DockingDockContent GetClientChatBrowserForm(string url = "")
          {
               if(acdSession == null)
               {
                    throw new InvalidOperationException("No user object setted");
               }
               if(!ClientChatBrowserFormPermitted)
               {
                    throw new InvalidStateOrNotPermittedException(string.Empty);
               }
#pragma warning disable RECS0017 // Possible compare of value type with 'null'
               if(clientChatBrowserForm == null || clientChatBrowserForm.IsDisposed)
#pragma warning restore RECS0017 // Possible compare of value type with 'null'
               {
                    var scriptInterface = new AgentClientScriptingInterface(acdSession.StateController, this, acdSession.ConfigController, acdSession.PhoneBookController);
                    scriptInterface.RamsesWhisper = acdSession;
                    clientChatBrowserForm = new FormAcdClientChatBrowser(acdSession, scriptInterface);
                    // The caption is taken from the Chat resource string.
                    clientChatBrowserForm.Text = Captions.Chat;
                    // The chat browser reads the web browser's key, so both share the script-error
                    // setting. Only the web browser writes it back.
                    clientChatBrowserForm.ScriptErrorsSuppressed = ClientCache.GetBool("FormAcdClientWebBrowser_ScriptErrorsSuppressed", true);
                    clientChatBrowserForm.Frozen = Frozen;
               }
               else
               {
                    CheckFormPosition(clientChatBrowserForm);
               }
               if(!string.IsNullOrEmpty(url))
               {
                    // As with the web browser, a URL replaces the current page of an existing chat
                    // window.
                    clientChatBrowserForm.Navigate(url);
               }

               clientChatBrowserForm.DockHandler.HideOnClose = IsFixLayoutIndividual;

               return clientChatBrowserForm;
          }

          /// <summary>
          /// Returns FormMessenger rather than DockingDockContent, and never calls
          /// CheckFormPosition or sets HideOnClose.
          /// </summary>
          FormMessenger GetMessenger(IUmsIssue umsIssue, UmsChannelKind? channel)
          {
               if(acdSession == null)
               {
                    throw new InvalidOperationException("No user object setted");
               }
               if(!MessengerFormPermitted)
               {
                    throw new InvalidStateOrNotPermittedException(string.Empty);
               }
#pragma warning disable RECS0017 // Possible compare of value type with 'null'
               if(messengerForm == null || messengerForm.IsDisposed)
#pragma warning restore RECS0017 // Possible compare of value type with 'null'
               {
                    // An existing messenger window keeps the issue it was created with. Only the
                    // channel is updated on later calls.
                    messengerForm = new FormMessenger(acdSession.UmsController, umsIssue, false, 0);
               }
               // Called on every request, with null when no channel was given.
               messengerForm.SetUmsChannelKind(channel);
               return messengerForm;
          }
          #endregion
          #region permissions
          /// <summary>
          /// Used in fixed-layout mode before the permitted types are granted one by one through
          /// SetPermission. Each flag that drops to false disposes its window.
          /// </summary>
          protected override void ResetPermission()
          {
               // AcdGroupSelectionFormPermitted is not in this list, so group selection keeps its
               // value through a reset.
               AgentMonitorFormPermitted = false;
               GroupMonitorFormPermitted = false;
               TextModulesFormPermitted = false;
               WorkitemFormPermitted = false;
               CallControlFormPermitted = false;
               CallHistoryFormPermitted = false;
               CallReasonFormPermitted = false;
               PhoneBookFormPermitted = false;
               AgentCallHistoryFormPermitted = false;
               CallPickListFormPermitted = false;
               AgentStatisticFormPermitted = false;
               EmailQualifyingFormPermitted = false;
               HotKeyListFormPermitted = false;
               StandingDataFormPermitted = false;
               GuidelineFormPermitted = false;
               QuickDialRegisterFormPermitted = false;
               ClientWebBrowserFormPermitted = false;
               ClientChatBrowserFormPermitted = false;
               MessengerFormPermitted = false;
               DataSetImportPermitted = false;
               // Customer feedback, menu bar and TAPI settings are not reset here. They keep their
               // last values.
               AcdInfoTextPermitted = false;
          }
          /// <summary>
          /// Grants the window for the given type. The checks are independent ifs, and types that
          /// are not listed are ignored.
          /// </summary>
          protected override void SetPermission(Type type)
          {
               // FormAcdGroupSelection has no branch here, so a fixed layout cannot grant group
               // selection through this method.
               if(type == typeof(FormAgentMonitor))
               {
                    AgentMonitorFormPermitted = true;
               }
               if(type == typeof(FormGroupMonitor))
               {
                    GroupMonitorFormPermitted = true;
               }
               if(type == typeof(FormTextModules))
               {
                    TextModulesFormPermitted = true;
               }
               if(type == typeof(FormWorkitem))
               {
                    WorkitemFormPermitted = true;
               }
               if(type == typeof(FormCallControl))
               {
                    CallControlFormPermitted = true;
               }
               if(type == typeof(FormAcdCallHistory))
               {
                    CallHistoryFormPermitted = true;
               }
               if(type == typeof(FormCallReason))
               {
                    CallReasonFormPermitted = true;
               }
               if(type == typeof(FormPhoneBook))
               {
                    PhoneBookFormPermitted = true;
               }
               if(type == typeof(FormAgentCallHistory))
               {
                    AgentCallHistoryFormPermitted = true;
               }
               if(type == typeof(FormCallPickList))
               {
                    CallPickListFormPermitted = true;
               }
               if(type == typeof(FormAcdAgentStatistic))
               {
                    AgentStatisticFormPermitted = true;
               }
               if(type == typeof(FormEmailQualifying))
               {
                    EmailQualifyingFormPermitted = true;
               }
               if(type == typeof(FormHotKeyList))
               {
                    HotKeyListFormPermitted = true;
               }
               if(type == typeof(FormStandingData))
               {
                    StandingDataFormPermitted = true;
               }
               if(type == typeof(FormGuideline))
               {
                    GuidelineFormPermitted = true;
               }
               if(type == typeof(FormQuickDialRegister))
               {
                    QuickDialRegisterFormPermitted = true;
               }
               if(type == typeof(FormAcdClientWebBrowser))
               {
                    ClientWebBrowserFormPermitted = true;
               }
               if(type == typeof(FormAcdClientChatBrowser))
               {
                    ClientChatBrowserFormPermitted = true;
               }
               // Granting the messenger flag does not create or show the messenger by itself.
               if(type == typeof(FormMessenger))
               {
                    MessengerFormPermitted = true;
               }
               if(type == typeof(FormDataSetProcessing))
               {
                    DataSetImportPermitted = true;
               }
               if(type == typeof(FormAcdInfoText))
               {
                    AcdInfoTextPermitted = true;
               }
          }

          /// <summary>
          /// The permit setters below only act on a real change. Turning a permission off closes
          /// the window right away. Notification comes before disposal, so listeners see the new
          /// flag while the window may still exist.
          /// </summary>
          internal bool AgentMonitorFormPermitted
          {
               get { return agentMonitorFormPermitted; }
               private set
               {
                    // Equal values return early, with no notification and no disposal. For
                    // example, setting false twice disposes the window at most once.
                    if(agentMonitorFormPermitted != value)
                    {
                         agentMonitorFormPermitted = value;
                         NotifyPropertyChanged(nameof(AgentMonitorFormPermitted));
#pragma warning disable RECS0017 // Possible compare of value type with 'null'
                         // The form is passed by value, so the field keeps its reference after
                         // DisposeForm. The getters then treat the disposed instance as missing.
                         if(value == false) DisposeForm(agentMonitorForm);
#pragma warning restore RECS0017 // Possible compare of value type with 'null'
                    }
               }
          }
          internal bool GroupMonitorFormPermitted
          {
               get { return groupMonitorFormPermitted; }
               private set
               {
                    if(groupMonitorFormPermitted != value)
                    {
                         groupMonitorFormPermitted = value;
                         NotifyPropertyChanged(nameof(GroupMonitorFormPermitted));
#pragma warning disable RECS0017 // Possible compare of value type with 'null'
                         // After disposal, the next access to the GroupMonitorFilter property
                         // builds a new group monitor if the permission is back, or throws if it
                         // is not.
                         if(value == false) DisposeForm(groupMonitorForm);
#pragma warning restore RECS0017 // Possible compare of value type with 'null'
                    }
               }
          }
          internal bool TextModulesFormPermitted
          {
               get { return textModulesFormPermitted; }
               private set
               {
                    if(textModulesFormPermitted != value)
                    {
                         textModulesFormPermitted = value;
                         NotifyPropertyChanged(nameof(TextModulesFormPermitted));
#pragma warning disable RECS0017 // Possible compare of value type with 'null'
                         if(value == false) DisposeForm(textModulesForm);
#pragma warning restore RECS0017 // Possible compare of value type with 'null'
                    }
               }
          }
          internal bool WorkitemFormPermitted
          {
               get { return workitemFormPermitted; }
               private set
               {
                    if(workitemFormPermitted != value)
                    {
                         workitemFormPermitted = value;
                         NotifyPropertyChanged(nameof(WorkitemFormPermitted));
#pragma warning disable RECS0017 // Possible compare of value type with 'null'
                         // workitemForm is static, so this disposes the window that every manager
                         // shares.
                         if(value == false) DisposeForm(workitemForm);
#pragma warning restore RECS0017 // Possible compare of value type with 'null'
                    }
               }
          }
          internal bool AcdGroupSelectionFormPermitted
          {
               get { return acdGroupSelectionFormPermitted; }
               private set
               {
                    if(acdGroupSelectionFormPermitted != value)
                    {
                         acdGroupSelectionFormPermitted = value;
                         NotifyPropertyChanged(nameof(AcdGroupSelectionFormPermitted));
#pragma warning disable RECS0017 // Possible compare of value type with 'null'
                         // Group selection is disposed only through AssumePermittedFeatures, since
                         // ResetPermission never sets it false.
                         if(value == false) DisposeForm(acdGroupSelectionForm);
#pragma warning restore RECS0017 // Possible compare of value type with 'null'
                    }
               }
          }
          internal bool CallControlFormPermitted
          {
               get { return callControlFormPermitted; }
               private set
               {
                    if(callControlFormPermitted != value)
                    {
                         callControlFormPermitted = value;
                         NotifyPropertyChanged(nameof(CallControlFormPermitted));
#pragma warning disable RECS0017 // Possible compare of value type with 'null'
                         // Once this window is disposed, getStateTimeForAcdCallInfo falls back to
                         // the current time.
                         if(value == false) DisposeForm(callControlForm);
#pragma warning restore RECS0017 // Possible compare of value type with 'null'
                    }
               }
          }
          internal bool CallHistoryFormPermitted
          {
               get { return callHistoryFormPermitted; }
               private set
               {
                    if(callHistoryFormPermitted != value)
                    {
                         callHistoryFormPermitted = value;
                         NotifyPropertyChanged(nameof(CallHistoryFormPermitted));
#pragma warning disable RECS0017 // Possible compare of value type with 'null'
                         if(value == false) DisposeForm(callHistoryForm);
#pragma warning restore RECS0017 // Possible compare of value type with 'null'
                    }
               }
          }
          /// <summary>
          /// Only tells whether an instance was ever assigned. A disposed window still counts as
          /// created.
          /// </summary>
          internal bool CallHistoryFormCreated
          {
               get { return callHistoryForm != null; }
          }
          internal bool CallReasonFormPermitted
          {
               get { return callReasonFormPermitted; }
               private set
               {
                    if(callReasonFormPermitted != value)
                    {
                         callReasonFormPermitted = value;
                         NotifyPropertyChanged(nameof(CallReasonFormPermitted));
#pragma warning disable RECS0017 // Possible compare of value type with 'null'
                         if(value == false) DisposeForm(callReasonForm);
#pragma warning restore RECS0017 // Possible compare of value type with 'null'
                    }
               }
          }
          internal bool CallReasonFormCreated
          {
               // Like CallHistoryFormCreated, a disposed instance still counts as created.
               get { return callReasonForm != null; }
          }
          internal bool PhoneBookFormPermitted
          {
               get { return phoneBookFormPermitted; }
               private set
               {
                    if(phoneBookFormPermitted != value)
                    {
                         phoneBookFormPermitted = value;
                         NotifyPropertyChanged(nameof(PhoneBookFormPermitted));
#pragma warning disable RECS0017 // Possible compare of value type with 'null'
                         if(value == false) DisposeForm(phoneBookForm);
#pragma warning restore RECS0017 // Possible compare of value type with 'null'
                    }
               }
          }
          internal bool PhoneBookFormCreated
          {
               // True right after PreLoad, because PreLoad builds the phone book before any
               // session exists.
               get { return phoneBookForm != null; }
          }
          internal bool AgentCallHistoryFormPermitted
          {
               get { return agentCallHistoryFormPermitted; }
               private set
               {
                    if(agentCallHistoryFormPermitted != value)
                    {
                         agentCallHistoryFormPermitted = value;
                         NotifyPropertyChanged(nameof(AgentCallHistoryFormPermitted));
#pragma warning disable RECS0017 // Possible compare of value type with 'null'
                         if(value == false) DisposeForm(agentCallHistoryForm);
#pragma warning restore RECS0017 // Possible compare of value type with 'null'
                    }
               }
          }
          internal bool CallPickListFormPermitted
          {
              get { return callPickListFormPermitted; }
              private set
              {
                  if (callPickListFormPermitted != value)
                  {
                      callPickListFormPermitted = value;
                      NotifyPropertyChanged(nameof(CallPickListFormPermitted));
#pragma warning disable RECS0017 // Possible compare of value type with 'null'
                      if (value == false) DisposeForm(callPickListForm);
#pragma warning restore RECS0017 // Possible compare of value type with 'null'
                  }
              }
          }
          internal bool AgentStatisticFormPermitted
          {
               get { return agentStatisticFormPermitted; }
               private set
               {
                    if(agentStatisticFormPermitted != value)
                    {
                         agentStatisticFormPermitted = value;
                         NotifyPropertyChanged(nameof(AgentStatisticFormPermitted));
#pragma warning disable RECS0017 // Possible compare of value type with 'null'
                         if(value == false) DisposeForm(agentStatisticForm);
#pragma warning restore RECS0017 // Possible compare of value type with 'null'
                    }
               }
          }
          internal bool EmailQualifyingFormPermitted
          {
               get { return emailQualifyingFormPermitted; }
               private set
               {
                    if(emailQualifyingFormPermitted != value)
                    {
                         emailQualifyingFormPermitted = value;
                         NotifyPropertyChanged(nameof(EmailQualifyingFormPermitted));
#pragma warning disable RECS0017 // Possible compare of value type with 'null'
                         if(value == false) DisposeForm(emailQualifyingForm);
#pragma warning restore RECS0017 // Possible compare of value type with 'null'
                    }
               }
          }
          internal bool HotKeyListFormPermitted
          {
               get { return hotKeyListFormPermitted; }
               private set
               {
                    if(hotKeyListFormPermitted != value)
                    {
                         hotKeyListFormPermitted = value;
                         NotifyPropertyChanged(nameof(HotKeyListFormPermitted));
#pragma warning disable RECS0017 // Possible compare of value type with 'null'
                         if(value == false) DisposeForm(hotKeyListForm);
#pragma warning restore RECS0017 // Possible compare of value type with 'null'
                    }
               }
          }
          internal bool StandingDataFormPermitted
          {
               get { return standingDataFormPermitted; }
               private set
               {
                    if(standingDataFormPermitted != value)
                    {
                         standingDataFormPermitted = value;
                         NotifyPropertyChanged(nameof(StandingDataFormPermitted));
#pragma warning disable RECS0017 // Possible compare of value type with 'null'
                         if(value == false) DisposeForm(standingDataForm);
#pragma warning restore RECS0017 // Possible compare of value type with 'null'
                    }
               }
          }
          internal bool GuidelineFormPermitted
          {
               get { return guidelineFormPermitted; }
               private set
               {
                    if(guidelineFormPermitted != value)
                    {
                         guidelineFormPermitted = value;
                         NotifyPropertyChanged(nameof(GuidelineFormPermitted));
#pragma warning disable RECS0017 // Possible compare of value type with 'null'
                         if(value == false) DisposeForm(guidelineForm);
#pragma warning restore RECS0017 // Possible compare of value type with 'null'
                    }
               }
          }
          internal bool QuickDialRegisterFormPermitted
          {
               get { return quickDialRegisterFormPermitted; }
               private set
               {
                    if(quickDialRegisterFormPermitted != value)
                    {
                         quickDialRegisterFormPermitted = value;
                         NotifyPropertyChanged(nameof(QuickDialRegisterFormPermitted));
#pragma warning disable RECS0017 // Possible compare of value type with 'null'
                         if(value == false) DisposeForm(quickDialRegisterForm);
#pragma warning restore RECS0017 // Possible compare of value type with 'null'
                    }
               }
          }
          internal bool ClientWebBrowserFormPermitted
          {
               get { return clientWebBrowserFormPermitted; }
               private set
               {
                    if(clientWebBrowserFormPermitted != value)
                    {
                         clientWebBrowserFormPermitted = value;
                         NotifyPropertyChanged(nameof(ClientWebBrowserFormPermitted));
#pragma warning disable RECS0017 // Possible compare of value type with 'null'
                         if(value == false) DisposeForm(clientWebBrowserForm);
#pragma warning restore RECS0017 // Possible compare of value type with 'null'
                    }
               }
          }
          internal bool ClientChatBrowserFormPermitted
          {
               get { return clientChatBrowserFormPermitted; }
               private set
               {
                    if(clientChatBrowserFormPermitted != value)
                    {
                         clientChatBrowserFormPermitted = value;
                         NotifyPropertyChanged(nameof(ClientChatBrowserFormPermitted));
#pragma warning disable RECS0017 // Possible compare of value type with 'null'
                         if(value == false) DisposeForm(clientChatBrowserForm);
#pragma warning restore RECS0017 // Possible compare of value type with 'null'
                    }
               }
          }
          /// <summary>
          /// Withdrawing the messenger, data import, info text or feedback permission does not
          /// close an open window. Only the getter refuses to hand out new ones.
          /// </summary>
          internal bool MessengerFormPermitted
          {
               get { return messengerFormPermitted; }
               private set
               {
                    if(messengerFormPermitted != value)
                    {
                         messengerFormPermitted = value;
                         NotifyPropertyChanged(nameof(MessengerFormPermitted));
                    }
               }
          }
          internal bool DataSetImportPermitted
          {
               get { return dataSetImportPermitted; }
               private set
               {
                    if(dataSetImportPermitted != value)
                    {
                         dataSetImportPermitted = value;
                         NotifyPropertyChanged(nameof(DataSetImportPermitted));
                    }
               }
          }
          internal bool AcdInfoTextPermitted
          {
               get { return acdInfoTextPermitted; }
               private set
               {
                    if(acdInfoTextPermitted != value)
                    {
                         acdInfoTextPermitted = value;
                         NotifyPropertyChanged(nameof(AcdInfoTextPermitted));
                    }
               }
          }
          internal bool CustomerFeedbackPermitted
          {
               get { return customerFeedbackPermitted; }
               private set
               {
                    if(customerFeedbackPermitted != value)
                    {
                         customerFeedbackPermitted = value;
                         NotifyPropertyChanged(nameof(CustomerFeedbackPermitted));
                    }
               }
          }

          /// <summary>
          /// Notifies on every assignment, even when the value is unchanged, so each permission
          /// pass refreshes the menu bar and TAPI bindings.
          /// </summary>
          internal bool MenuBarPermitted
          {
               get { return menuBarPermitted; }
               private set
               {
                    menuBarPermitted = value;
                    NotifyPropertyChanged(nameof(MenuBarPermitted));
               }
          }
          public bool EmsSendFormAlwaysOnTop
          {
               // Read only when ShowSendMessage creates a new send window.
               get { return emsSendFormAlwaysOnTop; }
               set { emsSendFormAlwaysOnTop = value; }
          }

          internal bool ChangeTapiSettingsPermitted
          {
               get { return changeTapiSettingsPermitted; }
               private set
               {
                    changeTapiSettingsPermitted = value;
                    NotifyPropertyChanged(nameof(ChangeTapiSettingsPermitted));
               }
          }
          /// <summary>
          /// Reads the session on each access. Without a session this throws.
          /// </summary>
          internal bool VBScriptPermitted
          {
               get { return acdSession.ConfigController.VBScriptAvailable; }
          }
          internal bool EnableCallInfo
          {
               // Reads the config on every access, like VBScriptPermitted, and throws the same way
               // when there is no session.
               get { return acdSession.ConfigController.EnableCallInfo; }
          }
          /// <summary>
          /// Assigned by AssumePermittedFeatures outside fixed layouts. No change notification is
          /// raised.
          /// </summary>
          internal bool EnableTabViewCreateAll { get; set; }
          #endregion
          #region configuration
          /// <summary>
          /// The view profile wins over the client cache. An empty or undeserializable profile
          /// value falls back to the cache entry.
          /// </summary>
          internal AgentListViewSettings GetAgentListViewSettings
          {
               get
               {
                    // Reads the FormAgentMonitor entry that ReadAgentMonitorSettings writes into
                    // the view profile.
                    var cachedForm = acdSession.ViewProfileController.GetCacheForm(typeof(FormAgentMonitor));
                    string listViewSettingsString = cachedForm.Values.FormAgentMonitor_AgentListViewSettings;
                    if(!string.IsNullOrEmpty(listViewSettingsString))
                    {
                         SerializationResult<AgentListViewSettings> result =
                               Serialization.DeserializeObject<AgentListViewSettings>(
                                     listViewSettingsString);
                         if(result.Valid)
                         {
                              return result.Value;
                         }
                    }
                    // Uses the same cache key that ReadAgentMonitorSettings saves under.
                    return ClientCache.Get<AgentListViewSettings>("FormAgentMonitor_AgentListViewSettings");
               }
          }

          internal bool AutoCallAnswerInbound
          {
               get
               {
#pragma warning disable RECS0018 // Comparison of floating point numbers with equality operator
                    // Without a session or config nothing is answered automatically. The value
                    // Both enables the inbound and outbound answering alike.
                    if(acdSession == null) return false;
                    if(acdSession.ConfigController != null)
                    {
                         // For example, Outbound gives false here and true in
                         // AutoCallAnswerOutbound, while AllCalls gives true in both.
                         return acdSession.ConfigController.AutomaticCallAnswering == AutomaticCallAnswering.Inbound ||
                                acdSession.ConfigController.AutomaticCallAnswering == AutomaticCallAnswering.AllCalls;
                    }
                    return false;
#pragma warning restore RECS0018 // Comparison of floating point numbers with equality operator
               }
          }
          internal bool AutoCallAnswerOutbound
          {
               get
               {
#pragma warning disable RECS0018 // Comparison of floating point numbers with equality operator
                    if(acdSession == null) return false;
                    if(acdSession.ConfigController != null)
                    {
                         // Mirrors AutoCallAnswerInbound, with Outbound in place of Inbound.
                         return acdSession.ConfigController.AutomaticCallAnswering == AutomaticCallAnswering.Outbound ||
                                acdSession.ConfigController.AutomaticCallAnswering == AutomaticCallAnswering.AllCalls;
                    }
                    return false;
#pragma warning restore RECS0018 // Comparison of floating point numbers with equality operator
               }
          } 
          #endregion

          internal void InvokeSearchToGoFormRequired()
          {
               // Lets other code request the search-to-go window through this manager. Nothing
               // happens without a subscriber.
               SearchToGoFormRequired?.Invoke(this, EventArgs.Empty);
          }
          /// <summary>
          /// Runs the script before showing the window, so a permission or session failure stops
          /// both and is only logged.
          /// </summary>
          internal void StartScript(string code)
          {
               try
               {
                    // The local variable shadows the vbScriptForm field, but it holds the same
                    // instance the getter stored there.
                    var vbScriptForm = (FormClientVBScript)GetVBScriptForm();
                    vbScriptForm.RunScript(code);
                    Show(vbScriptForm);
               }
               catch(Exception exc)
               {
                    Logger.ErrorException(exc);
               }
          }
          internal void ShowMiniView()
          {
               // Only raises the event. The mini view itself is created by GetAcdMiniForm.
               ForceShowMiniView?.Invoke(this, EventArgs.Empty);
          }
          /// <summary>
          /// One send window is kept per send type. Forward and InterimReply have their own slots,
          /// and any other type uses the mail slot.
          /// </summary>
          internal FormSendEMSMessage ShowSendMessage(ViewEmsSendType type, object editValue = null)
          {
               // A window made below is stored in the field for its type.
               ref FormSendEMSMessage sendForm = ref SendMessageForm(type);
 #pragma warning disable RECS0017 // Possible compare of value type with 'null'
               // A disposed window in the slot is replaced. HandleFormSendEMSClose disposes the
               // window on close, so each close frees the slot for a fresh window.
               if (sendForm == null || sendForm.IsDisposed)
#pragma warning restore RECS0017 // Possible compare of value type with 'null'
               {
                    // The edit value is only used when the window is created. A reused window
                    // keeps the content it was created with.
                    sendForm = new FormSendEMSMessage(acdSession, type, editValue, workitemForm, emsSendFormAlwaysOnTop);
                    // The close handler saves the window layout and disposes the window, so the
                    // next request for this type builds a new one.
                    sendForm.Closed += HandleFormSendEMSClose;

                    // The stored layout is keyed by the FormSendEMSMessage type, so all three
                    // slots share one saved layout.
                    var cachedForm = acdSession.ViewProfileController.GetCacheForm(typeof(FormSendEMSMessage));
                    // Calls the form's own Show overload, which takes the cached layout.
                    sendForm.Show(cachedForm);
               }
               // The same instance is returned whether it was created or reused, so callers can
               // keep working on an open window.
               return sendForm;
          }

          private ref FormSendEMSMessage SendMessageForm(ViewEmsSendType type)
          {
               // Returning a ref lets ShowSendMessage assign the chosen field directly. For
               // example, Forward makes the assignment land in forwardMessage.
               switch (type)
               {
                    case ViewEmsSendType.InterimReply:
                         return ref interimReplyMessage;
                    case ViewEmsSendType.Forward:
                         return ref forwardMessage;
                    default:
                         return ref mailMessage;
               }
          }

#pragma warning disable RECS0017 // Possible compare of value type with 'null'
          /// <summary>
          /// A window whose bounds are entirely off the visible screens is moved to (0,0) with its
          /// size kept. For example, 800x600 at (3000,200) becomes 800x600 at (0,0).
          /// </summary>
          void CheckFormPosition(DockingDockContent content)
          {
               // Null-conditional access: content that has no parent form yet has no bounds, and
               // is left alone.
               var screenBounds = content?.ParentForm?.Bounds;
               // FormHelper.IsFormOnScreen makes the decision. The check is skipped when the
               // bounds are unknown.
               if(screenBounds != null && !FormHelper.IsFormOnScreen(screenBounds.Value))
               {
                    Rectangle bounds = screenBounds.Value;
                    bounds.X = 0;
                    bounds.Y = 0;
                    // Moves the parent form, not the content itself.
                    content.ParentForm.Bounds = bounds;
                    Logger.InfoM("Form moved from offscreen to primary screen: {0}", content.Text);
               }
          }

          void HandleAgentGridRefreshed(object sender, EventArgs e)
          {
               // Called for both the agent monitor and the dock bar, so a refresh in either view
               // saves that view's current settings.
               ReadAgentMonitorSettings();
          }
#pragma warning restore RECS0017 // Possible compare of value type with 'null'

          /// <summary>
          /// Stores the window's layout in the view profile before disposing it. If the current
          /// transaction is a new mail, closing the window marks the message as unsuccessful.
          /// </summary>
          void HandleFormSendEMSClose(object sender, EventArgs e)
          {
               try
               {
                    // The sender is the send window that was just closed.
                    FormSendEMSMessage formEMS = sender as FormSendEMSMessage;
#pragma warning disable RECS0017 // Possible compare of value type with 'null'
                    if (formEMS != null)
#pragma warning restore RECS0017 // Possible compare of value type with 'null'
                    {
                         // The layout is saved before Dispose, while the form can still report it.
                         acdSession.ViewProfileController.SetCacheForm(typeof(FormSendEMSMessage), formEMS.GetCacheForm());
                         formEMS.Dispose();
                         // Clears only the local variable. The slot field still holds the disposed
                         // window, which ShowSendMessage replaces on the next request.
                         formEMS = null;
                    }
                    // Checked for every closed send window, whatever its type.
                    if(acdSession.EmsController.CurrentTransaction.IsNewMail)
                    {
                         Logger.Debug("FormSendEMSMessage closed with new Mail");
                         // Uses the stateController field that the AcdSession setter stores.
                         stateController.MarkUmsMessageUnsuccessfull(true);
                    }
               }
               catch(Exception exc)
               {
                   Logger.ErrorException(exc);
               }
          }

          /// <summary>
          /// Takes over the preloaded windows from a manager built with the parameterless
          /// constructor. That manager has no session, so its getters return the preloaded
          /// instances or throw.
          /// </summary>
          internal void SetPreloadForms(AcdFormManager tmpAcdFormManager)
          {
               // workitemForm is static, so this line reads and writes the same field for both
               // managers.
               workitemForm = ((FormWorkitem)tmpAcdFormManager.GetWorkitemForm());
               // Throws when the other manager's group monitor is missing or no longer flagged as
               // preloaded, and the remaining forms are then not taken over.
               groupMonitorForm = ((FormGroupMonitor)tmpAcdFormManager.GetGroupMonitorForm());
               // Passes an empty grid string. Without a session the phone book getter only returns
               // the preloaded instance.
               phoneBookForm = ((FormPhoneBook)tmpAcdFormManager.GetPhoneBookForm(String.Empty));
               agentCallHistoryForm = ((FormAgentCallHistory)tmpAcdFormManager.GetAgentCallHistoryForm());
          }

          /// <summary>
          /// Marks the forms for re-binding to the next session. All five must exist, including the
          /// call control form, which PreLoad does not create.
          /// </summary>
          internal void ResetPreload()
          {
               // The flags are set in order, so if a later form is null and throws, the flags
               // already set stay set.
               workitemForm.IsPreLoaded = true;
               callControlForm.IsPreLoaded = true;
               groupMonitorForm.IsPreLoaded = true;
               phoneBookForm.IsPreLoaded = true;
               agentCallHistoryForm.IsPreLoaded = true;
          }
          /// <summary>
          /// Without a live call control window the current time is returned, so the call info
          /// shows no elapsed state time.
          /// </summary>
          internal DateTime getStateTimeForAcdCallInfo()
          {
               if(callControlForm != null && !callControlForm.IsDisposed)
               {
                    return callControlForm.CallStateTime;
               }
               return DateTime.Now; ;
          }
          #endregion
          #endregion
     }
}
