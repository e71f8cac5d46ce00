/*
 * Connects the agent client to the server for dialer and to-go records. Public methods build
 * request commands and pass them to Send. Handlers registered in the constructor cast each
 * incoming PowerMessage to its concrete type and raise it again as an event. Pending wrap-ups are
 * kept by ToGoId until a WrapUpResponse removes one or a failure response clears them all. Search
 * callbacks are stored under a generated handle and looked up when the matching response comes
 * back.
 */
using System;
using System.Collections.Generic;
using AgentClient.Core.Communication;
using AgentClient.Core.Common;
using AgentClient.Core.CustomEventArgs;
using AgentClient.Core.Dialer.CampaignBlocking;
using AgentClient.Core.Dialer.ConfigData;
using AgentClient.Core.Enums;
using AgentClient.Core.Guideline;
using AgentClient.Core.TextModules;
using AgentClient.Core.VoiceRecording;
using AgentClient.CrossCutting.Logger;
using AgentClient.Core.Ums;

namespace AgentClient.Core.Dialer.ToGo
{
    /// <summary>
    /// Wires every message id it handles in the constructor, so an instance receives responses as
    /// soon as it exists; subscribers then attach to the public events.
    /// </summary>
    internal class NewCallProxy : ProxyBase
    {
        /// <summary>
        /// Gives each SearchToGo request its handle and is built with the bounds 0 and
        /// short.MaxValue; the server echoes the handle back in SearchToGoResponse.Handle.
        /// </summary>
        private readonly IdGenerator requestIdGenerator = new IdGenerator(0, short.MaxValue);

        /// <summary>
        /// Keyed by ToGoId and holds at most one wrap-up per record. WrapUpCall, WrapUpCallAgain
        /// and WrapUpToGo add entries, HandleWrapUpResponse removes one, and a wrap-up failure
        /// response clears the whole map.
        /// </summary>
        private readonly Dictionary<int, WrapUpCall> pendingWrapUps;
        /// <summary>
        /// Maps a search handle to the caller's callback; a response whose handle has no entry here
        /// is dropped without notice.
        /// </summary>
        private readonly Dictionary<int, EventHandler<SearchToGoEventArgs>> searchToGoResponseHandlerDictionary;

        private readonly StateController stateController;
        private readonly ConfigController configController;
        private readonly CampaignBlockingController campaignBlockingController;
        private readonly UmsController umsController;

        /// <summary>
        /// Stays null until CreateVoiceRecordingController runs; it is replaced on each later call
        /// and unsubscribed in the finalizer.
        /// </summary>
        private VoiceRecordingController voiceRecordingController;

        /// <summary>
        /// Leaves stateController and campaignBlockingController null. CampaignController then
        /// returns null, and CreateVoiceRecordingController, which dereferences stateController,
        /// needs the other constructor.
        /// </summary>
        public NewCallProxy(Agent agent, ConfigController configController)
            : base(agent)
        {
            pendingWrapUps = new Dictionary<int, WrapUpCall>();
            searchToGoResponseHandlerDictionary = new Dictionary<int, EventHandler<SearchToGoEventArgs>>();

            stateController = null;
            this.configController = configController;
            campaignBlockingController = null;
            // Both constructors build their own UmsController over a fresh UmsProxy for the same
            // agent.
            umsController = new UmsController(new UmsProxy(agent));
            // Runs last, after both dictionaries exist, so a handler never sees an unset map.
            RegisterMessageHandler();
        }



        /// <summary>
        /// Full constructor; the state and campaign-blocking controllers it takes are what the
        /// voice-recording and search paths rely on.
        /// </summary>
        public NewCallProxy(Agent agent, 
                            StateController stateController, 
                            ConfigController configController, 
                            CampaignBlockingController campaignBlockingController)
            : base(agent)
        {
            pendingWrapUps = new Dictionary<int, WrapUpCall>();
            searchToGoResponseHandlerDictionary = new Dictionary<int, EventHandler<SearchToGoEventArgs>>();
            this.stateController = stateController;
            this.configController = configController;
            this.campaignBlockingController = campaignBlockingController;
            umsController = new UmsController(new UmsProxy(agent));
            RegisterMessageHandler();
        }

        /// <summary>
        /// Binds the server reply ids to their handlers. The general-response registrations below
        /// route failures of the outgoing WrapUp, WrapUpToGo, EditToGo and SearchToGo requests.
        /// </summary>
        private void RegisterMessageHandler()
        {
            RegisterMessageHandler(PowerMessageId.SearchToGoResponse, HandleSearchToGoResponse);
            RegisterMessageHandler(PowerMessageId.EditToGoResponseAcd, HandleEditToGoResponseAcd);
            RegisterMessageHandler(PowerMessageId.EditToGoResponseDialer, HandleEditToGoResponseDialer);
            RegisterMessageHandler(PowerMessageId.DialerNewCall, HandleDialerNewCall);
            RegisterMessageHandler(PowerMessageId.TentativNewCall, HandleTentativNewCall);
            RegisterMessageHandler(PowerMessageId.DialerNewCallHistory, HandleDialerNewCallHistory);
            RegisterMessageHandler(PowerMessageId.WrapUpResponse, HandleWrapUpResponse);
            RegisterMessageHandler(PowerMessageId.PersonalAppointmentBlockedSpansResponse, HandlePersonalAppointmentBlockedSpansResponse);

            RegisterMessageHandler(PowerMessageId.GuidelineResponse, HandleGuidelineResponse);
            RegisterMessageHandler(PowerMessageId.CheckPhoneNumberResponse, HandleCheckPhoneNumberResponse);
            RegisterMessageHandler(PowerMessageId.CheckManualCallActiveResponse, HandleCheckManualCallActiveResponse);
            RegisterMessageHandler(PowerMessageId.DemoNewCallResponse, HandleDemoNewCall);
            RegisterMessageHandler(PowerMessageId.CompleteNewCallByHttpRequest, HandleWrapUpByHttpRequest);
            RegisterMessageHandler(PowerMessageId.AttachmentResponse, HandleAttachmentCallResponse);
            
            RegisterMessageHandler(PowerMessageId.TextModuleCollectionResponse, HandleTextModuleCollectionResponse);
            RegisterMessageHandler(PowerMessageId.TextModuleResponse, HandleTextModuleResponse);

            // Plain and to-go wrap-ups share one failure handler, so a failure of either clears
            // all pending wrap-ups.
            RegisterGeneralResponseHandler(PowerMessageId.WrapUp, HandleWrapUpGeneralResponse);
            RegisterGeneralResponseHandler(PowerMessageId.WrapUpToGo, HandleWrapUpGeneralResponse);
            
            RegisterGeneralResponseHandler(PowerMessageId.EditToGoRequest, HandleEditToGoGeneralResponse);
            RegisterGeneralResponseHandler(PowerMessageId.SearchToGoRequest, HandleSearchEditToGoGeneralResponse);
        }

        #region GeneralResponse
        public event EventHandler<GeneralResponseEventArgs> WrapUpFailed;
        /// <summary>
        /// Raises WrapUpFailed and always sends an error report; pending wrap-up entries are
        /// cleared so the wrap-up can be sent again.
        /// </summary>
        private void HandleWrapUpGeneralResponse(object sender, PowerMessage message)
        {
            var generalResponse = (GeneralResponse)message;
            // Every entry is dropped, not only the one that failed, so a later WrapUpCall for any
            // record is not turned away as a duplicate.
            pendingWrapUps.Clear();
            InvokeEventHandlerUnsynchronized(WrapUpFailed, new GeneralResponseEventArgs(generalResponse));

            SendErrorReport(String.Format("WrapUpRequest failed: {0}", generalResponse), true);
        }
        #endregion GeneralResponse

        #region GeneralResponse
        public event EventHandler<GeneralResponseEventArgs> EditToGoFailed;
        /// <summary>
        /// Raises EditToGoFailed for every failure code, but sends an error report only when the
        /// code is NoDataset.
        /// </summary>
        private void HandleEditToGoGeneralResponse(object sender, PowerMessage message)
        {
            var generalResponse = (GeneralResponse)message;
            InvokeEventHandlerUnsynchronized(EditToGoFailed, new GeneralResponseEventArgs(generalResponse));

            if (generalResponse.Code == ResponseCode.NoDataset)
                SendErrorReport(String.Format("EditToGo failed: {0}", generalResponse), true);
        }
        #endregion GeneralResponse

        #region GeneralResponse
        public event EventHandler<GeneralResponseEventArgs> SearchToGoFailed;
        /// <summary>
        /// Only raises SearchToGoFailed; the callback stored for that search's handle is not
        /// called.
        /// </summary>
        private void HandleSearchEditToGoGeneralResponse(object sender, PowerMessage message)
        {
            var generalResponse = (GeneralResponse)message;
            InvokeEventHandlerUnsynchronized(SearchToGoFailed, new GeneralResponseEventArgs(generalResponse));
        }
        #endregion GeneralResponse

        /// <summary>
        /// Finalizer: detaches the voice-recording handler from the state controller only when both
        /// exist, then calls Dispose.
        /// </summary>
        ~NewCallProxy()
        {
            if (voiceRecordingController != null && stateController != null)
                stateController.VoiceRecordingStateChanged -= voiceRecordingController.HandleVoiceRecStatus;
            Dispose();
        }

       

        #region SearchToGo
	    /// <summary>
	    /// The callback is stored before Send, so a response that arrives at once still finds it. A
	    /// second search gets a new handle and its own callback.
	    /// </summary>
	    public void SearchToGo(SearchToGoFilter filter, bool extendedSearch,  EventHandler<SearchToGoEventArgs> searchToGoResponseHandler)
        {
            var handle = requestIdGenerator.GenerateId();
            searchToGoResponseHandlerDictionary[handle] = searchToGoResponseHandler;

            var request = new SearchToGoRequest(GetAgentId, handle, filter, extendedSearch);
            Send(request);
        }

        /// <summary>
        /// Exceptions from the cast, the lookup or the caller's callback are all caught here and
        /// logged, so none reach the message dispatcher.
        /// </summary>
        private void HandleSearchToGoResponse(object sender, PowerMessage message)
        {
            try
            {
                var response = (SearchToGoResponse)message;

                EventHandler<SearchToGoEventArgs> searchToGoResponseHandler;
                if (!searchToGoResponseHandlerDictionary.TryGetValue(response.Handle, out searchToGoResponseHandler))
                    return;

                foreach (var searchToGoEntry in response.SearchToGoEntrys)
                {
                    // Both provider slots get the same campaignBlockingController, which is null
                    // if the short constructor was used.
                    searchToGoEntry.CampaignNameProvider = CampaignController;
                    searchToGoEntry.CampaignStatusProvider = CampaignController;    
                }

                searchToGoResponseHandler.Invoke(this, new SearchToGoEventArgs(response));
            }
            catch (Exception e)
            {
                Logger.ErrorException(e);
            }
        }
        #endregion SearchToGo

        
        /// <summary>
        /// Sends the edit request with no callback. Replies come back through
        /// HandleEditToGoResponseAcd or HandleEditToGoResponseDialer, and an EditToGoRequest
        /// failure comes back through EditToGoFailed.
        /// </summary>
        public void RequireNewCallEdit(NewCallEditRequestData requestData)
        {
            Logger.Trace("NewCallProxy.RequireNewCallEdit ToGoId={0}", requestData.ToGoId);
            var request = new NewCallEditRequest(GetAgentId, requestData, null);

            Send(request);
        }

    
        /// <summary>
        /// The demo call comes back as DemoNewCallResponse and is raised as
        /// NewCallDialerDemoReceived.
        /// </summary>
        public void RequireNewCallDemo(int campaignId)
        {
            Logger.Trace("NewCallProxy.RequireNewCallDemo CampaignId={0}", campaignId);
            var request = new NewCallDemoRequest(GetAgentId, campaignId);
                
            Send(request);
        }

        /// <summary>
        /// The answer arrives as GuidelineResponse and is raised as GuidelineReceived.
        /// </summary>
        public void InquireGuideline(int guidelineId)
        {
            Logger.Trace("NewCallProxy.InquireGuideline GuidelineId={0}", guidelineId);
            var request = new GuidelineRequest(GetAgentId, guidelineId, null);
            Send(request);
        }

        /// <summary>
        /// Sends a bare NewCallRequest with only the agent id; no reply handler is tied to it here.
        /// </summary>
        public void InquireNewCall()
        {
            Send(new NewCallRequest(GetAgentId));
        }

        public event GuidelineResponseEventHandler GuidelineReceived;
        private void HandleGuidelineResponse(object sender, PowerMessage message)
        {
            // The subscriber is called inside the try, so an exception it throws is logged instead
            // of propagated.
            try
            {
                var guidelineResponse = (GuidelineResponse)message;
                var args = new GuidelineResponseEventArgs(guidelineResponse);
                if (GuidelineReceived != null)
                    GuidelineReceived(this, args);
            }
            catch (Exception e)
            {
                Logger.ErrorException(e);
            }
        }

        #region CheckPhoneNumber
	    /// <summary>
	    /// The result comes back as CheckPhoneNumberResponse and is raised as PhoneNumberChecked.
	    /// </summary>
	    public void CheckPhoneNumber(string phoneNumber, int toGoId, int campaignId)
	    {
            Logger.Trace("NewCallProxy.CheckPhoneNumber {0} ToGoId={1}, CampaignId={2}", phoneNumber, toGoId, campaignId);
            var request = new CheckPhoneNumberRequest(GetAgentId, phoneNumber, toGoId, campaignId);
            Send(request);
	    }

        
    
        public event EventHandler<CheckPhoneNumberEventArgs> PhoneNumberChecked;
        /// <summary>
        /// Has no try/catch, unlike the search and guideline handlers, so a failed cast or a
        /// subscriber exception propagates to the caller of the handler.
        /// </summary>
        private void HandleCheckPhoneNumberResponse(object sender, PowerMessage message)
        {
            var response = (CheckPhoneNumberResponse)message;
            var args = new CheckPhoneNumberEventArgs(response);
            if (PhoneNumberChecked != null)
                PhoneNumberChecked(this, args);
        }
        #endregion CheckPhoneNumber

    
        /// <summary>
        /// Only newCall.ToGoId reaches the server, because NewCallRelease sends nothing else.
        /// </summary>
        public void ReleaseNewCall(NewCall newCall)
        {
            Logger.Trace("NewCallProxy.ReleaseNewCallEdit ToGoId={0}", newCall.ToGoId);
            var request = new NewCallRelease(GetAgentId, newCall, null);

            Send(request);
        }

        public void SkipCall()
        {
            Logger.Trace("NewCallProxy.SkipCall");
            var request = new SkipCall(GetAgentId);

            Send(request);
        }

        /// <summary>
        /// Requires an empty CallAgainHandle; WrapUpCallAgain handles the other case. For example,
        /// if ToGoId 42 is still pending, a second call only logs a warning and sends nothing.
        /// </summary>
        public void WrapUpCall(NewCallContext context)
        {
            var newCall = context.NewCall;
            Logger.Trace("NewCallProxy.WrapUpCall ToGoId={0}", newCall.ToGoId);

            if (!String.IsNullOrEmpty(context.CallAgainHandle)) 
                throw new InvalidOperationException("CallAgainHandle must be empty!");

            var wrapUpCall = new WrapUpCall(GetAgentId, context);

            if (!pendingWrapUps.ContainsKey(wrapUpCall.ToGoId))
            {
                pendingWrapUps[wrapUpCall.ToGoId] = wrapUpCall;
                Send(wrapUpCall);
            }
            else
            {
                Logger.Warn("NewCallProxy.WrapUpCall: " + wrapUpCall.ToGoId + "has already been added.");
            }
        }

        /// <summary>
        /// Requires a CallAgainHandle. It picks WrapUpCall for Dialer usage and WrapUpToGo for any
        /// other. Dictionary.Add throws ArgumentException on a ToGoId that is already pending, so
        /// nothing is sent then.
        /// </summary>
        public void WrapUpCallAgain(NewCallContext context)
        {
            var newCall = context.NewCall;
            Logger.Trace("WrapUpCallAgain.WrapUpCall ToGoId={0}, CallAgainHandle={1}", newCall.ToGoId, context.CallAgainHandle);

            if (String.IsNullOrEmpty(context.CallAgainHandle))
                throw new InvalidOperationException("CallAgainHandle must be setted!");

            var wrapUpCall = context.UsageTag == UsageTag.Dialer 
                                            ? new WrapUpCall(GetAgentId, context)
                                            : new WrapUpToGo(GetAgentId, context);
            pendingWrapUps.Add(wrapUpCall.ToGoId, wrapUpCall);
            Send(wrapUpCall);
        }

        /// <summary>
        /// Unlike WrapUpCall, a pending entry with the same ToGoId is overwritten and the request
        /// is sent again.
        /// </summary>
        public void WrapUpToGo(NewCallContext context)
        {
            var newCall = context.NewCall;
            Logger.Trace("NewCallProxy.WrapUpToGo ToGoId={0}", newCall.ToGoId);

            var wrapUpCall = new WrapUpToGo(GetAgentId, context);

            if (pendingWrapUps.ContainsKey(wrapUpCall.ToGoId))
            {
                Logger.Warn("PendingWrapUps already contains ToGoId {0}, update WrapUpCall in Dictionary", wrapUpCall.ToGoId);
                pendingWrapUps[wrapUpCall.ToGoId] = wrapUpCall;
            }
            else pendingWrapUps.Add(wrapUpCall.ToGoId, wrapUpCall);

            Send(wrapUpCall);
        }

        /// <summary>
        /// The type is fully qualified because inside this class the name PseudoWrapUp refers to
        /// these methods. Pseudo wrap-ups are not tracked in pendingWrapUps.
        /// </summary>
        public void PseudoWrapUp(int toGoId, bool normalReworkPossible)
        {
            Send(new AgentClient.Core.Dialer.PseudoWrapUp(GetAgentId, toGoId, normalReworkPossible));
        }

        /// <summary>
        /// Same as the overload above, but sends ExtendedPseudoWrapUp, which also carries
        /// stateTimeWv.
        /// </summary>
        public void PseudoWrapUp(int toGoId, DateTime stateTimeWv, bool normalReworkPossible)
        {
            Send(new ExtendedPseudoWrapUp(GetAgentId, toGoId, stateTimeWv, normalReworkPossible));
        }

        /// <summary>
        /// Removing a ToGoId that is not pending does nothing. WrapUpReceived gets the response's
        /// SeqNo and not the ToGoId.
        /// </summary>
        private void HandleWrapUpResponse(object sender, PowerMessage message)
        {
            var response = (WrapUpResponse)message;
            Logger.Trace("NewCallProxy.WrapUpCall ToGoId={0}", response.ToGoId);

            pendingWrapUps.Remove(response.ToGoId);
            
            var args = new IntegerEventArgs(response.SeqNo);
            if (WrapUpReceived != null)
                WrapUpReceived(this, args);
        }

        public void AddNewDataSet(int campaignId, string phoneNumber, Service service)
        {
            // Records can be added for OM and ACD and from the search forms' services (AsDialer,
            // ComputerTelephonyIntegration), sent as given like the edit request's; any other
            // service throws before a request is built.
            if (service  != Service.OM && service != Service.ACD && service != Service.AsDialer && service != Service.ComputerTelephonyIntegration)
                throw new ArgumentOutOfRangeException("service");

            var request = new AddToGoRequest(GetAgentId, campaignId, phoneNumber, service);
            Logger.Trace("NewCallProxy.AddNewDataSet PhoneNumber={0}, CampaignId={1}", phoneNumber, campaignId);
            Send(request);
        }

        /// <summary>
        /// The reply arrives under CheckManualCallActiveResponse and is raised as
        /// PendingDialNowStatusReceived.
        /// </summary>
        public void CheckPendingDialNowEditToGo(string callAgainHandle)
        {
            Logger.Trace("NewCallProxy.CheckPendingDialNowEditToGo CallAgainHandle={0}", callAgainHandle);
            var request = new PendingDialNowStatusRequest(GetAgentId, callAgainHandle);
            Send(request);
        }

        public event EventHandler<PendingDialNowStatusEventArgs> PendingDialNowStatusReceived;
        private void HandleCheckManualCallActiveResponse(object sender, PowerMessage message)
        {
            var response = (PendingDialNowStatusResponse)message;

            if (PendingDialNowStatusReceived != null)
                PendingDialNowStatusReceived(this, new PendingDialNowStatusEventArgs(response));
        }

        // Event will fired when WrapUp is confirmed from server
        public event EventHandler WrapUpReceived;
        
        public event EventHandler<NewCallEventArgs> NewCallDialerReceived;
        /// <summary>
        /// Dialer calls and tentative calls share NewCallDialerReceived. Subscribers tell them
        /// apart by the event type set in NewCallEventArgs.
        /// </summary>
        private void HandleDialerNewCall(object sender, PowerMessage message)
        {
            var newCall = (NewCall)message;
            if (NewCallDialerReceived != null)
                NewCallDialerReceived(this, new NewCallEventArgs(newCall));
        }

        /// <summary>
        /// Marks the call with NewCallerEventTyp.Crm; the dialer handler above passes no type.
        /// </summary>
        private void HandleTentativNewCall(object sender, PowerMessage message)
        {
            var newCall = (NewCall)message;
            Logger.Trace("NewCallProxy.HandleTentativNewCall ToGoId={0}", newCall.ToGoId);

            if (NewCallDialerReceived != null)
                NewCallDialerReceived(this, new NewCallEventArgs(newCall, NewCallerEventTyp.Crm));
        }

        public event EventHandler<NewCallEventArgs> NewCallDialerDemoReceived;
        /// <summary>
        /// Demo calls arrive as NewCallDemo and use their own event, so they do not go to
        /// NewCallDialerReceived subscribers.
        /// </summary>
        private void HandleDemoNewCall(object sender, PowerMessage message)
        {
            var newCallDemo = (NewCallDemo)message;
            if (NewCallDialerDemoReceived != null)
                NewCallDialerDemoReceived(this, new NewCallEventArgs(newCallDemo));
        }


        public event EventHandler<WrapUpByHttpEventArgs> WrapUpByHttpRequest;
        /// <summary>
        /// Raised for the CompleteNewCallByHttpRequest message. It leaves pendingWrapUps untouched;
        /// any wrap-up it leads to goes through the wrap-up methods.
        /// </summary>
        private void HandleWrapUpByHttpRequest(object sender, PowerMessage message)
        {
            var wrapUpByHttpRequest = (WrapUpByHttpRequest)message;
            if (WrapUpByHttpRequest != null)
                WrapUpByHttpRequest(this, new WrapUpByHttpEventArgs(wrapUpByHttpRequest));
        }

        public event EventHandler<NewCallEventArgs> NewCallEditDialerReceived;
        /// <summary>
        /// EditToGo replies come split by service; this one handles the dialer form and the next
        /// one handles the ACD form.
        /// </summary>
        private void HandleEditToGoResponseDialer(object sender, PowerMessage message)
        {
            var newCallEdit = (NewCallEditDialer)message;
            if (NewCallEditDialerReceived != null)
                NewCallEditDialerReceived(this, new NewCallEventArgs(newCallEdit));
        }

        public event EventHandler<NewCallEventArgs> NewCallEditAcdReceived;
        private void HandleEditToGoResponseAcd(object sender, PowerMessage message)
        {
            var newCallEdit = (NewCallEditAcd)message;
            if (NewCallEditAcdReceived != null)
                NewCallEditAcdReceived(this, new NewCallEventArgs(newCallEdit));
        }

        public event EventHandler<NewCallHistoryEventArgs> NewCallHistoryReceived;
        /// <summary>
        /// Forwards the history message unchanged in NewCallHistoryEventArgs.
        /// </summary>
        private void HandleDialerNewCallHistory(object sender, PowerMessage message)
        {
            var newCallHistory = (NewCallHistory)message;
            if (NewCallHistoryReceived != null)
                NewCallHistoryReceived(this, new NewCallHistoryEventArgs(newCallHistory));
        }

        public event EventHandler<AppointmentBlockedSpansEventArgs> AppointmentBlockedSpansReceived;
        /// <summary>
        /// Answer to RequireAppointmentBlockedSpans below.
        /// </summary>
        private void HandlePersonalAppointmentBlockedSpansResponse(object sender, PowerMessage message)
        {
            var response = (PersonalAppointmentBlockedSpansResponse)message;
            if (AppointmentBlockedSpansReceived != null)
                AppointmentBlockedSpansReceived(this, new AppointmentBlockedSpansEventArgs(response));
        }

        /// <summary>
        /// Asks for the personal appointment spans blocked in one campaign between start and stop;
        /// the reply raises AppointmentBlockedSpansReceived.
        /// </summary>
        public void RequireAppointmentBlockedSpans(int campaignId, DateTime start, DateTime stop)
        {
            Send(new PersonalAppointmentBlockedSpansRequest(GetAgentId, campaignId, start, stop));
        }

        public StateController StateController
        {
            get { return stateController; }
        }

        public ConfigController ConfigController
        {
            get { return configController; }
        }

        /// <summary>
        /// Detaches any earlier controller before it is replaced, so only the newest one gets state
        /// changes. Needs a non-null stateController.
        /// </summary>
        public VoiceRecordingController CreateVoiceRecordingController(VoiceRecodingSetting voiceRecordingSetting)
        {
            if (voiceRecordingController != null)
                stateController.VoiceRecordingStateChanged -= voiceRecordingController.HandleVoiceRecStatus;
            voiceRecordingController = new VoiceRecordingController(stateController, voiceRecordingSetting);
            stateController.VoiceRecordingStateChanged += voiceRecordingController.HandleVoiceRecStatus;
            // Passes in the current state at once, so the new controller starts in step without
            // waiting for the next change event.
            voiceRecordingController.HandleVoiceRecStatus(stateController.VoiceRecordingState);

            return voiceRecordingController;
        }

        public UmsController UmsController
        {
            get { return umsController; }
        }

        public CampaignBlockingController CampaignController
        {
            get { return campaignBlockingController; }
        }

        /// <summary>
        /// Reads through to the agent on every get; nothing is cached.
        /// </summary>
        public bool AllowToUsingMessengerManually
        {
            get { return Agent.AllowToUsingMessengerManually; }
        }

        /// <summary>
        /// User of the process that runs the client.
        /// </summary>
        public String WindowsUserName
        {
            get { return Environment.UserName; }
        }

        /// <summary>
        /// Name of the machine that runs the client.
        /// </summary>
        public String WindowsComputerName
        {
            get { return Environment.MachineName; }
        }

        public event EventHandler<AttachmentResponseEventArgs> AttachmentReceived;
        private void HandleAttachmentCallResponse(object sender, PowerMessage message)
        {
            var attachmentCall = (AttachmentResponse)message;
            if (AttachmentReceived != null)
                AttachmentReceived(this, new AttachmentResponseEventArgs(attachmentCall));
        }

        public event EventHandler<TextModuleCollectionResponseEventArgs> TextModuleCollectionReceived;
        private void HandleTextModuleCollectionResponse(object sender, PowerMessage message)
        {
            var textModuleCollectionResponse = (TextModuleCollectionResponse)message;
            // The null-conditional call does the same as the explicit null checks in the handlers
            // above.
            TextModuleCollectionReceived?.Invoke(this, new TextModuleCollectionResponseEventArgs(textModuleCollectionResponse));
        }

        public event EventHandler<TextModuleResponseEventArgs> TextModuleReceived;
        private void HandleTextModuleResponse(object sender, PowerMessage message)
        {
            var textModuleResponse = (TextModuleResponse)message;
            TextModuleReceived?.Invoke(this, new TextModuleResponseEventArgs(textModuleResponse));
        }
    }

}
