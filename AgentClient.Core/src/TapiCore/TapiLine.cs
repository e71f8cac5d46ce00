using System;
using System.Collections;
using System.Collections.Generic;

using AgentClient.Core.CustomEventArgs;
using AgentClient.CrossCutting.Logger;
using System.Threading;

namespace AgentClient.Core.TapiCore
{
    /// <summary>
    /// Class to represent a TAPI device (hopefully a modem).
    /// </summary>
    public class TapiLine : IDisposable, IEnumerable<TapiCall>, ITapiLine
    {
        private Tapi tapi;
        private readonly bool syncMakeCall;
        private IntPtr lineHandle = IntPtr.Zero;
        private readonly int deviceId;
        private int apiVersion;
        private readonly Linedevcaps deviceCaps;
        private readonly LINEADDRESSCAPS addressCaps;
        string name;
        string providerInfo;
        string dialableAddress;
        bool disposed;
        private readonly int internalLength;

        public event System.EventHandler<TapiCallEventArgs> NewCall;
        public event System.EventHandler<TapiLineEventArgs> Closed;
        public event System.EventHandler<TapiLineEventArgs> Opened;
        public event System.EventHandler<IntegerEventArgs> CallsCountChanged;

        /// <summary>
        /// Collection of all calls using this line.
        /// </summary>
        private Hashtable calls = new Hashtable();

        #region TapiLine.ctor()

        public TapiLine()
        {
            Tapi = null;
            deviceId = 0;
            internalLength = 0;
            DialableAddress = string.Empty;
            Name = string.Empty;
            ProviderInfo = string.Empty;
            syncMakeCall = false;
        }

        /// <summary>
        /// A negative or zero internalLength means none was given, and InternalLength then falls
        /// back to the length of the dialable address. Capabilities are read once here, and a
        /// failure aborts construction with a TapiException.
        /// </summary>
        internal TapiLine(Tapi tapi, int deviceId, int internalLength = -1)
        {
            this.Tapi = tapi;
            this.deviceId = deviceId;
            this.internalLength = internalLength;

            // Get device and address capabilities from TAPI ...
            LineReturn lineReturn = this.Tapi.GetDevCaps(deviceId, out deviceCaps);
            if (lineReturn != LineReturn.OK) throw new TapiException(lineReturn);
            lineReturn = this.Tapi.GetAddressCaps(deviceId, out addressCaps);
            if (lineReturn != LineReturn.OK) throw new TapiException(lineReturn);

            // ... and set device's details.
            DialableAddress = addressCaps.Address;
            Name = deviceCaps.LineName;
            ProviderInfo = deviceCaps.ProviderInfo;
            syncMakeCall = false;
            Logger.Debug("TapiLine InternalLength={0}", internalLength);
        }

        #endregion

        #region Interface liDisposable

        ~TapiLine()
        {
            Dispose(false);
        }

        #endregion

        /// <summary>
        /// Called when a TAPI messages is received for this line.
        /// Messages are received per line.
        /// </summary>
        /// <param name="message">The message to handle.</param>
        public void HandleMessage(Linemessage message)
        {
            try
            {
                switch (message.dwMessageID)
                {
                    case LINEMESSAGES.LINE_ADDRESSSTATE:
                        break;
                    case LINEMESSAGES.LINE_CLOSE:
                        // When the provider closes the line, the handle is cleared so IsOpen turns
                        // false and the next MakeCall reopens it. Tracked calls are not disposed
                        // here, unlike in Close.
                        lineHandle = IntPtr.Zero;
                        FireClosed();
                        break;
                    case LINEMESSAGES.LINE_LINEDEVSTATE:
                        break;
                    case LINEMESSAGES.LINE_AGENTSPECIFIC:
                        break;
                    case LINEMESSAGES.LINE_AGENTSTATUS:
                        break;
                    case LINEMESSAGES.LINE_PROXYREQUEST:
                        break;
                }
            }
            catch (Exception e)
            {
                Logger.ErrorException(e);
            }
        }

        #region TapiLine Open/Close and line handling

        /// <summary>
        /// (Re)Open the line.
        /// </summary>
        public LineReturn Open()
        {
            // Opening is idempotent: a nonzero handle counts as open and no further negotiation is
            // done.
            if (IsOpen) return LineReturn.OK;
            // The version is negotiated again on every open and stored for ApiVersion.
            apiVersion = Tapi.NegotiateVersion(deviceId);
            LineReturn result = Tapi.OpenLine(deviceId, deviceCaps.dwMediaModes,
                                              LINECALLPRIVILEGE.MONITOR | LINECALLPRIVILEGE.OWNER,
                                              out lineHandle, apiVersion);
            if (result == LineReturn.OK)
            {
                if (Opened != null)
                    ThreadSafe.Invoke(Opened, this, new TapiLineEventArgs(this));
            }
            Logger.Debug("TapiLine.Open result={0}, DeviceId={1}, LineHandle={2}, DialableAddress={3}",
                                              result, DeviceId, lineHandle, DialableAddress);
            return result;
        }

        /// <summary>
        /// Closes this tapi line.
        /// </summary>
        public LineReturn Close()
        {
            if (!IsOpen) return LineReturn.OK;

            LineReturn result;

            // Calls are disposed before the line handle is released. Their Disposed handlers queue
            // RemoveCall, which later finds the table already empty and only logs a warning.
            lock (calls)
            {
                foreach (TapiCall call in calls.Values) call.Dispose();
                calls.Clear();
            }

            result = Tapi.lineClose(lineHandle);
            if (result == LineReturn.OK)
            {
                lineHandle = IntPtr.Zero;
                FireClosed();
            }
            else if (result == LineReturn.UNINITIALIZED)
            {
                lineHandle = IntPtr.Zero;
            }
            Logger.Debug("TapiLine.Close result={0}, DeviceId={1}, DialableAddress={2}",
                                              result, DeviceId, DialableAddress);
            return result;
        }

        private void FireClosed()
        {
            if (Closed != null)
                ThreadSafe.Invoke(Closed, this, new TapiLineEventArgs(this));
        }

        #endregion

        #region Make Call

        /// <summary>
        /// Calls to a specified destination address using the media mode that was specified when the line device was opened.
        /// </summary>
        /// <param name="destination">Destination address</param>
        /// <param name="countryCode">Country code</param>
        /// <returns>ITapiCall object</returns>
        public ITapiCall MakeCall(string destination, int countryCode = 0)
        {
            if (this.Tapi == null) throw new InvalidOperationException("Tapi-Object is null");

            // Check if there is a handle
            if (Handle == IntPtr.Zero)
            {
                Logger.Warn("TapiLine MakeCall Handle={0} -> Reopen tapiLine {1}",
                    Handle, this);
                Close();
                Open();
            }

            // Create a call object
            ITapiCall tapiCall = new TapiCall(this, Tapi, false);

            // Make a specified call
            tapiCall.MakeCall(destination, countryCode,
                new AsyncCallback(delegate(IAsyncResult asyncResult)
                {
                    try
                    {
                        AsyncResultTapi asyncResultTapi = (AsyncResultTapi)asyncResult;
                        int replyId = asyncResultTapi.ReplyId;
                        if (asyncResultTapi.Result == LineReturn.OK)
                        {
                            Logger.Debug("MakeCall ({0}) anonym callback replyId={1} succeeded on {2}",
                            tapiCall, replyId, this);
                            // When the provider has not yet set a call handle, the call cannot be
                            // stored in the handle-keyed table; it is handed to Tapi as a
                            // PendingTapiCall under its reply id instead.
                            if (tapiCall.Handle != IntPtr.Zero)
                            {
                                Tapi.AddCall(tapiCall);
                                AddCall(tapiCall);
                            }
                            else
                            {
                                Logger.Warn("CallHandle is zero, the TSP hasn't set the Handle");
                                PendingTapiCall nextCall = new PendingTapiCall(replyId, tapiCall, this);
                                Tapi.NoticePendingCall(nextCall);
                            }
                        }
                        else
                        {
                            Logger.Warn("MakeCall anonym callback replyId={0} failed ({1}) on {2} -> dispose",
                                                            replyId, asyncResultTapi.Result, this);
                            // Failed calls are disposed here, so the object returned to the caller
                            // can already be disposed when the callback runs.
                            tapiCall.Dispose();
                        }
                    }
                    catch (Exception ex)
                    {
                        Logger.ErrorException("Anonym MakeCall callback", ex);
                    }
                }), syncMakeCall);
            // The returned call is not yet in the calls table and has no handle until the
            // asynchronous reply arrives.
            return tapiCall;
        }

        /// <summary>
        /// Calls to a specified destination address using the media mode that was specified when the line device was opened.
        /// </summary>
        /// <param name="destination">Destination address</param>
        /// <param name="fakedCallerNumber"></param>
        /// <param name="countryCode">Country code</param>
        /// <returns>TapiCall object</returns>
        public ITapiCall MakeCall(string destination, string fakedCallerNumber,  int countryCode = 0, string currentAgentNumber="")
        {
            if (this.Tapi == null) throw new InvalidOperationException("Tapi-Object is null");

            // Check if there is a handle
            if (Handle == IntPtr.Zero)
            {
                Logger.Warn("TapiLine MakeCall Handle={0} -> Reopen tapiLine {1}",
                    Handle, this);
                Close();
                Open();
            }

            // Create a call object
            ITapiCall tapiCall = new TapiCall(this, Tapi, false);
            // Make a specified call
            tapiCall.MakeCall(destination, fakedCallerNumber, countryCode,
                new AsyncCallback(delegate(IAsyncResult asyncResult)
                {
                    try
                    {
                        AsyncResultTapi asyncResultTapi = (AsyncResultTapi)asyncResult;
                        int replyId = asyncResultTapi.ReplyId;
                        if (asyncResultTapi.Result == LineReturn.OK)
                        {
                            Logger.Debug("MakeCall ({0}) anonym callback replyId={1} succeeded on {2}",
                            tapiCall, replyId, this);
                            if (tapiCall.Handle != IntPtr.Zero)
                            {
                                Tapi.AddCall(tapiCall);
                                AddCall(tapiCall);
                            }
                            else if (tapi.TapiSetting != null && tapi.TapiSetting.Function != null
                                     && tapi.TapiSetting.UseFakeNumber == 3)
                            {
                                tapi.TapiSetting.Function.AddCall(Name, tapiCall);
                            }
                            else
                            {
                                Logger.Warn("CallHandle is zero, the TSP hasn't set the Handle");
                                PendingTapiCall nextCall = new PendingTapiCall(replyId, tapiCall, this);
                                Tapi.NoticePendingCall(nextCall);
                            }
                        }
                        else
                        {
                            Logger.Warn("MakeCall anonym callback replyId={0} failed ({1}) on {2} -> dispose",
                                                            replyId, asyncResultTapi.Result, this);
                            tapiCall.Dispose();
                        }
                    }
                    catch (Exception ex)
                    {
                        Logger.ErrorException("Anonym MakeCall callback", ex);
                    }
                }), currentAgentNumber, syncMakeCall);
            return tapiCall;
        }

        /// <summary>
        /// Add a call object to the tapi line.
        /// If this is a call made using MakeCall then DON'T use this method.
        /// It is called internally via the TapiCall.Handle setter.
        /// </summary>
        /// <param name="tapiCall">The call to add.</param>
        public void AddCall(ITapiCall tapiCall)
        {
            lock (calls)
            {
                try
                {
                    // The calls table is keyed by call handle, so a call with a zero handle is
                    // never stored, and adding the same handle twice is ignored. The count event
                    // is raised even when nothing was added.
                    if (!calls.Contains(tapiCall.Handle) && tapiCall.Handle != IntPtr.Zero)
                    {
                        Logger.Trace("Add call {0} on Line {1}", tapiCall, this);
                        calls.Add(tapiCall.Handle, tapiCall);
                        tapiCall.Disposed += OnCallDispose;
                    }
                    FireCallsCountChanged();
                }
                catch (Exception ex)
                {
                    Logger.ErrorException(ex);
                }
            }
        }

        private void FireCallsCountChanged()
        {
            if (CallsCountChanged != null)
            {
                ThreadSafe.Invoke(CallsCountChanged, this, new IntegerEventArgs(calls.Count));
            }
        }

        /// <summary>
        /// Removes a call from the tapi line
        /// </summary>
        /// <param name="tapiCall">The call to remove.</param>
        public void RemoveCall(ITapiCall tapiCall, WaitCallback callback)
        {
            // Removal runs on a pool thread, so the table and CallsCountChanged change only after
            // this method returns. The event is raised directly on that pool thread here, not
            // through ThreadSafe.Invoke as elsewhere.
            ThreadPool.QueueUserWorkItem(state =>
            {
                lock (calls)
                {
                    try
                    {
                        if (calls.Contains(tapiCall.Handle))
                        {
                            Logger.Debug("RemoveCall {0} from Line {1}",
                                tapiCall, this);
                            // Unhooked before removal so a later Dispose of this call does not
                            // queue a second RemoveCall for it.
                            tapiCall.Disposed -= OnCallDispose;
                            calls.Remove(tapiCall.Handle);
                        }
                        else
                            Logger.Warn("RemoveCall failed: call not found ({0} from Line {1})",
                                tapiCall, this);
                        if (CallsCountChanged != null)
                            CallsCountChanged(this, new IntegerEventArgs(calls.Count));
                        // The callback receives the call as its state and runs inside the lock, so
                        // it must not wait on anything that needs the calls lock.
                        if (callback != null) callback(state);
                    }
                    catch (Exception ex)
                    {
                        Logger.ErrorException(ex);
                    }
                }
            }, tapiCall);
        }

        private void OnCallDispose(object sender, TapiCallEventArgs args)
        {
            ITapiCall tapiCall = args.TapiCall;
            try
            {
                RemoveCall(tapiCall, null);
            }
            catch (Exception ex)
            {
                Logger.ErrorException(ex);
            }
        }

        /// <summary>
        /// Call this on line.NewCall
        /// </summary>
        /// <param name="tapiCall"></param>
        public void OnNewCall(ITapiCall tapiCall)
        {
            // While syncMakeCall is set, NewCall is never raised and only a warning is logged.
            // Through these constructors syncMakeCall is always false.
            if (NewCall != null && !syncMakeCall)
            {
                Logger.Trace("TapiLine.OnNewCall {0} on {1}", tapiCall, this);
                ThreadSafe.Invoke(NewCall, this, new TapiCallEventArgs(tapiCall));
            }
            else
                Logger.Warn("TapiLine.OnNewCall can't invoke NewCall event for {0} on {1}",
                    tapiCall, this);
        }

        #endregion

        public void DropLineComplete()
        {
            DropLineComplete((WaitCallback)null);
        }

        public void DropLineComplete(WaitCallback callback)
        {
            ThreadPool.QueueUserWorkItem(DropLineComplete, callback);
        }

        private void DropLineComplete(object state)
        {
            try
            {
                WaitCallback callback = state as WaitCallback;
                List<TapiCall> tapiCalls = new List<TapiCall>();
                // Snapshot the calls under the lock, then drop outside it: dropping or disposing a
                // call raises Disposed, whose handler queues RemoveCall, which takes this same
                // lock and changes the table.
                lock (calls)
                {
                    foreach (TapiCall tapiCall in calls.Values)
                        tapiCalls.Add(tapiCall);
                }

                foreach (TapiCall tapiCall in tapiCalls)
                {
                    Logger.Trace("DropLineComplete drop {0}", tapiCall);
                    AsyncResultTapi asyncResult = (AsyncResultTapi)tapiCall.Drop(null);
                    if (asyncResult != null)
                    {
                        // Blocks until this drop completes, so calls are dropped one after another
                        // rather than all at once.
                        asyncResult.AsyncWaitHandle.WaitOne();
                        Logger.Debug("...drop {0} returns {1}", tapiCall, asyncResult.Result);
                        // Only an invalid call handle falls through to local cleanup; any other
                        // result, success or failure, leaves the call to its own state messages.
                        if (asyncResult.Result != LineReturn.INVALCALLHANDLE) continue;
                    }
                    // A call that is already disposed but still listed is removed directly;
                    // disposing it again would not raise Disposed, so it would never leave the
                    // table.
                    if (tapiCall.IsDisposed)
                    {
                        Logger.Warn("{0} already disposed -> remove from TapiLine", tapiCall);
                        RemoveCall(tapiCall, null);
                    }
                    else
                    {
                        tapiCall.Dispose();
                    }
                }
                // Any call still listed after every drop was handled is treated as a stuck line,
                // and closing then reopening it clears the table. The check can run before
                // removals queued to the thread pool have finished.
                if (CallsCount > 0)
                {
                    Logger.Warn("TapiLine callscount={0} after DropLineComplete -> Reopen tapiLine {1}",
                        CallsCount, this);
                    Close();
                    Open();
                }
                // The callback is invoked only on the normal path; after an exception the line is
                // reopened but the callback is never called.
                if (callback != null) callback(state);
            }
            catch (Exception e)
            {
                Logger.ErrorException(e);
                Logger.Warn("TapiLine exception while DropLineComplete -> Reopen tapiLine {0}", this);
                Close();
                Open();
            }
        }
        #region Properties

        /// <summary>
        /// Gets a value indicating whether the line is open or not.
        /// </summary>
        public bool IsOpen
        {
            get { return lineHandle != IntPtr.Zero; }
        }

        /// <summary>
        /// Gets the parent Tapi object associated with this line.
        /// </summary>
        public Tapi Tapi { 
            get { return tapi; }
            private set { tapi = value; }
        }

        /// <summary>
        /// Gets the handle to this line
        /// </summary>
        public IntPtr Handle
        {
            get { return lineHandle; }
        }

        /// <summary>
        /// Gets the dialable Address for this TapiLine.
        /// Used to query Referal-Subsystem.
        /// </summary>
        public string DialableAddress
        {
            get { return dialableAddress; }
            private set { dialableAddress = value; }
        }

        public int InternalLength
        {
            // For example, with no internal length given and a dialable address "4711", this
            // returns 4.
            get { return internalLength>0 ? internalLength : dialableAddress.Length; }
        }

        /// <summary>
        /// Gets unique PermanentLineId
        /// </summary>
        public int PermanentLineId
        {
            // Returns 0 when no device capabilities were read.
            get { return deviceCaps != null ? deviceCaps.dwPermanentLineID : 0; }
        }

        /// <summary>
        /// Gets the information about the service provider.
        /// </summary>
        public string ProviderInfo
        {
            get { return providerInfo; }
            private set { providerInfo = value; }
        }

        /// <summary>
        /// Gets the friendly name for this Tapi device.
        /// </summary>
        public string Name
        {
            get { return name; }
            private set { name = value; }
        }

        /// <summary>
        /// Returns the maximum number of completion messages per call
        /// </summary>
        public int MaxCallCompletions
        {
            get { return addressCaps.dwMaxCallCompletions; }
        }

        /// <summary>
        /// Returns the maximum number of forwarding entries that are allowed
        /// per line
        /// </summary>
        public int MaxForwardEntries
        {
            get { return addressCaps.dwMaxForwardEntries; }
        }

        /// <summary>
        /// Returns the maximum number of rings for the forward-with-multiple-rings feature
        /// </summary>
        public int MaxFwdNumRings
        {
            get { return addressCaps.dwMaxFwdNumRings; }
        }

        /// <summary>
        /// Returns the maximum number of seconds that a call may ring or
        /// remain in an unconnected state without being automatically
        /// aborted by the service provider
        /// </summary>
        public int MaxNoAnswerTimeout
        {
            get { return addressCaps.dwMaxNoAnswerTimeout; }
        }

        /// <summary>
        /// Returns the maximum number of calls that might need to be
        /// concurrently handled
        /// </summary>
        public int MaxActiveCalls
        {
            get { return addressCaps.dwMaxNumActiveCalls; }
        }

        /// <summary>
        /// Returns the max. number of parties that can be on a conference
        /// call started via this address,
        /// </summary>
        public int MaxConference
        {
            get { return addressCaps.dwMaxNumConference; }
        }

        /// <summary>
        /// Returns the max. number of calls that can be on hold
        /// simultaneously particialty via the address object.
        /// </summary>
        public int MaxOnHoldCalls
        {
            get { return addressCaps.dwMaxNumOnHoldCalls; }
        }

        /// <summary>
        /// Returns the maximum number of outgoing on-hold calls that may
        /// be in the on-hold-pending-to-transfer/conference states simultaneously
        /// </summary>
        public int MaxOnHoldPendingCalls
        {
            get { return addressCaps.dwMaxNumOnHoldPendingCalls; }
        }

        /// <summary>
        /// Returns the max. number of incoming/outgoing on-hold-pending
        /// calls that might need to be involved in concurrent transfer/conference
        /// operations.
        /// </summary>
        public int MaxTransConf
        {
            get { return addressCaps.dwMaxNumTransConf; }
        }

        /// <summary>
        /// Returns the maximum number of consultation call addresses which
        /// may be specified in the ~dwParams data structure member of the lineSetupTransfer
        /// function for attended transfer.
        /// </summary>
        public int MaxSpecificEntries
        {
            get { return addressCaps.dwMaxSpecificEntries; }
        }

        /// <summary>
        /// Returns a set of flags indicating which bearer modes the address
        /// supports. These flags can be used with the lineMakeCall function,
        /// and used by the application to determine whether or not or what
        /// type of terminal needs to be selected.
        /// </summary>
        public LINEBEARERMODE BearerModes
        {
            get { return deviceCaps.dwBearerModes; }
        }

        /// <summary>
        /// Returns a set of flags indicating which special features as a
        /// whole address supports at the line object level.
        /// </summary>
        public LINEFEATURE LineFeatures
        {
            get { return deviceCaps.dwLineFeatures; }
        }

        /// <summary>
        /// Returns a set of flags indicating privileges that the application
        /// has with respect to the address. The privileges are LINENADDRESSFEATURE_M_XXX.
        /// </summary>
        public LINEADDRFEATURE AddressFeatures
        {
            get { return addressCaps.dwAddressFeatures; }
        }

        /// <summary>
        /// Returns a set of flags indicating the call-related supplementary
        /// features supported by the address.
        /// </summary>
        public LINECALLFEATURE CallFeatures
        {
            get { return addressCaps.dwCallFeatures; }
        }

        /// <summary>
        /// Receive status from Line
        /// </summary>
        public bool IsCallFeatureAvailable(LINECALLFEATURE feature)
        {
            return (CallFeatures & feature) != 0;
        }

        /// <summary>
        /// Returns a set of flags indicating the call-related supplementary
        /// features supported by the address
        /// </summary>
        public LINECALLFEATURE2 CallFeatures2
        {
            get { return addressCaps.dwCallFeatures2; }
        }

        /// <summary>
        /// Returns a set of flags relating to address capabilities
        /// </summary>
        public LINEADDRCAPFLAGS AddrCapFlags
        {
            get { return addressCaps.dwAddrCapFlags; }
        }

        /// <summary>
        /// Returns a set of flags indicating the transfer modes supported by the address
        /// </summary>
        public LINETRANSFERMODE TransferModes
        {
            get { return addressCaps.dwTransferModes; }
        }

        /// <summary>
        /// Returns a set of flags indicating the park modes supported by the address
        /// </summary>
        public LINEPARKMODE ParkModes
        {
            get { return addressCaps.dwParkModes; }
        }

        public int DeviceId
        {
            get { return deviceId; }
        }

        #endregion

        public override string ToString()
        {
            return String.Format("TapiLine {0}", name);
        }

        protected virtual void Dispose(bool disposing)
        {
            try
            {
                Logger.Debug(disposing ? String.Format("{0} {1}.Dispose", this, GetType().Name)
                                          : String.Format("{0} {1}.Dispose <Garbage Collector>", this, GetType().Name));
                // Repeated Dispose calls, including a later finalizer run, only log and then
                // return. Dispose does not suppress finalization.
                if (disposed) return;
                disposed = true;

                // Check that Close was explicitly called. 
                if (IsOpen) Close();
            }
            catch (Exception ex)
            {
                Logger.ErrorException(ex);
            }
        }

        public void Dispose()
        {
            Dispose(true);
        }

        public int CallsCount
        {
            get { return calls != null ? calls.Count : 0; }
        }

        public int ApiVersion
        {
            get { return apiVersion; }
        }

        public void Answer()
        {
            // Only the first call in a state at or before ACCEPTED is answered. The table is read
            // without the lock, so a concurrent add or remove can make enumeration throw outside
            // the try.
            foreach (TapiCall tapiCall in calls.Values)
            {
                try
                {
                    // This relies on the numeric order of the LINECALLSTATE values. An exception
                    // from one call is logged, and the next call is tried.
                    if (tapiCall.LineCallState <= LINECALLSTATE.ACCEPTED)
                    {
                        tapiCall.Answer();
                        return;
                    }
                }
                catch(Exception e)
                {
                    Logger.ErrorException(e);
                }
            }
        }

        public void SetOwner()
        {
            foreach (TapiCall tapiCall in calls.Values)
            {
                try
                {
                    // As in Answer, owner privilege is taken only for the first call found at or
                    // before ACCEPTED.
                    if (tapiCall.LineCallState <= LINECALLSTATE.ACCEPTED)
                    {
                        tapiCall.SetCallPrivilege(LINECALLPRIVILEGE.OWNER);
                        return;
                    }
                }
                catch (Exception e)
                {
                    Logger.ErrorException(e);
                }
            }
        }

        #region IEnumerable<TapiCall> Members

        public IEnumerator<TapiCall> GetEnumerator()
        {
            // A lazy guard for a null table. The enumeration takes no lock, so callers must not
            // change the line while they iterate it.
            if (calls == null) calls = new Hashtable();
            foreach (TapiCall tapiCall in calls.Values) yield return tapiCall;
        }

        #endregion

        #region IEnumerable Members

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        #endregion
    }
}
