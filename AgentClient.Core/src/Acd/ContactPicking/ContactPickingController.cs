/*
 * Keeps the agent's list of pickable calls and non-voice items current and sends the request when
 * the agent picks one. QueryPickableItems and StartRequery send two list requests through the
 * AcdAgent. The answers arrive in the registered message handlers, and each answer is merged with
 * the last list of the other kind before DataRefreshed is raised. While autoRefresh is set, each
 * answer re-arms its timer, and the timer callback sends the next request, so polling continues
 * only as long as answers keep coming. State and connection events recompute AbleToPickCall and
 * AbleToPickUms, and the pick methods check those flags first.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Reflection;
using System.Threading;
using AgentClient.Core.Acd.CallPicking;
using AgentClient.Core.Acd.ConfigData;
using AgentClient.Core.Acd.EmailPicking;
using AgentClient.Core.Acd.ExtendedStates;
using AgentClient.Core.Acd.GroupData;
using AgentClient.Core.Acd.Ums.UmsStates;
using AgentClient.Core.Annotations;
using AgentClient.Core.Common;
using AgentClient.Core.Communication;
using AgentClient.Core.CustomEventArgs;
using AgentClient.Core.Enums;
using AgentClient.CrossCutting.Logger;

namespace AgentClient.Core.Acd.ContactPicking
{
    public class ContactPickingController : ControllerBase, IDisposable
    {
        private readonly AcdAgent acdAgent;
        private readonly ConfigController configController;

        /// <summary>
        /// Set by StartRequery and cleared by StopRequery; the response handlers re-arm their timer
        /// only while it is true.
        /// </summary>
        private bool autoRefresh;

        public event EventHandler<StringEventArgs> CallPickedByOtherAgent;
        public event EventHandler<BoolEventArgs> PickEmailSuccessfulResponse;
        public event EventHandler AbleToPickCallChanged;
        public event EventHandler AbleToPickUmsChanged;
        public event EventHandler<PickAbleContactResponseEventArgs> DataRefreshed;
        public event EventHandler GroupListUpdated;

        /// <summary>
        /// The last list of each kind is kept so that an answer of one kind can be shown together
        /// with the latest list of the other; both start empty, so the first DataRefreshed holds
        /// only one kind.
        /// </summary>
        private List<PickAbleEmail> lastReceivedPickAbleEmails = new List<PickAbleEmail>();
        private List<PickAbleCall> lastReceivedPickAbleCalls = new List<PickAbleCall>();
        /// <summary>
        /// Rebuilt in place from the agent config; AllowedFilterGroupNames hands out this same
        /// instance, so callers see it cleared and refilled.
        /// </summary>
        private List<string> allowedFilterGroupNames = new List<string>();
        /// <summary>
        /// The group and channel filters are sent with every list request and stay in force until
        /// replaced.
        /// </summary>
        private List<int> searchFilterGroupIds = new List<int>();
        private List<int> searchFilterChannelIds = new List<int>();
        /// <summary>
        /// In milliseconds; the constructor overwrites this default with the configured non-voice
        /// interval.
        /// </summary>
        private int RequestIntervalNonVoice = 30000;

        private readonly Timer refreshTimerCall;
        private readonly Timer refreshTimerMail;

        private const int RequestIntervalCall = 1000;

        private bool ableToPickCall;
        private bool ableToPickUms;

        private bool isDisposed;
        private bool umsInboundPickingFeatured;

        /// <summary>
        /// Exceptions are logged and not rethrown, so a failure part way through leaves an instance
        /// whose later steps never ran.
        /// </summary>
        public ContactPickingController(AcdAgent acdAgent, ConfigController configController)
        {
            try
            {
                this.acdAgent = acdAgent;
                this.configController = configController;

                // Timers made with only a callback do not fire until Change arms them.
                refreshTimerCall = new Timer(HandleRefreshTimerCallBackCall);
                refreshTimerMail = new Timer(HandleRefreshTimerCallBackMail);
                configController.AgentConfigDataChanged += HandleAgentConfigDataChanged;
                // A snapshot of the config flag; later changes reach this class only through the
                // UmsInboundPickingFeatured setter.
                umsInboundPickingFeatured = configController.UmsInboundPickingFeatured;
                RequestIntervalNonVoice = configController.NonVoiceRequestInterval;

                CreateAllowedGroupsList();
                RegisterMessageHandler();
                RefreshProperties();
            }
            catch (Exception exception)
            {
                Logger.ErrorException(exception);
            }
        }

        private void HandleAgentConfigDataChanged(object sender, EventArgs e)
        {
            CreateAllowedGroupsList();
        }

        /// <summary>
        /// Maps each allowed group id to its name and skips groups that come back null or have an
        /// empty name. For ids 3 and 7, where group 7 has no name, the list ends up holding only
        /// group 3's name.
        /// </summary>
        private void CreateAllowedGroupsList()
        {
            List<int> agentConfigAllowedGroupIds = configController.AgentConfig.AllowedGroupIds;

            allowedFilterGroupNames.Clear();

            foreach (int agentConfigAllowedGroupId in agentConfigAllowedGroupIds)
            {
                AcdGroup group = configController.Groups.All[agentConfigAllowedGroupId];

                if (!string.IsNullOrEmpty(group?.Name))
                {
                    allowedFilterGroupNames.Add(group.Name);    
                }
            }
            // Raised after every rebuild, even when the names did not change, and with null args,
            // so handlers must not read e.
            GroupListUpdated?.Invoke(this, null);
        }

        /// <summary>
        /// The setter raises AbleToPickCallChanged only when the value actually changes, so
        /// RefreshProperties can run often without flooding listeners.
        /// </summary>
        [UsedImplicitly]
        public bool AbleToPickCall
        {
            get
            {
                return ableToPickCall;
            }
            set
            {
                if (ableToPickCall == value) return;
                ableToPickCall = value;
                InvokeEventHandler(AbleToPickCallChanged, EventArgs.Empty);
            }
        }

        [UsedImplicitly]
        public bool AbleToPickUms
        {
            get
            {
                return ableToPickUms;
            }
            set
            {
                if (ableToPickUms == value) return;
                ableToPickUms = value;
                InvokeEventHandler(AbleToPickUmsChanged, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Write-only and used only by QueryPickableItems; it replaces the group id filter and
        /// skips names that resolve to null. For ["A", "X"] where "X" resolves to null, only A's
        /// ItemId remains. An empty list clears the group filter.
        /// </summary>
        private List<string> SearchFilterGroupNames
        {
            set
            {
                searchFilterGroupIds.Clear();
                foreach (string groupName in value)
                {
                    AcdGroup group = configController.Groups.All[groupName];
                    if (group != null)
                    {
                        searchFilterGroupIds.Add(group.ItemId);
                    }
                }
            }
        }

        /// <summary>
        /// Replaces the channel filter with this single channel and keeps the current group filter,
        /// then asks for emails and then for calls.
        /// </summary>
        public void QueryPickableItems(ContactPickingChannel channel)
        {
            searchFilterChannelIds.Clear();
            searchFilterChannelIds.Add((int)channel);
            RequirePickAbleEmails();
            RequirePickAbleCalls();
        }

        /// <summary>
        /// Replaces the group filter and keeps the current channel filter.
        /// </summary>
        public void QueryPickableItems(List<string> groupNames)
        {
            SearchFilterGroupNames = groupNames;
            RequirePickAbleEmails();
            RequirePickAbleCalls();
        }

        public TimeSpan AgentDiffTimeSpan
        {
            get {return acdAgent.DiffTimeSpan;}
        }

        /// <summary>
        /// Write-only; every write recomputes both ability flags, which can raise their change
        /// events.
        /// </summary>
        internal bool UmsInboundPickingFeatured
        {
            set
            {
                umsInboundPickingFeatured = value;
                RefreshProperties();
            }
        }

        public List<string> AllowedFilterGroupNames
        {
            get { return allowedFilterGroupNames; }
        }

        /// <summary>
        /// Requests both lists at once; the timers are armed only when the answers arrive, not
        /// here.
        /// </summary>
        public void StartRequery()
        {
            try
            {
                if (isDisposed)
                    return;

                Logger.Debug("{0}.{1}", MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);
                // The flag is set before the requests go out, so their answers re-arm the timers.
                autoRefresh = true;
                RequirePickAbleEmails();
                RequirePickAbleCalls();
            }
            catch (Exception exception)
            {
                Logger.ErrorException(exception);
            }
        }

        /// <summary>
        /// Clearing the flag first means answers that come in later leave the timers off; both
        /// timers are then disarmed.
        /// </summary>
        public void StopRequery()
        {
            try
            {
                if (isDisposed)
                    return;

                Logger.Debug("{0}.{1}", MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);
                autoRefresh = false;
                SwitchRefreshTimerOffCall();
                SwitchRefreshTimerOffMail();
            }
            catch (Exception exception)
            {
                Logger.ErrorException(exception);
            }
        }

        /// <summary>
        /// Chooses the request by runtime type: calls pass their AgentId and item id, emails pass
        /// only the item id, and any other PickAbleItem type is ignored.
        /// </summary>
        public void PickContactItem(PickAbleItem pickAbleItem)
        {
            try
            {
                Logger.Debug("{0}.{1}", MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);

                if (pickAbleItem is PickAbleCall)
                    PickCall( ((PickAbleCall)pickAbleItem).AgentId, pickAbleItem.PickableItemId);
                else if(pickAbleItem is PickAbleEmail) PickNonVoice(pickAbleItem.PickableItemId);
            }
            catch (Exception exception)
            {
                Logger.ErrorException(exception);
            }
        }

        /// <summary>
        /// Deregistering first means a repeated call does not subscribe the agent events twice.
        /// </summary>
        private void RegisterMessageHandler()
        {
            try
            {
                DeregisterMessageHandler();
                Logger.Debug("{0}.{1}", MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);

                acdAgent.RegisterMessageHandler(PowerMessageId.AcdPickableEmailsResponse, HandlePickAbleEmailsResponse);
                acdAgent.RegisterMessageHandler(PowerMessageId.AcdTransitPickEmailResponse, HandlePickEmailResponse);
                acdAgent.RegisterMessageHandler(PowerMessageId.AcdPickableCallsResponse, HandlePickableAgentsResponse);
                acdAgent.RegisterMessageHandler(PowerMessageId.AcdPickAgentsCallResponse, HandlePickAgentsCallResponse);
                acdAgent.RegisterMessageHandler(PowerMessageId.AcdCallPickedByAgentResponse, HandleCallPickedByAgentResponse);

                // Extended-state and UMS-state changes share one handler, because both only need
                // the flags recomputed.
                acdAgent.ExtendStateChanged += HandleStateChanged;
                acdAgent.UmsStateChanged += HandleStateChanged;
                acdAgent.ConnectionStateChanged += HandleConnectionStateChanged;
            }
            catch (Exception exception)
            {
                Logger.ErrorException(exception);
            }
        }

        private void DeregisterMessageHandler()
        {
            try
            {
                Logger.Debug("{0}.{1}", MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);

                acdAgent.DeregisterMessageHandler(PowerMessageId.AcdPickableEmailsResponse, HandlePickAbleEmailsResponse);
                acdAgent.DeregisterMessageHandler(PowerMessageId.AcdTransitPickEmailResponse, HandlePickEmailResponse);
                acdAgent.DeregisterMessageHandler(PowerMessageId.AcdPickableCallsResponse, HandlePickableAgentsResponse);
                acdAgent.DeregisterMessageHandler(PowerMessageId.AcdPickAgentsCallResponse, HandlePickAgentsCallResponse);
                acdAgent.DeregisterMessageHandler(PowerMessageId.AcdCallPickedByAgentResponse, HandleCallPickedByAgentResponse);

                acdAgent.ExtendStateChanged -= HandleStateChanged;
                acdAgent.UmsStateChanged -= HandleStateChanged;
                acdAgent.ConnectionStateChanged -= HandleConnectionStateChanged;
            }
            catch (Exception exception)
            {
                Logger.ErrorException(exception);
            }
        }

        /// <summary>
        /// AbleToPickUms needs all four conditions. For example, with the feature on, the agent
        /// able and the connection confirmed, a UmsStateValue other than Idle still yields false.
        /// </summary>
        private void RefreshProperties()
        {
            try
            {
                AbleToPickCall = acdAgent.AbleToPickCall && acdAgent.ConnectionConfirmed;
                AbleToPickUms = umsInboundPickingFeatured && acdAgent.AbleToPickUms && acdAgent.ConnectionConfirmed && acdAgent.UmsStateValue == UmsStateValues.Idle;
            }
            catch (Exception exception)
            {
                Logger.ErrorException(exception);
            }
        }

        /// <summary>
        /// A nonzero agentId asks for the call that is at that agent, and callId is not sent. Zero
        /// asks for the queued call identified by callId.
        /// </summary>
        private void PickCall(int agentId, int callId)
        {
            try
            {
                Logger.Debug("{0}.{1}, agentId: {2}, callId: {3}", MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, agentId, callId);
                if (AbleToPickCall)
                {
                    if (agentId != 0)
                    {
                        acdAgent.Send(new PickAgentsCallRequest(acdAgent.GetAgentId, agentId));
                    }
                    else
                        acdAgent.Send(new PickQueueCallRequest(acdAgent.GetAgentId, callId, null));
                }
                else
                {
                    string message = string.Format("acdAgent.AbleToPickCall: {0}, acdAgent.ConnectionConfirmed: {1}", acdAgent.AbleToPickCall, acdAgent.ConnectionConfirmed);
                    // This is caught by the method's own catch and only logged, so callers get no
                    // error when picking is not allowed.
                    throw new InvalidStateOrNotPermittedException(message);
                }
            }
            catch (Exception exception)
            {
                Logger.ErrorException(exception);
            }
        }

        /// <summary>
        /// Like PickCall, a refusal is thrown and then caught and logged inside the method, so
        /// callers never see it.
        /// </summary>
        private  void PickNonVoice(int umsId)
        {
            try
            {
                Logger.DebugM("umsId={0}", umsId);
                if (!AbleToPickUms)
                {
                    string message = string.Format("umsInboundPickingFeatured: {0}, acdAgent.AbleToPickUms: {1}, acdAgent.ConnectionConfirmed: {2}, acdAgent.UmsStateValue == UmsStateValues.Idle: {3}", umsInboundPickingFeatured, acdAgent.AbleToPickUms, acdAgent.ConnectionConfirmed, acdAgent.UmsStateValue == UmsStateValues.Idle);
                    throw new InvalidStateOrNotPermittedException(message);
                }
                acdAgent.Send(new PickAgentsEmailRequest(acdAgent.GetAgentId, umsId));
            }
            catch (Exception exception)
            {
                Logger.ErrorException(exception);
            }
        }

        private void RequirePickAbleCalls()
        {
            try
            {
                // Sends the current filter lists; empty lists go out as they are.
                acdAgent.Send(new PickAbleCallsRequest(acdAgent.GetAgentId, searchFilterGroupIds, searchFilterChannelIds));
            }
            catch (Exception exception)
            {
                Logger.ErrorException(exception);
            }
        }

        private void RequirePickAbleEmails()
        {
            try
            {
                acdAgent.Send(new PickAbleEmailsRequest(acdAgent.GetAgentId, searchFilterGroupIds, searchFilterChannelIds));
            }
            catch (Exception exception)
            {
                Logger.ErrorException(exception);
            }
        }

        private void SwitchRefreshTimerOnMail()
        {
            try
            {
                // The period is set too, but the callback disarms the timer before anything else,
                // so each arming yields one request.
                refreshTimerMail.Change(RequestIntervalNonVoice, RequestIntervalNonVoice);
            }
            catch (Exception exception)
            {
                Logger.ErrorException(exception);
            }
        }

        private void SwitchRefreshTimerOffMail()
        {
            try
            {
                refreshTimerMail.Change(Timeout.Infinite, Timeout.Infinite);
            }
            catch (Exception exception)
            {
                Logger.ErrorException(exception);
            }
        }

        private void SwitchRefreshTimerOnCall()
        {
            try
            {
                refreshTimerCall.Change(RequestIntervalCall, RequestIntervalCall);
            }
            catch (Exception exception)
            {
                Logger.ErrorException(exception);
            }
        }

        private void SwitchRefreshTimerOffCall()
        {
            try
            {
                // Stops the timer even after Dispose. Dispose does not
                // dispose the timers, so a timer can still fire then.
                if (refreshTimerCall != null)
                    refreshTimerCall.Change(Timeout.Infinite, Timeout.Infinite);
            }
            catch (Exception exception)
            {
                Logger.ErrorException(exception);
            }
        }

        /// <summary>
        /// Disarms first, so the next request goes out only after this one is answered and
        /// autoRefresh re-arms the timer. The real cycle is therefore the answer time plus 1000 ms.
        /// </summary>
        private void HandleRefreshTimerCallBackCall(object state)
        {
            SwitchRefreshTimerOffCall();
            RequirePickAbleCalls();
        }

        /// <summary>
        /// Same one-shot pattern as the call timer, using RequestIntervalNonVoice.
        /// </summary>
        private void HandleRefreshTimerCallBackMail(object state)
        {
            SwitchRefreshTimerOffMail();
            RequirePickAbleEmails();
        }

        /// <summary>
        /// Re-arms the mail timer, stores the new emails, and raises DataRefreshed with calls
        /// first, then emails, stamped with this answer's Topicality.
        /// </summary>
        private void HandlePickAbleEmailsResponse(object sender, PowerMessage message)
        {
            try
            {
                var response = (PickAbleEmailsResponse)message;
                if (autoRefresh)
                    SwitchRefreshTimerOnMail();

                lastReceivedPickAbleEmails = response.PickAbleEmails;

                List<PickAbleItem> combinedLists = new List<PickAbleItem>();
                combinedLists.AddRange(lastReceivedPickAbleCalls);
                combinedLists.AddRange(response.PickAbleEmails);
                InvokeEventHandler(DataRefreshed, new PickAbleContactResponseEventArgs(combinedLists, response.Topicality));
            }
            catch (Exception exception)
            {
                Logger.ErrorException(exception);
            }
        }

        private void HandlePickEmailResponse(object sender, PowerMessage message)
        {
            try
            {
                var pickAgentsEmailResponse = (PickAgentsEmailResponse)message;
                Logger.Debug("{0}.{1}, successful={2}", MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, pickAgentsEmailResponse.Successfull);

                InvokeAsyncEventHandler(PickEmailSuccessfulResponse, new BoolEventArgs(pickAgentsEmailResponse.Successfull));
            }
            catch (Exception exception)
            {
                Logger.ErrorException(exception);
            }
        }

        /// <summary>
        /// Handles the pickable-calls answer. An answer for another agent id is logged and dropped
        /// before the timer or the stored list is touched.
        /// </summary>
        private void HandlePickableAgentsResponse(object sender, PowerMessage message)
        {
            try
            {
                var pickAbleCallsResponse = (PickAbleCallsResponse)message;
                if (!(acdAgent.AgentId == pickAbleCallsResponse.AgentId))
                {
                    Logger.Error("{0}.{1}, PickAbleCallsResponse with TransactionId {2} for AgentId {3} received", MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, pickAbleCallsResponse.TransactionId, pickAbleCallsResponse.AgentId);
                    return;
                }

                if (autoRefresh)
                    SwitchRefreshTimerOnCall();

                lastReceivedPickAbleCalls = pickAbleCallsResponse.PickAbleCalls;

                // Calls come first, then the last emails, matching the order used in the email
                // handler.
                List<PickAbleItem> combinedLists = new List<PickAbleItem>();
                combinedLists.AddRange(pickAbleCallsResponse.PickAbleCalls);
                combinedLists.AddRange(lastReceivedPickAbleEmails);
                InvokeEventHandler(DataRefreshed, new PickAbleContactResponseEventArgs(combinedLists, pickAbleCallsResponse.Topicality));
            }
            catch (Exception exception)
            {
                Logger.ErrorException(exception);
            }
        }

        /// <summary>
        /// Only logs whether the pick succeeded; no event is raised for it.
        /// </summary>
        private static void HandlePickAgentsCallResponse(object sender, PowerMessage message)
        {
            try
            {
                var pickAgentsCallResponse = (PickAgentsCallResponse)message;
                Logger.Debug("{0}, successful={1}", Logger.GetMyFullName(), pickAgentsCallResponse.Successful);
            }
            catch (Exception exception)
            {
                Logger.ErrorException(exception);
            }
        }

        /// <summary>
        /// CallPickedByOtherAgent fires only when the picking agent id differs from this agent's,
        /// so the agent's own picks are not reported.
        /// </summary>
        private void HandleCallPickedByAgentResponse(object sender, PowerMessage message)
        {
            try
            {
                Logger.Debug(Logger.GetMyFullName());
                var response = (AcdCallPickedByAgentResponse)message;

                if (!(acdAgent.AgentId == response.PickedByAgentId))
                {
                    InvokeAsyncEventHandler(CallPickedByOtherAgent, new StringEventArgs(response.PickedByAgentName));
                }
            }
            catch (Exception exception)
            {
                Logger.ErrorException(exception);
            }
        }

        private void HandleStateChanged(object sender, EventArgs e)
        {
            try
            {
                Logger.Debug("{0}.{1}", MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);
                RefreshProperties();
            }
            catch (Exception exception)
            {
                Logger.ErrorException(exception);
            }
        }

        private void HandleConnectionStateChanged(object sender, ConnectionStateChangedEventArgs e)
        {
            try
            {
                Logger.Debug("{0}.{1}", MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);
                RefreshProperties();
            }
            catch (Exception exception)
            {
                Logger.ErrorException(exception);
            }
        }

        /// <summary>
        /// Guarded by isDisposed, so a second call does nothing. After it runs, StartRequery and
        /// StopRequery return at once.
        /// </summary>
        public void Dispose()
        {
            try
            {
                if (isDisposed)
                    return;

                configController.AgentConfigDataChanged -= HandleAgentConfigDataChanged;
                DeregisterMessageHandler();
                isDisposed = true;
            }
            catch (Exception exception)
            {
                Logger.ErrorException(exception);
            }
        }
    }
}
