/*
 * Keeps a client-side view of every monitored agent's state, fed by three server messages: a
 * config response that defines the agent items, an init message with a full state snapshot, and
 * update messages with partial changes. The message handlers work under one lock. When new config
 * arrives they replay the stored init and update data, and they rebuild the all-agents and
 * online-agents lists that the view helpers copy under that same lock before filtering. The Paused
 * setter sends start and stop requests. A timer asks for missing config and re-sends the start
 * request once the data has gone stale.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using AgentClient.Core.Acd.ExtendedStates;
using AgentClient.Core.Acd.GroupData;
using AgentClient.Core.Common;
using AgentClient.Core.Communication;
using AgentClient.Core.Enums;
using AgentClient.CrossCutting.Logger;

namespace AgentClient.Core.Acd.AgentMonitor
{
    public class AgentMonitorController : ControllerBase, IAgentMonitorController, IDisposable, IRegisterDeregister
    {
        #region private fields

        /// <summary>
        /// Source of the agent id used in requests and the channel for sending them and registering
        /// message handlers; when null, registration does nothing.
        /// </summary>
        private readonly Agent agent;

        /// <summary>
        /// Latest config response; until it arrives, the public list properties return empty
        /// collections.
        /// </summary>
        private AgentMonitorConfigResponse configData;
        /// <summary>
        /// Last init snapshot, kept so it can be replayed onto the items of a later config
        /// response.
        /// </summary>
        private AgentMonitorInit initData;
        /// <summary>
        /// Last update after the most recent init; storing a new init sets it back to null.
        /// </summary>
        private AgentMonitorUpdate updateData;
        /// <summary>
        /// Same dictionary object as configData.AgentMonitorItems, keyed by agent id; stays null
        /// until config arrives, and incoming states are only stored, not applied, until then.
        /// </summary>
        private IDictionary<int, AgentMonitorItem> agentMonitorItems;

        /// <summary>
        /// Guards the stored data and both lists; the handlers and CopyOfList take it.
        /// </summary>
        private readonly object threadSynchronization = new object();

        /// <summary>
        /// Fires at once on construction and then every TimeOut milliseconds to run PeriodicCheck.
        /// </summary>
        private readonly Timer periodicCheckTimer;

        /// <summary>
        /// Used both as the timer period and as the age limit in milliseconds for monitor data
        /// before PeriodicCheck re-sends the start request.
        /// </summary>
        private const int TimeOut = 60000;

        /// <summary>
        /// True between a StartAgentMonitor call and the next StopAgentMonitor call; PeriodicCheck
        /// only re-sends start while it is set.
        /// </summary>
        private bool started;
        /// <summary>
        /// Starts as true, so no start request goes out until Paused is set to false.
        /// </summary>
        private bool paused;

        private readonly List<AcdGroup> AllGroups;
        /// <summary>
        /// Newest config topicality announced by a config, init or update message; CheckConfigData
        /// requests fresh config when the stored config is older than this.
        /// </summary>
        private DateTime configTimestamp = DateTime.MinValue;

        #region agent-monitor lists

        /// <summary>
        /// Every configured item in config order, rebuilt only when a config response arrives.
        /// </summary>
        private readonly List<AgentMonitorItem> allAgentsMonitorList = new List<AgentMonitorItem>();
        /// <summary>
        /// Configured items whose extended state is not IdleOffline, rebuilt after each init or
        /// update.
        /// </summary>
        private readonly List<AgentMonitorItem> onlineAgentsMonitorList = new List<AgentMonitorItem>();

        #endregion agent-monitor lists

        #endregion private fields

        #region public constructors and events

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="agent">Agent</param>
        /// <param name="allGroups"></param>
        public AgentMonitorController(Agent agent, List<AcdGroup> allGroups)
        {
            // Setting paused before the timer starts means the first PeriodicCheck sees started
            // false and sends no start request; it only asks for config.
            this.agent = agent;
            paused = true;
            AllGroups = allGroups;

            // A dueTime of 0 makes the first check run right away on a pool thread, so config is
            // requested as soon as the controller exists.
            periodicCheckTimer = new Timer(PeriodicCheck);
            periodicCheckTimer.Change(0, TimeOut);

            RegisterMessageHandler();
        }

        public event EventHandler ConfigurationChanged;

        public event EventHandler Updated;

        #endregion public constructors and events

        #region public member functions

        /// <summary>
        /// Before config arrives this returns a new empty list instead of the dictionary values.
        /// </summary>
        public IEnumerable<AgentMonitorItem> AllAgentMonitorList =>
            configData == null ? new List<AgentMonitorItem>() : AllAgentMonitorItems.Values;

        public IDictionary<int, AgentMonitorItem> AllAgentMonitorItems =>
            configData == null ? new Dictionary<int, AgentMonitorItem>() : configData.AgentMonitorItems;

        /// <summary>
        /// False until config arrives; afterwards it follows the config's ShowStatusTime flag.
        /// </summary>
        public bool StatusTimeVisible => configData != null && configData.ShowStatusTime;

        /// <summary>
        /// Command AgentMonitorController to pause processing messages at outgoing and incoming messages
        /// </summary>
        public bool Paused
        {
            // Only a real change has an effect: false sends a start request, true sends a stop
            // request, and setting the current value again sends nothing.
            set
            {
                if (paused == value) return;

                paused = value;

                if (paused)
                    StopAgentMonitor();
                else
                    StartAgentMonitor();
            }
        }

        #region implementation of IRegisterDeregister

        public void RegisterMessageHandler()
        {
            // Removes any earlier registration of the same three handlers before adding them
            // again, so a repeated call does not register a second set.
            DeregisterMessageHandler();

            if (agent == null)
                return;

            Logger.Debug("{0}.{1}", MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);

            agent.RegisterMessageHandler(PowerMessageId.AcdAgentMonitorDataInit, HandleAgentMonitorInitData);
            agent.RegisterMessageHandler(PowerMessageId.AcdAgentMonitorDataUpdate, HandleAgentMonitorUpdateData);
            agent.RegisterMessageHandler(PowerMessageId.AcdAgentMonitorConfigResponse, HandleAgentMonitorConfigData);
        }

        public void DeregisterMessageHandler()
        {
            if (agent == null)
                return;

            Logger.Debug("{0}.{1}", MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);

            agent.DeregisterMessageHandler(PowerMessageId.AcdAgentMonitorDataInit, HandleAgentMonitorInitData);
            agent.DeregisterMessageHandler(PowerMessageId.AcdAgentMonitorDataUpdate, HandleAgentMonitorUpdateData);
            agent.DeregisterMessageHandler(PowerMessageId.AcdAgentMonitorConfigResponse, HandleAgentMonitorConfigData);
        }

        public void RegisterEventHandler()
        {
        }

        public void DeregisterEventHandler()
        {
        }

        #endregion

        /// <summary>
        /// Send request for start to control
        /// </summary>
        private void StartAgentMonitor()
        {
            try
            {
                // started is set before the paused check, so a call made while paused records that
                // monitoring is wanted but sends nothing.
                started = true;

                if (paused)
                    return;

                Logger.Debug("#{2} {0}.{1}", MethodBase.GetCurrentMethod().DeclaringType.Name,
                    MethodBase.GetCurrentMethod().Name, 401);
                agent.Send(new AgentMonitorStart(agent.GetAgentId));
            }
            catch (Exception exc)
            {
                Logger.ErrorException(exc);
            }
        }

        /// <summary>
        /// Send request for stop to control
        /// </summary>
        private void StopAgentMonitor()
        {
            try
            {
                // Cleared before sending, so PeriodicCheck stops re-sending start even if the send
                // below throws.
                started = false;

                Logger.DebugM("{0} AgentId={1}", LogfileCodes.Goto401, agent.GetAgentId);

                agent.Send(new AgentMonitorStop(agent.GetAgentId));
            }
            catch (Exception exc)
            {
                Logger.ErrorException(exc);
            }
        }

        /// <summary>
        /// Runs on the timer thread and reads configData, initData and updateData without taking
        /// the lock. It asks for config while none is stored. Then it measures data age from the
        /// newest snapshot time: update first, then init, else DateTime.MinValue. Example: the
        /// init's topicality is 10:00:00 and the check runs at 10:00:45, so the age is 45000 ms, at
        /// most 60000, and the check returns. At 10:01:30 the age is 90000 ms, so start is sent
        /// again if started is set.
        /// </summary>
        private void PeriodicCheck(object state)
        {
            try
            {
                if (configData == null)
                {
                    Logger.Debug("#{2} {0}.{1} --> AskForAgentMonitorConfig", MethodBase.GetCurrentMethod().DeclaringType.Name,
                        MethodBase.GetCurrentMethod().Name, 401);
                    AskForAgentMonitorConfig();
                }

                var topicality = updateData != null ? updateData.DataTopicality :
                                 initData != null ? initData.DataTopicality : DateTime.MinValue;
                var dataAge = DateTime.Now - topicality;
                // With no init stored, the check always falls through, so start keeps being
                // re-sent every period until a snapshot arrives.
                if (initData != null && (dataAge.TotalMilliseconds <= TimeOut))
                    return;

                if (started)
                {
                    Logger.Debug("#{2} {0}.{1} (dataAge={3}) --> StartAgentMonitor",
                        MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, 401, dataAge);
                    StartAgentMonitor();
                }
                else
                    Logger.Debug("#{2} {0}.{1} started={3} paused={4}",
                        MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, 401,
                        started, paused);
            }
            catch (Exception exc)
            {
                Logger.ErrorException(exc);
            }
        }

        private void FireUpdated()
        {
            try
            {
                InvokeAsyncEventHandler(Updated, EventArgs.Empty);
            }
            catch (Exception exc)
            {
                Logger.ErrorException(exc);
            }
        }

        #endregion public member functions

        #region private member functions

        #region check and update lists

        /// <summary>
        /// Creates a list for the agent-monitor, containing only those agents,
        /// that are not IdleOffline.
        /// </summary>
        private void UpdateOnlineAgentsMonitorList()
        {
            try
            {
                // Called inside the handlers' lock, and only after they have checked that
                // agentMonitorItems is not null.
                onlineAgentsMonitorList.Clear();

                foreach (var agentMonitorItem in agentMonitorItems.Values)
                {
                    // Tests the runtime type of the extended state, while
                    // AgentMonitorItem.IsOffline compares the state's Value.
                    if (agentMonitorItem.ExtendedState is IdleOffline)
                        continue;

                    onlineAgentsMonitorList.Add(agentMonitorItem);
                }
            }
            catch (Exception exc)
            {
                Logger.ErrorException(exc);
            }
        }

        /// <summary>
        /// Requests config when none is stored, or when its Topicality is older than
        /// configTimestamp. Example: the stored config has Topicality 10:00 and an init announces
        /// ConfigTopicality 10:05, so 10:00 &lt; 10:05 and a new request is sent.
        /// </summary>
        private void CheckConfigData()
        {
            if (configData == null)
            {
                Logger.Debug("#{2} {0}.{1}: ConfigData is null", MethodBase.GetCurrentMethod().DeclaringType.Name,
                    MethodBase.GetCurrentMethod().Name, 401);
                AskForAgentMonitorConfig();
            }
            else if (configData.Topicality < configTimestamp)
            {
                Logger.Debug("#{2} {0}.{1}: ConfigData is obsolete", MethodBase.GetCurrentMethod().DeclaringType.Name,
                    MethodBase.GetCurrentMethod().Name, 401);
                AskForAgentMonitorConfig();
            }
        }

        internal void AskForAgentMonitorConfig()
        {
            Logger.Debug("#{2} {0}.{1}", MethodBase.GetCurrentMethod().DeclaringType.Name,
                MethodBase.GetCurrentMethod().Name, 401);

            // The answer comes back through HandleAgentMonitorConfigData.
            agent.Send(new AgentMonitorConfigRequest(agent.AgentId));
        }

        #endregion check and update lists

        #region Helpers for global View


        /// <summary>
        /// Returns the online or the full list without agents whose ids appear in
        /// blockedListAgentIds; the other filtering helpers below follow the same copy-then-filter
        /// pattern.
        /// </summary>
        public IEnumerable<MonitorItem> GetAgentMonitorItems(bool onlyLoggedOnAgents, IList<int> blockedListAgentIds)
        {
            // A copy of the shared internal list is taken under the lock and then enumerated.
            // Per-item exceptions are logged and that item is skipped.
            var wantedList = CopyOfList(onlyLoggedOnAgents);
            IList<MonitorItem> agentMonitorItems = new List<MonitorItem>();
            foreach (var agentMonitorItem in wantedList)
            {
                try
                {
                    if (!blockedListAgentIds.Contains(agentMonitorItem.AgentId))
                        agentMonitorItems.Add(agentMonitorItem);
                }
                catch(Exception exc)
                {
                    Logger.ErrorException(exc);
                }
            }

            return agentMonitorItems;
        }

        /// <summary>
        /// Keeps an item only when it belongs to groupId and its agent id is not in
        /// blockedListAgentIds.
        /// </summary>
        public IEnumerable<MonitorItem> GetAgentMonitorItemsForOneGroupWithBlackList(bool onlyLoggedOnAgents, int groupId, IList<int> blockedListAgentIds)
        {
            var wantedList = CopyOfList(onlyLoggedOnAgents);
            IList<MonitorItem> agentMonitorItems = new List<MonitorItem>();
            foreach (var agentMonitorItem in wantedList)
            {
                try
                {
                    if (agentMonitorItem.GroupIds.Contains(groupId) &&
                        !blockedListAgentIds.Contains(agentMonitorItem.AgentId))
                        agentMonitorItems.Add(agentMonitorItem);
                }
                catch (Exception exc)
                {
                    Logger.ErrorException(exc);
                }
            }

            return agentMonitorItems;
        }

        /// <summary>
        /// Keeps an item when its GroupIds contains groupId; no blocked list applies here.
        /// </summary>
        public IEnumerable<MonitorItem> GetAgentMonitorItemsForOneGroup(bool onlyLoggedOnAgents, int groupId)
        {
            var wantedList = CopyOfList(onlyLoggedOnAgents);
            IList<MonitorItem> monitorItems = new List<MonitorItem>();
            foreach (var agentMonitorItem in wantedList)
            {
                try
                {
                    if (agentMonitorItem.GroupIds.Contains(groupId))
                        monitorItems.Add(agentMonitorItem);
                }
                catch (Exception exc)
                {
                    Logger.ErrorException(exc);
                }
            }

            return monitorItems;
        }

        /// <summary>
        /// The online-only list is used unless filter.OfflineAgentsVisible is set. A blacklisted
        /// agent is dropped even if it is also selected explicitly or by group. An item matching
        /// several selected groups is added once, because result.Contains is checked. Example:
        /// agent 7 in groups 1 and 2 with SelectedGroups {1, 2} appears once. An exception ends the
        /// whole loop, and the items gathered so far are returned.
        /// </summary>
        public IEnumerable<MonitorItem> GenerateIndividualAgentMonitorList(AgentMonitorFilter filter)
        {
            var result = new List<MonitorItem>();

            try
            {
                var wantedList = CopyOfList(!filter.OfflineAgentsVisible);
                foreach (MonitorItem mi in wantedList)
                {
                    //Erster Filter: Agent steht auf der Blacklist
                    if (filter.BlackListAgents.Contains(mi.AgentId))
                        continue;

                    //Zweiter Filter: Expliziter Whitelist-Agent
                    if (filter.SelectedAgents.Contains(mi.AgentId))
                    {
                        result.Add(mi);
                        continue;
                    }

                    //Dritter Filter: Impliziter whitelist-Agent (Mitglied gewaehlter Gruppe)
                    foreach (var selectedGroup in filter.SelectedGroups)
                    {
                        if (!mi.GroupIds.Contains(selectedGroup))
                            continue;

                        if (!result.Contains(mi))
                            result.Add(mi);
                    }
                }
            }
            catch (Exception exc)
            {
                Logger.ErrorException(exc);
            }

            return result;
        }

        public IList GetList(bool onlyLoggedOnAgents)
        {
            // Returns the live shared list itself, not a copy; the handlers clear and refill it.
            return onlyLoggedOnAgents ? onlineAgentsMonitorList : allAgentsMonitorList;
        }

        /// <summary>A copy of the shared list, taken under the lock, to enumerate outside it.</summary>
        private List<AgentMonitorItem> CopyOfList(bool onlyLoggedOnAgents)
        {
            lock (threadSynchronization)
                return new List<AgentMonitorItem>(onlyLoggedOnAgents ? onlineAgentsMonitorList : allAgentsMonitorList);
        }

        #endregion Helpers for global View

        #endregion private member functions

        #region IDisposable-Implementation

        public void Dispose()
        {
            try
            {
                // Sends a stop request first, then removes the handlers and the timer; an
                // exception in any step skips the steps after it.
                StopAgentMonitor();

                DeregisterMessageHandler();

                DeregisterEventHandler();

                periodicCheckTimer.Dispose();
            }
            catch (Exception exc)
            {
                Logger.ErrorException(exc);
            }
        }

        #endregion

        #region Message Handling

        /// <summary>
        /// Handler for powermessage "AcdAgentMonitorDataInit"
        /// </summary>
        /// <param name="sender">Message sender</param>
        /// <param name="message">PowerMessage</param>
        private void HandleAgentMonitorInitData(object sender, PowerMessage message)
        {
            try
            {
                // The cast relies on the registration for AcdAgentMonitorDataInit delivering an
                // AgentMonitorInit.
                var updateMessage = (AgentMonitorInit)message;

                HandleAgentMonitorInit(updateMessage);
				
                // When data arrives while monitoring is not wanted, because it was never started
                // or is paused, another stop request is sent.
                if (!started || paused)
				    StopAgentMonitor();
            }
            catch (Exception exc)
            {
                Logger.ErrorException(exc);
            }
        }

        /// <summary>
        /// Handler for powermessage "AcdAgentMonitorDataUpdate"
        /// </summary>
        /// <param name="sender">Message sender</param>
        /// <param name="message">PowerMessage</param>
        private void HandleAgentMonitorUpdateData(object sender, PowerMessage message)
        {
            try
            {
                var updateMessage = (AgentMonitorUpdate)message;

                HandleAgentMonitorUpdate(updateMessage);

                // Same rule as for init data: updates received while not started or paused trigger
                // another stop request.
                if (!started || paused)
				    StopAgentMonitor();
            }
            catch (Exception exc)
            {
                Logger.ErrorException(exc);
            }
        }


        /// <summary>
        /// Handler for powermessage "AcdAgentMonitorConfigResponse"
        /// </summary>
        /// <param name="sender">Message sender</param>
        /// <param name="message">PowerMessage</param>
        private void HandleAgentMonitorConfigData(object sender, PowerMessage message)
        {
            try
            {
                // The whole rebuild and replay runs under the lock. The nested
                // HandleAgentMonitorInit and HandleAgentMonitorUpdate take the same lock again,
                // which C# lock allows on the same thread.
                lock (threadSynchronization)
                {
                    var configMessage = (AgentMonitorConfigResponse)message;

                    // A mismatching agent id is only logged; the response is still applied below.
                    if (configMessage.AgentId != agent.AgentId)
                    {
                        Logger.Error(
                            "Received AgentMonitorConfigResponse for another agent, AgentId {0}",
                            configMessage.AgentId);
                    }

                    Logger.Debug("#{2} {0}.{1} AgentMonitorConfigResponse",
                        MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, 401);

                    configData = configMessage;



                    allAgentsMonitorList.Clear();
                    allAgentsMonitorList.AddRange(configData.AgentMonitorItems.Values);

                    // Can be overwritten again during the replay below by the stored init's or
                    // update's ConfigTopicality. CheckConfigData then asks for config again if the
                    // stored messages name a newer config.
                    configTimestamp = configData.Topicality;

                    agentMonitorItems = configData.AgentMonitorItems;

                    // Stored init and update data are replayed so the new items get their current
                    // states. The update is taken aside first because the init clears updateData,
                    // then replayed after the init.
                    var storedUpdateData = updateData;

                    if (initData != null)
                        HandleAgentMonitorInit(initData);

                    if (storedUpdateData != null)
                        HandleAgentMonitorUpdate(storedUpdateData);

                    // Raised after the replay, so listeners see the new items with states applied;
                    // the replayed handlers have already raised Updated.
                    InvokeAsyncEventHandler(ConfigurationChanged, EventArgs.Empty);
                }
            }
            catch (Exception exc)
            {
                Logger.ErrorException(exc);
            }
        }

        /// <summary>
        /// Stores the snapshot and clears the stored update, because a full snapshot replaces it.
        /// Every item that was online before and is missing from the snapshot is reset to a default
        /// offline state. Then the online list is rebuilt and Updated is raised. Without config,
        /// only the storing and the config check happen.
        /// </summary>
        private void HandleAgentMonitorInit(AgentMonitorInit initData)
        {
            try
            {
                lock (threadSynchronization)
                {
                    Logger.Debug("#{2} {0}.{1} AgentMonitorInitData for {3} Agents",
                        MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, 401,
                        initData.AgentMonitorItemStates.Count);

                    this.initData = initData;
                    updateData = null;

                    configTimestamp = initData.ConfigTopicality;
                    CheckConfigData();

                    // Starts as every previously online item; each one found in the snapshot is
                    // removed, so what remains is the set of items the snapshot no longer
                    // mentions.
                    var offlineItems = new List<AgentMonitorItem>(onlineAgentsMonitorList);

                    if (agentMonitorItems != null)
                    {
                        #region monitoring items

                        foreach (var item in initData.AgentMonitorItemStates)
                        {
                            try
                            {
                                AgentMonitorItem agentMonitorItem;

                                // States for agents that the current config does not know are
                                // skipped.
                                if (!agentMonitorItems.TryGetValue(item.AgentId, out agentMonitorItem))
                                {
                                    continue;
                                }

                                agentMonitorItem.HandleAgentMonitorItemState(item, GetGroup(item.CurrentGroupId));
                                offlineItems.Remove(agentMonitorItem);
                            }
                            catch (Exception exc)
                            {
                                Logger.ErrorException(exc);
                            }
                        }

                        foreach (var omi in offlineItems)
                        {
                            // Items already offline keep their existing state and its timestamp.
                            if (omi.IsOffline)
                                continue;

                            Logger.Debug("#{2} {0}.{1} set unaffected monitor item {3} offline!",
                                MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, 401,
                                omi.Name);
                            // A state built from only the agent id is IdleOffline with the local
                            // time as its status time, so the offline duration counts from now.
                            omi.HandleAgentMonitorItemState(new AgentMonitorItemState(omi.AgentId),
                                GetGroup(omi.CurrentGroupId));
                        }

                        UpdateOnlineAgentsMonitorList();

                        #endregion monitoring items
                    }

                    FireUpdated();
                }
            }
            catch (Exception exc)
            {
                Logger.ErrorException(exc);
            }
        }

        /// <summary>
        /// Unlike an init, an update only changes the agents it lists; items it does not mention
        /// keep their previous states, and initData stays stored for replay.
        /// </summary>
        private void HandleAgentMonitorUpdate(AgentMonitorUpdate updateData)
        {
            try
            {
                lock (threadSynchronization)
                {
                    Logger.Debug("#{2} {0}.{1} AgentMonitorUpdateData for {3} Agents",
                        MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, 401,
                        updateData.AgentMonitorItemStates.Count);

                    this.updateData = updateData;

                    configTimestamp = updateData.ConfigTopicality;
                    CheckConfigData();


                    if (agentMonitorItems != null)
                    {
                        #region monitoring items

                        foreach (var item in updateData.AgentMonitorItemStates)
                        {
                            try
                            {
                                if (agentMonitorItems.ContainsKey(item.AgentId))
                                    agentMonitorItems[item.AgentId].HandleAgentMonitorItemState(item, GetGroup(item.CurrentGroupId));
                            }
                            catch (Exception exc)
                            {
                                Logger.ErrorException(exc);
                            }
                        }

                        UpdateOnlineAgentsMonitorList();

                        #endregion monitoring items
                    }

                    FireUpdated();
                }
            }
            catch (Exception exc)
            {
                Logger.ErrorException(exc);
            }
        }

        /// <summary>
        /// Looks up the group's display name by ItemId; returns an empty string when there is no
        /// group list or no match.
        /// </summary>
        private string GetGroup(int groupId)
        {
            if (AllGroups != null)
            {
                var acdGroup = AllGroups.FirstOrDefault(x => x.ItemId == groupId);
                if (acdGroup != null) return acdGroup.Name;
            }

            return string.Empty;
        }

        #endregion Message Handling

        #region properties fpr view
        /// <summary>
        /// False until config arrives.
        /// </summary>
        public bool HasProfileGroupList => (configData != null) && configData.HasProfileGroupList;

        /// <summary>
        /// Keeps the entries of the group list passed to the constructor whose ItemId appears in
        /// the config's GroupListIds.
        /// </summary>
        public IList<AcdGroup> GroupList => AllGroups.Where(x => configData.GroupListIds.Contains(x.ItemId)).ToList();
        #endregion properties for view
    }
}
