/*
 * Tracks dialer call records ("NewCall" objects) that arrive through the proxy and wraps each one
 * in a context object. A context waits in a pending collection until its campaign configuration is
 * available. It then moves to a matching current collection and is announced to subscribers.
 * Contexts with a positive ToGoId are keyed by that id, demo contexts by campaign id, and all
 * others are kept in lists and matched by reference. Tentative CRM contexts go into a separate
 * preview dictionary. Configuration and guideline responses complete or update waiting contexts.
 * Wrap-up, release and dial-now calls go out through the proxy and remove contexts with
 * ReleaseNewCallContext. pendingDialContext holds at most one outstanding call-again request at a
 * time.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AgentClient.Core.Communication;
using AgentClient.Core.CustomEventArgs;
using AgentClient.Core.Dialer.CampaignBlocking;
using AgentClient.Core.Dialer.ConfigData;
using AgentClient.Core.Dialer.Result;
using AgentClient.Core.Enums;
using AgentClient.Core.Guideline;
using AgentClient.Core.TextModules;
using AgentClient.Core.VoiceRecording;
using AgentClient.CrossCutting.Logger;

namespace AgentClient.Core.Dialer.ToGo
{
    public class NewCallController : ControllerBase
    {
        /// <summary>
        /// Custom accessor: before a new handler is stored, it is called once for every context
        /// already in currentNewCalls, so a late subscriber still sees calls that were announced
        /// earlier. Contexts in the add lists, the demo dictionaries and the pending collections
        /// are not replayed.
        /// </summary>
        public event EventHandler<NewCallContextEventArgs> NewCallAnnounced
        {
            add
            {
                // A null handler is ignored, so nothing is replayed or stored for it.
                if (value == null) return;
                // The replay calls only the new handler; existing subscribers are not notified
                // again.
                foreach (var newCall in currentNewCalls.Values)
                    value(this, new NewCallContextEventArgs(newCall));

                // The handler is stored after the replay, so from here on it also receives
                // announcements made through InvokeNewCallAnnounced.
                newCallAnnounced += value;
            }
            remove { newCallAnnounced -= value; }
        }
        /// <summary>
        /// Backing delegate for NewCallAnnounced; raised only by InvokeNewCallAnnounced.
        /// </summary>
        private EventHandler<NewCallContextEventArgs> newCallAnnounced;
        /// <summary>
        /// Raised through the async helper before the agent is hung up in HandleWrapUpFailed.
        /// </summary>
        public event EventHandler<GeneralResponseEventArgs> WrapUpFailed;

        public event EventHandler<AppointmentBlockedSpansEventArgs> AppointmentBlockedSpansReceived;

        /// <summary>
        /// Trigger vor Consultation WtTs Tapi
        /// </summary>
        public event EventHandler<CheckPhoneNumberEventArgs> PhoneNumberChecked;
        /// <summary>
        /// Raised after any change to the context collections or to the pending dial-now state.
        /// </summary>
        public event EventHandler Changed;

        /// <summary>
        /// Raised after a call-again request has been sent and recorded in pendingDialContext.
        /// </summary>
        public event EventHandler DialNowEditToGoRequested;

        /// <summary>
        /// Pull-style event: a subscriber fills the args with the current ACD call, and
        /// HandleNewCallEditAcdReceived reads IsSetted right after raising it.
        /// </summary>
        public event EventHandler<GetAcdCallEventArgs> CurrentAcdCallRequired;

        /// <summary>
        /// Forwarded only for wrap-up requests whose Finish flag is set.
        /// </summary>
        public event EventHandler<WrapUpByHttpEventArgs> NewCallWrapUpByHttpRequest;
        public event EventHandler<AttachmentResponseEventArgs> AttachmentReceived;
        public event EventHandler<TextModuleCollectionResponseEventArgs> TextModuleCollectionReceived;

        public event EventHandler<TextModuleResponseEventArgs> TextModuleReceived;

        public event EventHandler<GeneralResponseEventArgs> EditToGoFailed;
        public event EventHandler<GeneralResponseEventArgs> SearchToGoFailed;

        public event EventHandler WrapUpReceived;
        public event EventHandler CurrentSessionChanged;

        // Private Members
        private readonly NewCallProxy proxy;
        /// <summary>
        /// Taken from the proxy in the constructor; the ConfigController property returns this
        /// field.
        /// </summary>
        private readonly ConfigController configController;
        private readonly CampaignBlockingController campaignController;
        private readonly StateController stateController;
        /// <summary>
        /// Cache of received guidelines keyed by GuidelineId; RegardNewCallContext compares a
        /// cached entry's Topicality with the record's TimeStampGuideline to decide whether to
        /// fetch it again.
        /// </summary>
        [ExtendFieldLog]
        private readonly Dictionary<int, Guideline.Guideline> guidelines = new Dictionary<int, Guideline.Guideline>();

        /// <summary>
        /// The one outstanding call-again request; null means a new dial-now may start (see
        /// AbleToDialNowEditToGo).
        /// </summary>
        private NewCallContext pendingDialContext;
        /// <summary>
        /// Non-tentative contexts with ToGoId &gt; 0 that are still waiting for campaign
        /// configuration.
        /// </summary>
        [ExtendFieldLog]
        private readonly Dictionary<int, NewCallContext> pendingNewCalls;
        /// <summary>
        /// Completed contexts with ToGoId &gt; 0; DialNow, HangUp and ContextCount work on this
        /// dictionary.
        /// </summary>
        [ExtendFieldLog]
        private readonly Dictionary<int, NewCallContext> currentNewCalls;
        /// <summary>
        /// Tentative CRM contexts with ToGoId &gt; 0, stored only once completed; they never pass
        /// through pendingNewCalls.
        /// </summary>
        [ExtendFieldLog]
        private readonly Dictionary<int, NewCallContext> preViewNewCalls;
        /// <summary>
        /// Contexts with ToGoId &lt;= 0 that are not demos; a list because they have no usable key,
        /// so removal is by reference.
        /// </summary>
        [ExtendFieldLog]
        private readonly List<NewCallContext> pendingAddNewCalls;
        /// <summary>
        /// Completed contexts with ToGoId &lt;= 0; ContinuePendingContextCall can move entries from
        /// here to currentNewCalls by CallAgainHandle.
        /// </summary>
        [ExtendFieldLog]
        private readonly List<NewCallContext> currentAddNewCalls;
        /// <summary>
        /// Demo contexts keyed by campaign id, so each campaign holds at most one; a later demo for
        /// the same campaign replaces the earlier one.
        /// </summary>
        [ExtendFieldLog]
        private readonly Dictionary<int, NewCallContext> pendingDemoNewCalls;
        [ExtendFieldLog]
        private readonly Dictionary<int, NewCallContext> currentDemoNewCalls;

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="NewCallController" /> class.
        /// </summary>
        /// <param name="proxy">The proxy.</param>
        internal NewCallController(NewCallProxy proxy)
        {
            // The proxy is dereferenced right away, so a null proxy throws here, before any
            // subscription is made.
            this.proxy = proxy;
            campaignController = proxy.CampaignController;
            configController = proxy.ConfigController;
            stateController = proxy.StateController;

            pendingNewCalls = new Dictionary<int, NewCallContext>();
            currentNewCalls = new Dictionary<int, NewCallContext>();
            preViewNewCalls = new Dictionary<int, NewCallContext>();

            pendingAddNewCalls = new List<NewCallContext>();
            currentAddNewCalls = new List<NewCallContext>();

            pendingDemoNewCalls = new Dictionary<int, NewCallContext>();
            currentDemoNewCalls = new Dictionary<int, NewCallContext>();

            // Reads through the property, which returns the configController field set just above.
            if (ConfigController != null)
            {
                ConfigController.CampaignConfigurationChanged += HandleCampaignConfigurationChanged;
                ConfigController.CurrentSessionChanged += HandleCurrentSessionChanged;
            }
            // Every proxy response this controller reacts to is wired here; the finalizer detaches
            // the same list.
            proxy.NewCallDialerReceived += HandleNewCallDialerReceived;
            proxy.NewCallEditDialerReceived += HandleNewCallEditDialerReceived;
            proxy.NewCallEditAcdReceived += HandleNewCallEditAcdReceived;
            proxy.NewCallHistoryReceived += HandleNewCallHistoryReceived;
            proxy.NewCallDialerDemoReceived += HandleNewCallDialerDemoReceived;
            proxy.AppointmentBlockedSpansReceived += HandleAppointmentBlockedSpansReceived;
            proxy.GuidelineReceived += HandleGuidelineRecived;
            proxy.PhoneNumberChecked += HandlePhoneNumberChecked;
            proxy.PendingDialNowStatusReceived += HandlePendingDialNowStatusReceived;
            proxy.WrapUpFailed += HandleWrapUpFailed;
            proxy.WrapUpByHttpRequest += HandleNewCallWrapUpByHttpRequestReceived;
            proxy.AttachmentReceived += HandleAttachmentCallResponse;
            proxy.TextModuleCollectionReceived += HandleTextModuleCollectionResponse;
            proxy.TextModuleReceived += HandleTextModuleResponse;
            proxy.EditToGoFailed += HandleEditToGoFailed;
            proxy.SearchToGoFailed += HandleSearchToGoFailed;
            proxy.WrapUpReceived += HandleWrapUpReceived;
            // The agent-state subscription drives the recovery in HandleAgentStateChanged.
            if (stateController != null)
            {
                stateController.AgentStateChanged += HandleAgentStateChanged;
            }
        }

        #endregion

        #region Destructor

        /// <summary>
        /// Detaches every handler attached in the constructor, with null checks on each source.
        /// </summary>
        ~NewCallController()
        {
            if (configController != null)
            {
                ConfigController.CampaignConfigurationChanged -= HandleCampaignConfigurationChanged;
                ConfigController.CurrentSessionChanged -= HandleCurrentSessionChanged;
            }

            if (proxy != null)
            {
                proxy.NewCallDialerReceived -= HandleNewCallDialerReceived;
                proxy.NewCallEditDialerReceived -= HandleNewCallEditDialerReceived;
                proxy.NewCallEditAcdReceived -= HandleNewCallEditAcdReceived;
                proxy.NewCallHistoryReceived -= HandleNewCallHistoryReceived;
                proxy.NewCallDialerDemoReceived -= HandleNewCallDialerDemoReceived;
                proxy.AppointmentBlockedSpansReceived -= HandleAppointmentBlockedSpansReceived;
                proxy.GuidelineReceived -= HandleGuidelineRecived;
                proxy.PhoneNumberChecked -= HandlePhoneNumberChecked;
                proxy.PendingDialNowStatusReceived -= HandlePendingDialNowStatusReceived;
                proxy.WrapUpFailed -= HandleWrapUpFailed;
                proxy.WrapUpByHttpRequest -= HandleNewCallWrapUpByHttpRequestReceived;
                proxy.AttachmentReceived -= HandleAttachmentCallResponse;
                proxy.TextModuleCollectionReceived -= HandleTextModuleCollectionResponse;
                proxy.TextModuleReceived -= HandleTextModuleResponse;
                proxy.EditToGoFailed -= HandleEditToGoFailed;
                proxy.SearchToGoFailed -= HandleSearchToGoFailed;
                proxy.WrapUpReceived -= HandleWrapUpReceived;
            }

            if (stateController != null)
            {
                stateController.AgentStateChanged -= HandleAgentStateChanged;
            }
        }

        #endregion

        /// <summary>
        /// Sollte eigentlich nie auftreten, Agent ist wieder verbunden aber keine NewCallContexts vorhanden ->
        /// Neuer Versuch Informationen zum aktualen Anruf zu erhalten falls der Aufruf durch Verbindungsprobleme fehlgeschlagen ist.
        /// </summary>
        /// <param name="sender">Objekt des Absenders des Ereignisses</param>
        /// <param name="args">Argumente für stateController.AgentStateChanged-Ereignis</param>
        private void HandleAgentStateChanged(object sender, DialerAgentStateEventArgs args)
        {
            // Only Connected, Rework and Preparation imply that a call record should exist; every
            // other state is ignored.
            if ((args.NewState.Value != AgentStateValue.Connected) &&
                 (args.NewState.Value != AgentStateValue.Rework) &&
                 (args.NewState.Value != AgentStateValue.Preparation))
                return;

            // If the state's ToGoId is known in any keyed collection there is nothing to recover.
            // The add lists and demo dictionaries are not checked, so a ToGoId of 0 matches no key
            // and always leads to InquireNewCall.
            if (currentNewCalls.ContainsKey(args.NewState.ToGoId)) return;
            if (pendingNewCalls.ContainsKey(args.NewState.ToGoId)) return;
            if (preViewNewCalls.ContainsKey(args.NewState.ToGoId)) return;

            Logger.Warn($"{nameof(NewCallController)} missed current NewCall -> InquireNewCall");
            proxy.InquireNewCall();
        }

        /// <summary>
        /// Logs the response, forwards it to subscribers and then hangs up the agent; any exception
        /// is logged instead of reaching the proxy.
        /// </summary>
        private void HandleWrapUpFailed(object sender, GeneralResponseEventArgs args)
        {
            try
            {
                Logger.Warn("NewCallController.HandleWrapUpFailed {0}", args.GeneralResponse);
                InvokeAsyncEventHandler(WrapUpFailed, args);
                stateController.HangUpAgent();
            }
            catch (Exception exception)
            {
                Logger.ErrorException(exception, null);
            }
        }

        private void HandleNewCallWrapUpByHttpRequestReceived(object sender, WrapUpByHttpEventArgs args)
        {
            // Unfinished requests stop here and reach no subscriber.
            if (!args.WrapUpByHttpRequest.Finish)
                return;

            Logger.Debug("NewCallController.HandleNewCallWrapUpByHttpRequestReceived with ResultCode " + args.WrapUpByHttpRequest.Result);

            if (NewCallWrapUpByHttpRequest != null)
                NewCallWrapUpByHttpRequest(this, args);
        }


        #region Event Handler

        /// <summary>
        /// Records without a CallAgainHandle take the regular path: first a check against an
        /// outstanding dial-now, then duplicate filters, then a new dialer context. A record with a
        /// handle answers a call-again request and goes to ContinuePendingContextCall.
        /// </summary>
        private void HandleNewCallDialerReceived(object sender, NewCallEventArgs args)
        {
            NewCall newCall = args.NewCall;

            if (String.IsNullOrEmpty(newCall.CallAgainHandle))
            {
                // While a dial-now is outstanding, the proxy is asked to verify its handle; the
                // answer comes back in HandlePendingDialNowStatusReceived.
                if ((pendingDialContext != null))
                {
                    proxy.CheckPendingDialNowEditToGo(pendingDialContext.CallAgainHandle);

                    // A record without a handle but with the pending context's ToGoId is still
                    // treated as the answer to the pending request.
                    if (pendingDialContext.ToGoId == newCall.ToGoId)
                    {
                        Logger.Debug($"NewCallController.HandleNewCallDialerReceived {{0}} has the same ToGoId like the pending dial context --> ContinuePendingContextCall", newCall, newCall.CallAgainHandle);
                        ContinuePendingContextCall(newCall);
                        return;
                    }

                }

                // A tentative CRM record whose ToGoId already has a preview context is dropped.
                if (args.NewCallType == NewCallerEventTyp.Crm && preViewNewCalls.ContainsKey(newCall.ToGoId))
                {
                    Logger.Debug($"NewCallController.HandleNewCallDialerReceived {{0}} already exists", newCall);
                    return;
                }

                // A ToGoId already pending or current keeps its first context; the duplicate
                // record is dropped.
                if (currentNewCalls.ContainsKey(newCall.ToGoId) || pendingNewCalls.ContainsKey(newCall.ToGoId))
                {
                    Logger.Debug($"NewCallController.HandleNewCallDialerReceived {{0}} already exists", newCall);
                    return;
                }

                Logger.Debug($"NewCallController.HandleNewCallDialerReceived {{0}}", newCall);
                NewCallContextDialer newCallContext = new NewCallContextDialer(newCall, this, UsageTag.Dialer);
                // Set before RegardNewCallContext, which relies on it to keep tentative contexts
                // out of pendingNewCalls.
                newCallContext.IsTentativCrm = args.NewCallType == NewCallerEventTyp.Crm;
                RegardNewCallContext(newCallContext);
            }
            else
            {
                Logger.Debug($"NewCallController.HandleNewCallDialerReceived {{0}} for DialNowEditToGo Handle={{1}}", newCall, newCall.CallAgainHandle);
                // Reached for every record that carries a handle, whether or not a pending dial
                // context exists.
                ContinuePendingContextCall(newCall);
            }
        }

        /// <summary>
        /// Applies a record that answers a call-again request. With a pending context, it moves
        /// matching add-list contexts into currentNewCalls and converts the pending context.
        /// Without one, it opens a regular context unless the ToGoId is already current.
        /// </summary>
        private void ContinuePendingContextCall(NewCall newCall)
        {
            if ((pendingDialContext != null))
            {
                // Last-call state in the state controller is reset before the pending context
                // becomes the regular call.
                stateController.ResetLastCallStates();

                if (currentAddNewCalls.Count > 0)
                {
                    // Walks backwards so RemoveAt does not shift entries not yet visited. Example:
                    // list [A(h1), B(h2)] and incoming handle h2: i=1 matches, B is stored under
                    // the record's ToGoId and index 1 is removed; i=0 is skipped.
                    for (int i = currentAddNewCalls.Count - 1; i >= 0; i--)
                    {
                        // Contexts without a handle are skipped, so Equals is never called on
                        // null.
                        if (currentAddNewCalls[i].CallAgainHandle == null)
                            continue;

                        if (!currentAddNewCalls[i].CallAgainHandle.Equals(newCall.CallAgainHandle))
                            continue;

                        Logger.Debug("NewCallController move NewCallContext from currentAddNewCalls to currentNewCalls");
                        currentNewCalls[newCall.ToGoId] = currentAddNewCalls[i];
                        currentAddNewCalls.RemoveAt(i);
                    }

                }
                // The pending context becomes the regular call; ReleasePendingDialNowEditToGo then
                // clears pendingDialContext and raises Changed.
                pendingDialContext.TransformToRegularNewCall(newCall, stateController);
                ReleasePendingDialNowEditToGo();
            }
            else
            {
                // Only currentNewCalls is checked here, not pendingNewCalls.
                if (!currentNewCalls.ContainsKey(newCall.ToGoId))
                {
                    Logger.Warn("NewCallController.ContinuePendingContextCall no pending call available, open regular newCall");
                    NewCallContextDialer newCallContext = new NewCallContextDialer(newCall, this, UsageTag.Dialer);
                    newCallContext.IsTentativCrm = false;
                    RegardNewCallContext(newCallContext);
                }
                else
                {
                    Logger.Info("NewCallController.ContinuePendingContextCall NewCall {0} already exists", newCall.ToGoId);
                }
            }
        }

        /// <summary>
        /// Registers an edit context with no duplicate check. It then advances the reanimate chain:
        /// the arrived id is removed and an edit is requested for the first remaining id. Example:
        /// [5, 7, 9] and record 5 arrives gives [7, 9] and a request for 7, so the list is worked
        /// through one record at a time.
        /// </summary>
        private void HandleNewCallEditDialerReceived(object sender, NewCallEventArgs args)
        {
            NewCall newCall = args.NewCall;

            Logger.Debug("NewCallController.HandleNewCallEditDialerReceived {0}", newCall);
            NewCallContextDialer newCallContext = new NewCallContextDialer(newCall, this, UsageTag.EditToGoDialer);
            RegardNewCallContext(newCallContext);
            if (reanimateToGoList != null)
            {

                // List.Remove takes out only the first occurrence of the id.
                if (reanimateToGoList.Contains(newCall.ToGoId))
                    reanimateToGoList.Remove(newCall.ToGoId);
                // When the list becomes empty, no further request is sent and the chain stops.
                if (reanimateToGoList.Count > 0)
                {
                    int toGoId = reanimateToGoList[0];
                    RequireNewCallEdit(new NewCallEditRequestData(toGoId, 0, true, Service.OM));
                }
            }
        }

        private void HandleNewCallDialerDemoReceived(object sender, NewCallEventArgs args)
        {
            NewCall newCall = args.NewCall;

            Logger.Debug("NewCallController.HandleNewCallDialerDemoReceived {0}", newCall);
            // Demo records have no usable ToGoId; RegardNewCallContext files them by campaign id.
            NewCallContextDemo demoNewCallContext = new NewCallContextDemo(newCall, this);
            RegardNewCallContext(demoNewCallContext);
        }

        /// <summary>
        /// Builds an ACD edit context only if a subscriber supplies the current ACD call; otherwise
        /// the record is logged and dropped.
        /// </summary>
        private void HandleNewCallEditAcdReceived(object sender, NewCallEventArgs args)
        {
            NewCall newCall = args.NewCall;

            Logger.Debug("NewCallController.HandleNewCallEditAcdReceived {0}", newCall);
            GetAcdCallEventArgs getAcdCallEventArgs = new GetAcdCallEventArgs();

            // Raised synchronously, so IsSetted reflects whatever the subscribers set before the
            // next line runs.
            if (CurrentAcdCallRequired != null)
                CurrentAcdCallRequired(this, getAcdCallEventArgs);

            if (getAcdCallEventArgs.IsSetted)
            {
                NewCallContextAcd newCallContext = new NewCallContextAcd(newCall, this, getAcdCallEventArgs.RecordingController);
                newCallContext.AcdStateController = getAcdCallEventArgs.AcdStateController;
                newCallContext.RelatedAcdCall = getAcdCallEventArgs.AcdCall;
                RegardNewCallContext(newCallContext);
            }
            else
            {
                Logger.Warn($"{nameof(NewCallController)}.{nameof(HandleNewCallEditAcdReceived)} ignore {{0}} beacause no ACD-Call available", newCall);
            }
        }

        /// <summary>
        /// Files a new context into its pending collection, resolves its guideline and checks the
        /// dialer configuration. If the campaign configuration is already available, it completes
        /// the context at once and requests outdated text modules. Otherwise it only raises
        /// Changed, and HandleCampaignConfigurationChanged completes the context later.
        /// </summary>
        private void RegardNewCallContext(NewCallContext newCallContext)
        {
            // 22.04.2014 Sammeregkennung wird nur verwendet, wenn noch keine gültige ToGoId vorhanden ist.

            if (newCallContext.ToGoId > 0)
            {
                // Tentative CRM contexts are kept out of pendingNewCalls; CompletePendingNewCall
                // stores them in preViewNewCalls.
                if (!newCallContext.IsTentativCrm)
                    pendingNewCalls[newCallContext.ToGoId] = newCallContext;
            }
            else if (newCallContext.UsageTag == UsageTag.Demo)
                pendingDemoNewCalls[newCallContext.CampaignId] = newCallContext;
            else
                pendingAddNewCalls.Add(newCallContext);

            // GuidelineId 0 means no guideline. A cache entry whose Topicality is older than the
            // record's TimeStampGuideline is fetched again and reaches the context later through
            // HandleGuidelineRecived. Equal timestamps use the cache because the comparison is
            // strict.
            if (newCallContext.GuidelineId != 0)
            {
                Guideline.Guideline guideline;
                if (guidelines.TryGetValue(newCallContext.GuidelineId, out guideline))
                {
                    if (newCallContext.NewCall.TimeStampGuideline > guideline.Topicality)
                        proxy.InquireGuideline(newCallContext.GuidelineId);
                    else
                        newCallContext.Guideline = guideline;
                }
                else
                {

                    proxy.InquireGuideline(newCallContext.GuidelineId);
                }
            }
            // Lets the config controller compare the record's customer-config timestamp before the
            // campaign config is read.
            ConfigController.CheckDialerConfigData(newCallContext.NewCall.TimeStampCustomerConfig);
            CampaignConfig campaignConfig = ConfigController.GetCampaignConfig(newCallContext.NewCall);
            // A null config leaves the context pending; no text modules are requested in that
            // case.
            if (campaignConfig != null)
            {
                // complete Context if all data is available
                CompletePendingNewCall(newCallContext, campaignConfig);

                List<int> unregisteredTextModules = new List<int>();

                // Requests a text-module collection only if its id is unknown and not 0, or if the
                // cached copy has an older LastUpdate. Example: cached id 12 updated earlier than
                // the record's id 12 is requested; an id cached with a null entry is not.
                foreach (TextModuleCollection textModule in newCallContext.NewCall.TextModules)
                {

                    if (campaignConfig.AllTextModulesCollection.ContainsKey(textModule.Id))
                    {
                        if (campaignConfig.AllTextModulesCollection[textModule.Id] != null && campaignConfig.AllTextModulesCollection[textModule.Id].LastUpdate < textModule.LastUpdate)
                            unregisteredTextModules.Add(textModule.Id);
                    }
                    else if (textModule.Id != 0)
                        unregisteredTextModules.Add(textModule.Id);
                }

                // An empty list sends nothing because TextModuleCollectionRequest checks the
                // count.
                TextModuleCollectionRequest(unregisteredTextModules);
            }
            else
                InvokeChanged();
        }

        private void CheckConfigurations(NewCall newCall)
        {
            // Passes the record's campaign and import timestamps so the config controller can
            // decide whether to refresh that campaign.
            ConfigController.CheckCampaignConfigData(newCall.CampaignId, newCall.TimeStampCampaign, newCall.TimeStampImport);
        }

        private void HandleCurrentSessionChanged(object sender, EventArgs args)
        {
            CurrentSessionChanged?.Invoke(sender, args);
        }

        /// <summary>
        /// Completes every waiting context of the changed campaign, refreshes its UMS job templates
        /// and requests all of its text-module collections; any exception is logged.
        /// </summary>
        private void HandleCampaignConfigurationChanged(object sender, CampaignConfigEventArgs args)
        {
            try
            {
                CampaignConfig campaignConfig = args.CampaignConfig;
                Logger.Debug("NewCallController.HandleCampaignConfigurationChanged {0}", campaignConfig);

                if (campaignConfig != null)
                {
                    // Matches are copied to a temporary list first, because CompletePendingNewCall
                    // removes entries from these same collections, and changing a collection
                    // during its foreach would throw.
                    List<NewCallContext> tmpContexts = new List<NewCallContext>();
                    foreach (NewCallContext context in pendingNewCalls.Values)
                        if (context.CampaignId == campaignConfig.Id)
                            tmpContexts.Add(context);
                    foreach (NewCallContext context in pendingAddNewCalls)
                        if (context.CampaignId == campaignConfig.Id)
                            tmpContexts.Add(context);
                    foreach (NewCallContext context in pendingDemoNewCalls.Values)
                        if (context.CampaignId == campaignConfig.Id)
                            tmpContexts.Add(context);
                    foreach (NewCallContext context in tmpContexts)
                        CompletePendingNewCall(context, campaignConfig);
                    CheckUmsJobTemplates(campaignConfig);
                }

                // Unlike RegardNewCallContext, this requests every collection of the campaign
                // regardless of timestamps.
                if (campaignConfig != null && campaignConfig.AllTextModulesCollection.Count > 0)
                    TextModuleCollectionRequest(campaignConfig.AllTextModulesCollection.Keys);
            }
            catch (Exception exception)
            {
                Logger.ErrorException(exception, null);
            }
        }

        /// <summary>
        /// Collects the distinct job ids of all active first and second UMS jobs across the
        /// campaign's result codes. Example: codes with first jobs 3 and 3 and second job 8 give
        /// [3, 8]. Inactive or null jobs are skipped, and the request is sent even when the list is
        /// empty.
        /// </summary>
        private void CheckUmsJobTemplates(CampaignConfig campaignConfig)
        {
            Logger.Debug("NewCallController.CheckUmsJobTemplates for campaign {0}", campaignConfig.Name);

            List<int> jobIds = new List<int>();
            foreach (CustomResultCode resultCode in campaignConfig.ResultCodes.Values)
            {
                if (resultCode.UmsJobFirst != null && resultCode.UmsJobFirst.Mode != DialerUmsMode.Inactive)
                    if (!jobIds.Contains(resultCode.UmsJobFirst.JobId))
                        jobIds.Add(resultCode.UmsJobFirst.JobId);
                // This continue skips only the second job; the first job has already been handled
                // above.
                if (resultCode.UmsJobSecond == null || resultCode.UmsJobSecond.Mode == DialerUmsMode.Inactive)
                    continue;
                if (!jobIds.Contains(resultCode.UmsJobSecond.JobId))
                    jobIds.Add(resultCode.UmsJobSecond.JobId);
            }

            UmsController.RequireJobTemplates(jobIds);
        }

        public void ReloadGuideline(int guidelineId)
        {
            proxy.InquireGuideline(guidelineId);
        }

        /// <summary>
        /// Caches the guideline, replacing any older copy with the same id, and assigns it to
        /// matching contexts in the pending, current and demo collections. preViewNewCalls and
        /// currentAddNewCalls are not searched.
        /// </summary>
        private void HandleGuidelineRecived(object sender, GuidelineResponseEventArgs args)
        {
            try
            {
                Guideline.Guideline guideline = args.GuidelineResponse.GuideLine;
                guidelines[guideline.GuidelineId] = guideline;
                Logger.Debug("NewCallController.HandleGuidelineRecived {0}", guideline);

                foreach (NewCallContext context in pendingNewCalls.Values)
                    if (context.GuidelineId == guideline.GuidelineId)
                        context.Guideline = guideline;

                foreach (NewCallContext context in pendingAddNewCalls)
                    if (context.GuidelineId == guideline.GuidelineId)
                        context.Guideline = guideline;

                foreach (NewCallContext context in currentNewCalls.Values)
                    if (context.GuidelineId == guideline.GuidelineId)
                        context.Guideline = guideline;

                foreach (NewCallContext context in pendingDemoNewCalls.Values)
                    if (context.GuidelineId == guideline.GuidelineId)
                        context.Guideline = guideline;

                foreach (NewCallContext context in currentDemoNewCalls.Values)
                    if (context.GuidelineId == guideline.GuidelineId)
                        context.Guideline = guideline;
            }
            catch (Exception exception)
            {
                Logger.ErrorException(exception, null);
            }
        }

        /// <summary>
        /// The answer arrives through HandlePhoneNumberChecked and is re-raised as
        /// PhoneNumberChecked.
        /// </summary>
        public void CheckPhoneNumber(string phoneNumber, int toGoId, int campaignId)
        {
            proxy.CheckPhoneNumber(phoneNumber, toGoId, campaignId);
        }

        private void HandlePhoneNumberChecked(object sender, CheckPhoneNumberEventArgs args)
        {
            InvokeEventHandler(PhoneNumberChecked, args);
        }

        /// <summary>
        /// Attaches the campaign config, prepares the record according to its usage tag, moves the
        /// context from pending to its current collection and announces it. The switch reads the
        /// record's UsageTag, while the placement below reads the context's.
        /// </summary>
        private void CompletePendingNewCall(NewCallContext newCallContext, CampaignConfig campaignConfig)
        {
            if (campaignConfig == null)
                return;

            NewCall newCall = newCallContext.NewCall;
            int toGoId = newCall.ToGoId;
            int campaignId = newCall.CampaignId;
            Logger.Trace("NewCallController.CompletePendingNewCall ToGoId={0}, campaignId={1}", toGoId, campaignId);

            newCallContext.CampaignConfig = campaignConfig;
            switch (newCall.UsageTag)
            {
                case UsageTag.Dialer:
                    newCallContext.StateController = stateController;
                    // Automatic dialing starts only for TAPI or Snom agents whose record uses
                    // DialerDialingMode.Automatic.
                    if (stateController.IsTapiOrSnomAgent && newCall.DialingMode == DialerDialingMode.Automatic)
                        newCallContext.TryDialNow();
                    break;
                case UsageTag.EditToGoDialer:
                case UsageTag.Demo:
                    // the following corrects a small bug with result codes like "PAR-NI" which are hidden and without child codes
                    newCall.ResultCode = campaignConfig.ResultCodes.ContainsKey(newCall.LastResult)
                        ? campaignConfig.ResultCodes[newCall.LastResult]
                        : SystemResultCode.GetSystemResultCode(newCall.LastResult);
                    newCall.Comment = newCall.LastComment;
                    // Only unfinished records get their last follow-up resumed.
                    if (!newCall.Finished)
                        newCall.ResumeLastFollowUp();
                    break;
            }

            CheckConfigurations(newCall);

            // Placement uses the same key rule as RegardNewCallContext: positive ToGoId, then demo
            // by campaign id, then the add list.
            if (toGoId > 0)
            {
                if (!newCallContext.IsTentativCrm)
                {
                    // The indexer overwrites any entry with the same key, so completing the same
                    // context twice leaves one entry.
                    currentNewCalls[toGoId] = newCallContext;
                    pendingNewCalls.Remove(toGoId);
                    preViewNewCalls.Remove(toGoId);
                }
                else
                {
                    preViewNewCalls[toGoId] = newCallContext;
                }
            }
            else if (newCallContext.UsageTag == UsageTag.Demo)
            {
                currentDemoNewCalls[newCallContext.CampaignId] = newCallContext;
                pendingDemoNewCalls.Remove(newCallContext.CampaignId);
            }
            else
            {
                currentAddNewCalls.Add(newCallContext);
                pendingAddNewCalls.Remove(newCallContext);
            }

            // Subscribers get the announcement before Changed.
            InvokeNewCallAnnounced(newCallContext);
            InvokeChanged();
        }

        /// <summary>
        /// Attaches a received history to the pending or current context with the same ToGoId. A
        /// null history is ignored, preview and other collections are not searched, and unknown ids
        /// are only logged.
        /// </summary>
        private void HandleNewCallHistoryReceived(object sender, NewCallHistoryEventArgs args)
        {
            NewCallContext newCallContext;
            NewCallHistory history = args.History;
            if (history == null)
                return;
            Logger.TraceM("ToGoId={0}", history.ToGoId);
            if (pendingNewCalls.TryGetValue(history.ToGoId, out newCallContext))
            {
                if (newCallContext != null)
                    newCallContext.History = history;
            }
            else if (currentNewCalls.TryGetValue(history.ToGoId, out newCallContext))
            {
                if (newCallContext != null)
                    newCallContext.History = history;
            }
            else
            {
                Logger.WarnM("unknown ToGoId={0} received", history.ToGoId);
            }
        }

        #endregion

        #region Events
        private void HandleAppointmentBlockedSpansReceived(object sender, AppointmentBlockedSpansEventArgs args)
        {
            try
            {
                InvokeAppointmentBlockedSpansReceived(args.AppointmentBlockedSpans);
            }
            catch (Exception exception)
            {
                Logger.ErrorException(exception, null);
            }
        }

        /// <summary>
        /// Raises the backing delegate of NewCallAnnounced; exceptions from subscribers are logged,
        /// not passed on.
        /// </summary>
        private void InvokeNewCallAnnounced(NewCallContext newCallContext)
        {
            try
            {
                InvokeEventHandler(newCallAnnounced, new NewCallContextEventArgs(newCallContext));
            }
            catch (Exception exception)
            {
                Logger.ErrorException(exception, null);
            }
        }


        private void InvokeAppointmentBlockedSpansReceived(PersonalAppointmentBlockedSpansResponse appointmentBlockedSpans)
        {
            try
            {
                InvokeEventHandler(AppointmentBlockedSpansReceived, new AppointmentBlockedSpansEventArgs(appointmentBlockedSpans));
            }
            catch (Exception exception)
            {
                Logger.ErrorException(exception, null);
            }
        }

        #endregion

        public void RequireAppointmentBlockedSpans(int campaignId, DateTime start, DateTime stop)
        {
            proxy.RequireAppointmentBlockedSpans(campaignId, start, stop);
        }

        /// <summary>
        /// Used by most paths to raise Changed with exceptions logged; DialNowEditToGo,
        /// DialNowAgainWhileRwork and ReleasePendingDialNowEditToGo raise Changed directly instead.
        /// </summary>
        private void InvokeChanged()
        {
            try
            {
                InvokeEventHandler(Changed, EventArgs.Empty);
            }
            catch (Exception exception)
            {
                Logger.ErrorException(exception, null);
            }
        }

        /// <summary>
        /// Hangs up before and after the wrap-up, then releases the context. WrapUpCall throws for
        /// contexts not tagged Dialer, and in that case the second hang-up and the release do not
        /// run.
        /// </summary>
        public void InterruptWrapUp(NewCallContext context)
        {
            stateController.HangUpAgent();
            WrapUpCall(context);
            stateController.HangUpAgent();
            ReleaseNewCallContext(context);
        }

        public void WrapUpCall(NewCallContext context)
        {
            // Only regular dialer contexts may be wrapped up this way; edit contexts use
            // WrapUpToGo.
            if (context.UsageTag != UsageTag.Dialer)
                throw new ArgumentException("UsageTag must be Dialer!");
            proxy.WrapUpCall(context);
            ReleaseNewCallContext(context);
        }

        public void WrapUpToGo(NewCallContext context)
        {
            // Only edit contexts tagged EditToGoAcd or EditToGoDialer are accepted.
            if ((context.UsageTag != UsageTag.EditToGoAcd) && (context.UsageTag != UsageTag.EditToGoDialer))
                throw new ArgumentException("UsageTag must be EditToGoAcd or EditToGoDialer!");
            proxy.WrapUpToGo(context);
            ReleaseNewCallContext(context);
        }

        /// <summary>
        /// Sends only the ToGoId and the rework flag; the context stays registered.
        /// </summary>
        public void PseudoWrapUp(NewCallContext context)
        {
            Logger.Trace("NewCallController.PseudoWrapUp ToGoId={0}, NormalReworkPossible={1}", context.ToGoId, context.NormalReworkPossible);
            proxy.PseudoWrapUp(context.ToGoId, context.NormalReworkPossible);
        }

        public void ExtendedPseudoWrapUp(NewCallContext context, bool normalReworkPossible)
        {
            // Reads the follow-up date from the record, so FollowUp must be set before this is
            // called.
            Logger.Trace("NewCallController.ExtendedPseudoWrapUp ToGoId={0}, StatusTimeWV={1}", context.ToGoId, context.NewCall.FollowUp.DateTimeValue);
            proxy.PseudoWrapUp(context.ToGoId, context.NewCall.FollowUp.DateTimeValue, normalReworkPossible);
        }

        /// <summary>
        /// Give back the NewCall.
        /// </summary>
        /// <param name="newCallContext"></param>
        public void ReleaseNewCall(NewCallContext newCallContext)
        {
            Logger.Trace("NewCallController.ReleaseNewCall ToGoId={0}", newCallContext.ToGoId);
            if (newCallContext.ToGoId > 0 && newCallContext.Editable)
                proxy.ReleaseNewCall(newCallContext.NewCall);
            ReleaseNewCallContext(newCallContext);
            InvokeChanged();
        }

        /// <summary>
        /// Removes a context using the same key rule as placement, then disposes it and raises
        /// Changed. Removing a missing key or item has no effect.
        /// </summary>
        public void ReleaseNewCallContext(NewCallContext newCallContext)
        {
            int toGoId = newCallContext.ToGoId;
            Logger.Trace("NewCallController.ReleaseCall ToGoId={0}", toGoId);
            if (toGoId > 0)
            {
                // A context with a positive ToGoId is also removed from currentAddNewCalls, by
                // reference.
                if (currentAddNewCalls.Contains(newCallContext))
                    currentAddNewCalls.Remove(newCallContext);
                if (pendingNewCalls.ContainsKey(toGoId))
                    pendingNewCalls.Remove(toGoId);
                if (currentNewCalls.ContainsKey(toGoId))
                    currentNewCalls.Remove(toGoId);
                NewCallContext preViewContext;
                // Preview entries are removed only if they hold this exact instance, so another
                // context under the same ToGoId stays.
                if (preViewNewCalls.TryGetValue(toGoId, out preViewContext) && preViewContext == newCallContext)
                    preViewNewCalls.Remove(toGoId);
            }
            else if (newCallContext.UsageTag == UsageTag.Demo)
            {
                pendingDemoNewCalls.Remove(newCallContext.CampaignId);
                currentDemoNewCalls.Remove(newCallContext.CampaignId);
            }
            else
            {
                pendingAddNewCalls.Remove(newCallContext);
                currentAddNewCalls.Remove(newCallContext);
            }
            // Disposed after removal from every collection.
            newCallContext.Dispose();
            InvokeChanged();
        }

        public void SkipCall(NewCallContext newCallContext)
        {
            Logger.Trace("NewCallController.SkipCall ToGoId={0}", newCallContext.ToGoId);
            // The proxy call takes no argument; the context is used only for the log entry.
            proxy.SkipCall();
        }

        public void SearchToGo(SearchToGoFilter filter, bool extendedSearch, EventHandler<SearchToGoEventArgs> searchToGoResponseHandler)
        {
            proxy.SearchToGo(filter, extendedSearch, searchToGoResponseHandler);
        }

        public void RequireNewCallEdit(NewCallEditRequestData requestData)
        {
            proxy.RequireNewCallEdit(requestData);
        }

        public void RequireNewCallDemo(int campaignId)
        {
            proxy.RequireNewCallDemo(campaignId);
        }

        public void AddNewDataSet(int campaignId, string phoneNumber, Service service)
        {
            proxy.AddNewDataSet(campaignId, phoneNumber, service);
        }

        public IEnumerable<CampaignInformation> CampaignInformations => 
            campaignController.CampaignInformations;

        /// <summary>
        /// Preview, add-list and demo contexts are not counted here.
        /// </summary>
        public bool CurrentlyInUse(int toGoId) => 
            pendingNewCalls.ContainsKey(toGoId) || currentNewCalls.ContainsKey(toGoId);

        /// <summary>
        /// Keyed by campaign id, matching how demo contexts are stored.
        /// </summary>
        public bool CurrentlyDemoInUse(int campaignId) => 
            pendingDemoNewCalls.ContainsKey(campaignId) || currentDemoNewCalls.ContainsKey(campaignId);
        public string AgentName => proxy.AgentName;

        /// <summary>
        /// Returns null, after a warning, when the proxy's agent is not a DialerAgent.
        /// </summary>
        public DialerAgent Agent
        {
            get
            {
                DialerAgent dialerAgent = proxy.Agent as DialerAgent;
                if (dialerAgent == null)
                {
                    Logger.WarnM("Agent ist kein OBM-Agent");
                }

                return dialerAgent;
            }
        }

        public string CustomerName => proxy.CustomerName;
        public string AgentUserName => proxy.AgentUserName;
        public string WindowsUserName => proxy.WindowsUserName;
        public string WindowsComputerName => proxy.WindowsComputerName;
        public bool CampaignNamesVisible => CustomerConfig.CampaignNamesVisible;
        public CustomerConfigData CustomerConfig
        {
            get
            {
                CustomerConfigData customerConfigData = ConfigController.CustomerConfig;
                // Falls back to a default instance, so CampaignNamesVisible and
                // ToGoSearchInLabelledCampaigns never dereference null.
                return (customerConfigData ?? new CustomerConfigData());
            }
        }
        public AgentClient.Core.Ums.UmsController UmsController => proxy.UmsController;

        public ConfigController ConfigController => configController;

        /// <summary>
        /// This and the next property use the same condition: only one call-again request may be
        /// outstanding.
        /// </summary>
        public bool AbleToDialNowEditToGo => pendingDialContext == null;

        public bool AbleDialNowAgainWhileRwork => pendingDialContext == null;

        /// <summary>
        /// Counts current contexts only; preview, demo and pending contexts are left out.
        /// </summary>
        public int ContextCount => currentNewCalls.Count + currentAddNewCalls.Count;

        /// <summary>
        /// Checks the usage tag, the campaign permission and that no request is pending, then tags
        /// the context with a handle and sends the call-again request. Environment.TickCount gives
        /// milliseconds since system start as an int, so 5000123 becomes the handle "5000123".
        /// pendingDialContext is set only after the send, so a throwing send leaves no pending
        /// request.
        /// </summary>
        public void DialNowEditToGo(NewCallContext newCallContext)
        {
            if (newCallContext.UsageTag != UsageTag.EditToGoDialer)
                throw new InvalidOperationException("UsageTag must be EditToGoDialer");
            if (!newCallContext.CampaignConfig.ManualCallPersmission)
                throw new InvalidOperationException("ManualCallPersmission required");
            if (!AbleToDialNowEditToGo)
                throw new WaitingForOtherDialRequestException();
            // The handle must be set before WrapUpCallAgain so the request carries it; the record
            // that answers it is matched by this value in ContinuePendingContextCall.
            newCallContext.CallAgainHandle = Environment.TickCount.ToString();
            proxy.WrapUpCallAgain(newCallContext);
            pendingDialContext = newCallContext;
            InvokeEventHandler(DialNowEditToGoRequested, EventArgs.Empty);
            InvokeEventHandler(Changed, EventArgs.Empty);
        }

        /// <summary>
        /// Same sequence as DialNowEditToGo for a regular dialer context during rework. It checks
        /// the rework permission and then also signals the state controller that the call was
        /// released.
        /// </summary>
        public void DialNowAgainWhileRwork(NewCallContext newCallContext)
        {
            if (newCallContext.UsageTag != UsageTag.Dialer)
                throw new InvalidOperationException("UsageTag must be Dialer");
            if (!newCallContext.CampaignConfig.MakeCallWhileReworkPermission)
                throw new InvalidOperationException("MakeCallWhileReworkPermission required");
            if (!AbleToDialNowEditToGo)
                throw new WaitingForOtherDialRequestException();
            newCallContext.CallAgainHandle = Environment.TickCount.ToString();
            proxy.WrapUpCallAgain(newCallContext);
            pendingDialContext = newCallContext;
            InvokeEventHandler(DialNowEditToGoRequested, EventArgs.Empty);
            InvokeEventHandler(Changed, EventArgs.Empty);
            stateController?.InvokeCallReleased();
        }

        public bool PendingDialContextIsWaiting => pendingDialContext != null;

        /// <summary>
        /// Ignored when nothing is pending, and a valid status keeps the request waiting. An
        /// invalid status releases a pending regular dialer context and signals abruption, or
        /// releases a pending edit context through ReleasePendingDialNowEditToGo.
        /// </summary>
        private void HandlePendingDialNowStatusReceived(object sender, PendingDialNowStatusEventArgs args)
        {
            if (pendingDialContext == null)
                return;

            Logger.Debug("NewCallController.HandlePendingDialNowStatusReceived {0} (Handle={1})", args.IsValid, args.CallAgainHandle);

            if (args.IsValid)
                return;

            if (pendingDialContext.UsageTag == UsageTag.Dialer)
            {
                Logger.Warn("NewCallController.HandlePendingDialNowStatusReceived for regular newCall failed (UsageTag == UsageTag.Dialer)");
                pendingDialContext.ReleaseCall();
                pendingDialContext.InvokeAbruption();
                pendingDialContext = null;
            }
            else
                ReleasePendingDialNowEditToGo();
        }

        /// <summary>
        /// Dereferences pendingDialContext, so callers check it for null first. It frees the slot
        /// and notifies both the AbleToDialNowEditToGo property and Changed.
        /// </summary>
        private void ReleasePendingDialNowEditToGo()
        {
            Logger.Trace("NewCallController.ReleasePendingDialNowEditToGo Handle={0}", pendingDialContext.CallAgainHandle);
            pendingDialContext.ReleasePendingDialNowEditToGo();
            pendingDialContext = null;
            InvokePropertyChanged("AbleToDialNowEditToGo");
            InvokeEventHandler(Changed, EventArgs.Empty);
        }

        public VoiceRecordingController CreateVoiceRecordingController(VoiceRecodingSetting voiceRecordingSetting)
        {
            return proxy.CreateVoiceRecordingController(voiceRecordingSetting);
        }

        public bool AllowToUsingMessengerManually => proxy.AllowToUsingMessengerManually;

        /// <summary>
        /// Returns the first current context tagged Dialer, or null if there is none. With several
        /// such contexts, which one comes first depends on Dictionary enumeration order.
        /// </summary>
        public NewCallContext CurrentRegularNewCall
        {
            get
            {
                foreach (NewCallContext newCall in currentNewCalls.Values)
                {
                    if (newCall.UsageTag == UsageTag.Dialer)
                        return newCall;

                }
                return null;
            }
        }

        /// <summary>
        /// An empty id collection sends nothing.
        /// </summary>
        private void TextModuleCollectionRequest(ICollection<int> ids)
        {
            if (ids.Count > 0)
                proxy.Agent.Send(new TextModuleCollectionRequest(proxy.AgentId, ids));
        }

        /// <summary>
        /// Unlike the text-module requests, this sends even when the list is empty.
        /// </summary>
        public void AttachmentRequest(List<int> ids)
        {
            proxy.Agent.Send(new AttachmentRequest(proxy.AgentId, ids));
        }

        public void TextModuleRequest(List<int> ids)
        {
            if (ids.Count > 0)
                proxy.Agent.Send(new Core.TextModules.TextModuleRequest(proxy.AgentId, ids));
        }

        private void HandleAttachmentCallResponse(object sender, AttachmentResponseEventArgs attachmentResponseEventArgs)
        {
            if (AttachmentReceived != null)
                AttachmentReceived(this, attachmentResponseEventArgs);
        }

        private void HandleTextModuleCollectionResponse(object sender, TextModuleCollectionResponseEventArgs eventArgs)
        {
            if (TextModuleCollectionReceived != null)
                TextModuleCollectionReceived(this, eventArgs);
        }

        /// <summary>
        /// Null turns off the reanimate chain in HandleNewCallEditDialerReceived. The caller's list
        /// object is stored, so ids removed by that handler also disappear from the caller's list.
        /// </summary>
        private List<int> reanimateToGoList;
        public List<int> ReanimateToGoList
        {
            get
            {
                return reanimateToGoList;
            }
            set
            {
                reanimateToGoList = value;
            }
        }
        
        public bool ToGoSearchInLabelledCampaigns
        {
            get
            {
                return CustomerConfig.ToGoSearchInLabelledCampaigns;
            }
        }
        public bool SearchAllPhoneNumbersFeatured
        {
            get
            {
                // System.Version compares components as numbers: 6.5.20 passes, while 6.5.3 does
                // not because 3 < 19.
                return proxy.Agent.ServerVersion >= new Version("6.5.19");
            }
        }

        private void HandleTextModuleResponse(object sender, TextModuleResponseEventArgs eventArgs)
        {
            TextModuleReceived?.Invoke(this, eventArgs);
        }
        private void HandleEditToGoFailed(object sender, GeneralResponseEventArgs eventArgs)
        {
            EditToGoFailed?.Invoke(this, eventArgs);
        }

        private void HandleSearchToGoFailed(object sender, GeneralResponseEventArgs eventArgs)
        {
            SearchToGoFailed?.Invoke(this, eventArgs);
        }
        private void HandleWrapUpReceived(object sender, EventArgs eventArgs)
        {
            WrapUpReceived?.Invoke(this, eventArgs);
        }

        /// <summary>
        /// Acts only when exactly one current context exists, so the loop body runs once; with zero
        /// or several contexts nothing happens.
        /// </summary>
        public void DialNow()
        {
            if (currentNewCalls.Count != 1)
                return;
            foreach (KeyValuePair<int, NewCallContext> keyValue in currentNewCalls)
            {
                keyValue.Value.DialNow();
            }
        }

        /// <summary>
        /// Same single-context rule as DialNow.
        /// </summary>
        public void HangUp()
        {
            if (currentNewCalls.Count != 1)
                return;
            foreach (KeyValuePair<int, NewCallContext> keyValue in currentNewCalls)
            {
                keyValue.Value.HangUp();
            }
        }

        /// <summary>
        /// Each loop keeps aborting the first remaining entry until its collection is empty, so it
        /// ends only if Abort takes the context out of that collection, for example through
        /// ReleaseNewCallContext.
        /// </summary>
        internal void CloseAllNewCallContextDialer()
        {
            while (pendingNewCalls.Values.Count > 0)
            {
                pendingNewCalls.Values.First().Abort();
            }
            while (currentNewCalls.Values.Count > 0)
            {
                currentNewCalls.Values.First().Abort();
            }
            while (preViewNewCalls.Values.Count > 0)
            {
                preViewNewCalls.Values.First().Abort();
            }
            while (pendingAddNewCalls.Count > 0)
            {
                pendingAddNewCalls.First().Abort();
            }
            while (currentAddNewCalls.Count > 0)
            {
                currentAddNewCalls.First().Abort();
            }
            while (pendingDemoNewCalls.Values.Count > 0)
            {
                pendingDemoNewCalls.Values.First().Abort();
            }
            while (currentDemoNewCalls.Values.Count > 0)
            {
                currentDemoNewCalls.Values.First().Abort();
            }
        }
    }
}
