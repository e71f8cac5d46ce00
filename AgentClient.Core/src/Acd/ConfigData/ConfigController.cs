/*
 * Holds the agent client's configuration: customer-wide settings, the agent's own settings and
 * per-group settings, all delivered by ConfigDataProxy events. From that data it builds the
 * selectable groups, cost centers, break reasons and quick dials, and it tracks the current group
 * and cost center. The proxy handlers store each incoming object, rebuild the dependent lists and
 * raise change events through the base controller. The Require methods send new requests, allowing
 * at most one customer or agent request per 30 seconds and one pending request per group id.
 * RegardCall and RegardMessage tie the current group to a contact's group and raise the required
 * topicalities; DisregardCall and DisregardMessage release it again.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using AgentClient.Core.Acd.CallControl;
using AgentClient.Core.Acd.ConfigData;
using AgentClient.Core.Acd.GroupData;
using AgentClient.Core.BindingListView;
using AgentClient.Core.Common;
using AgentClient.Core.CustomEventArgs;
using AgentClient.Core.Enums;
using AgentClient.Core.ViewProfiles;
using AgentClient.CrossCutting.Logger;
using AgentClient.Core.ScreenRecording;
using AgentClient.Core.Guideline;
using AgentClient.Core.Acd.StandingData;
using AgentClient.Core.Acd.GroupMonitor;
using AgentClient.Core.Acd.Ums;
using AgentClient.Core.Supervisor;

namespace AgentClient.Core.Acd.ConfigData
{
    /// <summary>
    /// Serves configuration to the rest of the client and also supplies view-profile settings
    /// through IViewProfilesSettingsProvider. Many getters return a default value while
    /// customerConfig or agentConfig is still null, so callers can read them before the first
    /// answer arrives.
    /// </summary>
    public class ConfigController : ControllerBase, IAcdConfig, IViewProfilesSettingsProvider
    {
        /// <summary>
        /// Both the source of all configuration data, through its events, and the target of every
        /// request this class sends.
        /// </summary>
        private readonly ConfigDataProxy proxy;

        /// <summary>
        /// Null until the first valid customer config arrives; invalid data is never stored here,
        /// so an older valid config stays in place.
        /// </summary>
        private CustomerConfigData customerConfig;       

        /// <summary>
        /// Group configs keyed by group id; a newly received config replaces the old entry. The
        /// receive handler uses this dictionary object itself as its lock.
        /// </summary>
        [ExtendFieldLog, UnlimitedLog]
        private Dictionary<int, GroupConfig> groupConfigs;
        /// <summary>
        /// Zero means no call or message fixes the current group; any other value makes
        /// AdaptCurrentGroup select that group.
        /// </summary>
        private int currentCallOrMessageGroupId;
        /// <summary>
        /// Returned by the GetGroupConfig overloads whenever no config is cached for the requested
        /// id, so callers never get null from them.
        /// </summary>
        [ExtendFieldLog]
        private GroupConfig defaultGroupConfig;

        /// <summary>
        /// Bound list of every group; its contents are swapped with ChangeList on each valid
        /// customer config, so existing bindings keep the same list object.
        /// </summary>
        [ExtendFieldLog]
        private BindingListEx<AcdGroup> allGroups;
        /// <summary>
        /// Assigned groups, cleared and refilled on each valid customer config.
        /// </summary>
        [ExtendFieldLog]
        private GroupList assignedGroups;

        private AgentConfig agentConfig;
        
        /// <summary>
        /// Minimum topicality the customer config must have; calls and messages raise it, and
        /// CheckCustomerConfig requests a new config when the stored one is older.
        /// </summary>
        private DateTime customerConfigDebitTopicality;
        /// <summary>
        /// Minimum topicality for the agent config; only calls set it, and CheckAgentConfig
        /// compares against it.
        /// </summary>
        private DateTime agentConfigDebitTopicality;
        [ExtendFieldLog]
        private AcdGroup currentGroup;
        /// <summary>
        /// Every assigned group, refilled from Groups.Assigned whenever a valid customer config
        /// arrives.
        /// </summary>
        [ExtendFieldLog]
        private List<AcdGroup> selectAbleGroups;
        /// <summary>
        /// The assigned groups whose channel is UMS; refilled together with selectAbleGroups.
        /// </summary>
        [ExtendFieldLog]
        private List<AcdGroup> selectAbleUmsGroups;
        [ExtendFieldLog]
        private BindingList<CostCenter> selectAbleCostCenters;
        /// <summary>
        /// Kept across cost-center list rebuilds as long as it is still part of the new list.
        /// </summary>
        private CostCenter currentCostCenter;
        private BreakReason currentBreakReason;
        [ExtendFieldLog]
        private List<BreakReason> selectAbleBreakReasons;

        //Buffer for Liste
        [ExtendFieldLog]
        private List<AcdQuickDial> selectAbleComboBoxQuickDials;
        //Buffer for Register
        [ExtendFieldLog]
        private BindingListEx<AcdQuickDial> selectAbleRegisterQuickDials;

        //use by the runtime, what if the same request message come again while the answer is pending
        [ExtendFieldLog]
        private Dictionary<int, RequestMarker> waitingGroupConfigRequests;

        /// <summary>
        /// Held only for outside callers; nothing in this class reads it.
        /// </summary>
        private List<GroupMonitorItem> additionalGroupMonitorItems;

        /// <summary>
        /// Last call passed to RegardCall; DisregardMessage and RegardMessage check it to decide
        /// whether a message may change the current group.
        /// </summary>
        [ExtendFieldLog]
        private Call call;

        /// <summary>
        /// Lock for the two request timestamps below, so two threads cannot both pass the 30-second
        /// check and send duplicate requests.
        /// </summary>
        private readonly object threadSynchronization = new object();
        /// <summary>
        /// DateTime.MinValue means no customer request is pending; the receive handler resets it to
        /// that value.
        /// </summary>
        private DateTime currentCustomerConfigRequestTime = DateTime.MinValue;
        private DateTime currentAgentConfigRequestTime = DateTime.MinValue;

        /// <summary>
        /// The change events below are raised through the base class's InvokeEventHandler, which
        /// uses the stored SynchronizationContext.
        /// </summary>
        public event EventHandler ViewProfilesSettingsChanged;
        /// <summary>
        /// Raised with InvokeEventHandlerUnsynchronized, so handlers run on the thread that
        /// received the invalid data.
        /// </summary>
        public event EventHandler<ControllerInitializationFailedEventArgs> InitializationFailed;
        public event EventHandler CurrentGroupChanged;
        public event EventHandler CurrentCostCenterChanged;
        public event EventHandler<AcdGroupConfigEventArgs> GroupConfigChanged;
        public event EventHandler GroupChanged;
        public event CustomerConfigDataEventHandler CustomerConfigDataChanged;
        public event EventHandler AgentConfigDataChanged;
        /// <summary>
        /// Raised by DefaultGroup when the customer config has no default group; a handler supplies
        /// a group by setting AcdGroup on the event args.
        /// </summary>
        public event EventHandler<AcdGroupEventArgs> SelectedAcdGroupInfoNeeded;

        private bool openAttachmentsInClientWindow;
        /// <summary>
        /// The message last passed to RegardMessage; CheckUmsInbound applies it again.
        /// </summary>
        [ExtendFieldLog]
        private UmsInboundMessage currentMessage;

        /// <summary>
        /// The context must be set before Init, because Init creates the GroupList with it. The
        /// handlers are attached before Init so that answers to the requests Init sends are not
        /// missed.
        /// </summary>
        public ConfigController(ConfigDataProxy proxy, SynchronizationContext synchronizationContext)
        {
            this.SynchronizationContext = synchronizationContext;

            this.proxy = proxy;

            this.proxy.CustomerConfigDataReceived += new CustomerConfigDataEventHandler(this.HandleCustomerConfigDataReceived);
            this.proxy.GroupConfigDataReceived += new GroupConfigDataEventHandler(this.HandleGroupConfigDataReceived);
            this.proxy.AgentConfigDataReceived += new AgentConfigDataEventHandler(this.HandleAgentConfigDataReceived);
            this.proxy.AgentReLogin += new EventHandler(this.HandleAgentReLogin);

            // Init ends in CheckConfig; both configs are still null there, so a customer and an
            // agent request go out at once.
            this.Init();
        }

        /// <summary>
        /// Detaches the four handlers. Delegates made from the same method and target compare
        /// equal, so removing a newly created delegate removes the one added in the constructor.
        /// </summary>
        ~ConfigController()
        {
            this.SynchronizationContext = null;

            if (this.proxy != null)
            {
                this.proxy.CustomerConfigDataReceived -= new CustomerConfigDataEventHandler(this.HandleCustomerConfigDataReceived);
                this.proxy.GroupConfigDataReceived -= new GroupConfigDataEventHandler(this.HandleGroupConfigDataReceived);
                this.proxy.AgentConfigDataReceived -= new AgentConfigDataEventHandler(this.HandleAgentConfigDataReceived);
                this.proxy.AgentReLogin -= new EventHandler(this.HandleAgentReLogin);
            }
        }

        /// <summary>
        /// Creates every collection empty and resets both required topicalities to
        /// DateTime.MinValue, so any received config counts as recent enough until a call raises
        /// them.
        /// </summary>
        private void Init()
        {
            this.allGroups = new BindingListEx<AcdGroup>();
            this.assignedGroups = new GroupList(this.SynchronizationContext);
            this.waitingGroupConfigRequests = new Dictionary<int, RequestMarker>();
            this.groupConfigs = new Dictionary<int, GroupConfig>();
            // Group id 0 and the earliest topicality mark this as the placeholder config.
            this.defaultGroupConfig = new GroupConfig(0, "default", DateTime.MinValue);
            this.selectAbleGroups = new List<AcdGroup>();
            this.selectAbleUmsGroups = new List<AcdGroup>();
            this.selectAbleCostCenters = new BindingList<CostCenter>();
            this.selectAbleBreakReasons = new List<BreakReason>();
            this.selectAbleComboBoxQuickDials = new List<AcdQuickDial>();
            this.selectAbleRegisterQuickDials = new BindingListEx<AcdQuickDial>();
            this.customerConfigDebitTopicality = DateTime.MinValue;
            this.agentConfigDebitTopicality = DateTime.MinValue;
            this.additionalGroupMonitorItems = new List<GroupMonitorItem>();
            this.CheckConfig();
        }

        /// <summary>
        /// Stores the agent config unchecked and tells view-profile consumers and agent-config
        /// listeners about it; exceptions are logged and not passed on.
        /// </summary>
        private void HandleAgentConfigDataReceived(object sender, AgentConfigEventArgs args)
        {
            try
            {
                Logger.TraceM();

                this.agentConfig = args.ConfigData;
                // Resetting the timestamp lets the next RequireAgentConfigData send at once
                // instead of waiting out the 30-second window.
                this.currentAgentConfigRequestTime = DateTime.MinValue;
                // Raised first because ViewProfilesSettings reads straight from the new
                // agentConfig.
                this.InvokeEventHandler(ViewProfilesSettingsChanged, EventArgs.Empty);
                this.InvokeEventHandler(this.AgentConfigDataChanged, EventArgs.Empty);
            }
            catch (Exception exception)
            {
                Logger.ErrorException(exception);
            }
        }

        /// <summary>
        /// RequireGroupConfig skips any id that still has a marker, so clearing them after a new
        /// login lets every group be requested again.
        /// </summary>
        private void HandleAgentReLogin(object sender, EventArgs args)
        {
            this.waitingGroupConfigRequests.Clear();
        }

        /// <summary>
        /// Stores a group config, refreshes the lists that depend on it and releases its pending
        /// marker, all under the groupConfigs lock; GroupChanged is raised only after the lock is
        /// released.
        /// </summary>
        private void HandleGroupConfigDataReceived(object sender, AcdGroupConfigEventArgs args)
        {
            try
            {
                GroupConfig config = args.Config;

                Logger.TraceM("integerValue={0}", config.GroupId);
                Monitor.Enter(this.groupConfigs);
                try
                {
                    // The indexer replaces any older config for the same group.
                    this.groupConfigs[config.GroupId] = config;
                    // Copies one customer-level flag onto the group config. If no customer config
                    // exists yet, GetCustomerConfigData sends a request and the flag comes from an
                    // empty CustomerConfigData.
                    config.FreeTxtInputForRecordingSubject = this.GetCustomerConfigData().FreeTxtInputForRecordingSubject;
                    // Both rebuilds read the current group's config, so they must run after the
                    // new config has been stored.
                    this.AdaptSelectAbleCostCenters();
                    this.AdaptSelectAbleQuickDials();
                    // Checks again whether the customer config satisfies the current required
                    // topicality and requests it if not.
                    this.CheckCustomerConfig();

                    // Removing the marker lets a later staleness check send a new request for this
                    // group.
                    this.waitingGroupConfigRequests.Remove(config.GroupId);
                    this.InvokeGroupConfigChanged(config);
                }
                finally
                {
                    Monitor.Exit(this.groupConfigs);
                }

                this.InvokeEventHandler(this.GroupChanged, EventArgs.Empty);
            }
            catch (Exception exception)
            {
                Logger.ErrorException(exception);
            }
        }

        /// <summary>
        /// Accepts only valid customer data. For valid data it rebuilds group lists, break reasons
        /// and the current group, then raises CustomerConfigDataChanged with the same args; invalid
        /// data raises InitializationFailed instead.
        /// </summary>
        private void HandleCustomerConfigDataReceived(object sender, CustomerConfigDataEventArgs args)
        {
            try
            {
                Logger.TraceM();
                CustomerConfigData newData = args.ConfigData;
                if (newData.IsValid)
                {
                    // Must be stored first: Groups and the other getters read customerConfig, so
                    // the rebuilds below see the new data.
                    customerConfig = newData;
                    selectAbleGroups.Clear();
                    // Groups is not null here because customerConfig was just set.
                    foreach (var acdGroup in Groups.Assigned)
                    {
                        selectAbleGroups.Add(acdGroup);
                    }
                    InvokePropertyChanged("SelectAbleGroups");
                    selectAbleUmsGroups.Clear();
                    foreach (var acdGroup in Groups.Assigned)
                    {
                        if (acdGroup.GroupAcdChannel == AcdChannel.Ums)
                        {
                            selectAbleUmsGroups.Add(acdGroup);
                        }
                    }
                    InvokePropertyChanged("SelectAbleUmsGroups");
                    InvokePropertyChanged("SelectAbleGroups");
                    // Picks a current group from the new data; a group fixed by a call or message
                    // is looked up again in the new group list.
                    AdaptCurrentGroup();

                    this.AdaptSelectAbleBreakReasons(this.customerConfig.BreakConfiguration);

                    // CreateList gives a fresh list and ChangeList swaps it into the existing
                    // bound list.
                    this.allGroups.ChangeList(this.Groups.All.CreateList());

                    this.assignedGroups.Clear();
                    this.assignedGroups.AddRange(this.Groups.Assigned);

                    // Reset so the next RequireCustomerConfig sends at once.
                    this.currentCustomerConfigRequestTime = DateTime.MinValue;
                    this.InvokeEventHandler(this.CustomerConfigDataChanged, args);
                }
                else
                {
                    Logger.WarnM("ignored invalid CustomerConfigData!");
                    this.InvokeInitializationFailed("HandleCustomerConfigDataReceived ignored invalid CustomerConfigData!");
                }
            }
            catch (Exception exception)
            {
                Logger.ErrorException(exception);
            }
        }

        /// <summary>
        /// Passes the reason to listeners on the calling thread; a failing handler is logged
        /// instead of breaking the receive path.
        /// </summary>
        private void InvokeInitializationFailed(string message)
        {
            try
            {
                this.InvokeEventHandlerUnsynchronized(this.InitializationFailed, new ControllerInitializationFailedEventArgs(message));
            }
            catch (Exception exception)
            {
                Logger.ErrorException(exception);
            }
        }

        /// <summary>
        /// Points the controller at a call. The group id is set first, which selects that group;
        /// then the call's topicalities may trigger new customer or agent requests, and
        /// GetGroupConfig requests the group config if it is missing or older than the call needs.
        /// The call is stored last.
        /// </summary>
        internal void RegardCall(Call call)
        {
            try
            {
                Logger.TraceM("{0}", call);
                // The setter also runs AdaptCurrentGroup, so CurrentGroup changes here.
                this.CurrentCallOrMessageGroupId = call.CallInformation.GroupId;
                this.AgentConfigDebitTopicality = call.AgentConfigTopicality;
                this.CustomerConfigDebitTopicality = call.CustomerConfigTopicality;
                this.GetGroupConfig(call.CallInformation.GroupId, call.GroupConfigTopicality);
                this.InvokeEventHandler(this.GroupChanged, EventArgs.Empty);
                this.call = call;
            }
            catch (Exception exception)
            {
                Logger.ErrorException(exception);
            }
        }

        /// <summary>
        /// A message only takes over the current group when no call is held or the held call is
        /// disconnected; it never raises the agent-config topicality.
        /// </summary>
        internal void RegardMessage(UmsInboundMessage currentMessage)
        {
            this.currentMessage = currentMessage;
            if (this.call == null || this.call.IsDisconnected)
            {
                this.CurrentCallOrMessageGroupId = currentMessage.GroupId;
            }
            this.CustomerConfigDebitTopicality = currentMessage.CustomerConfigTopicality;
            // This overload only requests a group config that is not cached at all; a stale one is
            // not refreshed.
            this.GetGroupConfig(currentMessage.GroupId);
            this.InvokeEventHandler(this.GroupChanged, EventArgs.Empty);
        }

        /// <summary>
        /// Requests whichever of the customer and agent configs is missing or older than required.
        /// </summary>
        internal void CheckConfig()
        {
            this.CheckCustomerConfig();
            this.CheckAgentConfig();
        }

        private void CheckCustomerConfig()
        {
            if (!CheckConfigDataObject(this.customerConfig, this.customerConfigDebitTopicality))
            {
                this.RequireCustomerConfig();
            }
        }

        internal void CheckAgentConfig()
        {
            if (!CheckConfigDataObject(this.agentConfig, this.agentConfigDebitTopicality))
            {
                this.RequireAgentConfigData();
            }
        }

        /// <summary>
        /// A config counts as current when its Topicality is not earlier than the required value.
        /// Example: a config stamped one second before the required value is obsolete and triggers
        /// a request, while an equal stamp is current. A null object is never current.
        /// </summary>
        private static bool CheckConfigDataObject(ITopicality configObject, DateTime comparativeValue)
        {
            bool isUpToDate;

            if (configObject == null)
            {
                Logger.DebugM("object is null");
                isUpToDate = false;
            }
            else if (configObject.Topicality < comparativeValue)
            {
                Logger.DebugM("({1}): Topicality={0} obsolete", configObject.Topicality, configObject.GetType().Name);
                isUpToDate = false;
            }
            else
            {
                Logger.DebugM("({1}): OK (Topicality={0})", configObject.Topicality, configObject.GetType().Name);
                isUpToDate = true;
            }
            return isUpToDate;
        }

        /// <summary>
        /// Releases the fixed group first and then forgets the call, so later messages may choose
        /// the group again.
        /// </summary>
        internal void DisregardCall()
        {
            this.DisregardCallOrMessage();
            this.call = null;
        }

        /// <summary>
        /// When a live call still holds the group, only the message is forgotten and the group
        /// stays as the call set it.
        /// </summary>
        internal void DisregardMessage()
        {
            this.currentMessage = null;
            if (this.call == null || this.call.IsDisconnected)
            {
                this.DisregardCallOrMessage();
            }
        }

        /// <summary>
        /// Does nothing while no group is fixed. Otherwise it clears the id, moves to the default
        /// group if one is known, then lets AdaptCurrentGroup fall back to the first assigned
        /// group, and raises GroupChanged.
        /// </summary>
        private void DisregardCallOrMessage()
        {
            if (this.currentCallOrMessageGroupId != 0)
            {
                Logger.TraceM();
                this.currentCallOrMessageGroupId = 0;
                this.SetDefaultGroup();
                this.AdaptCurrentGroup();
                this.InvokeEventHandler(this.GroupChanged, EventArgs.Empty);
            }
        }

        /// <summary>
        /// When no default group can be found, the current group is left unchanged.
        /// </summary>
        private void SetDefaultGroup()
        {
            AcdGroup defaultGroup = this.DefaultGroup;
            if (defaultGroup != null)
            {
                Logger.DebugM("{0}", defaultGroup);
                this.CurrentGroup = defaultGroup;
            }
        }

        /// <summary>
        /// Write-only; every assignment also runs AdaptCurrentGroup, even when the value is
        /// unchanged.
        /// </summary>
        private int CurrentCallOrMessageGroupId
        {
            set
            {
                this.currentCallOrMessageGroupId = value;
                this.AdaptCurrentGroup();
            }
        }

        /// <summary>
        /// Zero stands for no current group; GetGroupConfig with zero sends no request, since
        /// RequireGroupConfig ignores that id.
        /// </summary>
        private int CurrentGroupId
        {
            get
            {
                AcdGroup currentGroup = this.CurrentGroup;

                return (currentGroup != null) ? currentGroup.ItemId : 0;
            }
        }

        /// <summary>
        /// Chooses the current group in this order: the group fixed by a call or message, then the
        /// existing current group, then the customer's default group, then the first assigned
        /// group. Example: with no fixed id, no current group, no default and assigned groups 7 and
        /// 9, group 7 becomes current. Nothing happens before customer config exists.
        /// </summary>
        private void AdaptCurrentGroup()
        {
            if (this.Groups == null)
            {
                return;
            }
            if (this.currentCallOrMessageGroupId != 0)
            {
                // Whatever the All indexer returns for this id becomes current, without further
                // checks.
                this.CurrentGroup = this.Groups.All[this.currentCallOrMessageGroupId];
            }
            else
            {
                if (this.CurrentGroup == null)
                {
                    this.CurrentGroup = this.Groups.DefaultGroup;
                }
                if (this.CurrentGroup != null)
                {
                    return;
                }
                // Reached only when neither a current nor a default group exists.
                List<AcdGroup> assigned = this.Groups.Assigned.CreateList();
                if (assigned.Count > 0)
                {
                    this.CurrentGroup = assigned[0];
                }
            }
        }

        public IEnumerable<AcdGroup> SelectAbleGroups => selectAbleGroups;

        internal IEnumerable<AcdGroup> SelectAbleUmsGroups => selectAbleUmsGroups;

        #region public members

        /// <summary>
        /// Looks up the current group again by its id and forces the update even when the objects
        /// are equal, so cost centers and quick dials are rebuilt from fresh data. A current group
        /// must be set before calling.
        /// </summary>
        public void RefreshCurrentGroup()
        {
            var refreshedCurrentGroup = this.GetGroup(this.currentGroup.ItemId);
            SetCurrentGroup(refreshedCurrentGroup, withUpdate: true);
        }

        /// <summary>
        /// With withUpdate false, an equal value returns early and raises no event; otherwise it
        /// stores the group, rebuilds cost centers and quick dials for it and raises
        /// CurrentGroupChanged and PropertyChanged.
        /// </summary>
        private void SetCurrentGroup(AcdGroup value, bool withUpdate)
        {
            // The short-cut needs a non-null current group; when it is null, assigning always goes
            // on, even if the value is also null.
            if (!withUpdate && currentGroup != null && currentGroup.Equals(value))
            {
                return;
            }
            this.currentGroup = value;
            Logger.TraceM("{0}", this.currentGroup != null ? this.currentGroup.ToString() : "null");
            this.AdaptSelectAbleCostCenters();
            this.AdaptSelectAbleQuickDials();
            this.InvokeCurrentGroupChanged();
        }
        
        public AcdGroup CurrentGroup
        {
            get
            {
                return this.currentGroup;
            }
            set
            {
                SetCurrentGroup(value, withUpdate: false);
            }
        }

        /// <summary>
        /// A plain stored value; no logic in this class reads or sets it.
        /// </summary>
        [ExtendFieldLog]
        public AcdGroup CurrentSelectedGroup 
        { 
            get; 
            set; 
        }

        private void InvokeSelectAbleCostCenterChanged()
        {
            this.InvokePropertyChanged("SelectAbleCostCenter");
        }

        private void InvokeCurrentGroupChanged()
        {
            this.InvokeEventHandler(this.CurrentGroupChanged, EventArgs.Empty);
            this.InvokePropertyChanged("CurrentGroup");
        }

        private void InvokeCurrentCostCenterChanged()
        {
            this.InvokeEventHandler(this.CurrentCostCenterChanged, EventArgs.Empty);
            this.InvokePropertyChanged("CurrentCostCenter");
        }

        /// <summary>
        /// Skips building event args when nobody is subscribed.
        /// </summary>
        private void InvokeGroupConfigChanged(GroupConfig config)
        {
            if (null != this.GroupConfigChanged)
            {
                this.InvokeEventHandler(this.GroupConfigChanged, new AcdGroupConfigEventArgs(config));
            }
        }

        /// <summary>
        /// Refills the cost centers from the current group and keeps the previous choice if it is
        /// still listed, else picks the first entry or null. Example: previous choice B, new list A
        /// and C gives A; new list B and C keeps B; no current group gives an empty list and null.
        /// </summary>
        private void AdaptSelectAbleCostCenters()
        {
            CostCenter lastCurrentCostCenter = this.currentCostCenter;
            
            this.selectAbleCostCenters.Clear();
            
            if (this.currentGroup != null)
            {
                foreach (CostCenter costCenter in currentGroup.CostCenters)
                {
                    this.selectAbleCostCenters.Add(costCenter);
                }
            }
            // Contains uses Equals, so a new object equal to the old cost center counts as still
            // listed.
            if (!this.selectAbleCostCenters.Contains(lastCurrentCostCenter))
            {
                this.CurrentCostCenter = (this.selectAbleCostCenters.Count > 0) ? this.selectAbleCostCenters[0] : null;
            }
            else
            {
                this.CurrentCostCenter = lastCurrentCostCenter;
            }
            this.InvokeSelectAbleCostCenterChanged();
        }

        public IEnumerable<CostCenter> SelectAbleCostCenters => selectAbleCostCenters;

        /// <summary>
        /// The setter assigns and raises events whenever the current value is null, or when the new
        /// value is not Equals to it; re-assigning an equal value raises nothing.
        /// </summary>
        public CostCenter CurrentCostCenter
        {
            get
            {
                return this.currentCostCenter;
            }
            set
            {
                if ((this.currentCostCenter == null) || (this.currentCostCenter.Equals(value) == false))
                {
                    this.currentCostCenter = value;
                    Logger.TraceM("{0}", (CurrentCostCenter != null) ? this.currentCostCenter.ToString() : "null");
                    this.InvokeCurrentCostCenterChanged();
                }
            }
        }

        /// <summary>
        /// Copies the reasons into the existing list, so holders of SelectAbleBreakReasons see the
        /// new content through the same object; a PropertyChanged follows.
        /// </summary>
        private void AdaptSelectAbleBreakReasons(BreakConfiguration breakConfiguration)
        {
            this.selectAbleBreakReasons.Clear();

            foreach (BreakReason breakReason in breakConfiguration.BreakReasons)
            {
                this.selectAbleBreakReasons.Add(breakReason);
            }

            this.InvokePropertyChanged("SelectAbleBreakReasons");
        }

        public IEnumerable<BreakReason> SelectAbleBreakReasons => this.selectAbleBreakReasons;

        /// <summary>
        /// While no customer config is stored, the member access throws and an empty
        /// BreakConfiguration is returned instead.
        /// </summary>
        public BreakConfiguration BreakConfiguration
        {
            get
            {
                try
                {
                    return this.customerConfig.BreakConfiguration;
                }
                catch
                {
                    return new BreakConfiguration();
                }
            }
        }

        /// <summary>
        /// Setting the value always raises PropertyChanged, even when it does not change.
        /// </summary>
        internal BreakReason CurrentBreakReason
        {
            get
            {
                try
                {
                    return this.currentBreakReason;
                }
                catch
                {
                    return null;
                }
            }
            set
            {
                this.currentBreakReason = value;
                this.InvokePropertyChanged("CurrentBreakReason");
            }
        }

        /// <summary>
        /// Both font getters read customerConfig directly and are meant for use once customer
        /// config has arrived.
        /// </summary>
        public float DefaultFontSize => this.customerConfig.DefaultFontSize;

        public string DefaultFontName => this.customerConfig.DefaultFontName;

        /// <summary>
        /// Builds the quick dials for the current group: those valid in all groups plus the ones
        /// the group config lists by id. The result updates the combo-box list (list-visible dials)
        /// and the register list (register-visible dials); exceptions are logged and leave both
        /// lists as they were.
        /// </summary>
        private void AdaptSelectAbleQuickDials()
        {
            try
            {
                // QuickDials yields an empty summary while no customer config exists, so the list
                // may start empty.
                List<AcdQuickDial> quickDials = new List<AcdQuickDial>(this.QuickDials.InAllGroups);

                Logger.DebugM("quickDials count before: " + quickDials.Count);

                if (this.CurrentGroup != null)
                {
                    // Can send a request for the group config when none is cached; the default
                    // config's id list is used until the answer arrives.
                    GroupConfig groupConfig = this.GetGroupConfig(this.CurrentGroup.ItemId, DateTime.MinValue);
                    
                    if (groupConfig != null)
                    {
                        Logger.DebugM("GroupQuickDialIds count in group config: " + groupConfig.GroupQuickDialIds.Count);

                        foreach (int quickDialId in groupConfig.GroupQuickDialIds)
                        {
                            AcdQuickDial dial = this.GetQuickDial(quickDialId);
                            if (dial != null)
                            {
                                quickDials.Add(dial);
                            }
                            else
                            {
                                Logger.DebugM("Quickdial {0} has no quickdial object.", quickDialId);
                            }
                        }
                        Logger.DebugM("quickDials count after: " + quickDials.Count);
                    }
                }

                // The list overload below has its own rules depending on the server interface.
                UpdateQuickDialListValues(this.selectAbleComboBoxQuickDials,
                                               quickDials, listVisible: true,
                                               registerVisible: false);

                UpdateQuickDialListValues(this.selectAbleRegisterQuickDials, quickDials,
                                          listVisible: false, registerVisible: true);

                Logger.DebugM("count={0}", this.selectAbleComboBoxQuickDials.Count);
                Logger.DebugM("count={0}", this.selectAbleRegisterQuickDials.Count);
            }
            catch (Exception exception)
            {
                Logger.ErrorException(exception);
            }
        }

        /// <summary>
        /// Chooses its mode by Agent.ServerInterfaceId. At 20 or above it ignores the passed list
        /// and rebuilds the destination from all customer quick dials whose ids the current group's
        /// cached config lists, and leaves it untouched if no such config is cached. Below 20 it
        /// merges the passed list into the destination in place.
        /// </summary>
        private void UpdateQuickDialListValues(List<AcdQuickDial> destination, List<AcdQuickDial> quickDials,
                                                bool listVisible, bool registerVisible)
        {
            if (Agent.ServerInterfaceId >= 20)
            {
                if ((this.CurrentGroup == null) || (this.groupConfigs.ContainsKey(this.CurrentGroup.ItemId) == false))
                {
                    return;
                }
                destination.Clear();
                var quickdials = this.customerConfig.QuickDials.All;
                Logger.DebugM("quickdials count before: " + quickdials.Count);
                var list = this.groupConfigs[this.CurrentGroup.ItemId].GroupQuickDialIds;
                Logger.DebugM("GroupQuickDialIds count in group config: "
                          + this.groupConfigs[this.CurrentGroup.ItemId].GroupQuickDialIds.Count);


                foreach (AcdQuickDial quickDial in quickdials)
                {
                    // Skips a dial that is not visible where this call asks for it. Example: for
                    // the combo box (listVisible true, registerVisible false), a dial with
                    // ListVisible false makes both parts true and is skipped, whatever
                    // RegisterVisible says.
                    if ((!listVisible || quickDial.ListVisible == false) 
                        && (!registerVisible || quickDial.RegisterVisible == false))
                    {
                        continue;
                    }
                    if (list.Contains(quickDial.ItemId))
                    {
                        destination.Add(quickDial);
                    }
                }
                Logger.DebugM("destination count after: " + destination.Count);
            }
            else
            {
                // Merge: removeList starts as a copy of the current entries, each dial that is
                // kept is struck from it, and what remains is deleted. Example: destination A and
                // B with source B and C gives B replaced in place, C added and A removed.
                List<AcdQuickDial> removeList = new List<AcdQuickDial>(destination);

                foreach (AcdQuickDial quickDial in quickDials)
                {
                    if ((!listVisible || quickDial.ListVisible == false)
                        && (!registerVisible || quickDial.RegisterVisible == false))
                    {
                        continue;
                    }

                    //Update or add new quickdial
                    int index = destination.IndexOf(quickDial);
                    // IndexOf uses Equals, so an equal dial replaces the old entry in its position
                    // rather than being added again.
                    if (index >= 0)
                    {
                        destination[index] = quickDial;
                    }
                    else
                    {
                        destination.Add(quickDial);
                    }
                    removeList.Remove(quickDial);
                }

                //Delete not existing quickdials
                foreach (AcdQuickDial acdQuickDial in removeList)
                {
                    destination.Remove(acdQuickDial);
                }
            }
        }

        /// <summary>
        /// Always uses the merge mode, whatever the server interface. List-changed events are
        /// turned off during the merge and one RaiseListChanged call follows, so bound views
        /// refresh once instead of once per change.
        /// </summary>
        private static void UpdateQuickDialListValues(BindingListEx<AcdQuickDial> destination,
            List<AcdQuickDial> source, bool listVisible, bool registerVisible)
        {
            destination.RaiseListChangedEvents = false;

            var removeList = new List<AcdQuickDial>(destination);

            foreach (AcdQuickDial quickDial in source)
            {
                if ((!listVisible || quickDial.ListVisible == false)
                    && (!registerVisible || quickDial.RegisterVisible == false))
                {
                    continue;
                }

                int index = destination.IndexOf(quickDial);
                if (index >= 0)
                {
                    destination[index] = quickDial;
                }
                else
                {
                    destination.Add(quickDial);
                }
                removeList.Remove(quickDial);
            }
            foreach (AcdQuickDial acdQuickDial in removeList)
            {
                destination.Remove(acdQuickDial);
            }

            destination.RaiseListChangedEvents = true;
            destination.RaiseListChanged();
        }

        /// <summary>
        /// Any failure of the id lookup gives null, which the caller logs and skips.
        /// </summary>
        private AcdQuickDial GetQuickDial(int id)
        {
            try
            {
                return this.QuickDials.All[id];
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Searches only the combo-box dials and compares the trimmed input exactly with each
        /// Number; the first match wins. A null input throws inside the try and ends as false.
        /// </summary>
        public bool TryGetSelectAbleQuickDialByNumber(string number, out AcdQuickDial acdQuickDial)
        {
            try
            {
                number = number.Trim();

                foreach (AcdQuickDial item in this.selectAbleComboBoxQuickDials)
                {
                    if (number == item.Number)
                    {
                        acdQuickDial = item;
                        return true;
                    }
                }
                acdQuickDial = null;
                return false;
            }
            catch
            {
                acdQuickDial = null;
                return false;
            }
        }

        /// <summary>
        /// The search is ordinal and therefore case-sensitive, and returns the first match in list
        /// order. A null input or a dial with a null Description throws, which ends the whole
        /// search as false.
        /// </summary>
        public bool TryGetSelectAbleQuickDialByDescription(string description, out AcdQuickDial acdQuickDial)
        {
            try
            {
                description = description.Trim();

                foreach (AcdQuickDial item in this.selectAbleComboBoxQuickDials)
                {
                    // The match may start at any position of the description, including position 0;
                    // an empty text matches none.
                    if (description.Length > 0 && item.Description.IndexOf(description, StringComparison.Ordinal) >= 0)
                    {
                        acdQuickDial = item;
                        return true;
                    }
                }

                acdQuickDial = null;
                return false;
            }
            catch
            {
                acdQuickDial = null;
                return false;
            }
            
        }

        /// <summary>
        /// Returns the live list that the quick-dial rebuild keeps changing in place.
        /// </summary>
        public List<AcdQuickDial> SelectAbleComboBoxQuickDials => this.selectAbleComboBoxQuickDials;

        public BindingListEx<AcdQuickDial> SelectAbleRegisterQuickDials => this.selectAbleRegisterQuickDials;

        /// <summary>
        /// Null before customer config exists and also whenever the All lookup throws.
        /// </summary>
        public AcdGroup GetGroup(int groupId)
        {
            try
            {
                if (this.Groups != null)
                {
                    return this.Groups.All[groupId];
                }
                else
                {
                    return null;
                }
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Any exception, including the one raised while Groups is still null, gives null.
        /// </summary>
        public AcdGroup GetGroup(string groupName)
        {
            try
            {
                return this.Groups.All[groupName];
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Null while CostCenters is null or when the lookup throws.
        /// </summary>
        public CostCenter GetCostCenter(int id)
        {
            try
            {
                return this.CostCenters[id];
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Reads customerConfig directly and needs the customer config to be present.
        /// </summary>
        public IDictionary<int, Group> AggregationGroups => this.customerConfig.AggregationGroups;

        /// <summary>
        /// False until customer config exists; otherwise it is the UMS inbound permission.
        /// </summary>
        private bool UmsInboundFeatured
        {
            get
            {
                return this.customerConfig != null && this.customerConfig.ClientPermissions.UmsInboundPermitted;
            }
        }

        /// <summary>
        /// Needs both the UMS inbound permission and the picking telephony feature.
        /// </summary>
        internal bool UmsInboundPickingFeatured
        {
            get
            {
                if (this.customerConfig != null)
                    return UmsInboundFeatured && this.customerConfig.TelephonyFeatures.Picking;
                else return false;
            }
        }

        /// <summary>
        /// Compares the description exactly, with Equals, against each reason of the current
        /// group's config, or of the default config when none is cached; null when nothing matches.
        /// </summary>
        internal CallReason GetContactReason(string contactReasonDescription)
        {
            foreach (CallReason reason in GetCurrentGroupConfig().CallReasons)
            {
                if (reason.DisplayDescription.Equals(contactReasonDescription))
                {
                    return reason;
                }
            }
            return null;
        }

        /// <summary>
        /// Uses DateTime.MinValue, so a cached config always counts as current and only a missing
        /// one is requested.
        /// </summary>
        public GroupConfig GetCurrentGroupConfig()
        {
            return this.GetGroupConfig(this.CurrentGroupId, DateTime.MinValue);
        }

        /// <summary>
        /// Without a call the default config is returned and no request is sent.
        /// </summary>
        public GroupConfig GetGroupConfig(Call call)
        {
            return call != null ? this.GetGroupConfig(call.CallInformation.GroupId, call.GroupConfigTopicality) : this.defaultGroupConfig;
        }

        /// <summary>
        /// Returns the cached config even when it is older than required, while a newer one is
        /// requested in the background. Example: a config stamped earlier than debitTopicality is
        /// returned as it is and RequireGroupConfig sends a request; a missing config gives the
        /// default config plus a request.
        /// </summary>
        public GroupConfig GetGroupConfig(int groupId, DateTime debitTopicality)
        {
            GroupConfig config;
            if (this.groupConfigs.TryGetValue(groupId, out config))
            {
                if (!this.IsUpToDate(config, debitTopicality))
                    this.RequireGroupConfig(groupId);
                config = this.groupConfigs[groupId];
            }
            else
            {
                this.RequireGroupConfig(groupId);
            }
            // Gives the default config when nothing is cached.
            return config ?? this.defaultGroupConfig;
        }

        /// <summary>
        /// Only a missing config is requested; staleness is not checked here.
        /// </summary>
        public GroupConfig GetGroupConfig(int groupId)
        {
            GroupConfig config;
            if (this.groupConfigs.TryGetValue(groupId, out config))
            {
                config = this.groupConfigs[groupId];
            }
            else
            {
                this.RequireGroupConfig(groupId);
            }
            return config ?? this.defaultGroupConfig;
        }

        /// <summary>
        /// Ignores group id 0 and sends at most one request per id until the answer or a new login
        /// clears the marker. The marker is written only after the proxy call returns, so a failing
        /// call leaves no marker and the next lookup tries again.
        /// </summary>
        private void RequireGroupConfig(int groupId)
        {
            try
            {
                if (groupId != 0)
                {
                    if (this.waitingGroupConfigRequests.ContainsKey(groupId))
                    {
                        Logger.DebugM("{0} is already requested age={1} ms", groupId,
                                      this.waitingGroupConfigRequests[groupId].GetAge().TotalSeconds);
                    }
                    else
                    {
                        Logger.TraceM("integerValue={0}", groupId);
                        this.proxy.RequireGroupConfig(groupId);
                        this.waitingGroupConfigRequests[groupId] = new RequestMarker(groupId);
                    }
                }
            }
            catch (Exception exception)
            {
                Logger.ErrorException(exception);
            }
        }

        /// <summary>
        /// Write-only; only a changed value is stored, and then the customer config is checked
        /// against it at once.
        /// </summary>
        private DateTime CustomerConfigDebitTopicality
        {
            set
            {
                if (this.customerConfigDebitTopicality != value)
                {
                    this.customerConfigDebitTopicality = value;
                    Logger.TraceM("{0}", this.customerConfigDebitTopicality);
                    this.CheckCustomerConfig();
                }
            }
        }

        /// <summary>
        /// Same as above for the agent config; only RegardCall sets it.
        /// </summary>
        private DateTime AgentConfigDebitTopicality
        {
            set
            {
                if (this.agentConfigDebitTopicality != value)
                {
                    this.agentConfigDebitTopicality = value;
                    Logger.TraceM("{0}", this.agentConfigDebitTopicality);
                    this.CheckAgentConfig();
                }
            }
        }

        /// <summary>
        /// True when the config's Topicality is not earlier than debitTopicality; any exception
        /// while checking counts as not up to date.
        /// </summary>
        private bool IsUpToDate(GroupConfig groupConfig, DateTime debitTopicality)
        {
            try
            {
                if (groupConfig.Topicality >= debitTopicality)
                {
                    return true;
                }
                // Logs the customer config topicality next to the group's for comparison.
                Logger.InfoM("GroupConfig (integerValue={0})isn't up-to-date {1} (CustomerData {2})", groupConfig.GroupId, groupConfig.Topicality, this.Topicality);
            }
            catch (Exception exception)
            {
                Logger.ErrorException(exception);
            }
            return false;
        }

        /// <summary>
        /// Never returns null: without stored data it sends a throttled request and returns a new,
        /// empty CustomerConfigData.
        /// </summary>
        public CustomerConfigData GetCustomerConfigData()
        {
            if (this.customerConfig != null)
            {
                return this.customerConfig;
            }
            else
            {
                this.RequireCustomerConfig();
                return new CustomerConfigData();
            }
        }

        internal bool ColdTakeOverPermission => this.customerConfig != null && this.customerConfig.TelephonyFeatures.ColdTakeOverPermisson;

        /// <summary>
        /// Casts 0 to ClientClosingBehavior while no customer config exists.
        /// </summary>
        internal ClientClosingBehavior ClosingBehavior => (ClientClosingBehavior)((this.customerConfig != null) ? ((int)this.customerConfig.ClosingBehavior) : 0);

        internal ScreenRecordingSettings ScreenRecordingSettings => customerConfig != null ? customerConfig.ScreenRecordingSettings : ScreenRecordingSettings.Empty;

        /// <summary>
        /// Goes through ScreenRecordingSettings, so it comes from ScreenRecordingSettings.Empty
        /// before customer config exists.
        /// </summary>
        internal SupervisorMonitoringSetting SupervisorMonitoringSetting => ScreenRecordingSettings.SupervisorMonitoringSetting;

        /// <summary>
        /// Without customer config it sends a request and returns a configuration built from false,
        /// false, false and 0.
        /// </summary>
        internal StandingDataConfiguration GetStandingDataConfiguration()
        {
            if (this.customerConfig != null)
            {
                return this.customerConfig.ClientFeatures.StandingDataConfiguration;
            }
            else
            {
                this.RequireCustomerConfig();
                return new StandingDataConfiguration(false, false, false, 0);
            }
        }

        /// <summary>
        /// Prefers the customer config's default group; otherwise asks SelectedAcdGroupInfoNeeded
        /// handlers synchronously and returns what they put into the args, or null when nobody
        /// listens.
        /// </summary>
        private AcdGroup DefaultGroup
        {
            get
            {
                if (this.customerConfig != null && this.customerConfig.Groups.DefaultGroup != null)
                {
                    return this.customerConfig.Groups.DefaultGroup;
                }
                else if (SelectedAcdGroupInfoNeeded == null)
                {
                    return null;
                }
                else
                {
                    var args = new AcdGroupEventArgs(null);
                    this.SelectedAcdGroupInfoNeeded(this, args);
                    return args.AcdGroup;
                }
            }
        }

        /// <summary>
        /// An empty summary stands in while customer config is missing.
        /// </summary>
        private AcdQuickDialSummary QuickDials => this.customerConfig != null ? this.customerConfig.QuickDials : new AcdQuickDialSummary();

        private DateTime Topicality => (this.customerConfig != null) ? this.customerConfig.Topicality : DateTime.MinValue;

        private CostCenterCustody CostCenters => (this.customerConfig != null) ? this.customerConfig.CostCenters : null;

        /// <summary>
        /// Null until customer config exists; AdaptCurrentGroup and GetGroup check for this.
        /// </summary>
        public GroupSummary Groups => this.customerConfig != null ? this.customerConfig.Groups : null;

        public BindingListEx<AcdGroup> AllGroups => this.allGroups;

        public GroupList AssignedGroups => this.assignedGroups;

        /// <summary>
        /// Unknown ids are logged and turned into placeholder text. Example: id 42 gives "-- (Id =
        /// 42)".
        /// </summary>
        internal string GetGroupName(int groupId)
        {
            if (this.Groups.All.ContainsKey(groupId))
            {
                return Groups.All[groupId].Name;
            }
            else
            {
                Logger.Error("Unknown groupID {0} received", groupId);
                return string.Format("-- (Id = {0})", groupId);
            }
        }

        /// <summary>
        /// Keeps input order and skips unknown ids and every group whose type is not telephony.
        /// </summary>
        public IList<AcdGroup> CreateGroupList(IEnumerable<int> groupIds)
        {
            List<AcdGroup> acdGroups = new List<AcdGroup>();
            foreach (int groupId in groupIds)
            {
                if (this.Groups.All.ContainsKey(groupId) 
                    && this.Groups.GetGroupType(groupId) == AcdChannel.Telephony)
                {
                    acdGroups.Add(this.Groups.All[groupId]);
                }
            }
            return acdGroups;
        }

        /// <summary>
        /// An unknown id gives an empty string.
        /// </summary>
        public string GetCostCenterName(int costCenterId)
        {
            return this.CostCenters.ContainsKey(costCenterId) ? this.CostCenters[costCenterId].Name : string.Empty;
        }

        /// <summary>
        /// A new empty list stands in while customer config is missing.
        /// </summary>
        public IEnumerable<ShortCutInfo> ShortCuts => customerConfig == null ? new List<ShortCutInfo>() : customerConfig.ShortCuts;

        public bool WindowsLockPauseEnabled => customerConfig != null && customerConfig.CustomerExtendedSettings.WindowsLockPauseEnabled;

        public bool WindowsUnlockPauseEnabled => customerConfig != null && customerConfig.CustomerExtendedSettings.WindowsUnlockPauseEnabled;

        /// <summary>
        /// This getter and the next few, and EMSSendToBCC below, read customerConfig without a null
        /// check and are meant for use only after customer config has arrived.
        /// </summary>
        public int WindowsLockPauseCodeId => customerConfig.CustomerExtendedSettings.WindowsLockPauseCodeId;

        public bool SendHangUpNotReadyWhenHangUpWhileRinging => customerConfig.CustomerExtendedSettings.SendHangUpNotReadyWhenHangUpWhileRinging;

        public bool UseNewMessageIdForUmsReady => customerConfig.CustomerExtendedSettings.UseNewMessageIdForUmsReady;

        public bool FixTapiDisconnectStateMissing => customerConfig.CustomerExtendedSettings.FixTapiDisconnectStateMissing;

        public bool SaveLastLoggedInAgent => customerConfig.CustomerExtendedSettings.SaveUserNameInRegistry;
        
        public bool GuidelineSaveNotBeforeComplete => customerConfig != null && customerConfig.CustomerExtendedSettings.GuidelineSaveNotBeforeComplete;

        public bool SetReadyNotBeforeGuidelineSaved => customerConfig != null && customerConfig.CustomerExtendedSettings.SetReadyNotBeforeGuidelineSaved;

        public AgentExtendedSettings AgentExtendedSettings => this.agentConfig != null ? this.agentConfig.AgentExtendedSettings : null;

        /// <summary>
        /// While customer config is missing the member access throws, which is logged, and a new
        /// GuidelineConfiguration is returned.
        /// </summary>
        public GuidelineConfiguration GuidelineConfiguration
        {
            get
            {
                try
                {
                    return this.customerConfig.GuidelineConfiguration;
                }
                catch (Exception e)
                {
                    Logger.ErrorException("Return default GuidelineConfiguration", e);
                    return new GuidelineConfiguration();
                }
            }
        }

        /// <summary>
        /// Returns a new AcdTelephonyFeatures while customer config is missing or reading it
        /// throws.
        /// </summary>
        public AcdTelephonyFeatures TelephonyFeatures
        {
            get
            {
                try
                {
                    return this.customerConfig != null ? this.customerConfig.TelephonyFeatures : new AcdTelephonyFeatures();
                }
                catch (Exception)
                {
                    Logger.WarnM("return default TelephonyFeatures");
                    return new AcdTelephonyFeatures();
                }
            }
        }

        /// <summary>
        /// Like GuidelineConfiguration: a missing customer config leads to a logged exception and a
        /// new AcdClientFeatures.
        /// </summary>
        public AcdClientFeatures ClientFeatures
        {
            get
            {
                try
                {
                    return this.customerConfig.ClientFeatures;
                }
                catch (Exception e)
                {
                    Logger.ErrorException("Return default ClientFeatures", e);
                    return new AcdClientFeatures();
                }
            }
        }

        /// <summary>
        /// Same pattern, with a new AcdClientPermissions as the fallback.
        /// </summary>
        public AcdClientPermissions ClientPermissions
        {
            get
            {
                try
                {
                    return this.customerConfig.ClientPermissions;
                }
                catch (Exception e)
                {
                    Logger.ErrorException("Return default Clientpermissions", e);
                    return new AcdClientPermissions();
                }
            }
        }

        public bool RecordingEvaluationVisible => this.customerConfig.RecordingEvaluationVisible;

        internal bool IsCustomerConfigAvailable => this.customerConfig != null;

        public bool NumberToNameTranslation => this.IsCustomerConfigAvailable && this.customerConfig.TelephonyFeatures.NumberToNameTranslation;

        private bool IsAgentConfigAvailable => this.agentConfig != null;

        public AgentConfig AgentConfig => this.agentConfig;

        /// <summary>
        /// True only once both the customer and the agent config have been received.
        /// </summary>
        internal bool Ready => this.IsCustomerConfigAvailable && this.IsAgentConfigAvailable;
        
        public string AgentName => this.proxy.AgentName;

        /// <summary>
        /// force bypasses only the customer-config throttle; the agent request is still limited by
        /// its 30-second window, and the group request is skipped while one for that group is
        /// pending.
        /// </summary>
        public void Refresh(bool force = false)
        {
            this.RequireCustomerConfig(force);
            this.RequireAgentConfigData();
            if (currentGroup != null)
            {
                this.RequireGroupConfig(currentGroup.ItemId);
            }
        }

        public void RefreshCustomerConfig()
        {
            this.RequireCustomerConfig();
        }

        /// <summary>
        /// Sends a customer-config request and a REST service config request together, at most once
        /// per 30 seconds unless forced. Example: after a request at time t, a call at t plus 20
        /// seconds returns without sending, and one at t plus 31 seconds sends again; a received
        /// config resets the window.
        /// </summary>
        private void RequireCustomerConfig(bool force = false)
        {
            try
            {
                lock (this.threadSynchronization)
                {
                    if (!force && currentCustomerConfigRequestTime != DateTime.MinValue && (DateTime.Now.Subtract(currentCustomerConfigRequestTime).TotalSeconds <= 30))
                    {
                        return;
                    }

                    // The time is stored before the proxy call, so a call that throws still blocks
                    // new requests until the window ends.
                    this.currentCustomerConfigRequestTime = DateTime.Now;
                    this.proxy.RequireCustomerConfig();
                    proxy.RequireRestServiceConfig();
                }
            }
            catch (Exception exception)
            {
                Logger.ErrorException(exception);
            }
        }

        /// <summary>
        /// Same 30-second throttle as the customer request, without a force option.
        /// </summary>
        private void RequireAgentConfigData()
        {
            try
            {
                lock (this.threadSynchronization)
                {
                    if (this.currentAgentConfigRequestTime != DateTime.MinValue && (DateTime.Now.Subtract(this.currentAgentConfigRequestTime).TotalSeconds <= 30))
                    {
                        return;
                    }
                    this.currentAgentConfigRequestTime = DateTime.Now;
                    this.proxy.RequireAgentConfigData();
                }
            }
            catch (Exception exception)
            {
                Logger.ErrorException(exception);
            }
        }

        /// <summary>
        /// A codeId of 0 or less never looks anything up; otherwise a reason missing from the
        /// configuration is replaced by a new one built from the passed values.
        /// </summary>
        internal BreakReason GetBreakReason(int codeId, string code, string description)
        {
            if (this.BreakConfiguration != null && codeId > 0)
            {
                BreakReason reason = this.BreakConfiguration.BreakReasons[codeId];
                return reason ?? new BreakReason(codeId, code, description, false, false);
            }
            else
            {
                return new BreakReason(codeId, code, description, false, false);
            }
        }

        /// <summary>
        /// Null before customer config exists; otherwise whatever the CallReasons indexer returns
        /// for the id.
        /// </summary>
        public CallReason GetCallReason(int id)
        {
            return this.customerConfig != null ? this.customerConfig.CallReasons[id] : null;
        }

        public ViewProfilesSettings ViewProfilesSettings => this.agentConfig != null ? this.agentConfig.ViewProfilesSettings : null;

        public string AgentEmailAddress => this.agentConfig != null ? this.agentConfig.AgentEmailAddress : string.Empty;

        public bool GetTimeDependantCallReasonUsed => customerConfig != null && customerConfig.TimeDependantCallReason;

        /// <summary>
        /// A reason counts as a group when its id is a key of the reason tree; this is only checked
        /// when time-dependent call reasons are enabled, and false otherwise.
        /// </summary>
        public bool IsContactReasonGroup(CallReason reason)
        {
            bool isGroup = false;

            if (this.GetTimeDependantCallReasonUsed)
            {
                // Reached only with a customer config present, since the flag above needs it; the
                // null-conditional operators and "== true" turn a missing tree into false.
                isGroup = this.GetTreeCallReasons?.Keys?.Contains(reason.ItemId) == true;
            }

            return isGroup;
        }

        public Dictionary<int, List<int>> GetTreeCallReasons => this.customerConfig.TreeCallReasons;

        public bool AhtPermitted => this.ClientPermissions.AhtInCallControlPermitted;

        /// <summary>
        /// Casts 0 when no agent config exists.
        /// </summary>
        public AutomaticCallAnswering AutomaticCallAnswering => 
            (AutomaticCallAnswering)((this.agentConfig != null) ? ((int)this.agentConfig.AutomaticCallAnswering) : 0);
        
        public string LinkCustomerFeedback => this.customerConfig.LinkCustomerFeedback;

        public bool OpenCtiEnabled => customerConfig != null && customerConfig.CustomerExtendedSettings.OpenCtiEnabled;

        public bool OpenCtiHttpsEnabled => customerConfig != null && customerConfig.CustomerExtendedSettings.OpenCtiHttpsEnabled;
        
        public bool AgentMonitorNumberDisabled => customerConfig != null && customerConfig.CustomerExtendedSettings.AgentMonitorNumberDisabled;

        public bool AgentMonitorStateDisabled => customerConfig != null && customerConfig.CustomerExtendedSettings.AgentMonitorStateDisabled;

        public bool UpdatePossible => customerConfig != null && customerConfig.CustomerExtendedSettings.UpdatePossible;

        public bool VoIPRecordingPossible => customerConfig != null && customerConfig.CustomerExtendedSettings.VoIPRecordingPossible;

        public bool ExternalForwardPossible => customerConfig != null && customerConfig.CustomerExtendedSettings.ExternalForwardPossible;

        public bool EMSContactBookAllow => customerConfig != null && customerConfig.CustomerExtendedSettings.EMSContactBookAllow;

        public string EMSSendToBCC => customerConfig.CustomerExtendedSettings.EMSSendToBCC;
        
        public bool ManualGroupsChange => customerConfig != null && customerConfig.CustomerExtendedSettings.ManualGroupsChange;

        public bool AbleToAnswerCallIfTapiControllerAvailable => customerConfig != null && customerConfig.CustomerExtendedSettings.AbleToAnswerCallIfTapiControllerAvailable;

        public bool MustFillInTanForSupportMail => customerConfig != null && customerConfig.CustomerExtendedSettings.MustFillInTanForSupportMail;

        public bool OnlyOneCallReasonForCall => customerConfig != null && customerConfig.CustomerExtendedSettings.OnlyOneCallReasonForCall;

        public bool UseGroupFilterFromLayout => customerConfig != null && customerConfig.CustomerExtendedSettings.UseGroupFilterFromLayout;

        public bool NotShowBreakReasonInAgentMonitor => customerConfig != null && customerConfig.CustomerExtendedSettings.NotShowBreakReasonInAgentMonitor;

        public bool VBScriptAvailable => customerConfig != null && customerConfig.CustomerExtendedSettings.VbScriptAvailable;

        public bool EnableCallInfo => customerConfig != null && customerConfig.EnableCallInfo;

        public bool DisableUmsCancel => customerConfig != null && customerConfig.CustomerExtendedSettings.DisableUmsCancel;

        public bool ResetQuickDialTarget => customerConfig != null && customerConfig.CustomerExtendedSettings.DefaultQuickDialTarget;

        public bool ShowCallinAgentName => customerConfig != null && customerConfig.CustomerExtendedSettings.ShowCallinAgentName;
        
        /// <summary>
        /// Interval for request of non voice work
        /// Received in seconds, retruned in miliseconds
        /// Default value is 5
        /// </summary>
        public int NonVoiceRequestInterval
        {
            get
            {
                // return seconds in miliseconds
                int value = this.customerConfig != null ? this.customerConfig.CustomerExtendedSettings.NonVoiceRequestInterval : CustomerExtendedSettings.DefaultNonVoiceRequestInterval;
                // Example: a configured value of 3 is returned as 3000.
                return value * 1000;
            }
        }

        /// <summary>
        /// Inverts the external-browser flag. GetCustomerConfigData may send a request and return
        /// an empty object; if its settings are null the result is true.
        /// </summary>
        public bool OpenChatInClientBrowser
        {
            get
            {
                bool retVal = true;
                CustomerExtendedSettings settings = this.GetCustomerConfigData().CustomerExtendedSettings;

                if (settings != null)
                {
                    retVal = !settings.AcpFlag_OpenChatInExternalBrowser;
                }

                return retVal;
            }
        }

        public bool UseDotNetBrowserInWindow
        {
            get
            {
                bool retVal = false;

                if (this.customerConfig != null)
                {
                    retVal = this.customerConfig.CustomerExtendedSettings.UseDotNetBrowserInBrowserWindow;
                }
                
                return retVal;
            }
        }

        /// <summary>
        /// Reads AgentExtendedSettings without a null check once the agent config exists.
        /// </summary>
        public bool ShowContactHistory => this.agentConfig != null && this.agentConfig.AgentExtendedSettings.PermQueryContactHistoryWithoutCurrentContact;

        /// <summary>
        /// Below server interface 20 the customer-wide value is used; at 20 or above it comes from
        /// the current group's cached config, and a missing config is only logged. In both cases 0
        /// is the fallback, and the second case needs a current group.
        /// </summary>
        public int DefaultQuickDialTarget
        {
            get
            {
                int retVal = 0;

                if (Agent.ServerInterfaceId < 20)
                {
                    if (this.customerConfig != null)
                    {
                        retVal = this.customerConfig.DefaultQuickDialTarget;
                    }
                }
                else
                {
                    if (this.groupConfigs.ContainsKey(this.CurrentGroup.ItemId))
                    {
                        retVal = this.groupConfigs[this.CurrentGroup.ItemId].DefaultQuickdial;
                    }
                    else
                    {
                        Logger.WarnM("Current group {0} is not in the group configs list (count: {1}", this.CurrentGroup.ItemId, this.groupConfigs.Count);
                    }
                }

                return retVal;
            }
        }
        
        public bool SpecialMonitoringValues => customerConfig != null && customerConfig.SpecialMonitoringValues;

        public int SoftphoneSecurtiySetting => customerConfig != null ? customerConfig.SoftphoneSecurtiySetting : 0;
        
        public bool EnableDemoMode => this.customerConfig != null && this.customerConfig.CustomerExtendedSettings.ClientDemoMode;

        public bool EnableSocketApi => this.customerConfig != null && this.customerConfig.CustomerExtendedSettings.AcpFlagEnableSocketApi;

        public bool EnableDockBarStyleOption => this.customerConfig != null && this.customerConfig.CustomerExtendedSettings.DockBarStyleOption;

        public bool EnableDockBarWaitingField => this.customerConfig != null && this.customerConfig.CustomerExtendedSettings.DockBarWaitingField;
        
        public bool EnableEMSTo => this.customerConfig != null && this.customerConfig.CustomerExtendedSettings.EnableEMSTo;

        public bool NonVoiceMailHistoryEditable => this.customerConfig != null && this.customerConfig.CustomerExtendedSettings.NonVoiceMailHistoryEditable;

        public bool EmsShowFromMailaddrInFwd => this.customerConfig != null && this.customerConfig.CustomerExtendedSettings.EmsShowFromMailaddrInFwd;

        public bool EnableEMSCC => this.customerConfig != null && this.customerConfig.CustomerExtendedSettings.EnableEMSCC;

        public bool EnableInterimReplies => this.customerConfig != null && this.customerConfig.CustomerExtendedSettings.EnableInterimReplies;

        public bool UseLyncIntegration => this.customerConfig != null && this.customerConfig.CustomerExtendedSettings.UseLyncIntegration;

        /// <summary>
        /// Never returns less than 1. Example: a configured 0 gives 1, and 8 gives 8.
        /// </summary>
        public int OpenCTIBufferSize
        {
            get
            {
                int retVal = 1;

                if (this.customerConfig != null && this.customerConfig.CustomerExtendedSettings.OpenCTIBufferSize > retVal)
                {
                    retVal = this.customerConfig.CustomerExtendedSettings.OpenCTIBufferSize;
                }

                return retVal;
            }
        }
        
        public List<GroupMonitorItem> AdditionalGroupMonitorItems
        {
            get
            {
                return this.additionalGroupMonitorItems;
            }
            set
            {
                this.additionalGroupMonitorItems = value;
            }
        }

        public int AgentTextModuleCollectionId => ((this.agentConfig != null) ? this.agentConfig.TextmoduleCollectionId : 0);

        public bool AgentAllowGroupNameInMonitor => this.agentConfig != null && this.agentConfig.AllowGroupNameInMonitor;

        /// <summary>
        /// A plain stored value with no logic here.
        /// </summary>
        public string OutboundNumber { get; set; }

        internal bool OpenAttachmentsInClientWindow
        {
            get
            {
                return this.openAttachmentsInClientWindow;
            }
            set
            {
                this.openAttachmentsInClientWindow = value;
            }
        }

        /// <summary>
        /// Uses the group fixed by the current call or message, not CurrentGroup. With id 0 no
        /// request is sent and the default config answers.
        /// </summary>
        public bool ForcedContactReasonForFinishNonVoice
        {
            get
            {
                GroupConfig groupConfig = this.GetGroupConfig(this.currentCallOrMessageGroupId);
                return groupConfig != null && groupConfig.ForcedContactReasonForFinishNonVoice;
            }
        }

        /// <summary>
        /// Same lookup as above, for the send flag.
        /// </summary>
        public bool ForcedContactReasonForSendNonVoice
        {
            get
            {
                GroupConfig groupConfig = this.GetGroupConfig(this.currentCallOrMessageGroupId);
                return groupConfig != null && groupConfig.ForcedContactReasonForSendNonVoice;
            }
        }

        #endregion public members


        /// <summary>
        /// Applies the held message again, which may request its group config and raises
        /// GroupChanged; does nothing without a message.
        /// </summary>
        internal void CheckUmsInbound()
        {
            if (currentMessage != null)
            {
                this.RegardMessage(this.currentMessage);
            }
        }
    }
}
