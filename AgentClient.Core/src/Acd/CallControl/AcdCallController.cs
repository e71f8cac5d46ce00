/*
 * Routes ACD server messages and state controller requests to the agent's current call. An inbound
 * or outbound call message creates the Call and a call steering object. The steering is virtual,
 * working through the server, unless an outbound call has no AgentCallId; then it dials through
 * the agent's own TAPI line. The call is registered with the state and config controllers.
 * Extended state changes then stamp call times, raise inquiry and disconnect events and, on
 * reaching a no-call state, release and clear the call. currentCall and currentCallSteering are
 * shared by every handler; the steering changes through CurrentCallSteering, which moves the
 * OutboundError subscription and disposes the old object.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using AgentClient.Core.Acd.Commands;
using AgentClient.Core.Acd.ConfigData;
using AgentClient.Core.Acd.ExtendedStates;
using AgentClient.Core.Acd.GroupData;
using AgentClient.Core.Communication;
using AgentClient.Core.CustomEventArgs;
using AgentClient.Core.Enums;
using AgentClient.Core.TapiCore;
using AgentClient.CrossCutting.Logger;


namespace AgentClient.Core.Acd.CallControl
{
    /// <summary>
    /// Implements IAcdCallDispatcher for one agent. Most events go through InvokeEventHandler of
    /// the base class, which is given the SynchronizationContext. ExecScript and
    /// EvaluatedXPathDataChanged are raised directly on the thread that handled the message.
    /// </summary>
    public class AcdCallController : ControllerBase, IAcdCallDispatcher, IDisposable
    {
        public event EventHandler<CallHandlerEventArgs> InboundCall;
        public event EventHandler<CallHandlerEventArgs> OutboundCall;
        public event EventHandler<CallHandlerEventArgs> CallDisconnected;
        public event EventHandler<CallHandlerEventArgs> CallReleased;
        public event EventHandler<CallHandlerEventArgs> InquiryCall;
        public event EventHandler<CallHandlerEventArgs> InquiryReleased;
        public event EventHandler<OutboundErrorEventArgs> OutboundError;
        public event EventHandler<DetailOutboundErrorEventArgs> DetailOutboundOrInquiryError;
        public event EventHandler<CallHandlerEventArgs> EvaluatedXPathDataChanged;
        public event EventHandler<StringEventArgs> TextInformationForClient;
        public event EventHandler CallerHangUp;
        public event EventHandler<CallHandlerEventArgs> ContactDataResponse;
        public event EventHandler<WorkflowExtensionScriptArgs> ExecScript;

        /// <summary>
        /// Read by message handlers and by state change handlers, so volatile makes each read see
        /// the latest reference. It is set in HandleCall and cleared to null in DisregardCall, so
        /// it is null between calls.
        /// </summary>
        private volatile Call currentCall;
        /// <summary>
        /// Null until the first call message and again after DisregardCall. It is replaced only
        /// through the CurrentCallSteering setter.
        /// </summary>
        private IAcdCallSteering currentCallSteering;
        /// <summary>
        /// The last state that CheckCall has processed. HandleExtendedAgentStateChanged uses it to
        /// skip a state that is reported again.
        /// </summary>
        private ExtendedState checkedState;
        /// <summary>
        /// callExecScript is set by HandleStartScript while a script still has to be fetched.
        /// HandleWorkflowExtensionScriptsResponse clears it once it has run that script.
        /// </summary>
        private bool callExecScript, disableClipBoard;
        private readonly AcdAgent agent;
        private readonly StateController stateController;
        private readonly ConfigController configController;
        /// <summary>
        /// Text handed from HandleTextInfoForCallOrUms to CopyToClipboard, whose thread entry point
        /// takes no argument; being static, it is shared by all instances.
        /// </summary>
        private static string callInformation;
        /// <summary>
        /// Script cache keyed by WorkflowExtensionScriptsId. It is created on the first scripts
        /// response, so it stays null until one arrives.
        /// </summary>
        private Dictionary<int, WorkflowExtensionScript> workflowExtensionScripts;

        /// <summary>
        /// Message handlers are registered before the state controller events are wired. The last
        /// step sends a scripts request with id 0, whose response fills the cache through
        /// HandleWorkflowExtensionScriptsResponse.
        /// </summary>
        public AcdCallController(AcdAgent agent, StateController stateController, ConfigController configController,
                                 SynchronizationContext synchronizationContext)
            : base(synchronizationContext)
        {
            this.agent = agent;
            this.stateController = stateController;
            this.configController = configController;

            RegisterMessageHandler();

            stateController.ExtendedAgentStateChanged += HandleExtendedAgentStateChanged;
            // These lambdas forward straight to the current steering object, so each of these
            // actions expects a call with its steering to be in place.
            stateController.BackInvoked += (sender, args) => currentCallSteering.Back();
            stateController.CreateConferenceInvoked += (sender, args) => currentCallSteering.CreateConference();
            stateController.PutOnHoldInvoked += (sender, args) => currentCallSteering.PutOnHold();
            stateController.StartMuteInvoked += (sender, args) => currentCallSteering.StartMute();
            stateController.StopMuteInvoked += (sender, args) => currentCallSteering.StopMute();
            stateController.TransferInvoked += (sender, args) => currentCallSteering.Transfer();
            stateController.ConsultInvoked += (sender, args) => currentCallSteering.Consult();
            // Named handlers, unlike the lambdas above, can be removed again in Dispose.
            stateController.TransferBlindInvoked += OnStateControllerHandleTransferBlindInvoked;
            stateController.HangUpInvoked += OnStateControllerHangUpInvoked;
            stateController.MakeInquiryCallInvoked += OnStateControllerMakeInquiryCallInvoked;
            stateController.SetReadyInvoked += (sender, args) => SetReady();
            RequestVbScript(0);
        }

        /// <summary>
        /// With a steering object, the call's own HangUp is used. Without one, CommandHangUp is
        /// sent only when the configuration asks for it and the simplified state is
        /// OutboundAgentAlerting, meaning the agent rejects a ringing outbound call. In every other
        /// case the state controller is set ready instead.
        /// </summary>
        void OnStateControllerHangUpInvoked(object sender, EventArgs args)
        {
            if (currentCallSteering != null)
                currentCallSteering.HangUp();
            else
            {
                if (configController.SendHangUpNotReadyWhenHangUpWhileRinging &&
                    stateController.GetSimplifiedAgentState().ExtendedStateValue == ExtendedStateValues.OutboundAgentAlerting)
                    agent.Send(new CommandHangUp(agent.GetAgentId));
                else
                    stateController.SetReady(true);
            }
        }

        /// <summary>
        /// Group and CostCenter are filled in from the config controller before Valid is checked,
        /// so the check sees them. Invalid data throws; any exception, including one from the
        /// steering, is logged and rethrown to the code that raised the state controller event.
        /// </summary>
        void OnStateControllerMakeInquiryCallInvoked(object sender, CallSetupInformationEventArgs args)
        {
            try
            {
                var csInformation = args.CallSetupInformation;
                csInformation.Group = CurrentGroup;
                csInformation.CostCenter = CurrentCostCenter;
                if (csInformation.Valid)
                {
                    Logger.Debug("AcdSession.OnStateController_MakeInquiryCallInvoked CallSetupInformation:{0}", csInformation);
                    currentCallSteering.MakeInquiryCall(csInformation);
                }
                else
                    throw new Exception("Invalid CallSetupInformation");
            }
            catch (Exception ex)
            {
                Logger.ErrorException(ex);
                throw;
            }
        }

        void OnStateControllerHandleTransferBlindInvoked(object sender, CallSetupInformationEventArgs args)
        {
            // The target is only logged here; the whole setup information goes to the steering
            // unchanged.
            Logger.Trace("AcdSession.OnStateController_HandleTransferBlindInvoked Target={0}", args.CallSetupInformation.Target);
            currentCallSteering.BlindTransfer(args.CallSetupInformation);
        }

        /// <summary>
        /// The steering prepares for ready first, if there is one. Then any calls still on the
        /// agent's TAPI line are dropped. Only after that is CommandReady sent to the server.
        /// </summary>
        internal void SetReady()
        {
            Logger.TraceM("");

            if (currentCallSteering != null)
            {
                currentCallSteering.PrepareReady();
            }
            if (agent.AgentsTapiLine != null && agent.AgentsTapiLine.CallsCount > 0)
            {
                agent.AgentsTapiLine.DropLineComplete();
            }
            Thread.Sleep(1);
            agent.Send(new CommandReady(agent.GetAgentId, null));
        }

        /// <summary>
        /// Guarded by IsDisposed, so only the first call does any work. The steering is disposed
        /// directly rather than through CurrentCallSteering, so the field keeps its reference and
        /// OutboundError stays subscribed.
        /// </summary>
        public void Dispose()
        {
            if (!IsDisposed)
            {
                IsDisposed = true;
                DeregisterMessageHandler();
                if (currentCallSteering != null)
                {
                    currentCallSteering.Dispose();
                }

                stateController.ExtendedAgentStateChanged -= HandleExtendedAgentStateChanged;
                stateController.TransferBlindInvoked -= OnStateControllerHandleTransferBlindInvoked;
                stateController.HangUpInvoked -= OnStateControllerHangUpInvoked;
                stateController.MakeInquiryCallInvoked -= OnStateControllerMakeInquiryCallInvoked;
            }
        }

        /// <summary>
        /// Called once from the constructor. From then on, the agent calls the paired handler for
        /// each received message with that id.
        /// </summary>
        private void RegisterMessageHandler()
        {
            Logger.Debug("AcdCallController.RegisterMessageHandler");
            agent.RegisterMessageHandler(PowerMessageId.AcdInboundCall, HandleInboundCall);
            agent.RegisterMessageHandler(PowerMessageId.AcdOutboundCall, HandleOutboundCall);
            agent.RegisterMessageHandler(PowerMessageId.MakeOutDialError, HandleMakeOutDialError);
            agent.RegisterMessageHandler(PowerMessageId.MakeOutDialOrInquiryDetailError, HandleMakeOutDialOrInquiryDetailError);
            agent.RegisterMessageHandler(PowerMessageId.AcdTransitWarmTakeoverError, HandleWarmTakeOverDialError);
            agent.RegisterMessageHandler(PowerMessageId.AcdCommXpathResultInfo, HandleCommXpathResultInfo);
            agent.RegisterMessageHandler(PowerMessageId.AcdTextInfoForCallOrUms, HandleTextInfoForCallOrUms);
            agent.RegisterMessageHandler(PowerMessageId.AcdTransitCallerHangUpResponse, HandleCallerHangUp);
            agent.RegisterMessageHandler(PowerMessageId.AcdClientCommIsdnBusyInfo, HandleIsdnBusyInfo);
            agent.RegisterMessageHandler(PowerMessageId.AcdClientCommSendScript, HandleStartScript);
            agent.RegisterMessageHandler(PowerMessageId.WorkflowExtensionScriptsResponse, HandleWorkflowExtensionScriptsResponse);
            agent.RegisterMessageHandler(PowerMessageId.AcdClientCommMultiMsgStoreXmlResponse, HandleAcdClientCommMultiMsgStoreXmlResponse);
            agent.RegisterMessageHandler(PowerMessageId.AcdClientCommMultiMsgGetXmlResponse, HandleAcdClientCommMultiMsgGetXmlResponse);
            agent.RegisterMessageHandler(PowerMessageId.NewCallContactResponse, HandleNewCallContactResponse);
        }

        /// <summary>
        /// Called from Dispose. Each removal names the same id and handler pair that was used at
        /// registration.
        /// </summary>
        private void DeregisterMessageHandler()
        {
            Logger.Debug("AcdCallController.DeregisterMessageHandler");
            agent.DeregisterMessageHandler(PowerMessageId.AcdInboundCall, HandleInboundCall);
            agent.DeregisterMessageHandler(PowerMessageId.AcdOutboundCall, HandleOutboundCall);
            agent.DeregisterMessageHandler(PowerMessageId.MakeOutDialError, HandleMakeOutDialError);
            agent.DeregisterMessageHandler(PowerMessageId.MakeOutDialOrInquiryDetailError, HandleMakeOutDialOrInquiryDetailError);
            agent.DeregisterMessageHandler(PowerMessageId.AcdTransitWarmTakeoverError, HandleWarmTakeOverDialError);
            agent.DeregisterMessageHandler(PowerMessageId.AcdCommXpathResultInfo, HandleCommXpathResultInfo);
            agent.DeregisterMessageHandler(PowerMessageId.AcdTextInfoForCallOrUms, HandleTextInfoForCallOrUms);
            agent.DeregisterMessageHandler(PowerMessageId.AcdTransitCallerHangUpResponse, HandleCallerHangUp);
            agent.DeregisterMessageHandler(PowerMessageId.AcdClientCommIsdnBusyInfo, HandleIsdnBusyInfo);
            agent.DeregisterMessageHandler(PowerMessageId.AcdClientCommMultiMsgStoreXmlResponse, HandleAcdClientCommMultiMsgStoreXmlResponse);
            agent.DeregisterMessageHandler(PowerMessageId.AcdClientCommMultiMsgGetXmlResponse, HandleAcdClientCommMultiMsgGetXmlResponse);
        }

        /// <summary>
        /// Once the filter passes, the state is recorded and CheckCall runs. Reaching Connected or
        /// OutboundConnected with no currentCall means no call message arrived. For example,
        /// Alerting to Connected with currentCall null sends AcdNewCallRequest so the server sends
        /// the call again.
        /// </summary>
        private void HandleExtendedAgentStateChanged(object sender, ExtendedStateEventArgs args)
        {
            // A state told again (with a new TAPI calls count, UMS state or break reason), or told after it was left, is no
            // change of state: taken for one, Free told again as the agent's own TAPI line rang dropped the call just offered.
            if (args.NewState == checkedState || args.NewState != stateController.GetCurrentState())
                return;
            // Recorded before CheckCall, so an event for the same state raised again while
            // CheckCall is still running is skipped.
            checkedState = args.NewState;
            CheckCall(args.NewState, args.LastState);
            if ((args.NewState.Value == ExtendedStateValues.Connected ||
                args.NewState.Value == ExtendedStateValues.OutboundConnected) &&
                 currentCall == null)
            {
                Logger.Warn("Missed CallMessage, ask for resend");
                agent.Send(new AcdNewCallRequest(agent.GetAgentId));
            }
        }

        /// <summary>
        /// Compares the last and new states to raise call events and stamp times. Entering
        /// AgentCall from any other state marks the current call as an inquiry and raises
        /// InquiryCall. Leaving AgentCall or Conference for a state that is neither releases the
        /// inquiry. Conference to Connected releases it; AgentCall to Conference does neither.
        /// </summary>
        private void CheckCall(ExtendedState newState, ExtendedState lastState)
        {
            Logger.Debug("AcdCallController.CheckCall (newState={0} lastState={1})", newState, lastState);
            if (newState.Value == ExtendedStateValues.AgentCall && lastState.Value != ExtendedStateValues.AgentCall)
            {
                if (currentCall != null)
                {
                    currentCall.SetInquiry(stateController.CurrentInquiryInformation, DateTime.Now);
                    InvokeEventHandler(InquiryCall, new CallHandlerEventArgs(currentCall, configController.CurrentGroup));
                }
            }
            else if ((lastState.Value == ExtendedStateValues.AgentCall ||
                     lastState.Value == ExtendedStateValues.Conference) &&
                     (newState.Value != ExtendedStateValues.AgentCall &&
                      newState.Value != ExtendedStateValues.Conference))
            {
                ReleaseInquiry();
            }
            // Raised on leaving the Call simplified state. currentCall may be null here, and the
            // event is raised with it anyway.
            if (newState.StrongSimplifiedState != StrongSimplifiedState.Call &&
                lastState.StrongSimplifiedState == StrongSimplifiedState.Call)
            {
                InvokeEventHandler(CallDisconnected, new CallHandlerEventArgs(currentCall, configController.CurrentGroup));
            }

            // Entering NoCall from any other simplified state clears the call. On a Call to NoCall
            // change this runs after CallDisconnected, so its listeners still see the call before
            // CallReleased. After this, currentCall is null and no times are stamped for this
            // change.
            if (newState.StrongSimplifiedState == StrongSimplifiedState.NoCall &&
                lastState.StrongSimplifiedState != StrongSimplifiedState.NoCall)
            {
                Logger.Debug("AcdCallController.CheckCall --> DisregardCall");
                DisregardCall();
            }

            if (currentCall != null)
            {
                // Relies on the numeric order of ExtendedStateValues: any value from Alerting
                // upward counts. AlertedAt is stamped only while IsAlerted is false.
                if (!currentCall.IsAlerted && newState.Value >= ExtendedStateValues.Alerting)
                {
                    currentCall.AlertedAt = DateTime.Now;
                }
                if (!currentCall.IsConnected &&
                     (newState.Value == ExtendedStateValues.Connected ||
                      newState.Value == ExtendedStateValues.OutboundConnected))
                {
                    currentCall.ConnectedAt = DateTime.Now;
                }
                // Not guarded, so each wrap-up state seen overwrites WrapUpAt with the latest
                // time.
                if (newState.Value == ExtendedStateValues.WrapUp ||
                    newState.Value == ExtendedStateValues.WrapUpForcedCallReason)
                {
                    currentCall.WrapUpAt = DateTime.Now;
                }
                // Any state that is not a connected state stamps the disconnect time once,
                // after the call has connected.
                if (currentCall.IsConnected && !currentCall.IsDisconnected && !ExtendedState.IsConnectedState(newState))
                    currentCall.DisconnectedAt = DateTime.Now;
            }
        }

        /// <summary>
        /// InquiryReleased is raised before ResetInquiry, so its listeners still see the inquiry
        /// data on the call. With no call it does nothing.
        /// </summary>
        private void ReleaseInquiry()
        {
            if (currentCall == null) return;

            InvokeEventHandler(InquiryReleased, new CallHandlerEventArgs(currentCall, configController.CurrentGroup));
            currentCall.ResetInquiry();
        }

        /// <summary>
        /// With a call, it is marked terminated, CallReleased is raised, then the call and the
        /// stored XML are cleared and UMS inbound is checked again. The steering is then disposed
        /// and replaced with null through the property, which also removes the OutboundError
        /// subscription. The config and state controllers are told last, even when there was no
        /// call.
        /// </summary>
        private void DisregardCall()
        {
            if (currentCall != null)
            {
                Logger.Debug("AcdCallController.DisregardCall CallId={0}", currentCall.CallId);
                currentCall.MarkTerminated();
                InvokeEventHandler(CallReleased, new CallHandlerEventArgs(currentCall, configController.CurrentGroup));
                CurrentCall = null;
                InboundStoreXml = string.Empty;
                configController.CheckUmsInbound();
            }

            if (CurrentCallSteering != null)
            {
                Logger.Debug("AcdCallController.DisregardCall dispose callSteering object.");
                CurrentCallSteering.Dispose();
                CurrentCallSteering = null;
            }

            configController.DisregardCall();
            stateController.DisregardCall();
        }

        public Call CurrentCall
        {
            get { return currentCall; }
            set { currentCall = value; }
        }

        public AcdGroup CurrentGroup
        {
            // Null when there is no config controller; the same holds for CurrentCostCenter.
            get { return configController != null ? configController.CurrentGroup : null; }
        }

        public CostCenter CurrentCostCenter
        {
            get { return configController != null ? configController.CurrentCostCenter : null; }
        }

        /// <summary>
        /// The message itself is the Call. Inbound calls always get virtual steering. The steering
        /// is set before HandleCall, so it is in place when the state and config controllers see
        /// the call. The event carries the group looked up by the call's GroupId. With
        /// EnableCallInfo, stored XML is requested, and it comes back in parts. Any exception, such
        /// as a failed cast, is logged and not rethrown.
        /// </summary>
        private void HandleInboundCall(object sender, PowerMessage message)
        {
            try
            {
                var call = (Call)message;

                CurrentCallSteering = new AcdVirtualCallSteering(agent, call);
                HandleCall(call);
                InvokeEventHandler(InboundCall, new CallHandlerEventArgs(call, configController.GetGroup(call.CallInformation.GroupId)));
                if (configController.EnableCallInfo)
                {
                    agent.Send(new AcdClientCommMultiMsgGetXmlRequest(agent.GetAgentId, "AcdClientCommGetXml", false));
                }
                Logger.Trace("AcdCallController.HandleInboundCall: {0} {1}", call, call.CallPartyInformation.Phonenumber);
            }
            catch (Exception ex)
            {
                Logger.ErrorException(ex);
            }
        }

        /// <summary>
        /// Set when a complete GetXml response arrives with Status 0, and reset to empty in
        /// DisregardCall.
        /// </summary>
        public string InboundStoreXml { get; set; }

        /// <summary>
        /// Does nothing unless EnableCallInfo is on. It uses the same "AcdClientCommGetXml" name as
        /// the request sent for inbound calls; the answer only has its errors logged.
        /// </summary>
        public void SendStoreXml(string xml)
        {
            if (configController.EnableCallInfo)
            {
                agent.Send(new AcdClientCommMultiMsgStoreXmlRequest(agent.GetAgentId, xml, "AcdClientCommGetXml"));
            }
        }

        /// <summary>
        /// A nonzero AgentCallId means the server handles the call, so virtual steering is used.
        /// With zero, the agent dials the number itself: it passes through Validate,
        /// OptimizeTapiTarget, PrepareForTapi and Trim, each result is logged, and MakeCall on the
        /// agent's TAPI line gives the TAPI call for AcdTapiCallSteering. If any step throws, the
        /// error is logged and HandleCall is not reached, so the call is not registered.
        /// </summary>
        private void HandleOutboundCall(object sender, PowerMessage message)
        {
            try
            {
                var call = (Call)message;
                if (call.CallInformation.AgentCallId != 0)
                {
                    //inject AcdVirtualCallSteering AFTER having received the call (to have the ConcernedCallId)
                    CurrentCallSteering = new AcdVirtualCallSteering(agent, call);
                }
                else
                {
                    Logger.Debug("AcdCallController Tapi Phonenumber before: {0}", call.CallPartyInformation.Phonenumber);
                    var fixedPhoneNumber = PhoneNumberHelper.Validate(call.CallPartyInformation.Phonenumber);
                    Logger.Debug("AcdCallController Tapi Phonenumber after: {0}", fixedPhoneNumber);
                    fixedPhoneNumber = agent.OptimizeTapiTarget(fixedPhoneNumber);
                    Logger.Debug("AcdCallController Tapi Phonenumber after OptimizeTapiTarget: {0}", fixedPhoneNumber);
                    fixedPhoneNumber = agent.PrepareForTapi(fixedPhoneNumber);
                    Logger.Debug("AcdCallController Tapi Phonenumber after PrepareForTapi: {0}", fixedPhoneNumber);
                    fixedPhoneNumber = fixedPhoneNumber.Trim();
                    Logger.Debug("AcdCallController Tapi Phonenumber after Trim: {0}", fixedPhoneNumber);
                    var iTapiCall = agent.AgentsTapiLine.MakeCall(fixedPhoneNumber, agent.CompleteNumber, 0, "");
                    var callSteering = new AcdTapiCallSteering(agent, configController, call, iTapiCall);
                    CurrentCallSteering = callSteering;
                }
                HandleCall(call);
                InvokeEventHandler(OutboundCall, new CallHandlerEventArgs(call, configController.GetGroup(call.CallInformation.GroupId)));
                Logger.Trace("AcdSession.HandleOutboundCall: {0}", call);
            }
            catch (Exception ex)
            {
                Logger.ErrorException(ex);
            }
        }

        /// <summary>
        /// Private setter: it unsubscribes and disposes the old steering, then subscribes the new
        /// one. This keeps at most one steering feeding OutboundError. Setting null only releases
        /// the old one.
        /// </summary>
        internal IAcdCallSteering CurrentCallSteering
        {
            get { return currentCallSteering; }
            private set
            {
                if (currentCallSteering != null)
                {
                    currentCallSteering.OutboundError -= HandleOutboundError;
                    currentCallSteering.Dispose();
                }
                currentCallSteering = value;
                if (currentCallSteering != null)
                {
                    currentCallSteering.OutboundError += HandleOutboundError;
                }
            }
        }

        public bool DisableClipBoard
        {
            get { return disableClipBoard; }
            set { disableClipBoard = value; }
        }

        /// <summary>
        /// Shared path for steering OutboundError events and for the server dial errors queued on
        /// the thread pool.
        /// </summary>
        private void HandleOutboundError(object sender, OutboundErrorEventArgs args)
        {
            InvokeEventHandler(OutboundError, args);
        }

        /// <summary>
        /// Sets the current call before the state and config controllers register it. A failure is
        /// logged and rethrown, so the caller skips raising its call event.
        /// </summary>
        private void HandleCall(Call call)
        {
            try
            {
                Logger.Trace("AcdCallController.HandleCall ConcernedCallId={0}", call.CallId);
                CurrentCall = call;
                stateController.RegardCall(call);
                configController.RegardCall(call);
            }
            catch (Exception ex)
            {
                Logger.ErrorException(ex);
                throw;
            }
        }

        /// <summary>
        /// The event is raised on a thread-pool thread, so the message handler returns without
        /// waiting for listeners; the type is MakeCall.
        /// </summary>
        private void HandleMakeOutDialError(object sender, PowerMessage message)
        {
            try
            {
                var info = (MakeOutDialError)message;
                Logger.Trace("{0}.{1} received Error={2}", System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name, System.Reflection.MethodBase.GetCurrentMethod().Name, info.Error);
                ThreadPool.QueueUserWorkItem(InvokeOutBoundError, new OutboundErrorEventArgs(AcdOutboundType.MakeCall, info.Error));
            }
            catch (Exception ex)
            {
                Logger.ErrorException(ex);
            }
        }

        /// <summary>
        /// Copies the call type and the agent counts (logged in, paused, busy, wrap-up) into the
        /// event args. The event is raised later from the thread pool.
        /// </summary>
        private void HandleMakeOutDialOrInquiryDetailError(object sender, PowerMessage message)
        {
            var info = (MakeOutDialOrInquiryDetailError)message;
            Logger.Trace("{0}.{1} received DetailedError", System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name, System.Reflection.MethodBase.GetCurrentMethod().Name);
            ThreadPool.QueueUserWorkItem(InvokeDetailOutBoundOrInquiryError,
                                         new DetailOutboundErrorEventArgs(info.CallType,
                                                                          info.AgentsLoggedIn, info.AgentsInPause,
                                                                          info.AgentsBusy, info.AgentsInWrapUp));
        }

        /// <summary>
        /// Same thread-pool path as the dial error, with the WarmTakeOver type.
        /// </summary>
        private void HandleWarmTakeOverDialError(object sender, PowerMessage message)
        {
            try
            {
                var info = (WarmTakeOverError)message;
                Logger.Trace("AcdCallController.OnWarmTakeOverError received");
                ThreadPool.QueueUserWorkItem(InvokeOutBoundError, new OutboundErrorEventArgs(AcdOutboundType.WarmTakeOver, info.Error));
            }
            catch (Exception ex)
            {
                Logger.ErrorException(ex);
            }
        }

        /// <summary>
        /// Only raises CallerHangUp with empty args; the call and its state are left unchanged
        /// here.
        /// </summary>
        private void HandleCallerHangUp(object sender, PowerMessage message)
        {
            try
            {
                Logger.Trace("AcdCallController.OnCallerhangUpReceived");
                InvokeEventHandler(CallerHangUp, EventArgs.Empty);
            }
            catch (Exception ex)
            {
                Logger.ErrorException(ex);
            }
        }

        /// <summary>
        /// Passes the ISDN code from the message to the state controller, but only in the two free
        /// states listed.
        /// </summary>
        private void HandleIsdnBusyInfo(object sender, PowerMessage message)
        {
            if (agent.ExtStateRetainer.CurrentState.Value != ExtendedStateValues.FreeBusy &&
                 agent.ExtStateRetainer.CurrentState.Value != ExtendedStateValues.FreeNoConnect)
                // only in free states isdn busy shows its effect
                return;

            var isdnBusyInfo = (ClientCommIsdnBusyInfo)message;
            stateController.InvokeAcdSimplifiedAgentState(isdnBusyInfo.ISDNCode);
        }

        /// <summary>
        /// Merges the response into the cache, replacing entries with the same id. If a script
        /// start is pending, it runs the first script of the response and clears the flag. An empty
        /// list makes First throw; the exception is logged and the flag stays set.
        /// </summary>
        private void HandleWorkflowExtensionScriptsResponse(object sender, PowerMessage message)
        {
            try
            {
                var info = (WorkflowExtensionScriptsResponse)message;
                if (workflowExtensionScripts == null)
                    workflowExtensionScripts = new Dictionary<int, WorkflowExtensionScript>();
                foreach (var workflowExtensionScript in info.WorkflowExtensionScripts)
                {
                    if (workflowExtensionScripts.ContainsKey(workflowExtensionScript.WorkflowExtensionScriptsId))
                        workflowExtensionScripts[workflowExtensionScript.WorkflowExtensionScriptsId] = workflowExtensionScript;
                    else
                        workflowExtensionScripts.Add(workflowExtensionScript.WorkflowExtensionScriptsId,
                                                     workflowExtensionScript);
                }
                if (callExecScript)
                {
                    var wes = info.WorkflowExtensionScripts.First();
                    if (wes != null)
                    {
                        callExecScript = false;
                        // Raised only if there are subscribers.
                        if (ExecScript != null)
                            ExecScript(this, new WorkflowExtensionScriptArgs(wes.WorkFlowType, wes.Code));
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.ErrorException(ex);
            }
        }

        /// <summary>
        /// Only a positive ErrorId is logged; other responses are ignored.
        /// </summary>
        private void HandleAcdClientCommMultiMsgStoreXmlResponse(object sender, PowerMessage message)
        {
            var resp = message as AcdClientCommMultiMsgStoreXmlResponse;
            if (resp != null && resp.ErrorId > 0)
                Logger.Warn("{0} ErrorId={1} TranId={2}", Logger.GetMyFullName(), resp.ErrorId, resp.TransId);
        }

        /// <summary>
        /// Ignored when there is no current call. Otherwise the contact entries and clipboard text
        /// are set on the call before ContactDataResponse is raised.
        /// </summary>
        private void HandleNewCallContactResponse(object sender, PowerMessage message)
        {
            var resp = message as NewCallContactResponse;
            if (resp != null && currentCall != null)
            {
                currentCall.SetContact(resp.Entrys, resp.ClipBoardText);
                InvokeEventHandler(ContactDataResponse, new CallHandlerEventArgs(currentCall, CurrentGroup));
            }
        }

        /// <summary>
        /// Raised once the full XML of a GetXml response has been assembled with Status 0.
        /// </summary>
        public event EventHandler<StringEventArgs> MultiMsgGetXmlResponse;

        /// <summary>
        /// Parts are collected by InboundMultiPartTransitMessage, which is given the completion
        /// handler below.
        /// </summary>
        private void HandleAcdClientCommMultiMsgGetXmlResponse(object sender, PowerMessage message)
        {
            var resp = message as AcdClientCommMultiMsgGetXmlResponse;
            if (resp != null) InboundMultiPartTransitMessage.AddMultiMessagePart(resp, HandleAcdClientCommMultiMsgGetXmlComplettResponse);
        }

        /// <summary>
        /// The completed message is cast back to the response type. A nonzero Status is ignored.
        /// Otherwise the XML is stored before the event is raised.
        /// </summary>
        private void HandleAcdClientCommMultiMsgGetXmlComplettResponse(InboundMultiPartTransitMessage message)
        {
            var resp = message as AcdClientCommMultiMsgGetXmlResponse;
            if (resp != null && resp.Status == 0)
            {
                InboundStoreXml = resp.Xml;
                InvokeEventHandler(MultiMsgGetXmlResponse, new StringEventArgs(resp.Xml));
            }
        }


        /// <summary>
        /// The start request carries a script id and a LastUpdate. If the cache holds that id with
        /// a LastUpdate at least as new, the flag is cleared and the cached script runs at once;
        /// equal timestamps also count as current. Otherwise the script is requested and the flag
        /// stays set, so the response handler runs it.
        /// </summary>
        private void HandleStartScript(object sender, PowerMessage message)
        {
            var response = (CommandScriptStart)message;
            callExecScript = true;
            if (workflowExtensionScripts != null && workflowExtensionScripts.ContainsKey(response.ScriptId))
            {
                if (workflowExtensionScripts[response.ScriptId].LastUpdate >= response.LastUpdate)
                    callExecScript = false;
                else
                    RequestVbScript(response.ScriptId);
            }
            else
                RequestVbScript(response.ScriptId);
            if (!callExecScript)
            {
                // Runs the cached type and code on the thread that handled the message.
                ExecScript(this,
                           new WorkflowExtensionScriptArgs(workflowExtensionScripts[response.ScriptId].WorkFlowType,
                                                           workflowExtensionScripts[response.ScriptId].Code));
                
            }
        }

        /// <summary>
        /// Ignored when there is no call or no CallInformation. The XPath is stored only when the
        /// AgentCallId matches. EvaluatedXPathDataChanged is raised whenever it has subscribers,
        /// matching or not.
        /// </summary>
        private void HandleCommXpathResultInfo(object sender, PowerMessage message)
        {
            try
            {
                if (currentCall == null)
                {
                    Logger.Warn("AcdCallController.HandleCommXpathResultInfo currentCall is null");
                    return;
                }

                var info = (AcdCommXpathResultInfo)message;
                Logger.Trace("AcdCallController.HandleCommXpathResultInfo received");
                if (currentCall.CallInformation == null) return;
                if (currentCall.CallInformation.AgentCallId == info.AgentCallId)
                {
                    currentCall.EvaluatedXPathData = info.XPath;
                }
                if (EvaluatedXPathDataChanged != null)
                    EvaluatedXPathDataChanged(this, new CallHandlerEventArgs(currentCall, configController.GetGroup(currentCall.CallInformation.GroupId)));
            }
            catch (Exception ex)
            {
                Logger.ErrorException(ex);
            }
        }

        /// <summary>
        /// Always asks for the VBScript mime type. The response arrives in
        /// HandleWorkflowExtensionScriptsResponse.
        /// </summary>
        private void RequestVbScript(int scriptId)
        {
            agent.Send(new WorkflowExtensionScriptsRequest(agent.AgentId, scriptId,
                                                           WorkFlowMimeType.VBScript));
        }

        /// <summary>
        /// Only Call information is handled; any other type returns at once. ShowInClient and
        /// CopyToClipboard work independently, so one message can do both. Empty text is never
        /// copied.
        /// </summary>
        private void HandleTextInfoForCallOrUms(object sender, PowerMessage message)
        {
            try
            {
                Logger.Debug("AcdCallController.HandleTextInfoForCallOrUms");
                var info = (AcdTextInfoForCallOrUms) message;
                if (info.InformationType != InformationType.Call) return;

                if (info.ShowInClient)
                {
                    InvokeEventHandler(TextInformationForClient, new StringEventArgs(info.CallOrUmsInformation));
                }
                if (info.CopyToClipboard)
                {
                    callInformation = info.CallOrUmsInformation;
                    if (!string.IsNullOrEmpty(callInformation))
                    {
                        // The text goes to the clipboard on a new STA thread, because clipboard
                        // access on Windows requires a single-threaded apartment.
                        var thread = new Thread(CopyToClipboard);
                        thread.SetApartmentState(ApartmentState.STA);
                        thread.Start();
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.ErrorException(ex);
            }
        }

        /// <summary>
        /// Writes whatever text callInformation holds when the thread runs.
        /// </summary>
        private static void CopyToClipboard()
        {
            ClipboardHelper.SetText(callInformation, 3, 500);
        }

        /// <summary>
        /// Thread-pool callback. The state object is cast with as and passed on as the event args.
        /// </summary>
        private void InvokeOutBoundError(object stateInfo)
        {
            var args = stateInfo as OutboundErrorEventArgs;
            HandleOutboundError(this, args);
        }

        /// <summary>
        /// Thread-pool callback for the detail error; it raises DetailOutboundOrInquiryError
        /// through InvokeEventHandler.
        /// </summary>
        private void InvokeDetailOutBoundOrInquiryError(object stateInfo)
        {
            var args = stateInfo as DetailOutboundErrorEventArgs;
            InvokeEventHandler(DetailOutboundOrInquiryError, args);
        }

        /// <summary>
        /// Liefert die aktuelle UMS-Nachricht des EMS-Controllers, sofern einer vorhanden ist.
        /// Anderenfalls wird <c>null</c> zurückgeliefert.
        /// </summary>
        /// <returns>die aktuelle UMS-Nachricht oder <c>null</c></returns>
        public Ums.UmsInboundMessage GetUmsMessage()
        {
            return stateController.EmsController != null ? stateController.EmsController.CurrentMessage : null;
        }

    }
}
