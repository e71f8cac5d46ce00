/*
 * Drives an ACD call through a local TAPI line. Most public commands log and queue their work to
 * the thread pool, where exceptions are logged instead of thrown. The TAPI call state is reported
 * to the ACD server on every TAPI state change or finish, after inquiry changes, and once a minute
 * from a timer. Inquiry calls and blind transfers may first send a phone number check, and the
 * response matching its GUID tag runs the stored continuation. The inquiry leg lives in
 * tapiInquiry until its CallFinished handler disposes it. Dispose stops the timer, disposes both
 * TAPI calls and deregisters the response handler.
 */
using System;
using System.Reflection;
using System.Threading;
using System.Timers;
using AgentClient.Core.Acd.Commands;
using AgentClient.Core.Acd.ConfigData;
using AgentClient.Core.Acd.ExtendedStates;
using AgentClient.Core.Communication;
using AgentClient.Core.CustomEventArgs;
using AgentClient.CrossCutting.Logger;
using AgentClient.Core.TapiCore;
using AgentClient.Core.Enums;

namespace AgentClient.Core.Acd.CallControl
{
    internal class AcdTapiCallSteering : IAcdCallSteering
    {
        private readonly AcdAgent agent;
        private readonly ConfigController configController;
        private readonly ITapiCall tapiCall;
        /// <summary>
        /// Null while no inquiry leg exists. It is set by AccomplishMakeInquiryCall and cleared by
        /// HandleTapiInquiryCallFinished.
        /// </summary>
        private ITapiCall tapiInquiry;
        private readonly Call call;
        /// <summary>
        /// Null after Dispose, which InformTapiOutboundState checks under the same lock.
        /// </summary>
        private System.Timers.Timer refreshTimer;
        private bool isDisposed;
        /// <summary>
        /// Holds only one check at a time. A newer BlindTransfer or MakeInquiryCall replaces it, so
        /// a response carrying the earlier tag is ignored.
        /// </summary>
        private PendingCallSetupCommand currentPendingCallSetupCommand;

        public event EventHandler<OutboundErrorEventArgs> OutboundError;

        public AcdTapiCallSteering(AcdAgent agent, ConfigController configController, Call call, ITapiCall tapiCall)
        {
            this.agent = agent;
            this.configController = configController;
            this.call = call;
            this.tapiCall = tapiCall;

            // 60 * 1000 ms, one periodic report per minute.
            this.refreshTimer = new System.Timers.Timer(60 * 1000);
            this.refreshTimer.Elapsed += this.OnRefreshTimerElapsed;
            this.refreshTimer.Start();

            // Both events feed the same report, and they may fire on TAPI's threads, which is why
            // the report is locked.
            this.tapiCall.CallState += delegate { this.InformTapiOutboundState(); };
            this.tapiCall.CallFinished += delegate { this.InformTapiOutboundState(); };

            // Every check response for the agent reaches this instance while it is registered;
            // HandleCheckPhonenumberResponse filters by tag.
            this.agent.RegisterMessageHandler(PowerMessageId.AcdTransitCheckPhonenumberResponse, this.HandleCheckPhonenumberResponse);

            // The initial report lets the server learn the state at once instead of after the
            // first minute.
            this.InformTapiOutboundState();

            Logger.Debug("AcdTapiCallSteering AcdCall={0} TapiCall={1}", this.call, this.tapiCall);
        }

        /// <summary>
        /// The finalizer reuses Dispose; the isDisposed flag turns a second call into a no-op.
        /// </summary>
        ~AcdTapiCallSteering()
        {
            this.Dispose();
        }

        private void OnRefreshTimerElapsed(object sender, ElapsedEventArgs args)
        {
            this.InformTapiOutboundState();
        }

        /// <summary>
        /// Restarting the timer after a report pushes the next periodic report a full 60 seconds
        /// out. After Dispose the timer is null and only the report is sent; a report on the
        /// call's thread and Dispose do not interleave.
        /// </summary>
        private void InformTapiOutboundState()
        {
            lock (this)
            {
                if (this.refreshTimer != null)
                {
                    this.refreshTimer.Stop();
                    this.ChangeTapiOutboundState(this.call.CallId, this.CallState, this.DisconnectMode, DateTime.Now);
                    this.refreshTimer.Start();
                }
                else
                {
                    this.ChangeTapiOutboundState(this.call.CallId, this.CallState, this.DisconnectMode, DateTime.Now);
                }
            }
        }

        public TapiCallSates CallState
        {
            get
            {
                // Inquiry is reported whenever an inquiry leg exists, unless the main call is
                // CONFERENCED. After a successful conference, the main call's own state is
                // reported.
                if (this.tapiInquiry != null && this.tapiCall.LineCallState != LINECALLSTATE.CONFERENCED)
                {
                    return TapiCallSates.Inquiry;
                }
                else
                {
                    // The numeric LINECALLSTATE value passes through unchanged as TapiCallSates.
                    return (TapiCallSates)this.tapiCall.LineCallState;
                }
            }
        }

        public LINEDISCONNECTMODE DisconnectMode
        {
            get
            {
                return this.tapiCall.DisconnectMode;
            }
        }

        public void PrepareReady()
        {
            Logger.Debug("AcdTapiCallSteering PrepareReady CallId={0} beginn...", this.call.CallId);
            // The method group binds to the private overload taking a state object, so this
            // returns before anything is dropped.
            ThreadPool.QueueUserWorkItem(this.PrepareReady);
        }

        private void PrepareReady(object state)
        {
            try
            {
                Logger.Debug("AcdTapiCallSteering PrepareReady CallId={0}", this.call.CallId);

                // No result callback is given here, unlike HangUp, so an invalid handle gets no
                // extra cleanup.
                this.tapiCall.Drop(null);
                this.tapiCall.Line.DropLineComplete();
            }
            catch (Exception exception)
            {
                Logger.ErrorException(exception);
            }
        }

        public void Back()
        {
            Logger.Debug("AcdTapiCallSteering Back CallId={0} beginn...", this.call.CallId);
            ThreadPool.QueueUserWorkItem(this.Back);
        }

        private void Back(object state)
        {
            try
            {
                Logger.Debug("AcdTapiCallSteering Back CallId={0}", this.call.CallId);

                // Mute is unheld as well as hold, because StartMute is carried out as a TAPI hold.
                var extendedState = this.agent.ExtStateRetainer.CurrentState;
                if (extendedState is Mute || extendedState is Onhold)
                {
                    this.tapiCall.Unhold();
                }

                // In a conference the inquiry leg is taken out of it, otherwise it is dropped.
                // With no inquiry leg, the null reference fails and is logged by the catch.
                if (extendedState is Conference)
                {
                    this.tapiInquiry.RemoveFromConference(this.tapiInquiry);
                }
                else
                {
                    this.tapiInquiry.Drop();
                }
            }
            catch (Exception exception)
            {
                Logger.ErrorException(exception);
            }
        }

        public void CreateConference()
        {
            Logger.Debug("AcdTapiCallSteering CreateConference Call={0} beginn...", this.call);
            ThreadPool.QueueUserWorkItem(this.CreateConference);
        }

        public void Consult()
        {
            Logger.Debug("AcdTapiCallSteering Consult Call={0} beginn...", this.call);
            // On TAPI, consulting is the same action as merging the inquiry leg into a conference.
            this.CreateConference();
        }

        private void CreateConference(object state)
        {
            try
            {
                Logger.Debug("AcdTapiCallSteering CreateConference Call={0}", this.call);
                this.tapiCall.CreateConference(this.tapiInquiry);
            }
            catch (Exception exception)
            {
                Logger.ErrorException(exception);
            }
        }

        public void HangUp()
        {
            Logger.Debug("AcdTapiCallSteering HangUp Call={0} beginn...", this.call);
            ThreadPool.QueueUserWorkItem(this.HangUp);
        }

        private void HangUp(object state)
        {
            try
            {
                Logger.Debug("AcdTapiCallSteering HangUp Call={0}", this.call);

                // HandleHangUpResult receives the asynchronous outcome of the drop.
                this.tapiCall.Drop(this.HandleHangUpResult);
            }
            catch (Exception exception)
            {
                Logger.ErrorException(exception);
            }
        }

        /// <summary>
        /// Cleanup runs only when TAPI answers INVALCALLHANDLE, meaning it no longer knows the
        /// call. Then the line drop is completed, the call is disposed and the state is
        /// re-reported. Any other result, or a result that is not an AsyncResultTapi, returns
        /// silently.
        /// </summary>
        private void HandleHangUpResult(IAsyncResult asyncResult)
        {
            AsyncResultTapi result = asyncResult as AsyncResultTapi;
            if (result == null)
            {
                return;
            }

            if (result.Result != LineReturn.INVALCALLHANDLE)
            {
                return;
            }

            Logger.Warn("{0}.{1}={2} --> DropLineComplete and dispose call",
                MethodInfo.GetCurrentMethod().DeclaringType.Name,
                MethodInfo.GetCurrentMethod().Name,
                result.Result);

            this.tapiCall.Line.DropLineComplete();
            this.tapiCall.Dispose();
            this.InformTapiOutboundState();
        }

        public void PutOnHold()
        {
            Logger.Debug("AcdTapiCallSteering PutOnHold Call={0} beginn...", this.call);
            ThreadPool.QueueUserWorkItem(this.PutOnHold);
        }

        private void PutOnHold(object state)
        {
            try
            {
                Logger.Debug("AcdTapiCallSteering AsyncPutOnHold Call={0}", this.call);
                this.tapiCall.Hold();
            }
            catch (Exception exception)
            {
                Logger.ErrorException(exception);
            }
        }

        public void StartMute()
        {
            // Mute is carried out as a TAPI hold; StopMute undoes it with an unhold.
            Logger.Debug("AcdTapiCallSteering StartMute -fake-> hold Call={0}", this.call);
            ThreadPool.QueueUserWorkItem(this.PutOnHold);
        }

        public void StopMute()
        {
            Logger.Debug("AcdTapiCallSteering StopMute -fake-> unhold Call={0}", this.call);
            ThreadPool.QueueUserWorkItem(this.Unhold);
        }

        private void Unhold(object state)
        {
            try
            {
                Logger.Debug("AcdTapiCallSteering Unhold Call={0}", this.call);
                this.tapiCall.Unhold();
            }
            catch (Exception exception)
            {
                Logger.ErrorException(exception);
            }
        }

        public void Transfer()
        {
            Logger.Debug("AcdTapiCallSteering Transfer Call={0} beginn...", this.call);
            ThreadPool.QueueUserWorkItem(this.Transfer);
        }

        private void Transfer(object state)
        {
            try
            {
                ExtendedState extendedState = this.agent.ExtStateRetainer.CurrentState;
                // In a conference, the main call's leg is dropped instead of completing a
                // transfer. Otherwise the main call and the inquiry leg are joined by a transfer.
                if (extendedState is Conference)
                {
                    Logger.Debug("AcdTapiCallSteering Transfer, Conference -> drop first Call, Call={0}", this.call);
                    this.tapiCall.Drop();
                }
                else
                {
                    Logger.Debug("AcdTapiCallSteering Transfer, Call={0}", this.call);
                    this.tapiCall.CompleteTransfer(this.tapiInquiry, LINETRANSFERMODE.TRANSFER);
                }
            }
            catch (Exception exception)
            {
                Logger.ErrorException(exception);
            }
        }

        public void BlindTransfer(CallSetupInformation callSetupInformation)
        {
            Logger.Debug("AcdTapiCallSteering BlindTransfer Call={0} Target={1})", this.call, callSetupInformation.Target);

            // With the check on, the transfer waits for the server's answer. The continuation then
            // dials the number returned in the response, not the original target.
            if (this.call.PhoneNumberCheckFeatured)
            {
                var messageTag = Guid.NewGuid().ToString();
                this.currentPendingCallSetupCommand = new PendingCallSetupCommand(messageTag, callSetupInformation, this.AccomplishBlindTransfer, AcdOutboundType.BlindTransfer);
                this.CheckCallSetupInformation(callSetupInformation, messageTag);
            }
            else
            {
                this.AccomplishBlindTransfer(callSetupInformation.Target.DialableAddress);
            }
        }

        public void MakeInquiryCall(CallSetupInformation callSetupInformation)
        {
            // An invalid TAPI call ends here, so neither an inquiry nor the phase-2 information is
            // sent.
            if (!this.tapiCall.IsValid)
            {
                return;
            }
            Logger.Debug("AcdTapiCallSteering MakeInquiryCall Call={0} Target={1}", this.call, callSetupInformation.Target);

            if (this.call.PhoneNumberCheckFeatured)
            {
                var messageTag = Guid.NewGuid().ToString();
                this.currentPendingCallSetupCommand = new PendingCallSetupCommand(messageTag, callSetupInformation, this.AccomplishMakeInquiryCall, AcdOutboundType.WarmTakeOver);
                this.CheckCallSetupInformation(callSetupInformation, messageTag);
            }
            else
            {
                this.AccomplishMakeInquiryCall(callSetupInformation.Target.DialableAddress);
            }
            // The phase-2 information is sent at once, whether or not the number check has
            // answered or later rejects the number.
            if (this.call.IsPhase2)
            {
                this.agent.Send(new SendAdditonalInquiryInformation(agent.GetAgentId, this.agent.Name, callSetupInformation.GroupId, callSetupInformation.Group.Name, callSetupInformation.GetInformationForConsultAgent));
            }
            
        }

        private void CheckCallSetupInformation(CallSetupInformation callSetupInformation, string handle)
        {
            Logger.Debug("AcdTapiCallSteering CheckCallSetupInformation CheckCallSetupInformation={0}, Tag={1}",
                callSetupInformation.Target.Address,
                handle);
            // The handle is the GUID tag that the response must echo to be accepted.
            this.agent.Send(new CheckPhoneNumberRequest(this.agent.GetAgentId, callSetupInformation, handle));
        }

        private void HandleCheckPhonenumberResponse(object sender, PowerMessage message)
        {
            try
            {
                var response = (CheckPhoneNumberResponse)message;
                // Responses meant for other instances, or for a request that was replaced, are
                // dropped here.
                if (this.currentPendingCallSetupCommand == null || this.currentPendingCallSetupCommand.Tag != response.Tag)
                {
                    return;
                }

                Logger.Debug("AcdTapiCallSteering HandleCheckPhonenumberResponse PhoneNumber={0}", response.PhoneNumber);

                if (response.IsValid)
                {
                    // The handler runs before the pending command is cleared. If it throws, the
                    // command stays pending and the exception is logged.
                    this.currentPendingCallSetupCommand.Handler(response.PhoneNumber);
                    this.currentPendingCallSetupCommand = null;
                }
                else
                {
                    // On a rejected number the pending command is kept, whether or not anyone
                    // listens for the error.
                    if (this.OutboundError == null)
                    {
                        return;
                    }
                    Logger.Debug("AcdTapiCallSteering HandleCheckPhonenumberResponse PhoneNumber={0}", this.currentPendingCallSetupCommand.CallSetupInformation.Target);
                    this.OutboundError(this, new OutboundErrorEventArgs(this.currentPendingCallSetupCommand.OutboundType, AgentClient.Core.Enums.OutboundError.TargetNumberOnBlacklist));
                }
            }
            catch (Exception exception)
            {
                Logger.ErrorException(exception);
            }
        }

        private void AccomplishMakeInquiryCall(string address)
        {
            string phoneNumber = address;
            // The target goes through OptimizeTapiTarget and then PrepareForTapi, the same order
            // AccomplishBlindTransfer uses.
            phoneNumber = this.agent.OptimizeTapiTarget(phoneNumber);
            phoneNumber = this.agent.PrepareForTapi(phoneNumber);

            Logger.Debug("AcdTapiCallSteering AccomplishMakeInquiryCall CallId={0} phone={1} ({2})", this.call.CallId, phoneNumber, address);
            try
            {
                // The call status is read only for logging; a failure is logged and the inquiry
                // still goes ahead.
                var callStatus = this.tapiCall.GetCallStatus();
                Logger.Debug("AcdTapiCallSteering CallFeatures={0}", callStatus.dwCallFeatures);
                Logger.Debug("AcdTapiCallSteering CallFeatures2={0}", callStatus.dwCallFeatures2);
            }
            catch(Exception exception)
            {
                Logger.ErrorException(exception);
            }

            // SETUPTRANSFER is used only when configured and offered by the line: a new TapiCall
            // sets up the transfer from the main call and dials. Otherwise the main call is held
            // and a separate call is made. Either way, CallFinished is watched.
            if (this.InquiryPerLineSetupTransfer && this.tapiCall.Line.IsCallFeatureAvailable(LINECALLFEATURE.SETUPTRANSFER))
            {
                this.tapiInquiry = new TapiCall(this.tapiCall.Line, this.tapiCall.Line.Tapi, this.configController.FixTapiDisconnectStateMissing);
                this.tapiInquiry.CallFinished += this.HandleTapiInquiryCallFinished;
                this.tapiInquiry.SetupTransferAndDial(this.tapiCall, phoneNumber, 0);
            }
            else
            {
                this.tapiCall.Hold();
                this.tapiInquiry = this.tapiCall.Line.MakeCall(phoneNumber, 0);
                this.tapiInquiry.CallFinished += this.HandleTapiInquiryCallFinished;
            }

            // Reporting now lets the server see the Inquiry state right after the leg is created.
            this.InformTapiOutboundState();
        }

        public bool InquiryPerLineSetupTransfer
        {
            get
            {
                return this.configController.TelephonyFeatures.InquiryPerLineSetupTransfer;
            }
        }

        private void AccomplishBlindTransfer(string address)
        {
            string blindTransferNumber = this.agent.OptimizeTapiTarget(address);
            blindTransferNumber = this.agent.PrepareForTapi(blindTransferNumber);
            Logger.Debug("AcdTapiCallSteering BlindTransfer CallId={0} phone number={1} ({2})", this.call.CallId, blindTransferNumber, address);
            this.tapiCall.BlindTransfer(blindTransferNumber);
        }

        /// <summary>
        /// Returns the main call from hold unless it is already IDLE, then releases the inquiry
        /// leg. CallState then reports the main call's own state again.
        /// </summary>
        private void HandleTapiInquiryCallFinished(object sender, LinedisconnectmodeEventArgs args)
        {
            Logger.Debug("AcdTapiCallSteering HandleTapiInquiryCallFinished Call={0}", this.call);

            if (this.tapiCall.LineCallState != LINECALLSTATE.IDLE)
            {
                this.tapiCall.Unhold();
            }

            this.tapiInquiry.CallFinished -= this.HandleTapiInquiryCallFinished;
            this.tapiInquiry.Dispose();
            this.tapiInquiry = null;

            this.InformTapiOutboundState();
        }

        /// <summary>
        /// Holds a pending number check: its tag, the setup data, the continuation to run on
        /// success, and the outbound type used in the error event.
        /// </summary>
        private sealed class PendingCallSetupCommand
        {
            private readonly string tag;
            private readonly CallSetupInformation callSetupInformation;
            private readonly AccomplishCallSetupCommand handler;
            private readonly AcdOutboundType outboundType;

            public PendingCallSetupCommand(string tag, CallSetupInformation callSetupInformation, AccomplishCallSetupCommand handler, AcdOutboundType outboundType)
            {
                this.tag = tag;
                this.handler = handler;
                this.callSetupInformation = callSetupInformation;
                this.outboundType = outboundType;
            }

            public AcdOutboundType OutboundType
            {
                get
                {
                    return this.outboundType;
                }
            }

            public AccomplishCallSetupCommand Handler
            {
                get
                {
                    return this.handler;
                }
            }

            public CallSetupInformation CallSetupInformation
            {
                get
                {
                    return this.callSetupInformation;
                }
            }

            public string Tag
            {
                get
                {
                    return this.tag;
                }
            }
        }

        /// <summary>
        /// isDisposed is set before the lock. The lock keeps timer teardown from overlapping a
        /// report in InformTapiOutboundState.
        /// </summary>
        public void Dispose()
        {
            if (this.isDisposed)
            {
                return;
            }
            Logger.Debug("Dispose AcdTapiCallSteering AcdCall={0} TapiCall={1}", this.call, this.tapiCall);
            this.isDisposed = true;

            lock (this)
            {
                // Unsubscribing before stopping prevents a further timed report. Nulling the timer
                // switches InformTapiOutboundState to its report-only branch.
                this.refreshTimer.Elapsed -= this.OnRefreshTimerElapsed;
                this.refreshTimer.Stop();
                this.refreshTimer.Dispose();
                this.refreshTimer = null;
            }

            this.tapiCall.Dispose();
            if (this.tapiInquiry != null)
            {
                this.tapiInquiry.Dispose();
            }
            if (this.agent != null)
            {
                this.agent.DeregisterMessageHandler(PowerMessageId.AcdTransitCheckPhonenumberResponse, this.HandleCheckPhonenumberResponse);
            }
        }

        /// <summary>
        /// The continuation signature shared by AccomplishBlindTransfer and
        /// AccomplishMakeInquiryCall; it receives the number to dial.
        /// </summary>
        private delegate void AccomplishCallSetupCommand(string address);

        private void ChangeTapiOutboundState(int callId, TapiCallSates callState, LINEDISCONNECTMODE disconnectMode, DateTime timeStamp)
        {
            Logger.Trace("ChangeTapiOutboundState CallId={0}, CallState={1}, DisconnectMode={2}, TimeStamp={3}", callId, callState, disconnectMode, timeStamp);
            // The timestamp is local time from DateTime.Now, passed on unchanged.
            this.agent.Send(new ChangeTapiOutboundState(this.agent.GetAgentId, callId, callState, disconnectMode, timeStamp));
        }
    }
}
