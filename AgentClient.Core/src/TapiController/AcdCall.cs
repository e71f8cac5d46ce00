/*
 * Wraps one telephony call on an ACD line and re-raises the underlying ITapiCall's events as its
 * own CallState, CallInfo, CallFinished and CallDisposed events. An instance is built either from
 * an existing ITapiCall, which InjectTapiCall subscribes at once, or from a TransitInfo alone,
 * with the ITapiCall attached later. Call actions are delegated to the ICallControl, whose Call
 * property is pointed back at this object. Answer, the transfers and the conference actions first
 * wait in Synchronize for the previous tracked asynchronous result. Id, Fsm, Pid and Node come
 * from TransitInfo, while state, caller and called numbers come from the ITapiCall.
 */
#region using directives

using System;
using System.Text;

using AgentClient.CrossCutting.Logger;
using AgentClient.Core.TapiCore;
using AgentClient.Core.CustomEventArgs;

#endregion using directives

namespace AgentClient.Core.TapiController {
    public class AcdCall: ITransitInfo, IAcdCall, IAcdCallId {
        /// <summary>
        /// Lock for Synchronize, so two threads cannot both wait on and then clear the same pending
        /// result.
        /// </summary>
        private readonly object syncRoot = new object();

        #region ctor() / dtor()

        /// <summary>
        /// tapiCall must be non-null, because the trace below reads its CallerId before anything is
        /// stored.
        /// </summary>
        public AcdCall(AcdLine acdLine, ITapiCall tapiCall, ICallControl callControl) {
            Logger.Trace("New {0} Caller={1} at {2}", this, tapiCall.CallerId, acdLine);
            InjectTapiCall(tapiCall);
            AcdLine = acdLine;
            // Setting CallControl also sets CallControl.Call to this instance, linking control and
            // call in both directions.
            CallControl = callControl;
        }

        /// <summary>
        /// Starts without a telephony call, as AcdOutCall does, and attaches one later through
        /// InjectTapiCall. The TransitInfo setter keeps the first non-null value, so the value
        /// given here is not replaced afterwards.
        /// </summary>
        protected AcdCall(AcdLine acdLine, TransitInfo transitInfo, ICallControl callControl) {
            TapiCall = null;
            AcdLine = acdLine;
            TransitInfo = transitInfo;
            CallControl = callControl;
            // Traced after the fields are set, so ToString already shows the Id and the other
            // transit values.
            Logger.Trace("New {0} at {1}", this, acdLine);
        }

        #endregion ctor()

        #region public ...

        #region Events

        /// <summary>
        /// This class raises CallState only for CONNECTED and ONHOLD; subclasses pass more states
        /// through an override of OnCallState.
        /// </summary>
        public delegate void CallStateHandler(AcdCall call, LINECALLSTATE state);
        public event CallStateHandler CallState;
        public delegate void CallInfoHandler(AcdCall call, LINECALLINFOSTATE infoState, LINECALLINFO info);
        public event CallInfoHandler CallInfo;
        /// <summary>
        /// Raised from the TapiCall's finish event, or with NONE when the call is disposed before
        /// any finish event has arrived.
        /// </summary>
        public delegate void CallFinishedHandler(AcdCall call, LINEDISCONNECTMODE mode);
        public event CallFinishedHandler CallFinished;
        public delegate void CallDisposedHandler(AcdCall call);
        public event CallDisposedHandler CallDisposed;

        #endregion Events

        #region Within TapiCallController

        /// <summary>
        /// The old call is unsubscribed first, so its events stop reaching this object, and then
        /// the new call's four events are routed to the handlers below. Passing null only detaches
        /// the current call and leaves TapiCall null.
        /// </summary>
        protected internal void InjectTapiCall(ITapiCall tapiCall) {
            Logger.Trace($"InjectTapiCall {tapiCall} in {this}");
            RemoveTapiCall();
            TapiCall = tapiCall;
            if (TapiCall == null) return;
            TapiCall.CallInfo += OnCallInfo;
            TapiCall.CallState += OnCallState;
            TapiCall.CallFinished += OnCallFinished;
            TapiCall.Disposed += OnCallDisposed;
        }

        /// <summary>
        /// Unsubscribes the four handlers but keeps the TapiCall reference; InjectTapiCall
        /// overwrites it straight afterwards.
        /// </summary>
        protected internal void RemoveTapiCall() {
            if (TapiCall == null) return;
            Logger.Trace($"RemoveTapiCall {tapiCall} from {this}");
            TapiCall.CallInfo -= OnCallInfo;
            TapiCall.CallState -= OnCallState;
            TapiCall.CallFinished -= OnCallFinished;
            TapiCall.Disposed -= OnCallDisposed;
        }

        #endregion Within TapiCallController

        #region Actions

        /// <summary>
        /// Waits for any tracked transfer or conference before answering. The answer is not stored
        /// in asyncResult, so later actions do not wait for it.
        /// </summary>
        public void Answer(AsyncCallback callback = null) {
            Synchronize();
            CallControl.Answer(callback);
        }

        /// <summary>
        /// destination must be non-null, since its TapiLine is read for the trace. The wrapper
        /// callback clears asyncResult when the operation completes, so the next Synchronize does
        /// not wait on a finished result, and then it passes the result on to the caller's
        /// callback.
        /// </summary>
        public IAsyncResult Transfer(AcdLine destination, AsyncCallback callback = null) {
            Logger.Trace("---ToLine---> " + destination.TapiLine.DialableAddress);
            Synchronize();
            asyncResult = CallControl.Transfer(destination, delegate (IAsyncResult result) {
                Logger.Trace("{0} anonym callback for Transfer to {1}", this, destination.TapiLine.DialableAddress);
                asyncResult = null;
                callback?.Invoke(result);
            });
            return asyncResult;
        }

        /// <summary>
        /// Normalizes the number first. Validate turns '+' into the national trunk prefix and keeps
        /// only digits, then AddPrefix adds the line prefix if the number is longer than the
        /// internal length. With trunk "0", prefix "9" and internal length 3, "+49 30-123" becomes
        /// "04930123" and then "904930123". countryCode is passed on unchanged.
        /// </summary>
        public void Transfer(string destination, int countryCode = 0, AsyncCallback callback = null) {
            var validated = acdLine.AddPrefix(acdLine.Validate(destination));
            Logger.Trace($"---ToDest---> {destination} ({validated})");
            Synchronize();
            asyncResult = CallControl.Transfer(validated, countryCode, delegate (IAsyncResult result) {
                Logger.Trace("{0} anonym callback for Transfer to {1} ({2})", this, destination, validated);
                asyncResult = null;
                callback?.Invoke(result);
            });
        }

        /// <summary>
        /// Transfers onto another AcdCall and is tracked in asyncResult like the line transfer, so
        /// the next tracked action waits for it.
        /// </summary>
        public void Transfer(AcdCall destination, AsyncCallback callback) {
            Logger.Trace($"---ToDest---> {destination}");
            Synchronize();
            asyncResult = CallControl.Transfer(destination, delegate (IAsyncResult result) {
                Logger.Trace("{0} anonym callback for Transfer to {1})", this, destination);
                asyncResult = null;
                callback?.Invoke(result);
            });
        }

        /// <summary>
        /// Joins this call and destination into a conference; the operation stays in asyncResult
        /// until its callback runs.
        /// </summary>
        public void Conference(AcdCall destination, AsyncCallback callback) {
            Logger.Trace($"---Conference---> {destination}");
            Synchronize();
            asyncResult = CallControl.Conference(destination, delegate (IAsyncResult result) {
                Logger.Trace("{0} anonym callback for Conference to {1})", this, destination);
                asyncResult = null;
                callback?.Invoke(result);
            });
        }

        /// <summary>
        /// Adds conferee to this call's conference; it is tracked and cleared in the same way as
        /// Conference.
        /// </summary>
        public void AddToConference(AcdCall conferee, AsyncCallback callback) {
            Logger.Trace($"---AddToConference---> {conferee}");
            Synchronize();
            asyncResult = CallControl.AddToConference(conferee, delegate (IAsyncResult result) {
                Logger.Trace("{0} anonym callback for AddToConference to {1})", this, conferee);
                asyncResult = null;
                callback?.Invoke(result);
            });
        }

        public void RemoveFromConference(AcdCall conferee, AsyncCallback callback) {
            Logger.Trace($"RemoveFromConference {conferee}");
            Synchronize();
            asyncResult = CallControl.RemoveFromConference(conferee, delegate (IAsyncResult result) {
                Logger.Trace("{0} anonym callback for RemoveFromConference to {1})", this, conferee);
                asyncResult = null;
                callback?.Invoke(result);
            });
        }

        /// <summary>
        /// Drop, Hold and Unhold skip Synchronize, so they can run while a transfer or conference
        /// is still pending.
        /// </summary>
        public void Drop() {
            CallControl.Drop();
        }

        public void Hold(AsyncCallback callback = null) {
            CallControl.Hold(callback);
        }

        public void Unhold(AsyncCallback callback = null) {
            CallControl.Unhold(callback);
        }

        #endregion Actions

        #region deconstruct

        /// <summary>
        /// Removes every subscriber of this object's four events. The TapiCall subscriptions stay
        /// in place, so telephony events still reach the handlers but find no listeners.
        /// </summary>
        public void DecoupleEvents() {
            Logger.Trace($"{this} ClearAllEvents");
            CallState = null;
            CallInfo = null;
            CallFinished = null;
            CallDisposed = null;
        }

        #endregion deconstruct

        #region Properties

        /// <summary>
        /// Set only to true: by OnCallFinished, or by OnCallDisposed when no finish event came
        /// first.
        /// </summary>
        public bool Finished {
            get { return finished; }
            private set { finished = value; }
        }

        public bool Disposed {
            get { return disposed; }
            private set { disposed = value; }
        }

        /// <summary>
        /// The Closed handler reads TapiCall when the line closes, not when it is subscribed, so it
        /// disposes whichever call is attached at that moment.
        /// </summary>
        public AcdLine AcdLine {
            get { return acdLine; }
            private set {
                acdLine = value;
                if (acdLine != null) {
                    acdLine.Closed += (a) => {
                        if (TapiCall != null) {
                            // Because TapiCall.CallState will not be called if acdLine is Closed
                            TapiCall.Dispose();
                        }
                    };
                }
            }
        }

        public ITapiCall TapiCall {
            get { return tapiCall; }
            protected set { tapiCall = value; }
        }

        /// <summary>
        /// Returns 0 when no telephony call is attached; DisconnectMode below returns the enum's
        /// zero value in the same case.
        /// </summary>
        public int TapiCallId {
            get { return tapiCall?.Id ?? 0; }
        }

        public LINEDISCONNECTMODE DisconnectMode {
            get { return tapiCall?.DisconnectMode ?? 0; }
        }

        public LineSetupInfo SetupInfo {
            get { return AcdLine?.SetupInfo; }
        }

        public ICallControl CallControl {
            get { return callControl; }
            set {
                callControl = value;
                if (callControl != null) callControl.Call = this;
            }
        }

        #endregion Properties

        #endregion public ...

        #region IPowerMessageRelated

        /// <summary>
        /// Write-once: while a non-null value is stored, further assignments are ignored, so Id,
        /// Fsm, Pid and Node stay stable. Assigning null while it is unset leaves it unset.
        /// </summary>
        public TransitInfo TransitInfo {
            get { return transitInfo; }
            set {
                if (transitInfo != null) return;
                transitInfo = value;
                Logger.Trace("TransitInfo setted on {0}", this);
            }
        }

        #endregion IPowerMessageRelated

        #region IAcdLine

        public int LineDeviceId {
            get { return acdLine?.LineDeviceId ?? 0; }
        }

        #endregion IAcdLine

        #region IAcdCall

        /// <summary>
        /// Keeps only the digits and strips the line prefix when the number is longer than both the
        /// internal length and the prefix. With prefix "9" and internal length 3, "9-0301234" gives
        /// "90301234" and then "0301234". Without a line the raw value is returned, and without a
        /// call an empty string.
        /// </summary>
        public string CallerId {
            get {
                if (TapiCall == null) return string.Empty;
                return AcdLine != null ? AcdLine.RemovePrefix(AcdLine.CleanPhonenumber(tapiCall.CallerId)) : tapiCall.CallerId;
            }
        }

        /// <summary>
        /// Same normalization as CallerId, applied to the called number.
        /// </summary>
        public string CalledId {
            get {
                if (TapiCall == null) return string.Empty;
                return AcdLine != null ? AcdLine.RemovePrefix(AcdLine.CleanPhonenumber(tapiCall.CalledId)) : tapiCall.CalledId;
            }
        }

        public IntPtr ConferenceHandle {
            get { return TapiCall == null ? IntPtr.Zero : tapiCall.ConferenceHandle; }
        }

        #endregion IAcdCall
             
        #region IAcdCallId

        /// <summary>
        /// The identity values come from TransitInfo and read 0 until it is set; ToString leaves
        /// out Fsm, Node and Pid while they are 0.
        /// </summary>
        public int Id {
            get { return transitInfo?.CallId ?? 0; }
        }

        public int Fsm {
            get { return transitInfo?.Fsm ?? 0; }
        }

        public int Pid {
            get { return transitInfo?.Pid ?? 0; }
        }

        public int Node {
            get { return transitInfo?.Node ?? 0; }
        }

        #endregion IAcdCallId

        #region overrides

        /// <summary>
        /// UNKNOWN while no telephony call is attached.
        /// </summary>
        public LINECALLSTATE State {
            get { return tapiCall?.LineCallState ?? LINECALLSTATE.UNKNOWN; }
        }

        /// <summary>
        /// Always shows the type name and Id, and adds the nonzero transit values and the attached
        /// call, e.g. "AcdOutCall, Id=5, FSM=2".
        /// </summary>
        public override string ToString() {
            var sb = new StringBuilder($"{GetType().Name}, Id={Id}");
            if (Fsm != 0) sb.Append($", FSM={Fsm}");
            if (Node != 0) sb.Append($", Node={Node}");
            if (Pid != 0) sb.Append($", Pid={Pid}");
            if (tapiCall != null) sb.Append($", {TapiCall}");
            return sb.ToString();
        }

        #endregion overrides

        #region Private and Protected

        #region TapiCallHandling

        /// <summary>
        /// Only CONNECTED and ONHOLD are passed on; the end of a call reaches listeners through
        /// CallFinished instead. AcdOutCall overrides this to pass more states.
        /// </summary>
        protected virtual void OnCallState(object sender, CallStateEventArgs args) {
            switch (args.NewState) {
                case LINECALLSTATE.CONNECTED:
                case LINECALLSTATE.ONHOLD:
                    FireCallState(args.NewState);
                    break;
            }
        }

        protected void OnCallInfo(object sender, CallInfoEventArgs args) {
            FireCallInfo(args.InfoState, args.CallInfo);
        }

        /// <summary>
        /// Finished is set before the event is raised, so handlers read true and a later dispose
        /// does not report a second finish.
        /// </summary>
        protected void OnCallFinished(object sender, LinedisconnectmodeEventArgs args) {
            Finished = true;
            FireCallFinished(args.Linedisconnectmode);
        }

        /// <summary>
        /// If no finish event was seen, a finish with NONE is raised before CallDisposed, so
        /// listeners of this path get CallFinished ahead of CallDisposed.
        /// </summary>
        protected void OnCallDisposed(object sender, TapiCallEventArgs args) {
            Disposed = true;
            if (!Finished) {
                Finished = true;
                // Call Disconnected is "forgotten" 
                FireCallFinished(LINEDISCONNECTMODE.NONE);
            }
            FireCallDisposed();
        }

        #endregion TapiCallHandling

        #region Fire Events

        /// <summary>
        /// The null-conditional invoke makes raising an event with no subscribers, for example
        /// after DecoupleEvents, do nothing.
        /// </summary>
        protected void FireCallState(LINECALLSTATE state) {
            CallState?.Invoke(this, state);
        }

        protected void FireCallInfo(LINECALLINFOSTATE infoState, LINECALLINFO info) {
            CallInfo?.Invoke(this, infoState, info);
        }

        protected void FireCallFinished(LINEDISCONNECTMODE mode) {
            CallFinished?.Invoke(this, mode);
        }

        protected void FireCallDisposed() {
            CallDisposed?.Invoke(this);
        }

        #endregion Fire Events

        /// <summary>
        /// Blocks until the pending tracked operation signals its wait handle or 30 seconds pass,
        /// then clears asyncResult either way, so a timed-out operation does not block later
        /// actions. Holding syncRoot during the wait makes concurrent callers queue up. With
        /// nothing pending it returns at once.
        /// </summary>
        protected void Synchronize() {
            lock (syncRoot) {
                // Read once into a local, because the completion callbacks also set the field to
                // null.
                var pending = asyncResult;
                if (pending == null) return;
                Logger.Trace("{0} {1}.Synchronize Blocked - Waiting (Timeout={2} s)...", this, GetType(), ASYNC_RESULT_TIMEOUT);
                Logger.Trace(pending.AsyncWaitHandle.WaitOne(ASYNC_RESULT_TIMEOUT * 1000, false)
                                 ? "{0} {1}.Synchronize Ready -> Here we go"
                                 : "{0} {1}.Synchronize Ready -> Timeout", this, GetType().Name);
                asyncResult = null;
            }
        }

        #endregion Private and Protected

        #region Private

        /// <summary>
        /// Seconds; Synchronize multiplies by 1000 because WaitOne takes milliseconds.
        /// </summary>
        private const int ASYNC_RESULT_TIMEOUT = 30;

        private AcdLine acdLine;
        private ITapiCall tapiCall;
        private TransitInfo transitInfo;
        private ICallControl callControl;
        /// <summary>
        /// Result of the last tracked transfer or conference operation; null when none is pending.
        /// </summary>
        private IAsyncResult asyncResult;
        private bool finished;
        private bool disposed;

        #endregion Private
    }
}
