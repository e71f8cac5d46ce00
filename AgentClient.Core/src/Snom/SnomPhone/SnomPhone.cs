/*
 * Wraps one Snom desk phone reached over HTTP. Commands and settings reads go through a
 * CommandsSender. When events are enabled, an EventsManager pushes phone events; these update
 * cached flags and are raised again as this class's own events. A timer also polls the phone state
 * and raises StateChange only when the mapped state differs from the last one seen, and every
 * pushed event forces an immediate poll. Both helpers share one credential cache built in the
 * constructor.
 */
using AgentClient.CrossCutting.Logger;
using System;
using System.Collections.Specialized;
using System.Net;
using System.Threading;

namespace AgentClient.Core.Snom.SnomPhone
{
    public class SnomPhone : IDisposable
    {
        private readonly EventsManager _eventsManager;
        private readonly CommandsSender _commandsSender;

        /// <summary>
        /// Polling period in milliseconds; also reused when an incoming event restarts the timer.
        /// </summary>
        private const int RefreshTime = 3000;
        /// <summary>
        /// Replaced by an unstarted timer when a poll fails (see GetState), so polling resumes only
        /// when a phone event restarts it.
        /// </summary>
        private Timer statechecker;
        /// <summary>
        /// Boxed last reported phone state, null until the first check; read and written inside the
        /// lock in StateChecker.
        /// </summary>
        private object lastState;

        /// <summary>
        /// Carries the new and the previous state of each detected change.
        /// </summary>
        public event EventHandler<SnomStateEventArgs> StateChange;       

        #region Snom events
        /// <summary>
        /// Each of these is raised synchronously on the thread the EventsManager delivers on, after
        /// any matching flag property has been updated.
        /// </summary>
        public event SnomEventHandler DndOn;
        public event SnomEventHandler DndOff;
        public event SnomEventHandler CallForwardingOn;
        public event SnomEventHandler CallForwardingOff;
        public event SnomEventHandler IncomingCall;
        public event SnomEventHandler OutgoingCall;
        public event SnomEventHandler SetupFinished;
        public event SnomEventHandler Offhook;
        public event SnomEventHandler Onhook;
        public event SnomEventHandler MissedCall;
        public event SnomEventHandler RegistrationFailed;
        public event SnomEventHandler Connected;
        public event SnomEventHandler Disconnected;
        public event SnomEventHandler Logon;
        public event SnomEventHandler LogOff;
        public event SnomEventHandler HoldCall;
        public event SnomEventHandler UnholdCall;
        public event SnomEventHandler TransferCall;
        public event SnomEventHandler BlindTransfer;
        public event SnomEventHandler AttendedTransfer;
        public event SnomEventHandler ReceivedAttendedTransfer;
        #endregion      

        #region Constructor

        /// <summary>
        /// eventsListeningPort reaches the EventsManager only when enableEvents is true; otherwise
        /// it is ignored.
        /// </summary>
        public SnomPhone(string phoneIpAddress, string username = null, string password = null, Uri proxyUri = null, bool enableEvents = false, int eventsListeningPort = 0)
        {
            PhoneIpAddress = phoneIpAddress;
            Username = username;
            Password = password;
            ProxyUri = proxyUri;
            IsEventsEnabled = enableEvents;

            // Registers the same username and password for both Basic and Digest on the phone's
            // root URI, so requests can answer whichever scheme the phone asks for.
            var cache = new CredentialCache();
            cache.Add(new Uri("http://" + phoneIpAddress + "/"), "Basic", new NetworkCredential(username, password));
            cache.Add(new Uri("http://" + phoneIpAddress + "/"), "Digest", new NetworkCredential(username, password, string.Empty));

            _commandsSender = new CommandsSender(phoneIpAddress, username, password, cache, proxyUri);

            if (IsEventsEnabled)
            {
                if (_eventsManager != null)
                    _eventsManager.Dispose();

                _eventsManager = new EventsManager(PhoneIpAddress, Username, Password, cache, eventsListeningPort);
                _eventsManager.EventArrived += EventsManagerEventArrived;
            }
            // First tick after one second, then every RefreshTime milliseconds.
            statechecker = new Timer(StateChecker, lastState, 1000, RefreshTime);
            // Runs one check synchronously so lastState holds the current state before the timer
            // fires. No handler can be attached yet, so this first change from Unknown is only
            // logged.
            StateChecker(lastState);
            // Fetches the whole settings collection to read one key; the result is null if the
            // phone does not report that key.
            DialableAddress = GetSetting("user_name1");


        }

		/// <summary>
		/// Stops the polling timer if the object is collected without Dispose having run.
		/// </summary>
		~SnomPhone()
		{
		    if (statechecker != null)
		        statechecker.Dispose();
		}

        #endregion

        public string DialableAddress { get; private set; }

        /// <summary>
        /// Each read makes a fresh request to the phone through GetState, so a failing read also
        /// stops the polling timer.
        /// </summary>
        public Enums.SnomPhoneState CurrentState
        {
            get
            {
                return GetState();
            }
        }

        #region Events

        /// <summary>
        /// One check at a time: a phone event restarts the timer while its last check may still run,
        /// and two checks would both report the same change.
        /// </summary>
        private void StateChecker(object state)
        {
            lock (this)
            {
                Enums.SnomPhoneState newState = GetState();
                if (!(state is Enums.SnomPhoneState) && state != null)
                    return;
                // Nothing is raised when the state is unchanged, for example Idle followed by
                // Idle.
                if (lastState != null && (Enums.SnomPhoneState)lastState == newState) return;

                // The very first check reports a transition from Unknown.
                if (lastState == null)
                    InvokeStateChangeEvent(newState, Enums.SnomPhoneState.Unknown);
                else
                    InvokeStateChangeEvent(newState, (Enums.SnomPhoneState)lastState);

                lastState = newState;
            }
        }

        private void InvokeStateChangeEvent(Enums.SnomPhoneState newstate, Enums.SnomPhoneState laststate)
        {
            Logger.Debug("SnomPhone StateChanged NewState: {0}, LastState: {1}",
                   Enum.GetName(typeof(Enums.SnomPhoneState), newstate),
                   Enum.GetName(typeof(Enums.SnomPhoneState), laststate));

            // Delivery goes through ThreadSafe.Invoke, unlike the per-event handlers, which are
            // called directly in RaiseEvent.
            if (StateChange != null)
                ThreadSafe.Invoke(StateChange, this, new SnomStateEventArgs(newstate, laststate));
        }            

        /// <summary>
        /// Only has an effect when events were enabled, since otherwise no EventsManager exists.
        /// </summary>
        private void UnregisterEvents()
        {
            if (_eventsManager != null)
            {
                _eventsManager.UnregisterEvents();
            }
        }

        /// <summary>
        /// Maps each pushed event type to its public event. DND, call forwarding, connection and
        /// hold events first update the matching nullable flag, so handlers see the new value.
        /// Event types not listed raise nothing but still trigger the state check at the end.
        /// </summary>
        private void EventsManagerEventArrived(object sender, SnomGenericEventArgs e)
        {
            switch (e.EventType)
            {
                case SnomEventType.DndOn:
                    IsDndEnabled = true;
                    RaiseEvent(DndOn, e);
                    break;
                case SnomEventType.DndOff:
                    IsDndEnabled = false;
                    RaiseEvent(DndOff, e);
                    break;
                case SnomEventType.CallForwardingOn:
                    IsCallForwardingEnabled = true;
                    RaiseEvent(CallForwardingOn, e);
                    break;
                case SnomEventType.CallForwardingOff:
                    IsCallForwardingEnabled = false;
                    RaiseEvent(CallForwardingOff, e);
                    break;
                case SnomEventType.IncomingCall:
                    RaiseEvent(IncomingCall, e);
                    break;
                case SnomEventType.OutgoingCall:
                    RaiseEvent(OutgoingCall, e);
                    break;
                case SnomEventType.SetupFinished:
                    RaiseEvent(SetupFinished, e);
                    break;
                case SnomEventType.Offhook:
                    RaiseEvent(Offhook, e);
                    break;
                case SnomEventType.Onhook:
                    RaiseEvent(Onhook, e);
                    break;
                case SnomEventType.MissedCall:
                    RaiseEvent(MissedCall, e);
                    break;
                case SnomEventType.RegistrationFailed:
                    RaiseEvent(RegistrationFailed, e);
                    break;
                case SnomEventType.Connected:
                    IsConnected = true;
                    RaiseEvent(Connected, e);
                    break;
                case SnomEventType.Disconnected:
                    IsConnected = false;
                    RaiseEvent(Disconnected, e);
                    break;
                case SnomEventType.Logon:
                    RaiseEvent(Logon, e);
                    break;
                case SnomEventType.LogOff:
                    RaiseEvent(LogOff, e);
                    break;
                case SnomEventType.HoldCall:
                    IsHolding = true;
                    RaiseEvent(HoldCall, e);
                    break;
                case SnomEventType.UnholdCall:
                    IsHolding = false;
                    RaiseEvent(UnholdCall, e);
                    break;
                case SnomEventType.TransferCall:
                    RaiseEvent(TransferCall, e);
                    break;
                case SnomEventType.BlindTransfer:
                    RaiseEvent(BlindTransfer, e);
                    break;
                case SnomEventType.AttendedTransfer:
                    RaiseEvent(AttendedTransfer, e);
                    break;
                case SnomEventType.ReceivedAttendedTransfer:
                    RaiseEvent(ReceivedAttendedTransfer, e);
                    break;                
            }
            // Due time zero makes the state check run right away, and then every RefreshTime. This
            // also restarts polling after a failed poll had swapped in an unstarted timer.
            statechecker.Change(0, RefreshTime);
        }

        /// <summary>
        /// A null handler means nobody subscribed, and the event is dropped.
        /// </summary>
        private void RaiseEvent(SnomEventHandler handler, SnomEventArgs args)
        {
            if (handler != null)
            {
                handler(this, args);
            }
        }
        #endregion

        #region Properties

        public string PhoneIpAddress { get; private set; }

        public string Username { get; private set; }

        public string Password { get; private set; }

        public bool IsEventsEnabled { get; private set; }
        
        /// <summary>
        /// These flags stay null until the first matching pushed event arrives; they are never read
        /// from the phone. Without events enabled they remain null.
        /// </summary>
        public bool? IsDndEnabled { get; private set; }

        public bool? IsCallForwardingEnabled { get; private set; }

        public bool? IsConnected { get; private set; }
        
        public bool? IsHolding { get; private set; }

        /// <summary>
        /// Throws when events were not enabled at construction, because no EventsManager exists
        /// then.
        /// </summary>
        public int EventsListeningPort
        {
            get
            {
                if (_eventsManager == null)
                {
                    throw new Exception("Events are not enabled.");
                }
                return _eventsManager.ListeningPort;
            }
        }

        /// <summary>
        /// The constructor passes only its own proxyUri to CommandsSender, so setting this later
        /// changes just the property.
        /// </summary>
        public Uri ProxyUri { get; set; }

        #endregion

        #region Commands

        public void DialNumber(string number)
        {
            _commandsSender.DialNumber(number);
        }

        /// <summary>
        /// Hold and UnHold send the same Hold key, guarded by IsHolding. While IsHolding is null,
        /// Hold sends the key and UnHold does nothing.
        /// </summary>
        public void Hold()
        {
            if(IsHolding != true)
                _commandsSender.SendKey(SnomKeys.Hold);
        }

        public void UnHold()
        {
            if (IsHolding == true)
                _commandsSender.SendKey(SnomKeys.Hold);
        }

        public void EndLine()
        {
            _commandsSender.SendKey(SnomKeys.OnHook);
        }

        public void StartLine()
        {
            _commandsSender.SendKey(SnomKeys.OffHook);
        }

        /// <summary>
        /// Every call makes a new request; nothing is cached.
        /// </summary>
        public NameValueCollection GetSettings()
        {
            return _commandsSender.GetSettings();            
        }

        public string GetSetting(string name)
        {
            var settings = GetSettings();
            return settings[name];
        }

        /// <summary>
        /// Maps the phone's state string to SnomPhoneState; for example "ringing" becomes Alerting
        /// and "minibrowser_message" becomes Abort.
        /// </summary>
        public Enums.SnomPhoneState GetState()
        {
            try
            {
                SnomState currentState = _commandsSender.GetPhoneState();
                // Updated on every successful fetch, even when the state string matches none of
                // the cases below.
                Inbound = currentState.Inbound;

                if (currentState.PhoneState == "idle")
                    return Enums.SnomPhoneState.Idle;

                if (currentState.PhoneState == "edit_number")
                    return Enums.SnomPhoneState.Edit;

                if (currentState.PhoneState == "connected")
                    return Enums.SnomPhoneState.Connected;

                if (currentState.PhoneState == "calling")
                    return Enums.SnomPhoneState.Calling;

                if (currentState.PhoneState == "minibrowser_message")
                    return Enums.SnomPhoneState.Abort;

                if (currentState.PhoneState == "ringing")
                    return Enums.SnomPhoneState.Alerting;

            }
            catch
            {
                // On any failure in the request or the mapping, polling stops. The timer is
                // disposed and replaced by one that never fires until EventsManagerEventArrived
                // calls Change on it.
                statechecker.Change(-1, -1);
                statechecker.Dispose();
                statechecker = new Timer(StateChecker, null, -1, -1);

            }
            
            // Returned both for state strings not listed above and after a failure.
            return Enums.SnomPhoneState.Unknown;
        }

        /// <summary>
        /// Holds the value from the latest successful poll, and keeps its old value when a poll
        /// fails.
        /// </summary>
        public bool Inbound { get; private set; }

        /// <summary>
        /// Stops the polling timer and unregisters events when they were enabled.
        /// </summary>
        public void Dispose()
        {
            if (IsEventsEnabled)
            {
                UnregisterEvents();
            }
            statechecker.Change(-1, -1);
        }

        #endregion
    }
}
