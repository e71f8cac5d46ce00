/*
 * Keeps the agent's call history for the client: a request is sent, the response is split into
 * all, inbound, missed and outbound lists, and standing data entries on those calls are kept in
 * step with phone book changes. The AbleToRequery flag allows only one request at a time; Requery
 * clears it, and it is set again by the history response, a general response for the same message
 * id, or a confirmed login. The constructor subscribes to the phone book, the agent's login event
 * and the agent's message handlers, and Dispose removes those subscriptions.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using AgentClient.Core.Acd.ConfigData;
using AgentClient.Core.Acd.PhoneBook;
using AgentClient.Core.Acd.StandingData;
using AgentClient.Core.Annotations;
using AgentClient.Core.Common;
using AgentClient.Core.Communication;
using AgentClient.Core.CustomEventArgs;
using AgentClient.Core.Properties;
using AgentClient.Core.Session;
using AgentClient.CrossCutting.Logger;

namespace AgentClient.Core.Acd.AgentCallHistory
{
    public class AgentCallHistoryController : ControllerBase, IDisposable, IRegisterDeregister
    {
        /// <summary>
        /// Gate for Requery: false while a history request is waiting for an answer.
        /// </summary>
        private bool     ableToRequery;
        private readonly AcdAgent                  agent;
        private readonly ConfigController          configController;
        private readonly PhoneBookController       phoneBookController;
        /// <summary>
        /// The four call lists are replaced with new instances on every history response rather
        /// than cleared, so a caller holding an older list keeps that older snapshot.
        /// </summary>
        private          List<AgentCallHistoryEntry> outboundCalls;
        private          List<AgentCallHistoryEntry> inboundCalls;
        private          List<AgentCallHistoryEntry> missedCalls;
        private          List<AgentCallHistoryEntry> allCalls;
        /// <summary>
        /// Standing data entries by Id, shared by all calls of the last response; null until the
        /// first response, so update and delete do nothing before then.
        /// </summary>
        private          Dictionary<int,StandingDataEntry> standingDataEntrys;
        public AgentCallHistoryController(AcdAgent agent, ConfigController configController, PhoneBookController phoneBookController)
        {
            this.agent              = agent;
            this.configController   = configController;
            this.phoneBookController = phoneBookController;
            // Starts true so the first Requery can send a request.
            ableToRequery           = true;
            RegisterEventHandler();
            RegisterMessageHandler();
            SynchronizationContext = agent.SynchronizationContext;
        }

        [UsedImplicitly]
        public bool AbleToRequery
        {
            get => ableToRequery;
            private set
            {
                // PropertyChanged is raised only on a real change, so setting the same value again
                // does nothing.
                if (ableToRequery == value) return;
                ableToRequery = value;
                InvokePropertyChanged(nameof(AbleToRequery));
            }
        }

        public PhoneBookController PhoneBookController => phoneBookController;
        
        public List<AgentCallHistoryEntry> OutboundCalls => outboundCalls;

        public List<AgentCallHistoryEntry> InboundCalls => inboundCalls;

        public List<AgentCallHistoryEntry> MissedCalls => missedCalls;

        public List<AgentCallHistoryEntry> AllCalls => allCalls;

        public event EventHandler<AgentCallHistoryEventArgs> HistoryResponseReceived;

        public event EventHandler DataChanged;

        #region IRegisterDeregister Members

        public void RegisterEventHandler()
        {
            // Removing first means repeated calls never subscribe a handler twice; removing a
            // handler that was never added does nothing.
            DeregisterEventHandler();
            // With no phone book controller nothing is registered, including the agent's
            // LoginConfirmed handler.
            if (phoneBookController == null) return;
            Logger.Debug("{0}.{1}",MethodBase.GetCurrentMethod()?.DeclaringType?.Name, MethodBase.GetCurrentMethod()?.Name);
            phoneBookController.StandingDataEntryUpdatedUnsynchronized += HandleStandingDataEntryUpdated;
            phoneBookController.StandingDataEntryDeletedUnsynchronized += HandleStandingDataEntryDeleted;
            phoneBookController.StandingDataEntryAddedUnsynchronized   += HandleStandingDataEntryAdded;
            if (agent != null)
            {
                agent.LoginConfirmed += HandleLoginConfirmed;
            }
        }

        public void DeregisterEventHandler()
        {
            if (phoneBookController == null) return;
            Logger.Debug("{0}.{1}", MethodBase.GetCurrentMethod()?.DeclaringType?.Name, MethodBase.GetCurrentMethod()?.Name);
            phoneBookController.StandingDataEntryUpdatedUnsynchronized -= HandleStandingDataEntryUpdated;
            phoneBookController.StandingDataEntryDeletedUnsynchronized -= HandleStandingDataEntryDeleted;
            phoneBookController.StandingDataEntryAddedUnsynchronized   -= HandleStandingDataEntryAdded;
            if (agent != null)
            {
                agent.LoginConfirmed -= HandleLoginConfirmed;
            }
        }

        public void RegisterMessageHandler()
        {
            DeregisterMessageHandler();
            if (agent == null) return;
            Logger.Debug("{0}.{1}",MethodBase.GetCurrentMethod()?.DeclaringType?.Name, MethodBase.GetCurrentMethod()?.Name);
            // Both handlers use the same message id: a full history response fills the lists,
            // while a general response only opens the requery gate again.
            agent.RegisterMessageHandler(PowerMessageId.AcdAgentCallsHistoryResponse,        HandleHistoryResponse);
            agent.RegisterGeneralResponseHandler(PowerMessageId.AcdAgentCallsHistoryResponse, HandleHistoryGeneralResponse);
        }

        public void DeregisterMessageHandler()
        {
            if (agent == null) return;
            Logger.Debug("{0}.{1}",MethodBase.GetCurrentMethod()?.DeclaringType?.Name, MethodBase.GetCurrentMethod()?.Name);
            agent.DeregisterMessageHandler(PowerMessageId.AcdAgentCallsHistoryResponse,        HandleHistoryResponse);
            agent.DeregisterGeneralResponseHandler(PowerMessageId.AcdAgentCallsHistoryResponse, HandleHistoryGeneralResponse);
        }

        #endregion

        private void InquireAgentCallHistory()
        {
            Logger.Debug("{0}.{1}", MethodBase.GetCurrentMethod()?.DeclaringType?.Name, MethodBase.GetCurrentMethod()?.Name);
            // A new GUID in "d" format (hyphenated, 36 characters) is sent as the handle of each
            // request.
            string handle = Guid.NewGuid().ToString("d");
            agent.Send(new AgentCallsHistoryRequest(agent.AgentId, handle));
        }

        public void Requery()
        {
            // A second call while a request is pending returns here. If client exit has started,
            // the flag is still cleared but nothing is sent, so it stays false until a login
            // confirmation sets it again.
            if (AbleToRequery == false) return;
            AbleToRequery = false;
            if (!agent.IsClientExitStarted) InquireAgentCallHistory();
        }

        private void FireHistoryResponseReceived(AgentCallsHistoryResponse history)
        {
            // Subscribers are called through the agent's SynchronizationContext.
            HistoryResponseReceived?.InvokeExceptionLess(this, new AgentCallHistoryEventArgs(history), agent.SynchronizationContext);
        }

        private void UpdateStandingDataEntry(StandingDataEntry entry)
        {
            try
            {
                if (standingDataEntrys == null) return;
                // The indexer adds the entry if its Id is new, otherwise it replaces the stored
                // one.
                standingDataEntrys[entry.Id] = entry;
                foreach (AgentCallHistoryEntry agentCallHistoryEntry in allCalls)
                {
                    var entrys = agentCallHistoryEntry.StandingDataEntrys;
                    // Every call that carries an entry with this Id gets the new instance in its
                    // place.
                    for (int i = entrys.Count - 1; i >= 0; i--)
                    {
                        if (entrys[i].Id == entry.Id) entrys[i] = entry;
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.ErrorException(ex);
            }
        }
        
        private void DeleteStandingDataEntry(StandingDataEntry entry)
        {
            try
            {
                if (standingDataEntrys == null) return;
                // Removing a missing key would do nothing either way; the ContainsKey check only
                // skips that call.
                if (standingDataEntrys.ContainsKey(entry.Id)) standingDataEntrys.Remove(entry.Id);
                foreach (AgentCallHistoryEntry agentCallHistoryEntry in allCalls)
                {
                    var entrys = agentCallHistoryEntry.StandingDataEntrys;
                    // Walking backwards keeps removals from shifting unvisited items: for entries
                    // [A(5), B(5)] and Id 5, i=1 removes B, then i=0 removes A.
                    for (int i = entrys.Count - 1; i >= 0; i--)
                    {
                        if (entrys[i].Id == entry.Id) entrys.Remove(entrys[i]);
                    }
                }

            }
            catch (Exception ex)
            {
                Logger.ErrorException(ex);
            }
        }

        public void Dispose()
        {
            DeregisterEventHandler();
            DeregisterMessageHandler();
            SynchronizationContext = null;
        }

        /// <summary>
        /// Replaces all lists and the standing data dictionary with the content of the response,
        /// then notifies listeners and opens the requery gate.
        /// </summary>
        private void HandleHistoryResponse(object sender, PowerMessage powerMessage)
        {
            Logger.Debug("{0}.{1}", MethodBase.GetCurrentMethod()?.DeclaringType?.Name, MethodBase.GetCurrentMethod()?.Name);
            AgentCallsHistoryResponse historyResponse = (AgentCallsHistoryResponse) powerMessage;
            // Entries from the previous response are unhooked so discarded calls no longer raise
            // DataChanged.
            if (allCalls != null)
            {
                foreach (AgentCallHistoryEntry callHistoryEntry in allCalls)
                {
                    callHistoryEntry.StandingDataEntryUpdated -= HandleStandingDataEntryUpdated;
                }
            }
            outboundCalls = new List<AgentCallHistoryEntry>();
            inboundCalls  = new List<AgentCallHistoryEntry>();
            missedCalls   = new List<AgentCallHistoryEntry>();
            allCalls      = new List<AgentCallHistoryEntry>();
            standingDataEntrys = new Dictionary<int, StandingDataEntry>();
            foreach (AgentCallHistoryEntry callHistoryEntry in historyResponse.Calls)
            {
                // Group and cost center names are looked up once here from the configuration by
                // their ids.
                callHistoryEntry.GroupName        = configController.GetGroupName(callHistoryEntry.GroupId);
                callHistoryEntry.CostCenterName   = configController.GetCostCenterName(callHistoryEntry.CostCenterId);
                callHistoryEntry.StandingDataEntryUpdated += HandleStandingDataEntryUpdated;
                allCalls.Add(callHistoryEntry);
                // An inbound call that was not connected goes into both inbound and missed; every
                // outbound call goes only into outbound. Example: inbound and not connected ends
                // up in all, inbound and missed.
                if (callHistoryEntry.Inbound)
                {
                    inboundCalls.Add(callHistoryEntry);
                    if (!callHistoryEntry.Connected) missedCalls.Add(callHistoryEntry);
                }
                else outboundCalls.Add(callHistoryEntry);
            }
            // The response's own dictionary takes the place of the empty one; the calls already
            // hold entry instances taken from it.
            standingDataEntrys = historyResponse.StandingDataEntrys;
            FireHistoryResponseReceived(historyResponse);
            // The gate opens only after listeners have been told about the new lists.
            AbleToRequery = true;
        }
    
        private void HandleHistoryGeneralResponse(object sender, PowerMessage message)
        {
            Logger.Debug("{0}.{1}", MethodBase.GetCurrentMethod()?.DeclaringType?.Name, MethodBase.GetCurrentMethod()?.Name);
            AbleToRequery = true;
        }

        private void HandleLoginConfirmed(object sender, EventArgs e)
        {
            Logger.DebugM("Wurde aufgerufen");
            AbleToRequery = true;
        }
        
        /// <summary>
        /// Phone book version: applies the changed entry to the dictionary and all calls, then
        /// raises DataChanged.
        /// </summary>
        private void HandleStandingDataEntryUpdated(object sender, StandingDataEntryEventArgs args)
        {
            try
            {
                Logger.Debug("{0}.{1}, {2}", MethodBase.GetCurrentMethod()?.DeclaringType?.Name, MethodBase.GetCurrentMethod()?.Name, args.Entry.Id);
                UpdateStandingDataEntry(args.Entry);
                InvokeAsyncEventHandler(DataChanged, EventArgs.Empty);
            }
            catch (Exception ex)
            {
                Logger.ErrorException(ex);
            }
        }

        /// <summary>
        /// Raised by a single call entry; nothing is copied, listeners are only told that data
        /// changed.
        /// </summary>
        private void HandleStandingDataEntryUpdated(object sender, EventArgs e)
        {
            Logger.Debug("{0}.{1}", MethodBase.GetCurrentMethod()?.DeclaringType?.Name, MethodBase.GetCurrentMethod()?.Name);
            InvokeAsyncEventHandler(DataChanged, EventArgs.Empty);
        }

        private void HandleStandingDataEntryDeleted(object sender, StandingDataEntryEventArgs args)
        {
            try
            {
                Logger.Debug("{0}.{1}, {2}", MethodBase.GetCurrentMethod()?.DeclaringType?.Name, MethodBase.GetCurrentMethod()?.Name, args.Entry.Id);
                DeleteStandingDataEntry(args.Entry);
                InvokeAsyncEventHandler(DataChanged, EventArgs.Empty);
                // After a delete the history is requested again; if a request is already pending,
                // Requery returns without sending.
                Requery();
            }
            catch (Exception ex)
            {
                Logger.ErrorException(ex);
            }
        }

        private void HandleStandingDataEntryAdded(object sender, StandingDataEntryEventArgs args)
        {
            try
            {
                Logger.Debug("{0}.{1}, {2}", MethodBase.GetCurrentMethod()?.DeclaringType?.Name, MethodBase.GetCurrentMethod()?.Name, args.Entry.Id);
                InvokeAsyncEventHandler(DataChanged, EventArgs.Empty);
                // The requery runs on a thread pool task, so an exception thrown inside it is not
                // caught by this catch block.
                Task.Run(() => Requery());
            }
            catch (Exception ex)
            {
                Logger.ErrorException(ex);
            }
        }    
    }
}
