/*
 * Adapts a Snom desk phone, driven through a shared SnomPhone object, to the ITapiCall interface
 * so the rest of the client can handle it like a TAPI call. Each instance subscribes to the
 * phone's StateChange event when it is built. It turns every phone state change into a CallState
 * event and raises CallFinished when a dialing or connected call drops back. It disposes itself
 * once the phone reaches Idle. Answer and Drop start and end the line on the phone and report
 * success synchronously, and hold, unhold and dialing forward to the phone. The conference,
 * transfer, redirect and accept members do nothing and return null or zero values.
 */
using System;
using AgentClient.CrossCutting.Logger;
using AgentClient.Core.CustomEventArgs;
using AgentClient.Core.Enums;
using AgentClient.Core.Snom.SnomPhone;
using AgentClient.Core.TapiCore;

namespace AgentClient.Core.Snom
{
    public class SnomCall : ITapiCall
    {
        /// <summary>
        /// Shared with the SnomLine that created this call, so several SnomCall objects may receive
        /// the same phone state changes.
        /// </summary>
        readonly SnomPhone.SnomPhone snomPhone;
        /// <summary>
        /// Kept so a finished call can notify its SnomLine; replaced through the Line property.
        /// </summary>
        ITapiLine snomLine;
        LINEDISCONNECTMODE disconnectMode;

        /// <summary>
        /// Raised from Dispose, which runs when the phone reaches Idle or when a caller invokes it
        /// directly.
        /// </summary>
        public event TapiCall.CallEventHandler Disposed;

        public event TapiCall.CallStateEventHandler CallState;

        public event TapiCall.CallFinishedEventHandler CallFinished;

        /// <summary>
        /// Starts with an empty handler so it is never null; nothing in this class raises it.
        /// </summary>
        public event TapiCall.CallInfoEventHandler CallInfo = (a, e) => { };

        public SnomCall(SnomPhone.SnomPhone snomPhone, ITapiLine snomLine)
        {
            this.snomPhone = snomPhone;
            this.snomLine = snomLine;
            // Each call object follows the shared phone until it is disposed, at the latest once
            // the phone is idle again.
            snomPhone.StateChange += snomPhone_StateChange;
        }

        /// <summary>
        /// Runs on every phone state change until Dispose unsubscribes. CallState goes out first
        /// and CallFinished second. Dispose comes last, so listeners see the Idle transition before
        /// Disposed.
        /// </summary>
        void snomPhone_StateChange(object sender, SnomStateEventArgs e)
        {
            if (CallState != null)
                CallState(this, new CallStateEventArgs(this, ConvertSnomStateToTapiState(e.NewState), ConvertSnomStateToTapiState(e.LastState)));

            // The finish branch sits inside this null check, so SnomLine.CallFinished is only
            // reached when something has subscribed to CallFinished. Example: Connected to Idle,
            // or Calling to Edit, counts as finished. Alerting to Idle does not, because the last
            // state was neither Calling nor Connected.
            if (CallFinished != null)
                if ((e.LastState == SnomPhoneState.Connected || e.LastState == SnomPhoneState.Calling) &&
                    ((e.NewState == SnomPhoneState.Idle || e.NewState == SnomPhoneState.Unknown) || e.NewState == SnomPhoneState.Edit))
                {
                    CallFinished(this, new LinedisconnectmodeEventArgs(LINEDISCONNECTMODE.NORMAL));
                    // Only a SnomLine has CallFinished; any other ITapiLine is skipped.
                    var line = snomLine as SnomLine;
                    if (line != null)
                        line.CallFinished();
                }

            disconnectMode = e.LastState == SnomPhoneState.Connected ? LINEDISCONNECTMODE.NORMAL : LINEDISCONNECTMODE.NONE;
            // Reaching Idle ends this object's use: it stops listening and raises Disposed, so any
            // later call needs a new SnomCall.
            if (e.NewState == SnomPhoneState.Idle)
                Dispose();
        }

        /// <summary>
        /// Edit and Calling both map to DIALING, Alerting to OFFERING. Any other state maps to
        /// UNKNOWN.
        /// </summary>
        private static LINECALLSTATE ConvertSnomStateToTapiState(SnomPhoneState snomState)
        {
            switch (snomState)
            {
                case SnomPhoneState.Idle:
                    return LINECALLSTATE.IDLE;
                case SnomPhoneState.Edit:
                case SnomPhoneState.Calling:
                    return LINECALLSTATE.DIALING;
                case SnomPhoneState.Connected:
                    return LINECALLSTATE.CONNECTED;
                case SnomPhoneState.Alerting:
                    return LINECALLSTATE.OFFERING;
                default:
                    return LINECALLSTATE.UNKNOWN;
            }
        }

        /// <summary>
        /// A Snom call has no native handle here: reads give IntPtr.Zero and writes are ignored.
        /// </summary>
        public IntPtr Handle
        {
            get { return IntPtr.Zero; }
            set { }
        }

        public void Dispose()
        {
            snomPhone.StateChange -= snomPhone_StateChange;
            if (Disposed != null)
                Disposed(this, new TapiCallEventArgs(this));
        }

        public void HandleMessage(Linemessage message)
        {
        }

        public ITapiLine Line
        {
            get { return snomLine; }
            // Removes the call from the old line before adding it to the new one, then stores the
            // new line. Assigning null only detaches.
            set
            {
                if (snomLine != null)
                    snomLine.RemoveCall(this, null);

                if (value != null)
                    value.AddCall(this);

                snomLine = value;
            }
        }

        public LINECALLINFO Info
        {
            // Each read returns a newly constructed structure; nothing from the phone is filled
            // in.
            get { return new LINECALLINFO(1024); }
        }

        public LINECALLSTATUS GetCallStatus()
        {
            return new LINECALLSTATUS(1024);
        }

        public void Hold()
        {
            Hold(null);
        }

        /// <summary>
        /// The callback is not used; the phone is put on hold and nothing is reported back.
        /// </summary>
        public void Hold(AsyncCallback callback)
        {
            snomPhone.Hold();
        }

        public bool Inbound { get { return snomPhone.Inbound; } }

        public void Answer()
        {
            Answer(null);
        }

        /// <summary>
        /// Starts the line on the phone, then reports OK through the callback at once without
        /// waiting for the phone; the real outcome arrives later as a StateChange.
        /// </summary>
        public void Answer(AsyncCallback callback)
        {
            snomPhone.StartLine();
            ObserveTapiCommandLineReply(callback, "Answer");
        }

        /// <summary>
        /// Same mapping as ConvertSnomStateToTapiState, but read from the phone's current state
        /// rather than from an event.
        /// </summary>
        public LINECALLSTATE LineCallState
        {
            get
            {
                switch (snomPhone.CurrentState)
                {
                    case SnomPhoneState.Edit:
                    case SnomPhoneState.Calling:
                        return LINECALLSTATE.DIALING;
                    case SnomPhoneState.Connected:
                        return LINECALLSTATE.CONNECTED;
                    case SnomPhoneState.Idle:
                        return LINECALLSTATE.IDLE;
                    case SnomPhoneState.Alerting:
                        return LINECALLSTATE.OFFERING;
                    default:
                        return LINECALLSTATE.UNKNOWN;
                }
            }
        }
        public LINEDISCONNECTMODE DisconnectMode
        {
            get { return LINEDISCONNECTMODE.NONE; }
        }

        public void Unhold()
        {
            Unhold(null);
        }

        public void Unhold(AsyncCallback callback)
        {
            snomPhone.UnHold();
        }

        public void RemoveFromConference(ITapiCall consultTapiCall)
        {
            RemoveFromConference(consultTapiCall, null);
        }

        public IAsyncResult RemoveFromConference(ITapiCall consultTapiCall, AsyncCallback callback)
        {
            return null;
        }

        public void Drop()
        {
            Drop(null);
        }

        /// <summary>
        /// EndLine ends the line on the phone. The returned result is already completed with OK,
        /// and the Idle change that follows finishes and disposes this call.
        /// </summary>
        public IAsyncResult Drop(AsyncCallback callback)
        {
            snomPhone.EndLine();
            return ObserveTapiCommandLineReply(callback, "Drop");
        }

        public void CreateConference(ITapiCall tapiInquiry)
        {
        }

        public void SetupTransferAndDial(ITapiCall tapiCall, string destination, int countryCode = 0)
        {

        }

        public void SetupTransfer(out IntPtr hConsultCall, AsyncCallback callback, LINECALLPARAMS callParams)
        {
            hConsultCall = IntPtr.Zero;
        }

        public void CompleteTransfer(ITapiCall consultTapiCall, LINETRANSFERMODE mode)
        {
        }

        public void SetCallPrivilege(LINECALLPRIVILEGE lINECALLPRIVILEGE)
        {
        }
        public IAsyncResult CompleteTransfer(ITapiCall consultTapiCall, LINETRANSFERMODE mode, AsyncCallback callback)
        {
            return null;
        }

        public int AddressId { get { return 0; } set { } }
        public int Id { get { return 0; } }
        /// <summary>
        /// CallerId reuses CalledId, so both yield the empty string.
        /// </summary>
        public string CallerId { get { return CalledId; } }

        public IAsyncResult Redirect(string target, int countryCode, AsyncCallback callback)
        {
            return null;
        }

        public void BlindTransfer(string target)
        {
        }

        public IAsyncResult BlindTransfer(string target, int countryCode, AsyncCallback callback)
        {
            return null;
        }

        /// <summary>
        /// The destination is dialed with a leading "0" added, and countryCode, callback and
        /// afterRestart are not used. Example: "1234" is sent to the phone as "01234".
        /// </summary>
        public void MakeCall(string destination, int countryCode, AsyncCallback callback, bool afterRestart = false)
        {
            snomPhone.DialNumber("0" + destination);
        }

        /// <summary>
        /// Behaves like the shorter overload: the caller-number and agent-number arguments are not
        /// used.
        /// </summary>
        public void MakeCall(string destination, string fakedCallerNumber, int countryCode, AsyncCallback callback, string currentAgentNumber = "", bool afterRestart = false)
        {
            snomPhone.DialNumber("0" + destination);
        }

        public IntPtr ConferenceHandle { get { return IntPtr.Zero; } }
        /// <summary>
        /// Reports valid every time, without asking the phone.
        /// </summary>
        public bool IsValid { get { return true; } }
        public string CalledId { get { return string.Empty; } }

        public IAsyncResult AddToConference(ITapiCall iTapiCall, AsyncCallback callback)
        {
            return null;
        }

        public IAsyncResult Accept(AsyncCallback callback)
        {
            return null;
        }

        /// <summary>
        /// Completes synchronously. It builds a result carrying LineReturn.OK, runs the callback on
        /// the calling thread before returning, and hands back the same result. Any exception,
        /// including one thrown by the callback, is rethrown wrapped with the command name.
        /// </summary>
        private IAsyncResult ObserveTapiCommandLineReply(AsyncCallback callback, string commandDescription)
        {
            try
            {
                Logger.Info("ObserveTapiCommandLineReply ({0}) result={1} synchronously, {2}", commandDescription, LineReturn.OK, this);
                var result = new AsyncResultTapi(LineReturn.OK, this);
                if (callback != null)
                    callback(result);
                return result;
            }
            catch (Exception e)
            {
                throw new Exception(string.Format("ObserveTapiCommandLineReply failed (command={0})", commandDescription), e);
            }
        }
    }
}
