/*
 * Tracks an ACD agent's extended state and its unified messaging (UMS) state in two state
 * retainers and raises events when either changes. Incoming power messages (extended state, UMS
 * transit and change-state) update the retainers, and each update records when that kind of state
 * was last received. The heartbeat compares those timestamps with the current time and requeries
 * the agent state when they grow stale. Outgoing API messages go through an ApiConnection that is
 * opened lazily, and handlers for incoming API messages register on the agent's ApiMessageRouter.
 * ShellExecuteRequest turns a power message's data string into a ShellExecuteCall.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;

using AgentClient.Core.API;
using AgentClient.Core.Acd.Commands;
using AgentClient.Core.Acd.ExtendedStates;
using AgentClient.Core.Acd.StateChangingMessages;
using AgentClient.Core.Acd.Ums.UmsStates;
using AgentClient.Core.Common;
using AgentClient.Core.Communication;
using AgentClient.Core.CustomEventArgs;
using AgentClient.Core.Dialer.AgentStates;
using AgentClient.Core.Enums;
using AgentClient.CrossCutting.Logger;
using AuditTrail = AgentClient.Core.Common.AuditTrail;
using Idle = AgentClient.Core.Acd.Ums.UmsStates.Idle;
using Reserved = AgentClient.Core.Acd.Ums.UmsStates.Reserved;

namespace AgentClient.Core.Acd
{
    public class AcdAgent : TelephonyAgent
    {
        /// <summary>
        /// Hides the base Init. The retainers are created before the message handlers are
        /// registered because every handler reads or changes a retainer.
        /// </summary>
        private new void Init()
        {
            InitStateRetainers();
            RegisterMessageHandler();
        }

        /// <summary>
        /// Seeds both retainers with offline and idle states, so CurrentState is non-null before
        /// the first server message arrives. Their StateChange events are relayed as this agent's
        /// public events.
        /// </summary>
        private void InitStateRetainers()
        {
            extStateRetainer = new StateRetainer<ExtendedState>(new IdleOffline());
            extStateRetainer.StateChange += HandleExtendedExtStateChange;
            umsStateRetainer = new StateRetainer<UnifiedMessagingServiceState>(new Idle());
            umsStateRetainer.StateChange += HandleUmsStateChanged;
            HeartBeat += HandleHeartBeat;
        }

        #region public events

        // inform dependents if this is not the actual connection state
        public event EventHandler<ConnectionStateChangedEventArgs> ConnectionStateChanged;

        public event EventHandler<StateChangeEventArgs<ExtendedState>> ExtendStateChanged;

        public event EventHandler<StateChangeEventArgs<ExtendedState>> AfterExtendStateChanged;

        /// <summary>
        /// Reports UnifiedMessaging states.
        /// </summary>
        public event EventHandler<StateChangeEventArgs<UnifiedMessagingServiceState>> UmsStateChanged;

        public event EventHandler ApiClientDisconnected;

        #endregion

        #region constructor

        /// <summary>
        /// The timestamps start at DateTime.MinValue, so the first heartbeat after login sees a
        /// huge gap and requeries the agent state.
        /// </summary>
        public AcdAgent() : base(Service.ACD)
        {
            Logger.Trace("AcdAgent created");
            lastExtStateReceived = DateTime.MinValue;
            apiMessageRouter = new ApiMessageRouter();
            lastUmsStateReceived = DateTime.MinValue;
            processingBeginTimeStamp = DateTime.MinValue;
            // Maps each of four UMS values to a parameterless constructor, so HandleChangeState
            // can build a UMS state object from the bare value a ChangeState message carries.
            stateContructors = new Dictionary<UmsStateValues, ConstructorInfo>();
            stateContructors.Add(UmsStateValues.Idle, typeof(Idle).GetConstructor(new Type[] { }));
            stateContructors.Add(UmsStateValues.WaitingForUms, typeof(Waiting).GetConstructor(new Type[] { }));
            stateContructors.Add(UmsStateValues.ProcessingUms, typeof(Ums.UmsStates.Processing).GetConstructor(new Type[] { }));
            stateContructors.Add(UmsStateValues.ReservedForMessage, typeof(Reserved).GetConstructor(new Type[] { }));
            Init();
        }

        #endregion

        #region <<<<<<<Message handling:   Client <= Power >>>>>>>
        
        private void RegisterMessageHandler()
        {
            Logger.TraceM("Registering handler");
            RegisterMessageHandler(PowerMessageId.AcdExtendedState, HandleExtendedState);
            RegisterMessageHandler(PowerMessageId.AcdTransitUmsState, HandleChangeUmsState);
            RegisterMessageHandler(PowerMessageId.ChangeState, HandleChangeState);
        }

        private void DeregisterMessageHandler()
        {
            Logger.TraceM("Deregistering handler");
            DeregisterMessageHandler(PowerMessageId.AcdExtendedState, HandleExtendedState);
            DeregisterMessageHandler(PowerMessageId.AcdTransitUmsState, HandleChangeUmsState);
            DeregisterMessageHandler(PowerMessageId.ChangeState, HandleChangeState);
        }

        #endregion

        public PipeSimpleMessage ProtocolMessage { get; set; }

        /// <summary>
        /// Runs only while logged in. It requeries when no extended state has arrived for over 60
        /// seconds or no UMS state for over 120 seconds, and only on a confirmed connection. For
        /// example, an extended state received 61 seconds ago triggers RequeryAgentState.
        /// Exceptions are logged and not rethrown, so a failure does not escape the heartbeat
        /// handler.
        /// </summary>
        private void HandleHeartBeat(object sender, EventArgs args)
        {
            try
            {
                if (!IsLoggedIn)
                    return;

                TimeSpan tsExt = DateTime.Now - lastExtStateReceived;
                TimeSpan tsUms = DateTime.Now - lastUmsStateReceived;
                if ((tsExt.TotalSeconds > 60 || tsUms.TotalSeconds > 120) &&
                    ConnectionState == ConnectionState.Confirmed)
                    RequeryAgentState();
            }
            catch (Exception e)
            {
                Logger.ErrorException(e);
            }
        }

        #region Message handling

        /// <summary>
        /// A ChangeState message carries an extended state value and an optional UMS value. The
        /// extended state is rebuilt through ExtendedStateFactory only when its value differs from
        /// the current one, so a repeated value raises no state change.
        /// </summary>
        private void HandleChangeState(object sender, PowerMessage message)
        {
            ExtendedState lastExtState = extStateRetainer.CurrentState;
            ChangeState ms = (ChangeState)message;

            if ((ExtendedStateValues)ms.Value != lastExtState.Value)
            {
                ExtendedState tmpState = ExtendedStateFactory.Create((int)ms.Value);
                Logger.Warn(@"{0}.{1} faking extendedState to {2}",
                    MethodInfo.GetCurrentMethod().DeclaringType.Name,
                    MethodInfo.GetCurrentMethod().Name,
                    tmpState);

                extStateRetainer.ChangeState(tmpState);
            }

            lastExtStateReceived = DateTime.Now;

            if (ms.UmsState != UmsStateValues.None)
            {
                UnifiedMessagingServiceState state = null;

                Logger.Warn(@"{0}.{1} faking umsState to {2}",
                    MethodInfo.GetCurrentMethod().DeclaringType.Name,
                    MethodInfo.GetCurrentMethod().Name,
                    ms.UmsState);

                // Values without a registered constructor are logged as errors.
                if (stateContructors.TryGetValue(ms.UmsState, out ConstructorInfo constructor))
                    state = (UnifiedMessagingServiceState)constructor.Invoke(new object[] { });
                else
                    Logger.Error("Unknown value ({0}) for ChangeUmsState received", ms.UmsState);

                umsStateRetainer.ChangeState(state);
            }

            // The processing start time comes from the message only while the UMS state is
            // ProcessingUms. Any other state resets it to DateTime.MinValue.
            processingBeginTimeStamp = ms.UmsState == UmsStateValues.ProcessingUms
                ? ms.UmsStateTime
                : DateTime.MinValue;

            lastUmsStateReceived = DateTime.Now;
        }

        /// <summary>
        /// Triggers the asynchronous TAPI line check only on a transition out of Offline, for
        /// example on login. It does not trigger on changes between two online states.
        /// </summary>
        private void CheckTapiLine(ExtendedState newState, ExtendedState lastState)
        {
            if (newState.StrongSimplifiedState != StrongSimplifiedState.Offline &&
                lastState.StrongSimplifiedState == StrongSimplifiedState.Offline)
                CheckTapiLineAsync();
        }

        #endregion

        #region <<<<<<<<API message stuf. (invoking actions in XtraApi)    Client => XtraApi>>>>>>>

        /// <summary>
        /// Returns early if a connection already exists, so repeated calls do not create a second
        /// connection or add duplicate event subscriptions.
        /// </summary>
        internal void OpenApiChannel()
        {
            if (apiConnection != null) return;

            apiConnection = new ApiConnection(apiMessageRouter);
            apiConnection.ClientDisconnected += HandleClientDisconnected;
            ClientExitReady += HandleClientExitReady;
        }

        /// <summary>
        /// Stop communicate to in api
        /// </summary>
        private void HandleClientExitReady(object sender, EventArgs e)
        {
            // Listening stops once the client reports that it is ready to exit.
            apiConnection.Listen = !IsClientExitReady;
        }

        private void HandleClientDisconnected(object sender, EventArgs e)
        {
            if (ApiClientDisconnected != null)
                ApiClientDisconnected(this, EventArgs.Empty);
        }

        /// <summary>
        /// Returns without sending when there is no connection or no client. The message is written
        /// to the audit trail before it is sent. Send exceptions are logged and not rethrown.
        /// </summary>
        internal void Send(ApiMessage message)
        {
            try
            {
                if (!ApiConnectionAvailable) return;

                AppendToAuditTrail(AuditTrail.AuditType.CynonexApi, ApiMessage.GetLogAbleData(message.LastDataCache));
                apiConnection.Send(message);
            }
            catch (Exception e)
            {
                Logger.ErrorException("Send failed, message will be cached", e);
            }
        }

        /// <summary>
        /// Wraps any router failure in a general Exception that keeps the original as its inner
        /// exception.
        /// </summary>
        internal void RegisterApiMessageHandler
            (ApiMessageId messageId, ApiMessageHandler handler)
        {
            try
            {
                ApiMessageRouter.RegisterMessageHandler(messageId, handler);
            }
            catch (Exception e)
            {
                throw new Exception("RegisterMessageHandler failed!", e);
            }
        }

        internal void DeregisterApiMessageHandler
            (ApiMessageId messageId, ApiMessageHandler handler)
        {
            try
            {
                ApiMessageRouter.DeregisterMessageHandler(messageId, handler);
            }
            catch (Exception e)
            {
                throw new Exception("DeRegisterMessageHandler failed!", e);
            }
        }

        #endregion

        #region event handling

        /// <summary>
        /// Dependents are informed first, and then the new state is stored. On a confirmed
        /// connection the agent state is requeried and a reset of the last UMS processing is sent,
        /// and the base handler runs last.
        /// </summary>
        protected override void OnLiveConnectionStateChanged(object sender, ConnectionStateChangedEventArgs args)
        {
            try
            {
                InvokeAsyncEventHandler(ConnectionStateChanged, args);
                connectionState = args.CurrentState;

                if (connectionState == ConnectionState.Confirmed)
                {
                    RequeryAgentState();
                    Send(new AcdClientUmsLastProcessingRequest(GetAgentId, AcdClientUmsLastProcessingRequest.Task.Reset));
                }
                base.OnLiveConnectionStateChanged(sender, args);
            }
            catch (Exception e)
            {
                Logger.ErrorException(e);
            }
        }

        /// <summary>
        /// The TAPI check runs before ExtendStateChanged is raised. It compares the new state with
        /// the previous one.
        /// </summary>
        private void HandleExtendedExtStateChange(object sender, StateChangeEventArgs<ExtendedState> args)
        {
            CheckTapiLine(args.NewState, args.LastState);
            InvokeEventHandler(ExtendStateChanged, args);
        }

        private void HandleUmsStateChanged(object sender, StateChangeEventArgs<UnifiedMessagingServiceState> args)
        {
            InvokeEventHandler(UmsStateChanged, args);
        }

        #endregion

        /// <summary>
        /// Shortens a target to its internal part when it has the same length as CompleteNumber and
        /// shares its leading digits. For example, with InternalPhoneNumberLength 3 and
        /// CompleteNumber "0301234100", the target "0301234200" keeps "0301234" as the common
        /// prefix and returns "200". Targets no longer than the internal length, or of a different
        /// length, are returned trimmed.
        /// </summary>
        internal string OptimizeTapiTarget(string target)
        {
            target = target.Trim();
            int len = target.Length;
            if (len <= InternalPhoneNumberLength || CompleteNumber.Length != len)
                return target;
            return target.Substring(0, len - InternalPhoneNumberLength) ==
                CompleteNumber.Substring(0, len - InternalPhoneNumberLength) ?
                target.Substring(len - InternalPhoneNumberLength) : target;
        }

        #region messages <<< AcdServer

        /// <summary>
        /// The previous state is captured before the retainer changes. The retainer change raises
        /// ExtendStateChanged, and AfterExtendStateChanged follows with the same pair of states.
        /// </summary>
        private void HandleExtendedState(object sender, PowerMessage message)
        {
            try
            {
                ExtendedState extendedState = ((ChangeExtendedState)message).State;
                ExtendedState lastExtendedState = extStateRetainer.CurrentState;

                extStateRetainer.ChangeState(extendedState);
                lastExtStateReceived = DateTime.Now;

                Logger.Trace("AcdAgent HandleExtendedState: from {0} to {1}", lastExtendedState, extendedState);

                StateChangeEventArgs<ExtendedState> args = new StateChangeEventArgs<ExtendedState>(
                    extendedState, lastExtendedState);

                InvokeEventHandler(AfterExtendStateChanged, args);
            }
            catch (Exception e)
            {
                Logger.ErrorException(e);
            }
        }


        /// <summary>
        /// Replaces the UMS state, which raises UmsStateChanged through the retainer, and stamps
        /// the time so the heartbeat will not requery.
        /// </summary>
        private void HandleChangeUmsState(object sender, PowerMessage message)
        {
                UnifiedMessagingServiceState umsState =
                    ((ChangeUmsState)message).State;
                UnifiedMessagingServiceState lastUmsState = CurrentUmsState;
                umsStateRetainer.ChangeState(umsState);
                lastUmsStateReceived = DateTime.Now;

                Logger.Trace("AcdAgent UmsState: from {0} to {1}", lastUmsState, umsState);
        }

        #endregion

        /// <summary>
        /// Re-logs into the ACD so the server receives the new number.
        /// </summary>
        internal void ChangeAgentNumber(string extension)
        {
            SetAgentNumberExtension(extension);
            Logger.Trace("AcdAgent ChangeAgentNumber {0}", CurrentAgentNumber.CompleteNumber);
            LoginAcd();
        }

        /// <summary>
        /// An incomplete agent number needs a non-empty extension. That extension is also stored as
        /// LocalNumberExtension, and an empty one throws ArgumentException.
        /// </summary>
        private string GetPhoneNumber()
        {
            string phoneNumber;
            if (CurrentAgentNumber.Incomplete)
            {
                if (CurrentAgentNumber.Extension.Length > 0)
                {
                    phoneNumber = CurrentAgentNumber.CompleteNumber;
                    LocalNumberExtension = CurrentAgentNumber.Extension;
                }
                else
                    throw new ArgumentException("NumberExtension is invalid");
            }
            else
                phoneNumber = CurrentAgentNumber.CompleteNumber;

            return phoneNumber;
        }

        internal void LoginAcd()
        {
            Send(new CommandAcdLogin(GetAgentId, GetPhoneNumber()));
        }

        internal StateRetainer<ExtendedState> ExtStateRetainer
        {
            get { return extStateRetainer; }
        }

        internal bool IsAcdLoggedIn
        {
            // Requires both a logged-in session and an extended state that is not Offline.
            get { return IsLoggedIn && extStateRetainer.CurrentState.StrongSimplifiedState != StrongSimplifiedState.Offline; }
        }

        private ApiMessageRouter ApiMessageRouter
        {
            get { return apiMessageRouter; }
        }

        internal bool ApiConnectionAvailable
        {
            get { return apiConnection != null && apiConnection.Client != null; }
        }

        internal bool ApiCommunicationStartet
        {
            private get { return apiCommunicationStartet; }
            set { apiCommunicationStartet = value; }
        }

        internal bool AbleToPickUms
        {
            get { return (extStateRetainer != null) && (extStateRetainer.CurrentState != null) && extStateRetainer.CurrentState.AbleToPickUms; }
        }

        internal bool AbleToPickCall
        {
            get { return (extStateRetainer != null) && (extStateRetainer.CurrentState != null) && extStateRetainer.CurrentState.AbleToPickCall; }
        }

        /// <summary>
        /// Counts as paused only when the extended state is Pause and the UMS state is neither
        /// waiting nor processing. If there is no UMS retainer, the Pause state alone decides.
        /// </summary>
        internal bool InPause
        {
            get
            {
                bool isInPause = null != extStateRetainer && null != extStateRetainer.CurrentState && extStateRetainer.CurrentState.Value == ExtendedStateValues.Pause;
                if (isInPause)
                {
                    if (umsStateRetainer != null)
                    {
                        isInPause = !(umsStateRetainer.CurrentState is Waiting) && !(umsStateRetainer.CurrentState is Ums.UmsStates.Processing);
                    }
                }
                return isInPause;
            }
        }

        internal bool ConnectionConfirmed
        {
            get { return (connectionState == ConnectionState.Confirmed); }
        }

        /// <summary>
        /// These members assume the messaging state retainer and its current state are not null.
        /// </summary>
        internal bool AbleToAddUmsDurationTime
        {
            get { return umsStateRetainer.CurrentState.AbleToAddUmsDurationTime; }
        }

        internal bool AbleToMarkSuccessful
        {
            get { return umsStateRetainer.CurrentState.AbleToMarkSuccessful; }
        }

        internal bool AbleToMarkUnsuccessful
        {
            get { return umsStateRetainer.CurrentState.AbleToMarkUnsuccessful; }
        }

        internal UmsStateValues UmsStateValue
        {
            get { return umsStateRetainer.CurrentState.UmsStateValue; }
        }

        internal UnifiedMessagingServiceState CurrentUmsState
        {
            get { return umsStateRetainer.CurrentState; }
        }

        public DateTime ProcessingBeginTimeStamp
        {
            get { return processingBeginTimeStamp; }
        }

        #region IDisposable Member

        /// <summary>
        /// Unsubscribes from the retainers, the connection, ClientExitReady and the heartbeat, then
        /// clears two of the public events. base.Dispose runs even when the agent is already
        /// disposed.
        /// </summary>
        public override void Dispose()
        {
            if (!IsDisposed)
            {
                Logger.TraceM(@"{0}", this);

                DeregisterMessageHandler();

                if (apiConnection != null)
                {
                    apiConnection.ClientDisconnected -= HandleClientDisconnected;
                }

                if (extStateRetainer != null)
                {
                    extStateRetainer.StateChange -= HandleExtendedExtStateChange;
                }

                if (umsStateRetainer != null)
                {
                    umsStateRetainer.StateChange -= HandleUmsStateChanged;
                }

                ClientExitReady -= HandleClientExitReady;
                HeartBeat -= HandleHeartBeat;

                ExtendStateChanged = null;
                UmsStateChanged = null;
            }

            base.Dispose();
        }

        #endregion

        #region ToString

        public override string ToString()
        {
            return string.Format("AcdAgent Id={0}, Name={1}, Guid={2}", AgentId, Name, AgentGuid);
        }

        #endregion

        #region Member

        private static Dictionary<UmsStateValues, ConstructorInfo> stateContructors;
        private ApiConnection apiConnection;
        private StateRetainer<ExtendedState> extStateRetainer;
        private StateRetainer<UnifiedMessagingServiceState> umsStateRetainer;
        private DateTime lastExtStateReceived;
        private readonly ApiMessageRouter apiMessageRouter;
        private bool apiCommunicationStartet;
        private DateTime lastUmsStateReceived;
        private DateTime processingBeginTimeStamp;
        private ConnectionState connectionState;
        #endregion
    }

    #region class ShellExecuteRequest

    /// <summary>
    /// Builds a ShellExecuteCall from eight positional data items in a fixed order. Each getter is
    /// given a fallback value.
    /// </summary>
    [PowerMessage(MessageId = PowerMessageId.AcdTransitShellExecute)]
    public class ShellExecuteRequest : PowerMessage
    {
        #region Member

        private readonly Common.ShellExecute.ShellExecuteCall shellExecuteCall;

        #endregion

        #region Constructor

        public ShellExecuteRequest(PowerHeader header, string data)
            : base(header)
        {
            DataItems di = new DataItems(data);
            Enums.ShellExecuteOperation operation = (Enums.ShellExecuteOperation)di[0].GetInt(4);
            string file = di[1].GetString(String.Empty);
            string directory = di[2].GetString(String.Empty);
            string arguments = di[3].GetString(String.Empty);
            Enums.ShellExecuterShowCmd showCmd = (Enums.ShellExecuterShowCmd)di[4].GetInt(5);
            string description = di[5].GetString(String.Empty);
            bool useXtraApp = di[6].GetBool(false);
            Enums.ShellExecuteAcdFeatureType acdFeatureType = (Enums.ShellExecuteAcdFeatureType)di[7].GetInt(1);
            shellExecuteCall =
                new Common.ShellExecute.ShellExecuteCall(operation, file, directory, arguments, showCmd, description, useXtraApp, acdFeatureType);
        }
        #endregion

        #region Public properties

        public Common.ShellExecute.ShellExecuteCall ShellExecuteCall
        {
            get { return shellExecuteCall; }
        }

        #endregion
    }

    #endregion
}
