/*
 * Presents one Snom phone as an ITapiLine. It creates and owns a SnomPhone built from the SnomInfo
 * settings and turns the phone's state changes into line events. NewCall carries a fresh SnomCall
 * when the phone starts alerting or connects from Idle, Edit or Alerting. An open flag drives
 * CallsCountChanged, and Closed is raised when a connected call returns to Idle. MakeCall creates
 * a SnomCall and holds back count notifications until that call reports back through CallFinished.
 * SetSnomUse can stop the phone and later rebuild it from the same settings.
 */
using System;
using System.Threading;
using AgentClient.CrossCutting.Logger;
using AgentClient.Core.CustomEventArgs;
using AgentClient.Core.Enums;
using AgentClient.Core.Snom.SnomPhone;
using AgentClient.Core.TapiCore;

namespace AgentClient.Core.Snom
{
    public class SnomLine : ITapiLine
    {
        private readonly SnomInfo snomInfo;
        private readonly Tapi tapi;
        /// <summary>
        /// True while this line sees a connected call; it is only assigned through IsOpen, so
        /// CallsCountChanged follows each change.
        /// </summary>
        private bool isOpen;
        private bool disposed;
        private SnomPhone.SnomPhone snomPhone;
        /// <summary>
        /// Set by MakeCall and cleared by CallFinished; while true, CallsCountChanged is not
        /// raised.
        /// </summary>
        private bool isMakeCall;
        /// <summary>
        /// Makes Open raise Opened only on its first call.
        /// </summary>
        private bool isLineOpen;
        /// <summary>
        /// When false, MakeCall returns null instead of dialing; changed by SetSnomUse.
        /// </summary>
        private bool enable;

        public event EventHandler<TapiCallEventArgs> NewCall;

        public event EventHandler<TapiLineEventArgs> Closed;

        public event EventHandler<TapiLineEventArgs> Opened;

        public event EventHandler<IntegerEventArgs> CallsCountChanged;

        /// <summary>
        /// Setting the current value does nothing. Each real change raises CallsCountChanged with 1
        /// for open and 0 for closed, unless a MakeCall is pending.
        /// </summary>
        bool IsOpen
        {
            get { return isOpen; }
            set
            {
                if (IsOpen == value) return;
                isOpen = value;
                FireCallsCountChanged();
            }
        }

        public SnomLine(Tapi tapi, SnomInfo snomInfo)
        {
            this.snomInfo = snomInfo;
            this.tapi = tapi;
            InitLine();
            // The phone is created before enable is set, so a new line starts with a phone and
            // with dialing allowed.
            enable = true;
        }

        ~SnomLine()
        {
            Dispose();
        }

        /// <summary>
        /// Repeating the current setting is ignored. Turning use on rebuilds the phone through
        /// StopLine and InitLine; turning it off unsubscribes and disposes the phone.
        /// </summary>
        public void SetSnomUse(bool canUse)
        {
            if (enable == canUse)
                return;

            enable = canUse;
            if (canUse)
                ReInitLine();
            else
                StopLine();

        }

        private void ReInitLine()
        {
            StopLine();
            InitLine();
        }

        private void StopLine()
        {
            if (snomPhone == null)
                return;

            snomPhone.StateChange -= snomPhone_StateChange;
            snomPhone.Dispose();
        }

        private void InitLine()
        {
            // The phone address passed on is the SnomInfo address and port joined with a colon.
            snomPhone = new SnomPhone.SnomPhone(snomInfo.SnomIp + ":" + snomInfo.SnomPort, snomInfo.WebUser, snomInfo.WebPwd, null, true,
                                                snomInfo.OwnPort);
            snomPhone.StateChange += snomPhone_StateChange;
        }

        /// <summary>
        /// Example: Idle to Connected raises NewCall and opens the line, which gives
        /// CallsCountChanged 1. Connected to Idle goes to CallClose, which gives 0 and then Closed.
        /// Calling to Connected takes only the last branch, opening the line without a NewCall
        /// event.
        /// </summary>
        void snomPhone_StateChange(object sender, SnomStateEventArgs e)
        {
            var callEnded = e.NewState == Enums.SnomPhoneState.Idle && e.LastState == Enums.SnomPhoneState.Connected;
            // Any state other than Connected clears the open flag first, except the end of a
            // connected call, which CallClose closes.
            if (e.NewState != Enums.SnomPhoneState.Connected && !callEnded)
                IsOpen = false;
            if (callEnded)
                CallClose();
            else if (e.NewState == Enums.SnomPhoneState.Alerting)
            {
                FireNewCall();
            }
            else if ((e.LastState == Enums.SnomPhoneState.Idle || e.LastState == Enums.SnomPhoneState.Edit) && e.NewState == Enums.SnomPhoneState.Connected)
            {
                FireNewCall();
                CallOpen();
            }
            else if (e.LastState == Enums.SnomPhoneState.Alerting && e.NewState == Enums.SnomPhoneState.Connected)
            {
                FireNewCall();
                CallOpen();
            }
            else if (e.NewState == Enums.SnomPhoneState.Connected)
                CallOpen();
        }

        /// <summary>
        /// Does nothing unless the line is open, so Closed is raised at most once per connected
        /// call.
        /// </summary>
        void CallClose()
        {
            if (!IsOpen) return;
            IsOpen = false;
            snomPhone.EndLine();
            FireClosed();
        }

        /// <summary>
        /// Releases nothing: the phone keeps running and OK is returned.
        /// </summary>
        public LineReturn Close()
        {
            return LineReturn.OK;
        }

        /// <summary>
        /// Each NewCall gets a new SnomCall on the shared phone, which then follows the phone by
        /// itself. Unlike Closed and Opened, this event is raised directly rather than through
        /// ThreadSafe.Invoke.
        /// </summary>
        void FireNewCall()
        {
            if (NewCall != null)
                NewCall(this, new TapiCallEventArgs(new SnomCall(snomPhone, this)));
        }

        void FireClosed()
        {
            if (Closed != null)
                ThreadSafe.Invoke(Closed, new object[] { this, new TapiLineEventArgs(this) });
        }

        public int PermanentLineId { get { return 0; } }

        void CallOpen()
        {
            if (IsOpen)
                return;

            IsOpen = true;
        }

        public LineReturn Open()
        {
            if (isLineOpen)
                return LineReturn.OK;

            isLineOpen = true;
            if (Opened != null)
                ThreadSafe.Invoke(Opened, new object[] { this, new TapiLineEventArgs(this) });

            return LineReturn.OK;
        }

        public void DropLineComplete()
        {
            DropLineComplete(null);
        }

        public void DropLineComplete(WaitCallback callback)
        {
            Close();
        }

        /// <summary>
        /// Returns null while use is disabled. isMakeCall is set before dialing so the state
        /// changes caused by the dial do not raise CallsCountChanged.
        /// </summary>
        public ITapiCall MakeCall(string phoneNumber, int countryCode = 0)
        {
            if (!enable)
                return null;

            isMakeCall = true;
            var snomCall = new SnomCall(snomPhone, this);
            AddCall(snomCall);
            snomCall.MakeCall(phoneNumber, countryCode, null);
            isMakeCall = true;
            return snomCall;
        }

        public ITapiCall MakeCall(string phoneNumber, string fakedCallerNumber, int countryCode = 0, string currentAgentNumber = "")
        {
            return MakeCall(phoneNumber, countryCode);
        }

        /// <summary>
        /// Derived from the phone state rather than from IsOpen: Calling or Connected count as one
        /// call, every other state as none.
        /// </summary>
        public int CallsCount
        {
            get { return (snomPhone.CurrentState == SnomPhoneState.Calling || snomPhone.CurrentState == SnomPhoneState.Connected) ? 1 : 0; }
        }

        public IntPtr Handle { get { return IntPtr.Zero; } }

        /// <summary>
        /// Only LINE_CLOSE has an effect, raising Closed; the other listed messages and any
        /// unlisted ones are ignored. Exceptions are logged and not rethrown.
        /// </summary>
        public void HandleMessage(Linemessage message)
        {
            try
            {
                switch (message.dwMessageID)
                {
                    case LINEMESSAGES.LINE_ADDRESSSTATE:
                        break;
                    case LINEMESSAGES.LINE_CLOSE:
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
            catch (Exception ex)
            {
                Logger.ErrorException(ex);
            }
        }

        /// <summary>
        /// Calls are not tracked in a list here; the count comes from the phone state instead.
        /// </summary>
        public void AddCall(ITapiCall tapiCall)
        {
        }

        private void FireCallsCountChanged()
        {
            // Skipped while isMakeCall is set, so after a dial the next notification comes from
            // CallFinished.
            if (CallsCountChanged != null && !isMakeCall)
                ThreadSafe.Invoke(CallsCountChanged, new object[] { this, new IntegerEventArgs(IsOpen ? 1 : 0) });
        }


        public Tapi Tapi { get { return tapi; } }

        public bool IsCallFeatureAvailable(LINECALLFEATURE lINECALLFEATURE)
        {
            return false;
        }

        public void RemoveCall(ITapiCall tapiCall, WaitCallback callback)
        {
        }

        public string DialableAddress
        {
            get { return snomPhone.DialableAddress; }
        }

        public void OnNewCall(ITapiCall tapiCall)
        {
            if (NewCall != null)
            {
                Logger.Trace("TapiLine.OnNewCall {0} on {1}", tapiCall, this);
                ThreadSafe.Invoke(NewCall, new object[] { this, new TapiCallEventArgs(tapiCall) });
            }
            else
                Logger.Warn("TapiLine.OnNewCall can't invoke NewCall event for {0} on {1}", tapiCall, this);
        }

        public string Name { get { return "Snom Line"; } }

        public int InternalLength { get { return -1; } }

        public void Answer()
        {
        }

        public void Dispose()
        {
            // The disposed flag lets the finalizer and an explicit call coexist while the phone is
            // disposed only once.
            if (disposed)
                return;
            disposed = true;
            if (snomPhone != null)
                snomPhone.Dispose();
        }

        public void SetOwner()
        {
        }

        /// <summary>
        /// Called by SnomCall when a call finishes. After a MakeCall it blocks the caller for 500
        /// ms before clearing the flag. It then raises CallsCountChanged with the current open
        /// state.
        /// </summary>
        public void CallFinished()
        {
            if (isMakeCall)
                Thread.Sleep(500);
            isMakeCall = false;
            FireCallsCountChanged();
        }
    }
}
