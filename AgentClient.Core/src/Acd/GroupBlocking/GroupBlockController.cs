/*
 * Keeps the agent's view of which ACD groups are blocked and which are selected, fed by server
 * messages and resolved against the configured group table. Construction subscribes to config and
 * agent-state events, registers handlers for the list response and the block-change response, then
 * requests the list. Each list response is stored, CreateGroupLists rebuilds the three lists from
 * it under a lock on blockedGroups, and Changed is raised. Outgoing changes go out in size-limited
 * batches, and a block-change response triggers a fresh list request instead of a local update.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Threading;
using AgentClient.Core.Annotations;
using AgentClient.Core.Common;
using AgentClient.Core.Communication;
using AgentClient.Core.Enums;
using AgentClient.CrossCutting.Logger;
using GroupData = AgentClient.Core.Acd.GroupData;
namespace AgentClient.Core.Acd.GroupBlocking
{
    public class GroupBlockController : ControllerBase, IDisposable
    {
        private readonly AcdAgent agent;
        private readonly ConfigData.ConfigController configController;
        /// <summary>
        /// Holds the resolved blocked groups followed by the resolved selected groups; an id
        /// present in both server lists appears here twice.
        /// </summary>
        [ExtendFieldLog]
        private readonly List<GroupData.AcdGroup> allGroups;
        /// <summary>
        /// This list instance is also the lock object for all three lists, used by CreateGroupLists
        /// and by the public getters.
        /// </summary>
        [ExtendFieldLog]
        private readonly List<GroupData.AcdGroup> blockedGroups;
        [ExtendFieldLog]
        private readonly List<GroupData.AcdGroup> selectedGroups;
        /// <summary>
        /// Null until the first list response arrives; Initialized, MinSelectedGroups and
        /// MaxSelectedGroups read it, and CreateGroupLists leaves the lists untouched while it is
        /// null.
        /// </summary>
        private GroupBlockListResponse lastBlockResponse;
        /// <summary>
        /// Copied from ClientFeatures only while customer config is available; otherwise it keeps
        /// its last value, starting at the enum's default.
        /// </summary>
        private AcdGroupSelectMode groupSelectMode;
        private readonly StateController stateController;
        /// <summary>
        /// Raised after each list response is applied and after each customer config change,
        /// whether or not the lists actually changed.
        /// </summary>
        public event EventHandler Changed;

        /// <summary>
        /// Only configController is checked here; agent must also be set in practice, because the
        /// list request at the end of construction uses it directly.
        /// </summary>
        internal GroupBlockController(AcdAgent agent, ConfigData.ConfigController configController,
            StateController stateController)
        {
            if (configController == null)
                throw new ArgumentNullException("configController");

            this.agent = agent;
            this.configController = configController;
            this.stateController = stateController;

            // Runs before the lists are allocated; its immediate config handling only sends a list
            // request, because lastBlockResponse is still null and CreateGroupLists is not
            // reached.
            RegisterEventHandler();

            blockedGroups = new List<GroupData.AcdGroup>();
            selectedGroups = new List<GroupData.AcdGroup>();
            allGroups = new List<GroupData.AcdGroup>();

            RegisterMessageHandler();
            RequireGroupBlockList();
        }

        private void RegisterEventHandler()
        {
            try
            {
                // Unsubscribing first keeps a repeated call from adding the handlers twice;
                // removing a handler that was never added has no effect in C#.
                DeregisterEventHandler();

                Logger.Debug("{0}.{1}", MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);

                if (configController != null)
                {
                    configController.CustomerConfigDataChanged += HandleCustomerConfigDataChanged;
                }
                if (stateController != null)
                {
                    stateController.ExtendedAgentStateChanged += HandleExtendedAgentStateChanged;
                }

                HandleCustomerConfigDataChanged(this, EventArgs.Empty);
            }
            catch (Exception ex)
            {
                Logger.ErrorException(ex);
            }
        }

        private void DeregisterEventHandler()
        {
            try
            {
                Logger.Debug("{0}.{1}", MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);

                if (configController != null)
                {
                    configController.CustomerConfigDataChanged -= HandleCustomerConfigDataChanged;
                }
                if (stateController != null)
                {
                    stateController.ExtendedAgentStateChanged -= HandleExtendedAgentStateChanged;
                }
            }
            catch (Exception ex)
            {
                Logger.ErrorException(ex);
            }
        }

        private void RegisterMessageHandler()
        {
            if (agent == null)
                return;

            agent.RegisterMessageHandler(PowerMessageId.AcdGroupBlockingListResponse,
                                         HandleGroupBlockingListResponse);
            agent.RegisterMessageHandler(PowerMessageId.AcdTransitGroupBlockResponse,
                                         HandleGroupBlockResponse);
        }

        private void DeregisterMessageHandler()
        {
            if (agent == null)
                return;

            agent.DeregisterMessageHandler(PowerMessageId.AcdGroupBlockingListResponse,
                                           HandleGroupBlockingListResponse);

            agent.DeregisterMessageHandler(PowerMessageId.AcdTransitGroupBlockResponse, HandleGroupBlockResponse);
        }

        private void HandleExtendedAgentStateChanged(object sender, CustomEventArgs.ExtendedStateEventArgs args)
        {
            // Refetches only on the step out of Unknown, e.g. Unknown to any known state; changes
            // between two known states send nothing.
            if(args.LastState.StrongSimplifiedState == StrongSimplifiedState.Unknown && args.NewState.StrongSimplifiedState != StrongSimplifiedState.Unknown)
                RequireGroupBlockList();
        }

        private void HandleGroupBlockResponse(object sender, PowerMessage message)
        {
            try
            {
                // Response of server when agent, supervisor or another client has changed the blocking state -> request new data
                RequireGroupBlockList();
            }
            catch (Exception ex)
            {
                Logger.ErrorException(ex);
            }
        }

        private void HandleGroupBlockingListResponse(object sender, PowerMessage message)
        {
            try
            {
                // A message of another type throws InvalidCastException here; the catch logs it,
                // and neither the stored response nor Changed is touched.
                var gbMessage = (GroupBlockListResponse) message;

                lastBlockResponse = gbMessage;
                CreateGroupLists();

                if (Changed != null)
                    Changed(this, EventArgs.Empty);
            }
            catch (Exception ex)
            {
                Logger.ErrorException(ex);
            }
        }

        /// <summary>
        /// Sets the blocking state of selected and blocked groups on extended configurations.
        /// </summary>
        /// <param name="selectedGroupIds">Groups, which should be selected for calls in extended configurations.</param>
        /// <param name="blockedGroupIds">Groups, which should be blocked for calls in extended configurations</param>
        public void ChangeBlockedGroups(IEnumerable<int> selectedGroupIds, IEnumerable<int> blockedGroupIds)
        {
            // Selected ids go in first, then blocked ids, into one args object; after each add
            // ValidateGroupBlockArgs may send the batch and hand back an empty one, so one request
            // can mix both kinds. The lists change only after the server's response leads to a new
            // list request.
            GroupBlockArgs groupBlockArgs = new GroupBlockArgs();

            foreach (int groupId in selectedGroupIds)
            {
                groupBlockArgs.AddSelectedGroupId(groupId);
                groupBlockArgs = ValidateGroupBlockArgs(groupBlockArgs);
            }

            foreach (int groupId in blockedGroupIds)
            {
                groupBlockArgs.AddBlockedGroupId(groupId);
                groupBlockArgs = ValidateGroupBlockArgs(groupBlockArgs);
            }

            // Sends the remainder; with two empty inputs no request is made.
            if (groupBlockArgs.CurrentLength > 0)
                ChangeSelectedGroups(groupBlockArgs);
        }

        /// <summary>
        /// The check follows an add, so a sent batch includes the id that pushed it past 950, e.g.
        /// a length going from 948 to 953 sends all of it and starts fresh; at exactly 950 the
        /// batch is kept.
        /// </summary>
        private GroupBlockArgs ValidateGroupBlockArgs(GroupBlockArgs groupBlockArgs)
        {
            if (groupBlockArgs.CurrentLength <= 950)
                return groupBlockArgs;

            ChangeSelectedGroups(groupBlockArgs);
            groupBlockArgs = new GroupBlockArgs();
            return groupBlockArgs;
        }

        private void HandleCustomerConfigDataChanged(object sender, EventArgs args)
        {
            try
            {
                if (configController.IsCustomerConfigAvailable)
                {
                    groupSelectMode = configController.ClientFeatures.SelectGroupMode;
                }

                // Without a stored response there is nothing to rebuild, so the list is requested;
                // otherwise the stored ids are resolved again against the changed config.
                if (lastBlockResponse == null)
                {
                    RequireGroupBlockList();
                }
                else
                {
                    CreateGroupLists();
                }

                if (Changed != null)
                    Changed(this, EventArgs.Empty);
            }
            catch (Exception ex)
            {
                Logger.ErrorException(ex);
            }
        }


        /// <summary>
        /// No callback is passed; the outcome arrives only as an AcdTransitGroupBlockResponse,
        /// which HandleGroupBlockResponse turns into a list request.
        /// </summary>
        private void ChangeSelectedGroups(GroupBlockArgs groupBlockArgs)
        {
            Logger.Trace("GroupBlockProxy ChangeSelectedGroups (AgentId={0})", agent.AgentId);

            agent.Send(new GroupBlockRequest(agent.GetAgentId, groupBlockArgs, null));
        }

        private void RequireGroupBlockList()
        {
            Logger.Trace("GroupBlockProxy RequireGroupBlockList (AgentId={0})", agent.AgentId);

            agent.Send(new GroupBlockListRequest(agent.GetAgentId));
        }

        private void CreateGroupLists()
        {
            // This rebuild locks blockedGroups; the public getters copy the lists under the same
            // lock.
            Monitor.Enter(blockedGroups);

            try
            {
                if (lastBlockResponse == null)
                    return; // no data from server received yet.

                // All three lists are emptied before refilling, so ids dropped by the server
                // vanish; if the config has no group table they stay empty.
                blockedGroups.Clear();
                selectedGroups.Clear();
                allGroups.Clear();

                if (configController.Groups != null)
                {
                    foreach (int groupId in lastBlockResponse.BlockedGroupIds)
                    {
                        if (!configController.Groups.All.ContainsKey(groupId))
                            continue;

                        GroupData.AcdGroup group = configController.Groups.All[groupId];
                        blockedGroups.Add(group);
                        allGroups.Add(group);
                    }

                    foreach (int groupId in lastBlockResponse.SelectedGroupIds)
                    {
                        // Skip groups sent by the server that the client does not know yet.
                        if (!configController.Groups.All.ContainsKey(groupId))
                            continue;

                        GroupData.AcdGroup group = configController.Groups.All[groupId];
                        selectedGroups.Add(group);
                        allGroups.Add(group);
                    }
                }
            }
            finally
            {
                Monitor.Exit(blockedGroups);
            }
        }

        /// <summary>
        /// Each getter returns a copy taken under the lock, so callers can enumerate it while a
        /// rebuild refills the originals.
        /// </summary>
        public IEnumerable<GroupData.AcdGroup> BlockedGroups
        {
            get { lock (blockedGroups) { return new List<GroupData.AcdGroup>(blockedGroups); } }
        }

        public IEnumerable<GroupData.AcdGroup> SelectedGroups
        {
            get { lock (blockedGroups) { return new List<GroupData.AcdGroup>(selectedGroups); } }
        }

        public IEnumerable<GroupData.AcdGroup> AllGroups
        {
            get { lock (blockedGroups) { return new List<GroupData.AcdGroup>(allGroups); } }
        }

        /// <summary>
        /// Returns the value indicating weather the blocking state of the groups of the single agent has been recieved.
        /// </summary>
        public bool Initialized
        {
            get { return lastBlockResponse != null; }
        }

        public void RefreshBlockingInfo()
        {
            RequireGroupBlockList();
        }

        /// <summary>
        /// Answers from the last rebuilt blocked list, not from the server; the id is looked up in
        /// the config's group table directly, without the ContainsKey check CreateGroupLists uses.
        /// </summary>
        public bool IsGroupBlocked(int groupId)
        {
            return blockedGroups.Contains(configController.Groups.All[groupId]);
        }

        public AcdGroupSelectMode GroupSelectMode
        {
            get { return groupSelectMode; }
        }

        /// <summary>
        /// Reads lastBlockResponse directly, so Initialized must be true first; the same holds for
        /// MaxSelectedGroups.
        /// </summary>
        public int MinSelectedGroups
        {
            get { return lastBlockResponse.MinSelectedGroups; }
        }

        public int MaxSelectedGroups
        {
            get { return lastBlockResponse.MaxSelectedGroups; }
        }

        /// <summary>
        /// Only subscriptions are removed; the lists, the stored response and Changed subscribers
        /// remain.
        /// </summary>
        public void Dispose()
        {
            DeregisterEventHandler();
            DeregisterMessageHandler();
        }
    }
}
