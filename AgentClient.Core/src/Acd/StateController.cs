/*
 * Tracks the agent's extended ACD state, the regarded call, the unified-messaging state, and the
 * recording and mute states. From these it recomputes a large set of AbleTo flags that the UI
 * binds to and that gate most user commands. State arrives through the internal Handle overloads,
 * RegardCall/DisregardCall and events from the wrap-up timer, EMS controller and config
 * controller; most of these paths end in RefreshAbleToPropertyValues, and call-related ones also
 * push the flags to the API connection through ApiSendCurrentStatus. Commands check their flag,
 * then raise an Invoked event whose subscriber talks to the server. Contact reasons collect in
 * CallReasons or SavedTimeDependantCallReasons and are flushed by SaveCallReasons before ready,
 * pause or finishing a non-voice item.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using AgentClient.Core.Acd.Commands;
using AgentClient.Core.Acd.ConfigData;
using AgentClient.Core.Acd.GroupData;
using AgentClient.Core.Acd.CallControl;
using AgentClient.Core.Acd.ExtendedStates;
using AgentClient.Core.Acd.StateChangingMessages;
using AgentClient.Core.Acd.Ums;
using AgentClient.Core.Acd.Ums.UmsStates;
using AgentClient.Core.Annotations;
using AgentClient.Core.API.Messages;
using AgentClient.Core.Common;
using AgentClient.Core.Common.MuteStates;
using AgentClient.Core.Common.ShellExecute;
using AgentClient.Core.Communication;
using AgentClient.Core.CustomEventArgs;
using AgentClient.Core.Dialer;
using AgentClient.Core.Enums;
using AgentClient.Core.Resources;
using AgentClient.Core.Ums;
using Logger = AgentClient.CrossCutting.Logger;
using AgentClient.Core.VoiceRecording;
using System.Threading;
using Idle = AgentClient.Core.Acd.Ums.UmsStates.Idle;

namespace AgentClient.Core.Acd
{
    public class StateController : ControllerBase, IVoiceRecordingProxy, IMuteState, CallControl.IMakeCall, IExtendedAgentStateChangedProvider, IGroupFeaturesProvider, IDisposable
    {
        /// <summary>
        /// Local phantom-call progress, where PhantomCallNone means no phantom call is tracked.
        /// Handle(AcdPhantomCallState) advances it, Back, Transfer and DisregardCall reset it, and
        /// AbleToBack, AbleToMakeInquiryCall, AbleToConsult and AbleToTransfer read it.
        /// </summary>
        private PhantomCallStateInfo phantomCallState = PhantomCallStateInfo.PhantomCallNone;
        /// <summary>
        /// Starts as Closed in Init. Only Confirmed enables the call, pause and ready flags, while
        /// AbleToLogin asks for exactly Connected, so the two sets of flags are never true from the
        /// same connection value.
        /// </summary>
        private ConnectionState connectionState;

        /// <summary>
        /// Previous extended state as reported with the last accepted state change; it only travels
        /// in ExtendedStateEventArgs and is not used in any flag rule.
        /// </summary>
        [ExtendFieldLog]
        private ExtendedState lastExtState;

        /// <summary>
        /// Current extended state, set to IdleOffline in Init and replaced only by
        /// Handle(ExtendedState). Most AbleTo flags start from its own AbleTo properties and then
        /// add connection, call and feature conditions.
        /// </summary>
        [ExtendFieldLog]
        private ExtendedState currentExtState;

        /// <summary>
        /// Features of the group in effect. Init sets a dummy GroupConfig, and the GroupFeatures
        /// setter replaces it on RegardCall and on group change events; DisregardCall leaves it at
        /// the call's group.
        /// </summary>
        private IGroupFeatures groupFeatures;

        [ExtendFieldLog]
        private IAcdCallFeatures callFeatures;

        /// <summary>
        /// Customer-wide telephony features taken from the config controller in Init and in
        /// OnCustomerConfigDataChanged; conferencing and outbound dialling depend on them.
        /// </summary>
        [ExtendFieldLog]
        private AcdTelephonyFeatures telephonyFeatures;
        /// <summary>
        /// These three sub-states are replaced as whole objects by their Handle overloads; the
        /// recording, mute and UMS rules in RefreshAbleToPropertyValues read their own AbleTo
        /// properties and state values.
        /// </summary>
        private VoiceRecordingState voiceRecordingState;
        private IMuteState muteState;
        private UnifiedMessagingServiceState umsState;

        private readonly WrapUpTime wrapUpTime;
        private readonly EmsController emsController;

        /// <summary>
        /// Call count shown in the simplified state and used by GetAbleToSetReady. FakeStateForLync
        /// may force it to 1 while LyncBusy is set; realTapiCallsCount keeps the value last
        /// reported by ChangeTapiCallsCount.
        /// </summary>
        private int tapiCallsCount;

        [ExtendFieldLog]
        private BreakReason breakReason;

        private readonly ConfigController configController;

        [ExtendFieldLog]
        private Call currentCall;

        /// <summary>
        /// Present while a recording evaluation runs for the call; AbleToStopRecordingEvaluation
        /// requires it. It is cleared by the stop response and by DisregardCall.
        /// </summary>
        private RecordingEvaluationActiveInfo recordingEvaluationActiveInfo;
        /// <summary>
        /// Setup of the last inquiry request that passed its checks; it is only assigned in
        /// MakeInquiryCall and exposed through CurrentInquiryInformation.
        /// </summary>
        private CallSetupInformation currentInquiryInformation;
        /// <summary>
        /// Target stored by PrepareEmergency and dialled by CallEmergency. AbleToCallEmergency
        /// stays false while it is null, and DisregardCall clears it.
        /// </summary>
        private CallSetupInformation currentEmergencyTarget;
        /// <summary>
        /// Local inbound-call observers. If any of them can answer, AbleToAnswerCall is true, and
        /// AnswerCall goes to all of them when no TAPI controller is active. AddInboundCallObserver
        /// keeps entries unique.
        /// </summary>
        private readonly List<IInboundCallObserver> inboundCallObserverList;
        /// <summary>
        /// Cache written each time the NoReasonsConfigured getter runs; nothing else in this class
        /// reads it.
        /// </summary>
        private bool noReasonsConfigured;
        /// <summary>
        /// isdnCode is published in the simplified state only while currentExtState is the same
        /// object as isdnCodeState. Once a different state object is installed,
        /// CreateAcdExtendedStateEventArgs blanks the code.
        /// </summary>
        private string isdnCode;
        private ExtendedState isdnCodeState;
        private readonly AcdAgent acdAgent;
        /// <summary>
        /// Timed contact reasons collected when time-dependant reasons are configured. WasSend
        /// marks entries already sent, IsComplete feeds AllTimeDependantCallReasonsQualified, and
        /// DisregardCall empties the list after a call.
        /// </summary>
        private List<TimeDependantCallReason> savedTimeDependantCallReasons;

        /// <summary>
        /// Backing fields for the AbleTo properties below. RefreshAbleToPropertyValues writes them
        /// through private setters that return early on equal values, so PropertyChanged fires only
        /// when a flag really changes.
        /// </summary>
        private bool ableToCallEmergency;
        private bool ableToStopRecordingEvaluation;
        private bool ableToStartRecording;
        private bool ableToSeeAutorecording;
        private bool ableToUseMultiRecording;
        private bool ableToStopRecording;
        private bool ableToStopPossibleAutomaticRecording;
        private bool ableToSearchToGo;
        private bool ableToStartMute;
        private bool ableToStopMute;
        private bool ableToAddUmsDurationTime;
        private bool ableToAddDataSetDurationTime;
        private bool abletoAddEmsDurationTime;
        private bool ableToMarkUmsUnsuccessful;
        private bool ableToMarkUmsSuccessful;
        private bool ableToSendContactReasons;
        private UmsStateValues umsStateValue;
        private bool ableToStartDataSetAgentProcessing;
        private bool ableToStartEmsWorkitem;
        private bool ableToImportAndActivateUms;
        private bool ableToFinishDataSetAgentProcessing;
        private bool ableToFinishEmsWorkitem;
        private bool ableToSendEmsWorkitem;
        private bool ableToLogout;
        private bool ableToLogin;
        private bool ableToUseMessenger;
        private bool ableToAddWrapUpTime;
        private bool ableToAnswerCall;
        private bool ableToBack;
        private bool ableToTransferBlind;
        private bool ableToSetCallReasons;
        private bool ableToSetUmsReasons;
        private bool ableToCreateConference;
        private bool ableToHangUp;
        private bool ableToPutOnHold;
        private bool ableToMakeInquiryCall;
        private bool ableToConsult;
        private bool ableToMarkAsJunk;
        private bool ableToAcdLogin;
        private bool ableToAcdLogout;
        private bool ableToMakeOutboundCall;
        private bool ableToSetPause;
        private bool ableToSetCodedPause;
        private bool ableToSetReady;
        private bool ableToTransfer;
        private bool ableToTransferUms;
        private bool ableToChangeGroup;
        private bool ableToChangeCostCenter;
        /// <summary>
        /// True while a contact reason still has to be given before ready, pause or finishing; only
        /// CheckForIsForcedCallReasonRequired computes it, during each refresh.
        /// </summary>
        private bool isForcedCallReasonRequired;
        /// <summary>
        /// Blind-transfer target parked while a user-data request is pending on the server. Null
        /// means the parked action is a plain Transfer;
        /// HandleEntryForUserDefinedXmlCallFlowResponse resumes with it.
        /// </summary>
        private CallSetupInformation setupInformation;

        /// <summary>
        /// Raised by SetReady and SetUmsInboundReady once ready is permitted. A subscriber
        /// elsewhere performs the actual request, so this class never changes its own state here.
        /// </summary>
        internal event EventHandler SetReadyInvoked;
        /// <summary>
        /// Raised by Back after the local phantom-call state has been reset; Back treats a missing
        /// subscriber as an error.
        /// </summary>
        internal event EventHandler BackInvoked;

        /// <summary>
        /// Raised by Handle(ChangeBreakReason) with the reason resolved from configuration.
        /// </summary>
        public event EventHandler<BreakReasonEventArgs> BreakReasonSetted;
        /// <summary>
        /// The two state-changed events are raised through different base helpers,
        /// InvokeEventHandler and InvokeEventHandlerUnsynchronized; only Handle(ExtendedState)
        /// raises the unsynchronized one, while UMS, call-count, LyncBusy and ISDN changes use only
        /// the first.
        /// </summary>
        public event EventHandler<ExtendedStateEventArgs> ExtendedAgentStateChanged;
        public event EventHandler<ExtendedStateEventArgs> ExtendedAgentStateChangedUnsynchronized;
        /// <summary>
        /// Carries sender agent, sender group and text; an empty text has already been replaced by
        /// a placeholder caption.
        /// </summary>
        public event EventHandler<AdditonalConsultInformationReceivedEventArgs> AdditonalConsultInformationReceived;
        /// <summary>
        /// Informs the ui whether a phantoom call is requested from the server.
        /// </summary>
        public event EventHandler<AcdPhantomCallStateEventArgs> PhantomCallInformationChanged;
        /// <summary>
        /// Informs the ui whether a phantom call is requested from the server.
        /// </summary>
        public event EventHandler<CallSetupInformationEventArgs> PhantomCallInformationNeeded;
        /// <summary>
        /// Raised by the GroupFeatures setter on every assignment, even when the same object is
        /// assigned again.
        /// </summary>
        public event EventHandler<AcdGroupFeaturesEventArgs> GroupFeaturesChanged;
        /// <summary>
        /// Raised at the end of each RefreshAbleToPropertyValues pass that completes, whether or
        /// not any flag changed.
        /// </summary>
        public event EventHandler Changed;
        public event EventHandler CustomerConfigChanged;
        /// <summary>
        /// Raised by SaveCallReasons after reasons were sent without error;
        /// ClearCallReasonEventHandlers removes all of its subscribers at once.
        /// </summary>
        public event EventHandler SaveCallReasonSucessfullInvoked;

        /// <summary>
        /// Outgoing command events: the command method checks its AbleTo flag and then raises one
        /// of these, and the subscriber sends the real request. Most commands throw
        /// NoEventHandlerRegisteredException when no subscriber exists.
        /// </summary>
        public event EventHandler<CallSetupInformationEventArgs> MakeInquiryCallInvoked;
        public event EventHandler<CallSetupInformationEventArgs> MakeOutboundCallInvoked;
        internal event EventHandler CreateConferenceInvoked;
        internal event EventHandler HangUpInvoked;
        public event EventHandler<CallSetupInformationEventArgs> TransferBlindInvoked;
        internal event EventHandler PutOnHoldInvoked;
        internal event EventHandler StartMuteInvoked;
        internal event EventHandler StopMuteInvoked;
        internal event EventHandler StopRecodingEvaluation;
        internal event EventHandler TransferInvoked;
        internal event EventHandler ConsultInvoked;
        /// <summary>
        /// Carries the recording theme id; StartVoiceRecording() sends 0.
        /// </summary>
        public event EventHandler<IntegerEventArgs> StartRecordingInvoked;
        /// <summary>
        /// Carries the theme id and whether the user chose to delete the recording.
        /// </summary>
        public event EventHandler<IntegerBooleanEventArgs> StopRecordingInvoked;
        /// <summary>
        /// Carries (IsPhase2, IsPhantomCall) of the call in RegardCall and (false, false) in
        /// DisregardCall.
        /// </summary>
        public event EventHandler<BoolBoolEventArgs> Phase2FeaturesAvailabilityChanged;
        internal event EventHandler<JunkCallEventArgs> MarkAsJunkInvoked;
        internal event EventHandler<BreakReasonEventArgs> SetPauseInvoked;
        internal event EventHandler<CallReasonEventArgs> SetCallReasonsInvoked;
        /// <summary>
        /// Raised only by the id-based SetCallReason, before the regular SetCallReasonsInvoked path
        /// runs.
        /// </summary>
        public event EventHandler<CallReasonEventArgs> SetCallReasonsViaShortcutInvoked;

        /// <summary>
        /// Time-dependant and non-voice variants of the reason events; SaveCallReasons picks among
        /// them by channel and by the time-dependant setting.
        /// </summary>
        internal event EventHandler<CallReasonEventArgs> SetTimeDependantCallReasonsInvoked;
        internal event EventHandler<UmsReasonCommandEventArgs> SetNonVoiceContactReasons;
        internal event EventHandler<UmsReasonCommandEventArgs> SetTimeDependantNonVoiceContactReason;
        /// <summary>
        /// SendC2C raises this when subscribed and otherwise drops the message without error.
        /// </summary>
        internal event EventHandler<C2CMessageSendEventArgs> SendC2CInvoked;
        internal event EventHandler LogoutAcdInvoked;
        /// <summary>
        /// Raised at the end of DisregardCall, after flags, API status and saved reasons have been
        /// updated.
        /// </summary>
        public event EventHandler CallDisregarded;

        /// <summary>
        /// Raised through InvokeAsyncEventHandler by the AbleToLogout setter whenever the flag
        /// flips.
        /// </summary>
        public event EventHandler AbleToLogoutChanged;
        /// <summary>
        /// Raised by InvokeCallUrlHidden; the URL is handed on to subscribers and not called here.
        /// </summary>
        public event EventHandler<StringEventArgs> CallUrlHidden;

        /// <summary>
        /// wasLync records that tapiCallsCount is currently faked for LyncBusy, realTapiCallsCount
        /// holds the count last reported so it can be restored, and lyncBusy backs the LyncBusy
        /// property.
        /// </summary>
        private bool wasLync = false;
        private int realTapiCallsCount = 0;
        private bool lyncBusy = false;

        /// <summary>
        /// Stores collaborators, sets the baseline state through Init and then subscribes to
        /// collaborator events. Init must come first because RegisterEventHandler and any incoming
        /// event rely on currentExtState, umsState and the other fields Init fills;
        /// configController must be non-null since its TelephonyFeatures are read directly.
        /// </summary>
        internal StateController(AcdAgent acdAgent, WrapUpTime wrapUpTime, ConfigController configController, EmsController emsController, SynchronizationContext synchronizationContext)
        {
            this.acdAgent = acdAgent;

            inboundCallObserverList = new List<IInboundCallObserver>();
            savedTimeDependantCallReasons = new List<TimeDependantCallReason>();
            CallReasons = new List<CallReason>();
            CallReasonsComment = string.Empty;
            this.wrapUpTime = wrapUpTime;
            SynchronizationContext = synchronizationContext;
            this.emsController = emsController;

            this.configController = configController;
            // Init also runs the first RefreshAbleToPropertyValues, so every flag has a defined
            // value before any handler is attached.
            Init(configController.TelephonyFeatures);
            RegisterEventHandler();
        }

        /// <summary>
        /// Deregisters first so a repeated call does not attach the wrap-up, EMS and config
        /// handlers twice, then subscribes, registers the server message handlers and runs
        /// OnCustomerConfigDataChanged once. Any exception is logged, which can leave only part of
        /// the subscriptions in place.
        /// </summary>
        private void RegisterEventHandler()
        {
            try
            {
                DeregisterEventHandler();

                Logger.Logger.Debug("{0}.{1}", MethodBase.GetCurrentMethod().DeclaringType?.Name,
                                    MethodBase.GetCurrentMethod().Name);

                if (wrapUpTime != null) wrapUpTime.PropertyChanged += OnWrapUpTimeOnPropertyChanged;
                if (emsController != null)
                {
                    emsController.UmsStateChanged += OnUmsStateChanged;
                    emsController.ElapsedDurationTimeChanged += OnEmsControllerChanged;
                    emsController.PropertyChanged += OnEmsControllerChanged;
                    emsController.Changed += OnEmsControllerChanged;
                    emsController.SourceIdentifiersReceived += OnEmsControllerChanged;
                    emsController.SendWorkItemStarted += HandleSendWorkItemStarted;
                }
                if (configController != null)
                {
                    configController.GroupChanged += OnConfigControllerGroupChanged;
                    configController.CurrentGroupChanged += OnConfigControllerGroupChanged;
                    configController.CustomerConfigDataChanged += OnCustomerConfigDataChanged;
                }
                // Server answers to the user-data step of transfers and to follow-up requests are
                // routed to the two handlers at the end of this class.
                acdAgent.RegisterMessageHandler(PowerMessageId.EntryForUserDefinedXmlCallFlowResponse,
                                                HandleEntryForUserDefinedXmlCallFlowResponse);
                acdAgent.RegisterMessageHandler(PowerMessageId.AcdFollowUpResponse, HandleFollowUpResponse);

                // Runs the handler immediately so telephonyFeatures and CustomerConfigChanged
                // subscribers reflect the config present at subscription time.
                OnCustomerConfigDataChanged(this, EventArgs.Empty);
            }
            catch (Exception e)
            {
                Logger.Logger.ErrorException(e);
            }
        }

        /// <summary>
        /// Removes the wrap-up, EMS and config subscriptions made by RegisterEventHandler. Removing
        /// a handler that is not attached has no effect in .NET, so this also works before the
        /// first registration.
        /// </summary>
        private void DeregisterEventHandler()
        {
            try
            {
                Logger.Logger.Debug("{0}.{1}", MethodBase.GetCurrentMethod().DeclaringType?.Name,
                                    MethodBase.GetCurrentMethod().Name);

                if (wrapUpTime != null) wrapUpTime.PropertyChanged -= OnWrapUpTimeOnPropertyChanged;

                if (emsController != null)
                {
                    emsController.UmsStateChanged -= OnUmsStateChanged;
                    emsController.ElapsedDurationTimeChanged -= OnEmsControllerChanged;
                    emsController.PropertyChanged -= OnEmsControllerChanged;
                    emsController.Changed -= OnEmsControllerChanged;
                    emsController.SourceIdentifiersReceived -= OnEmsControllerChanged;
                    emsController.SendWorkItemStarted -= HandleSendWorkItemStarted;
                }
                if (configController != null)
                {
                    configController.GroupChanged -= OnConfigControllerGroupChanged;
                    configController.CurrentGroupChanged -= OnConfigControllerGroupChanged;
                    configController.CustomerConfigDataChanged -= OnCustomerConfigDataChanged;
                }
            }
            catch (Exception e)
            {
                Logger.Logger.ErrorException(e);
            }
        }

        /// <summary>
        /// Drops every subscriber of SaveCallReasonSucessfullInvoked by nulling the event's
        /// delegate; all other events keep their subscribers.
        /// </summary>
        public void ClearCallReasonEventHandlers()
        {
            SaveCallReasonSucessfullInvoked = null;
        }


        /// <summary>
        /// Shared handler for five EMS controller events with different argument types; any of them
        /// can change EMS-derived flags, so each recomputes all flags.
        /// </summary>
        private void OnEmsControllerChanged(object sender, EventArgs args)
        {
            RefreshAbleToPropertyValues();
        }

        /// <summary>
        /// Puts the controller into its logged-off baseline: closed connection, IdleOffline states,
        /// idle UMS, recording Ready, mute off, no break reason and default call features. With the
        /// connection not Confirmed, the following refresh turns nearly every command flag off.
        /// </summary>
        private void Init(AcdTelephonyFeatures acdTelephonyFeatures)
        {
            connectionState = ConnectionState.Closed;
            lastExtState = new IdleOffline();
            currentExtState = new IdleOffline();
            groupFeatures = new GroupConfig(0, "Dummy", DateTime.MinValue); // Initializing with dummy object because Group Features are not supplied via group change CTI message
            callFeatures = Call.DefaultCallFeatures;
            umsState = new Idle();
            voiceRecordingState = new VoiceRecordingState(VoiceRecordingStateValues.Ready);
            muteState = new MuteOff(0);
            breakReason = null;
            telephonyFeatures = acdTelephonyFeatures;
            RefreshAbleToPropertyValues();
        }

        /// <summary>
        /// Only the wrap-up, EMS and config controller subscriptions are removed here.
        /// </summary>
        public void Dispose()
        {
            DeregisterEventHandler();
        }

        /// <summary>
        /// Wrap-up timer properties such as extension availability feed AbleToAddWrapUpTime, so
        /// every change triggers a full recompute.
        /// </summary>
        private void OnWrapUpTimeOnPropertyChanged(object sender, PropertyChangedEventArgs args)
        {
            RefreshAbleToPropertyValues();
        }

        /// <summary>
        /// Die Gruppen Features sind überschrieben wenn sich eine Gruppe für zukünftige Aktionen anmeldet.
        /// Das Aktualisieren des ConfigController ist auch erforderlich, da sich die gewählte Gruppe in verschiedenen
        /// ConfigController voneinander abweicht, da ConfigController für ExtendedState Standard Config GroupFeatures
        /// überschreibt, und der StateController die Ergebnisse des Get Requests nicht an den CC weiterleitet.
        /// </summary>
        private void OnConfigControllerGroupChanged(object sender, EventArgs args)
        {
            // Takes the group currently selected in the config controller, even during a call; the
            // GroupFeatures setter may then auto-start EMS processing and raises
            // GroupFeaturesChanged.
            GroupFeatures = configController.GetCurrentGroupConfig();

            /* Werden durch die Group Features entscheinden, welche Functions verfügbar sind. 
            Daher ist an dieser Stelle hier auch ein Aktualisieren erforderlich*/
            RefreshAbleToPropertyValues();
        }

        /// <summary>
        /// Only telephonyFeatures are refreshed here; the conferencing and outbound flags pick up
        /// the change at the next RefreshAbleToPropertyValues pass.
        /// </summary>
        private void OnCustomerConfigDataChanged(object sender, EventArgs args)
        {
            telephonyFeatures = configController.TelephonyFeatures;

            InvokeEventHandler(CustomerConfigChanged, EventArgs.Empty);
        }

        /// <summary>
        /// Makes the call current: prepares the wrap-up timer from the call's settings, uses the
        /// call itself as callFeatures and switches to the call's group features. Flags are
        /// recomputed before the API status is sent, so the connected report already carries the
        /// new call and flags.
        /// </summary>
        internal void RegardCall(Call call)
        {
            Logger.Logger.Trace("StateController RegardCall {0}", call);
            wrapUpTime.Prepare(call.WrapUpTimeConfig, call.CallId);
            currentCall = call;
            callFeatures = call;
            GroupFeatures = configController.GetGroupConfig(call);

            RefreshAbleToPropertyValues();
            // connected=true adds ApiCallIsConnectedResponse for the new call to the usual three
            // status messages.
            ApiSendCurrentStatus(true);

            InvokeEventHandler(Phase2FeaturesAvailabilityChanged,
                               new BoolBoolEventArgs(call.IsPhase2, call.IsPhantomCall));
        }

        /// <summary>
        /// Clears everything tied to the ended call and returns to default call features; with no
        /// call regarded it returns at once, so duplicate calls do nothing. Group features stay at
        /// the call's group until a group change event arrives.
        /// </summary>
        internal void DisregardCall()
        {
            if (currentCall == null) return;

            Logger.Logger.Trace("StateController DisregardCall {0}", currentCall);
            currentCall = null;
            currentEmergencyTarget = null;
            recordingEvaluationActiveInfo = null;
            phantomCallState = PhantomCallStateInfo.PhantomCallNone;
            muteState = new MuteOff(0);
            callFeatures = Call.DefaultCallFeatures;

            RefreshAbleToPropertyValues();
            ApiSendCurrentStatus();

            // Saved time-dependant reasons are cleared only after the flags and API status were
            // computed with them still present.
            savedTimeDependantCallReasons.Clear();

            InvokeEventHandler(CallDisregarded, EventArgs.Empty);
            InvokeEventHandler(Phase2FeaturesAvailabilityChanged, new BoolBoolEventArgs(false,false));
        }

        /// <summary>
        /// Applies a server state change. A report whose Value equals the current one is ignored,
        /// so lastExtState and the break reason stay as they were. The wrap-up timer is started or
        /// stopped before listeners are notified.
        /// </summary>
        internal void Handle(StateChangeEventArgs<ExtendedState> args)
        {
            if (currentExtState.Value == args.NewState.Value)
                return;

            lastExtState = args.LastState;
            currentExtState = args.NewState;

            // Each Pause entered takes the locally chosen reason, which SetCodedPause or
            // Handle(ChangeBreakReason) may have stored before the server confirmed the pause; EMS
            // is told that a pause started.
            var pause = currentExtState as Pause;
            if (pause != null)
            {
                pause.BreakReason = breakReason;
                emsController.StartPause();
            }

            // Reaching Free ends the pause context, so a later uncoded pause does not inherit the
            // previous reason.
            if (currentExtState is Free)
                breakReason = null;

            Logger.Logger.Debug("StateController.Handle ExtendedState {0}", currentExtState);
            CheckWrapUp(args.NewState, args.LastState);

            // Listeners run before RefreshAbleToPropertyValues, so AbleTo values they read here
            // still reflect the previous state.
            InvokeEventHandler(ExtendedAgentStateChanged, CreateAcdExtendedStateEventArgs());
            InvokeEventHandlerUnsynchronized(ExtendedAgentStateChangedUnsynchronized,
                                             CreateAcdExtendedStateEventArgs());

            RefreshAbleToPropertyValues();
            ApiSendCurrentStatus();
        }

        /// <summary>
        /// Treats WrapUp and WrapupForcedCallReason as one wrap-up phase: the timer starts only
        /// when entering it from outside and stops only when leaving it. Example: WrapUp to
        /// WrapupForcedCallReason keeps the timer running. Timer errors are logged and do not
        /// interrupt the state change.
        /// </summary>
        private void CheckWrapUp(ExtendedState newState, ExtendedState lastState)
        {
            try
            {
                var newWrapUp = newState is WrapUp || newState is WrapupForcedCallReason;
                var lastWrapUp = lastState is WrapUp || lastState is WrapupForcedCallReason;

                if (!newWrapUp && lastWrapUp)
                    wrapUpTime.Stop();
                else if (newWrapUp && !lastWrapUp)
                    wrapUpTime.Start();
            }
            catch (Exception e)
            {
                Logger.Logger.ErrorException(e);
            }
        }

        /// <summary>
        /// A Confirmed connection is a precondition for most command flags, so every change
        /// recomputes them and reports the result to the API client.
        /// </summary>
        internal void Handle(ConnectionState connectionState)
        {
            this.connectionState = connectionState;

            RefreshAbleToPropertyValues();
            ApiSendCurrentStatus();
        }

        private void OnUmsStateChanged(object sender, StateChangeEventArgs<UnifiedMessagingServiceState> args)
        {
            Handle(args.NewState);
        }

        /// <summary>
        /// Repeats of the same UmsStateValue are ignored. Otherwise the state is stored, mirrored
        /// into UmsStateValue, the flags are recomputed and ExtendedAgentStateChanged is raised so
        /// the simplified state picks up the UMS part; no API status is sent on this path.
        /// </summary>
        private void Handle(UnifiedMessagingServiceState umsState)
        {
            if (this.umsState.UmsStateValue == umsState.UmsStateValue)
                return;

            this.umsState = umsState;
            UmsStateValue = umsState.UmsStateValue;

            RefreshAbleToPropertyValues();

            InvokeEventHandler(ExtendedAgentStateChanged, CreateAcdExtendedStateEventArgs());
        }

        /// <summary>
        /// An active recording marks the regarded call as recorded. HasRecord stays set for that
        /// call and blocks AbleToStartMute from then on.
        /// </summary>
        internal void Handle(VoiceRecordingState voiceRecordingState)
        {
            Logger.Logger.Trace("StateController.Handle VoiceRecordState {0}", voiceRecordingState);
            this.voiceRecordingState = voiceRecordingState;
            if (currentCall != null && voiceRecordingState.Active)
                currentCall.HasRecord = true;

            RefreshAbleToPropertyValues();
        }

        /// <summary>
        /// The mute state is only changed here, from outside; StartMute and StopMute merely raise
        /// requests, and ToggleMuteState decides from the value stored here.
        /// </summary>
        internal void Handle(IMuteState muteState)
        {
            Logger.Logger.Trace("StateController.Handle MuteState {0}", muteState);
            this.muteState = muteState;

            RefreshAbleToPropertyValues();
        }

        /// <summary>
        /// The argument must not be null, as its CallId is read for logging before it is stored.
        /// </summary>
        internal void Handle(RecordingEvaluationActiveInfo recordingEvaluationActiveInfo)
        {
            Logger.Logger.Trace("StateController.Handle RecordingEvaluationActiveInfo CallId={0}", recordingEvaluationActiveInfo.CallId);
            this.recordingEvaluationActiveInfo = recordingEvaluationActiveInfo;

            RefreshAbleToPropertyValues();
        }

        /// <summary>
        /// The server confirmed the stop, so clearing the info turns AbleToStopRecordingEvaluation
        /// off on the refresh below.
        /// </summary>
        internal void HandleRecordingEvaluationStopResponse()
        {
            Logger.Logger.Trace("StateController.Handle RecordingEvaluationStopResponse");
            recordingEvaluationActiveInfo = null;

            RefreshAbleToPropertyValues();
        }

        /// <summary>
        /// Auf den Wechsel in eine Pausen Extended State wird der aktive Breakreason geändert. Ist z.B. für den Fall relevant
        /// dass Pause gestoppt wird bevor neue Status von Server angekommen sind.
        /// </summary>
        internal void Handle(ChangeBreakReason changeBreakReason)
        {
            Logger.Logger.Trace("StateController.Handle ChangeBreakReason {0}", changeBreakReason);
            // The resolved reason updates the active Pause, the config controller's current reason
            // and breakReason, so a Pause entered later through Handle(ExtendedState) reuses it.
            var breakReason = configController.GetBreakReason(changeBreakReason.CodeId,
                                                              changeBreakReason.Code,
                                                              changeBreakReason.Description);

            // Outside a Pause only the stored reason changes; CurrentBreakReason still returns
            // null there.
            var pause = GetCurrentState() as Pause;
            if (pause != null)
                pause.BreakReason = breakReason;

            configController.CurrentBreakReason = breakReason;
            this.breakReason = breakReason;

            RefreshAbleToPropertyValues();
            InvokeEventHandler(ExtendedAgentStateChanged, CreateAcdExtendedStateEventArgs());
            InvokeEventHandler(BreakReasonSetted, new BreakReasonEventArgs(breakReason));
        }

        /// <summary>
        /// Setzen ob ein Phantomcall möglich ist oder nicht
        /// </summary>
        public void Handle(AcdPhantomCallState phantomCallState)
        {
            Logger.Logger.Trace("StateController.Handle AcdPhantomCallState {0}", phantomCallState.PhantomCallStateInfo);

            // NotReachable while a phantom call is tracked is turned into Initiated, both locally
            // and in the incoming object, so subscribers receive Initiated. NotReachable with no
            // phantom call is dropped without a refresh or notification; every other value is
            // taken as it is.
            if (phantomCallState.PhantomCallStateInfo == Enums.PhantomCallStateInfo.PhantomCallNotReachable)
            {
                //Für feste Kontakte lokal in die Phantomcall Initiated gehen
                if (this.phantomCallState != Enums.PhantomCallStateInfo.PhantomCallNone)
                {
                    this.phantomCallState = Enums.PhantomCallStateInfo.PhantomCallInitiated;
                    phantomCallState.PhantomCallStateInfo = Enums.PhantomCallStateInfo.PhantomCallInitiated;
                }
                else
                {
                    Logger.Logger.Debug("StateController.Handle ignore PhantomCallNotReachable because NoPhantomCall available");
                    return;
                }
            }
            else
                this.phantomCallState = phantomCallState.PhantomCallStateInfo;

            RefreshAbleToPropertyValues();
            // Subscribers receive the possibly modified incoming object wrapped in the event args.
            InvokeEventHandler(PhantomCallInformationChanged, new AcdPhantomCallStateEventArgs(phantomCallState));
        }

        public void Handle(GetAdditonalConsultInformation getAdditonalConsultInformation)
        {
            Logger.Logger.Trace("StateController.Handle GetAdditonalConsultInformation {0}", getAdditonalConsultInformation.InformationTextFromAgent);

            // An empty or null text is replaced in the incoming object with a localized caption
            // before it is forwarded.
            if (string.IsNullOrEmpty(getAdditonalConsultInformation.InformationTextFromAgent))
                getAdditonalConsultInformation.InformationTextFromAgent = Captions.Keine_Informationen_eingegeben;

            InvokeEventHandler(AdditonalConsultInformationReceived,
                               new AdditonalConsultInformationReceivedEventArgs(getAdditonalConsultInformation.FromAgentName,
                                                                                getAdditonalConsultInformation.FromGroupName,
                                                                                getAdditonalConsultInformation.InformationTextFromAgent));
        }

        /// <summary>
        /// Adding the same observer twice is ignored, so it is subscribed to
        /// AbleToAnswerCallChanged only once.
        /// </summary>
        internal void AddInboundCallObserver(IInboundCallObserver observer)
        {
            if (inboundCallObserverList.Contains(observer))
                return;

            Logger.Logger.Trace("StateController.AddInboundCallObserver {0}", observer);
            inboundCallObserverList.Add(observer);
            observer.AbleToAnswerCallChanged += HandleInboundObserverStateChanged;
        }

        /// <summary>
        /// True as soon as one observer can answer; an empty list gives false.
        /// </summary>
        private bool LocalImportCallAvailable
        {
            get
            {
                foreach (IInboundCallObserver observer in inboundCallObserverList)
                {
                    if (observer.AbleToAnswerCall)
                        return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Starting to send an EMS work item first flushes the collected contact reasons to the UMS
        /// channel.
        /// </summary>
        private void HandleSendWorkItemStarted(object sender, EventArgs e)
        {
            SaveCallReasons();
        }

        /// <summary>
        /// An observer's answer ability feeds AbleToAnswerCall, which the API client also receives,
        /// so both are refreshed.
        /// </summary>
        private void HandleInboundObserverStateChanged(object sender, EventArgs e)
        {
            RefreshAbleToPropertyValues();
            ApiSendCurrentStatus();
        }

        /// <summary>
        /// Compares with realTapiCallsCount rather than tapiCallsCount, because the latter may hold
        /// the value 1 forced by FakeStateForLync. Example: real count 0 with LyncBusy showing 1; a
        /// new report of 0 is ignored because the real count is already 0.
        /// </summary>
        public void ChangeTapiCallsCount(int count)
        {
            if (realTapiCallsCount == count) return;

            realTapiCallsCount = count;
            tapiCallsCount = count;

            RefreshAbleToPropertyValues();
            ApiSendCurrentStatus();
            InvokeEventHandler(ExtendedAgentStateChanged, CreateAcdExtendedStateEventArgs());
        }

        /// <summary>
        /// A new value only raises ExtendedAgentStateChanged; building those args runs
        /// FakeStateForLync, which applies or undoes the forced call count. Flags are not
        /// recomputed here.
        /// </summary>
        public bool LyncBusy
        {
            get { return lyncBusy; }
            set
            {
                if (value == lyncBusy)
                {
                    return;
                }
                lyncBusy = value;

                InvokeEventHandler(ExtendedAgentStateChanged, CreateAcdExtendedStateEventArgs());
            }
        }

        public WrapUpTime WrapUpTime
        {
            get { return wrapUpTime; }
        }

        public ExtendedState GetCurrentState()
        {
            return currentExtState;
        }

        /// <summary>
        /// Keeps an ISDN code only while the state object it arrived with is still current,
        /// compared by reference. Example: InvokeAcdSimplifiedAgentState during a Connected state
        /// binds the code to that object; after Handle installs the next state, this method empties
        /// the code.
        /// </summary>
        public ExtendedStateEventArgs CreateAcdExtendedStateEventArgs()
        {
            if (!ReferenceEquals(currentExtState, isdnCodeState))
                isdnCode = string.Empty;

            return new ExtendedStateEventArgs(GetSimplifiedAgentState(isdnCode), currentExtState, lastExtState);
        }

        /// <summary>
        /// Records the code together with the current state object, which the parameterless
        /// overload later compares against.
        /// </summary>
        private ExtendedStateEventArgs CreateAcdExtendedStateEventArgs(string isdnState)
        {
            isdnCode = isdnState;
            isdnCodeState = currentExtState;
            return new ExtendedStateEventArgs(GetSimplifiedAgentState(isdnState), currentExtState, lastExtState);
        }

        /// <summary>
        /// Snapshot of extended state, UMS state value, call count and ISDN code. It applies the
        /// LyncBusy adjustment first, so reading it can change tapiCallsCount. Errors are logged
        /// and produce a default-constructed state.
        /// </summary>
        public AcdSimplifiedAgentState GetSimplifiedAgentState()
        {
            try
            {
                FakeStateForLync();
                return new AcdSimplifiedAgentState(currentExtState, umsState.UmsStateValue, tapiCallsCount, UserType.Agent, isdnCode);
            }
            catch (Exception e)
            {
                Logger.Logger.ErrorException(e);
                 return new AcdSimplifiedAgentState();
            }
        }

        /// <summary>
        /// Same as the public overload, but an empty code uses the constructor without a code, and
        /// errors are swallowed without logging.
        /// </summary>
        private AcdSimplifiedAgentState GetSimplifiedAgentState(string isdnCode)
        {
            try
            {
                FakeStateForLync();
                return string.IsNullOrEmpty(isdnCode) ? new AcdSimplifiedAgentState(currentExtState, umsState.UmsStateValue, tapiCallsCount, UserType.Agent) : new AcdSimplifiedAgentState(currentExtState, umsState.UmsStateValue, tapiCallsCount, UserType.Agent, isdnCode);
            }
            catch
            {
                return new AcdSimplifiedAgentState();
            }
        }

        /// <summary>
        /// While LyncBusy is set, reports one call so the simplified state looks busy; on the first
        /// build after it clears, restores the real count. Example: real 0, LyncBusy on gives 1;
        /// LyncBusy off gives 0 again. It runs only when a simplified state is built.
        /// </summary>
        private void FakeStateForLync()
        {
            if (LyncBusy)
            {
                tapiCallsCount = 1;
                wasLync = true;
            }
            else
            {
                if (wasLync)
                {
                    tapiCallsCount = realTapiCallsCount;
                    wasLync = false;
                }
            }
        }

        /// <summary>
        /// A null state counts as offline; otherwise the state's strong simplified value decides.
        /// </summary>
        public bool IsAcdOffline {
            get {
                if (currentExtState == null)
                    return true;
                return currentExtState.StrongSimplifiedState == StrongSimplifiedState.Offline;
            }
        }

        /// <summary>
        /// Returns the break reason only while the state is a Pause; elsewhere it is null, even
        /// when breakReason already holds a reason chosen for an upcoming pause.
        /// </summary>
        public BreakReason CurrentBreakReason
        {
            get
            {
                BreakReason breakReason = null;
                if (currentExtState is Pause)
                    breakReason = this.breakReason;
                return breakReason;
            }
        }

        public CallSetupInformation CurrentInquiryInformation
        {
            get { return currentInquiryInformation; }
        }

        public Call CurrentCall
        {
            get { return currentCall; }
        }

        /// <summary>
        /// Requires a regarded call. A running call gives now minus ConnectedAt, an ended one
        /// DisconnectedAt minus ConnectedAt, and a never-connected one zero. Example: connected
        /// 10:00:00, disconnected 10:03:30 gives 3 min 30 s.
        /// </summary>
        public TimeSpan GetConnectedTime
        {
            get
            {
                if (currentCall.IsConnected && !currentCall.IsDisconnected)
                    return DateTime.Now.Subtract(currentCall.ConnectedAt);
                else
                {
                    return currentCall.IsConnected
                               ? currentCall.DisconnectedAt.Subtract(currentCall.ConnectedAt)
                               : new TimeSpan();
                }
            }
        }

        /// <summary>
        /// Returns true when reasons are present: the saved time-dependant reasons in
        /// time-dependant mode, otherwise CallReasons. An empty collection gives false.
        /// </summary>
        public bool NoContactReasonsSelected
        {
            get {

                if (configController.GetTimeDependantCallReasonUsed)
                {
                    return SavedTimeDependantCallReasons.Count > 0;
                }
                else
                 return CallReasons.Count > 0;
            }
        }

        /// <summary>
        /// Reasons collected for the current contact when reasons are not time-dependant;
        /// SaveCallReasons sends and then clears them together with CallReasonsComment.
        /// </summary>
        public List<CallReason> CallReasons { get; set; }

        /// <summary>
        /// Free-text comment sent along with CallReasons; reset to empty after each successful
        /// send.
        /// </summary>
        public string CallReasonsComment { get; set; }

        /// <summary>
        /// Builds a UMS issue addressed to the caller during a call or to the current group
        /// otherwise. With a call, placeholders use the caller's standing data and the letter
        /// address is the caller's; without a call only the agent name feeds placeholders and no
        /// address is set. Throws when messaging is not allowed or no group is found.
        /// </summary>
        public IUmsIssue UseMessenger(string agentName)
        {
            if (!AbleToUseMessenger)
                throw new InvalidStateOrNotPermittedException("");

            AcdGroup group;
            IPlaceholderSubstitution placeholderSubstitution;
            ILetterAddress letterAddress = null;
            string number;

            if (currentCall != null)
            {
                group = configController.GetGroup(currentCall.CallInformation.GroupId);

                if (group == null)
                    throw new InvalidOperationException("No group available");

                placeholderSubstitution = new AcdPlaceHolderSubstitution(currentCall.CallPartyInformation.StandingDataEntry, agentName);
                number = currentCall.CallPartyInformation.Phonenumber;
                letterAddress = currentCall.CallPartyInformation.Address;

                // A caller without a phone number is addressed by the group name instead.
                if (number.Length == 0)
                    number = group.Name;
            }
            else
            {
                group = configController.CurrentGroup;

                if (group == null)
                    throw new InvalidOperationException("No group available");

                placeholderSubstitution = new AcdPlaceHolderSubstitution(agentName);
                number = group.Name;
            }

            return new UmsIssue(number, group.Name, configController, placeholderSubstitution, letterAddress);
        }

        /// <summary>
        /// Extends the running wrap-up timer when allowed. With suppressException at its default, a
        /// refused request is only logged; pass false to let InvalidStateOrNotPermittedException
        /// reach the caller.
        /// </summary>
        public void AddWrapUpTime(bool suppressException = true)
        {
            try
            {
                if (AbleToAddWrapUpTime)
                {
                    WrapUpTime.AddExtensionTime();
                }
                else
                {
                    throw new InvalidStateOrNotPermittedException("");
                }
            }
            catch (Exception e)
            {
                if (!suppressException)
                    throw;

                Logger.Logger.ErrorException(e);
            }
        }

        /// <summary>
        /// Any of the three EMS extension flags permits the same EMS extension call; the flags are
        /// recomputed afterwards because the extension ability is read from the EMS controller.
        /// </summary>
        public void AddUmsDurationTime(bool suppressException = true)
        {
            try
            {
                if (AbleToAddUmsDurationTime || AbleToAddDataSetDurationTime || AbletoAddEmsDurationTime)
                {
                    emsController.AddExtensionTime();
                    RefreshAbleToPropertyValues();
                }
                else
                {
                    throw new InvalidStateOrNotPermittedException("");
                }
            }
            catch (Exception e)
            {
                if (!suppressException)
                    throw;

                Logger.Logger.ErrorException(e);
            }
        }

        /// <summary>
        /// Prefers starting data-set processing; otherwise, if a manual EMS work item can start,
        /// starts manual processing with false. Flags are refreshed only after a start succeeds.
        /// </summary>
        public void StartDataSetAgentProcessing(bool suppressException = true)
        {
            try
            {
                if (AbleToStartDataSetAgentProcessing)
                {
                    emsController.StartDataSetAgentProcessing();
                }
                else if (AbleToStartEmsWorkitem)
                {
                    //Manuel UMS und Mail
                    emsController.StartEmsProcessingManuel(false);
                }
                else
                {
                    throw new InvalidStateOrNotPermittedException("");
                }
                RefreshAbleToPropertyValues();
            }
            catch (Exception e)
            {
                if (!suppressException)
                    throw;

                Logger.Logger.ErrorException(e);
            }
        }

        /// <summary>
        /// A selectedItem that is not an AcdGroup is passed on as null. Both a refusal and any
        /// other error are only logged here.
        /// </summary>
        public void SendDataSetProcessingRequest(object selectedItem, string text)
        {
            try
            {
                if (AbleToImportAndActivateUms)
                {
                    var group = selectedItem as AcdGroup;
                    emsController.SendDataSetProcessingRequest(group, text);
                }
                else
                {
                    throw new InvalidStateOrNotPermittedException("");
                }
            }
            catch (Exception e)
            {
                Logger.Logger.ErrorException(e);
            }
        }

        /// <summary>
        /// während aktive Mail verarbeitung nicht verfügbar
        /// </summary>
        public void SendWorkitem(string contactReasonDescription, bool withOldMail = true, bool isFailedMail = false)
        {
            // A non-empty reason other than the no-entry caption is resolved and appended before
            // sending: in time-dependant mode it is timed from the current message's data-set
            // processing start, otherwise looked up by description. Unresolved reasons are skipped
            // silently, and errors are only logged.
            try
            {
                if (AbleToSendEmsWorkitem)
                {
                    // The no-entry caption is how the UI reports that no reason was picked, so it
                    // never becomes a reason.
                    if (!string.IsNullOrEmpty(contactReasonDescription) && !contactReasonDescription.Equals(Captions.kein_Eintrag))
                    {
                        if (configController.GetTimeDependantCallReasonUsed)
                        {
                            var callReason = CreateTimeDependantContactReason(contactReasonDescription, CurrentMessage.StartDataSetProcessingTime);
                            if (callReason != null)
                            {
                                SavedTimeDependantCallReasons.Add(callReason);
                            }
                        }
                        else
                        {
                            var callReason = configController.GetContactReason(contactReasonDescription);
                            if (callReason != null)
                            {
                                CallReasons.Add(callReason);
                            }
                        }
                    }

                    emsController.SendWorkitem(withOldMail, isFailedMail);
                    RefreshAbleToPropertyValues();
                }
                else
                {
                    throw new InvalidStateOrNotPermittedException("");
                }
            }
            catch (Exception e)
            {
                Logger.Logger.ErrorException(e);
            }
        }

        /// <summary>
        /// Either finish flag allows it. Collected reasons are flushed before the EMS controller
        /// finishes the item with the given reason, which may be null.
        /// </summary>
        public void FinishNonVoiceItem(CallReason contactReason, bool suppressException = true)
        {
            try
            {
                if (AbleToFinishDataSetAgentProcessing || AbleToFinishEmsWorkitem)
                {
                    SaveCallReasons();

                    emsController.FinishNonVoiceItem(contactReason);
                    RefreshAbleToPropertyValues();
                }
                else
                {
                    throw new InvalidStateOrNotPermittedException("");
                }
            }
            catch (Exception e)
            {
                if (!suppressException)
                    throw;

                Logger.Logger.ErrorException(e);
            }
        }

        /// <summary>
        /// Ignores the no-entry caption. In time-dependant mode the reason is timed from call
        /// connect, or from data-set processing start of the current message, and dropped when
        /// neither exists or no parent is found; otherwise it is looked up by description.
        /// </summary>
        public void AddContactReason(string contactReason)
        {
            try
            {
                if (!contactReason.Equals(Captions.kein_Eintrag))
                {
                    if (configController.GetTimeDependantCallReasonUsed)
                    {
                        TimeDependantCallReason callReason = null;

                        if (CurrentCall != null)
                        {
                            callReason = CreateTimeDependantContactReason(contactReason, currentCall.ConnectedAt);

                        }
                        else if (CurrentMessage != null)
                        {
                            callReason = CreateTimeDependantContactReason(contactReason, CurrentMessage.StartDataSetProcessingTime);
                        }

                        if (callReason != null)
                        {
                            SavedTimeDependantCallReasons.Add(callReason);
                        }
                    }
                    else
                    {
                        var callReason = configController.GetContactReason(contactReason);

                        if (callReason != null)
                        {
                            CallReasons.Add(callReason);
                        }
                    }

                    // The current message is marked qualified even when no reason could be
                    // resolved above; with no message the setter does nothing.
                    IsUmsMessageQualified = true;
                }
            }
            catch (Exception e)
            {
                Logger.Logger.ErrorException(e);
            }
        }

        /// <summary>
        /// Finds the reason whose display text equals the description in the current group
        /// features, then searches the tree map (parent id to child ids) for a parent that lists it
        /// and also belongs to the group. Only such a pair yields a result; duration is now minus
        /// start in seconds, e.g. a start 12 seconds ago gives 12.
        /// </summary>
        internal TimeDependantCallReason CreateTimeDependantContactReason(string contactReasonDescription, DateTime startTimeSpan)
        {
            // Empty text returns null at once; a null description passes this check but then
            // matches no reason and also yields null.
            if (contactReasonDescription?.Length == 0)
            {
                return null;
            }

            // 1, reason bestimmen
            var childReason = groupFeatures?.CallReasons?.FirstOrDefault(reason => reason.DisplayDescription.Equals(contactReasonDescription));


            // 2, parent in tree suchen 
            CallReason parentReason = null;
            // The first matching parent found in the group wins; a child listed under several
            // parents uses the first in the map's order.
            if (childReason != null && configController?.GetTreeCallReasons != null)
            {
                foreach (var treeCallReason in configController.GetTreeCallReasons)
                {
                    if (treeCallReason.Value.Contains(childReason.ItemId))
                    {
                        parentReason = groupFeatures?.CallReasons?.FirstOrDefault(reason => reason.ItemId == treeCallReason.Key);
                        if (parentReason != null)
                            break;
                    }
                }
            }

            // Create timedependant reasons if Child Reason and Parent Reason is not null.
            if (parentReason != null)
            {
                // The end time is left null here.
                return new TimeDependantCallReason(startTimeSpan, null, (DateTime.Now - startTimeSpan).TotalSeconds)
                {
                    CallReason = new TreeCallReason(parentReason, childReason),
                };
            }

            return null;
        }


        /// <summary>
        /// Adds the reason by description, then finishes with no explicit reason and exceptions
        /// suppressed, so the flushed collection is what carries the reason.
        /// </summary>
        public void FinishNonVoiceItem(string contactReason)
        {
            try
            {
                AddContactReason(contactReason);
                FinishNonVoiceItem(null, true);
            }
            catch (Exception e)
            {
                Logger.Logger.ErrorException(e);
            }
        }

        /// <summary>
        /// Same extension as AddUmsDurationTime but not permitted by the plain UMS flag, only by
        /// the data-set and transaction flags.
        /// </summary>
        public void AddDataSetDurationTime(bool suppressException = true)
        {
            try
            {
                if (AbleToAddDataSetDurationTime || AbletoAddEmsDurationTime)
                {
                    emsController.AddExtensionTime();
                    RefreshAbleToPropertyValues();
                }
                else
                {
                    throw new InvalidStateOrNotPermittedException("");
                }
            }
            catch (Exception e)
            {
                if (!suppressException)
                    throw;

                Logger.Logger.ErrorException(e);
            }
        }

        /// <summary>
        /// With an active TAPI controller the answer goes to the server for the controller's line;
        /// otherwise every registered local observer is asked to answer, not only those that can. A
        /// refusal throws directly, with no suppression option.
        /// </summary>
        public void AnswerCall()
        {
            if (!AbleToAnswerCall)
            {
                throw new InvalidStateOrNotPermittedException("");
            }

            // Wenn der Call lokal über den Controller läuft, die Antwort senden
            if (acdAgent.IsTapiControllerActive)
                acdAgent.Send(new AcdTransitAnswerCall(acdAgent.GetAgentId, acdAgent.TapiControllerPermLineId));
            else
            {
                foreach (IInboundCallObserver inboundCallObserver in inboundCallObserverList)
                {
                    inboundCallObserver.AnswerCall();
                }
            }
        }

        /// <summary>
        /// Ends any phantom call locally and notifies subscribers with null info before asking for
        /// the back action. These resets happen even when no BackInvoked subscriber exists; that
        /// error is then logged or thrown as suppressException decides.
        /// </summary>
        public void Back(bool suppressException = true)
        {
            try
            {
                if (AbleToBack)
                {
                    phantomCallState = Enums.PhantomCallStateInfo.PhantomCallNone;
                    InvokeEventHandler(PhantomCallInformationChanged, new AcdPhantomCallStateEventArgs(null));
                    RefreshAbleToPropertyValues();

                    if (BackInvoked != null)
                        BackInvoked(this, System.EventArgs.Empty);
                    else
                        throw new NoEventHandlerRegisteredException();
                }
                else
                {
                    throw new InvalidStateOrNotPermittedException("");
                }
            }
            catch (Exception e)
            {
                if (!suppressException)
                    throw;

                Logger.Logger.ErrorException(e);
            }
        }

        /// <summary>
        /// Targets with a negative ItemId are looked up as groups, and a UMS group is refused with
        /// a message box. setupInformation and its Target must not be null.
        /// </summary>
        public void TransferBlind(CallSetupInformation setupInformation, bool suppressException = true)
        {
            try
            {

                if (setupInformation.Target.ItemId < 0 && configController.Groups.GetGroupType(setupInformation.Target.ItemId) == AcdChannel.Ums)
                {
                    // Can not transfer calls to UMS-Groups. Inform user.
                    XtraMessageBox.Show(Captions.Sie_können_Anrufe_nicht_an_UMS_Gruppen_weiterleiten,
                                        Captions.Fehler_bei_der_Weiterleitung, MessageBoxButtons.OK,
                                        MessageBoxIcon.Exclamation);
                    return;
                }

                // Runs before the flag check and throws without a call. When the inbound call must
                // first pass its user data, the target is parked and the transfer resumes from the
                // server response.
                if (!CheckForUserDataTransfer(setupInformation))
                    return;

                if (AbleToTransferBlind)
                {

                    if (TransferBlindInvoked != null)
                        TransferBlindInvoked(this, new CallSetupInformationEventArgs(setupInformation));
                    else throw new NoEventHandlerRegisteredException();
                }
                else
                {
                    throw new InvalidStateOrNotPermittedException("");
                }
            }
            catch (Exception e)
            {
                if (!suppressException)
                    throw;

                Logger.Logger.ErrorException(e);
            }
        }

        /// <summary>
        /// Accepts only valid targets with a negative ItemId whose group type is Ums; any other
        /// target, including null, shows a message box and is logged.
        /// </summary>
        public void TransferEmail(CallSetupInformation setupInformation, bool suppressException = true)
        {
            try
            {
                if (setupInformation != null && setupInformation.Valid && setupInformation.Target.ItemId < 0 && configController.Groups.GetGroupType(setupInformation.Target.ItemId) == AcdChannel.Ums)
                {
                    if (AbleToTransferUms)
                    {
                        emsController.TransferEmail(setupInformation);
                    }
                    else
                    {
                        throw new InvalidStateOrNotPermittedException("");
                    }
                }
                else
                {
                    XtraMessageBox.Show(Captions.Sie_können_Nachrichten_nur_an_UMS_Gruppen_weiterleiten,
                        Captions.Fehler_bei_der_Weiterleitung, MessageBoxButtons.OK,
                        MessageBoxIcon.Exclamation);
                    Logger.Logger.InfoM("Invalid target: {0} , {1}", setupInformation?.Target?.Name,
                        setupInformation?.Target?.ItemId);
                }
            }
            catch (Exception e)
            {
                if (!suppressException)
                    throw;

                Logger.Logger.ErrorException(e);
            }
        }

        /// <summary>
        /// Both refusal and a missing subscriber throw instead of logging, which the private
        /// SaveCallReasons relies on to return false.
        /// </summary>
        public void SetCallReasons(List<CallReason> callReasons, string comment)
        {
            if (!AbleToSetCallReasons)
            {
                throw new InvalidStateOrNotPermittedException("");
            }

            if (SetCallReasonsInvoked != null)
            {
                SetCallReasonsInvoked(this, new CallReasonEventArgs(currentCall, callReasons, comment));
            }
            else
            {
                throw new NoEventHandlerRegisteredException();
            }
        }

        /// <summary>
        /// Shortcut path that returns silently unless reasons can be set, a call is regarded, the
        /// id is known and the current group's config contains it. The shortcut event fires first,
        /// and the regular SetCallReasons can still throw when no SetCallReasonsInvoked subscriber
        /// exists.
        /// </summary>
        public void SetCallReason(int callReasonId)
        {
            if (!AbleToSetCallReasons)
                return;

            if (currentCall == null)
                return;

            var callReason = configController.GetCallReason(callReasonId);
            if (callReason == null)
                return;

            GroupConfig groupConfig = configController.GetCurrentGroupConfig();
            if (!groupConfig.CallReasons.ContainsKey(callReasonId))
                return;

            List<CallReason> callReasons = new List<CallReason>();
            callReasons.Add(callReason);
            SetCallReasonsViaShortcutInvoked?.Invoke(this, new CallReasonEventArgs(currentCall, callReasons, string.Empty));
            SetCallReasons(callReasons, string.Empty);
        }

        /// <summary>
        /// Time-dependant variant; it sends the list as given and leaves setting WasSend to the
        /// caller.
        /// </summary>
        public void SetCallReasons(List<TimeDependantCallReason> timeDependantCallReasons)
        {
            if (!AbleToSetCallReasons)
            {
                throw new InvalidStateOrNotPermittedException("");
            }

            if (SetTimeDependantCallReasonsInvoked != null)
            {
                SetTimeDependantCallReasonsInvoked(this, new CallReasonEventArgs(currentCall, timeDependantCallReasons));
            }
            else
            {
                throw new NoEventHandlerRegisteredException();
            }
        }

        /// <summary>
        /// Requires the UMS flag and a subscriber; without a current message nothing is sent and
        /// nothing is marked. After sending, every entry in SavedTimeDependantCallReasons is marked
        /// sent, whichever list was passed in.
        /// </summary>
        public void SetUmsReasons(List<TimeDependantCallReason> timeDependantCallReasons)
        {
            if (!AbleToSetUmsReasons)
            {
                throw new InvalidStateOrNotPermittedException("");
            }

            if (SetTimeDependantNonVoiceContactReason == null)
            {
                throw new NoEventHandlerRegisteredException();
            }

            if (emsController.CurrentMessage != null)
            {
                SetTimeDependantNonVoiceContactReason(this,
                        new UmsReasonCommandEventArgs(emsController.CurrentMessage, timeDependantCallReasons));
                foreach (TimeDependantCallReason timeDependantCallReason in SavedTimeDependantCallReasons)
                {
                    timeDependantCallReason.WasSend = true;
                }
            }
        }

        /// <summary>
        /// The refusal message lists the three inputs of AbleToSetUmsReasons.
        /// </summary>
        public void SetNonVoiceReasons(List<CallReason> contactReasons, string comment)
        {
            if (!AbleToSetUmsReasons)
            {
                string errstr = "GroupFeatures.CallReasonsEnabled=" + GroupFeatures.CallReasonsEnabled;
                errstr += " connectionState=" + connectionState;
                errstr += " umsState=" + umsState;
                throw new InvalidStateOrNotPermittedException(errstr);
            }

            if (SetNonVoiceContactReasons != null)
            {
                SetNonVoiceContactReasons(this, new UmsReasonCommandEventArgs(emsController.CurrentMessage, contactReasons, comment));
            }
            else
            {
                throw new NoEventHandlerRegisteredException();
            }
        }

        /// <summary>
        /// Flag and subscriber checks both sit inside the try, so with suppressException at its
        /// default both only log.
        /// </summary>
        public void CreateConference(bool suppressException = true)
        {
            try
            {
                if (!AbleToCreateConference)
                {
                    throw new InvalidStateOrNotPermittedException("");
                }

                if (CreateConferenceInvoked != null)
                {
                    CreateConferenceInvoked(this, EventArgs.Empty);
                }
                else
                {
                    throw new NoEventHandlerRegisteredException();
                }
            }
            catch (Exception e)
            {
                if (!suppressException)
                    throw;

                Logger.Logger.ErrorException(e);
            }
        }

        /// <summary>
        /// After the hang-up request, subscribers are told there is no phantom-call info; the local
        /// phantomCallState is reset later by DisregardCall.
        /// </summary>
        public void HangUp(bool suppressException = true)
        {
            try
            {
                if (AbleToHangUp)
                {
                    if (HangUpInvoked != null)
                    {
                        HangUpInvoked(this, EventArgs.Empty);
                    }
                    else
                    {
                        throw new NoEventHandlerRegisteredException();
                    }

                    // Raised only when HangUpInvoked had a subscriber; otherwise the exception
                    // above skips it.
                    InvokeEventHandler(PhantomCallInformationChanged, new AcdPhantomCallStateEventArgs(null));
                }
                else
                {
                    throw new InvalidStateOrNotPermittedException("");
                }
            }
            catch (Exception e)
            {
                if (!suppressException)
                    throw;

                Logger.Logger.ErrorException(e);
            }
        }

        /// <summary>
        /// Same check, raise and suppress pattern as HangUp, without any phantom-call notification.
        /// </summary>
        public void PutOnHold(bool suppressException = true)
        {
            try
            {
                if (AbleToPutOnHold)
                {
                    if (PutOnHoldInvoked != null)
                    {
                        PutOnHoldInvoked(this, EventArgs.Empty);
                    }
                    else
                    {
                        throw new NoEventHandlerRegisteredException();
                    }
                }
                else
                {
                    throw new InvalidStateOrNotPermittedException("");
                }
            }
            catch (Exception e)
            {
                if (!suppressException)
                    throw;

                Logger.Logger.ErrorException(e);
            }
        }

        /// <summary>
        /// Only valid during a call. The stored target and the refresh below can turn
        /// AbleToCallEmergency on.
        /// </summary>
        public void PrepareEmergency(ICallingTarget target, bool suppressException = true)
        {
            try
            {
                if (currentCall != null)
                {
                    Logger.Logger.Trace("StateController.PrepareEmergency {0}", target);
                    currentEmergencyTarget = new CallSetupInformation(target, "");
                    RefreshAbleToPropertyValues();
                }
                else
                {
                    throw new InvalidStateOrNotPermittedException("");
                }
            }
            catch (Exception e)
            {
                if (!suppressException)
                    throw;

                Logger.Logger.ErrorException(e);
            }
        }

        /// <summary>
        /// Goes through MakeCall with exceptions suppressed, so it becomes an outbound or an
        /// inquiry call depending on the current flags.
        /// </summary>
        public void CallEmergency(bool suppressException = true)
        {
            try
            {
                if (AbleToCallEmergency)
                {
                    Logger.Logger.Trace("StateController.CallEmergency {0}", currentEmergencyTarget);
                    MakeCall(currentEmergencyTarget, true);
                }
                else
                {
                    throw new InvalidStateOrNotPermittedException("");
                }
            }
            catch (Exception e)
            {
                if (!suppressException)
                    throw;

                Logger.Logger.ErrorException(e);
            }
        }

        /// <summary>
        /// Single dial entry: refuses UMS groups, fills group and cost centre, then prefers an
        /// outbound call and falls back to an inquiry call. The inner calls pass false, so their
        /// errors surface here and follow this method's suppressException.
        /// </summary>
        public void MakeCall(CallSetupInformation callSetupInformation, bool suppressException = true)
        {
            try
            {
                if (callSetupInformation.Target.ItemId < 0 && configController.Groups.GetGroupType(callSetupInformation.Target.ItemId) == AcdChannel.Ums)
                {
                    // UMS-Groups can not be called. Inform user.
                    XtraMessageBox.Show(Captions.Sie_können_keine_UMS_Gruppen_anrufen,
                                        Captions.Fehler, MessageBoxButtons.OK,
                                        MessageBoxIcon.Exclamation);
                    return;
                }

                // When manual group change applies (no call, a current message, option on), the
                // group selected by the agent is used instead of the current group.
                if (!CheckForManualGroupsChange())
                    callSetupInformation.Group = configController.CurrentGroup;
                else callSetupInformation.Group = configController.CurrentSelectedGroup;
                callSetupInformation.CostCenter = configController.CurrentCostCenter;

                if (AbleToMakeOutboundCall)
                    MakeOutboundCall(callSetupInformation, false);
                else if (AbleToMakeInquiryCall)
                    MakeInquiryCall(callSetupInformation, false);
                else
                    throw new InvalidStateOrNotPermittedException("");
            }
            catch (Exception e)
            {
                if (!suppressException)
                    throw;

                Logger.Logger.ErrorException(e);
            }
        }

        /// <summary>
        /// Callable directly as well as from MakeCall, so the cost centre is filled again here.
        /// </summary>
        public void MakeOutboundCall(CallSetupInformation callSetupInformation, bool suppressException = true)
        {
            try
            {
                if (AbleToMakeOutboundCall)
                {
                    // Overwrites any cost centre set by the caller with the one currently selected
                    // in configuration.
                    callSetupInformation.CostCenter = configController.CurrentCostCenter;

                    if (MakeOutboundCallInvoked != null)
                        MakeOutboundCallInvoked(
                            this,
                            new CallSetupInformationEventArgs(callSetupInformation));
                    else
                        throw new NoEventHandlerRegisteredException();
                }
                else
                    throw new InvalidStateOrNotPermittedException("");
            }
            catch (Exception e)
            {
                if (!suppressException)
                    throw;

                Logger.Logger.ErrorException(e);
            }
        }

        /// <param name="suppressException">if true the function makes the caller free keeping things somehow safe</param>
        public void MakeInquiryCall(CallSetupInformation callSetupInformation, bool suppressException = true)
        {
            // Refuses UMS-group targets first. A call restricted to group-only phantom calls also
            // rejects every target that is not a telephony group, i.e. a non-negative ItemId or
            // another group type. Both refusals show a message box and return without error.
            try
            {
                if (callSetupInformation.Target.ItemId < 0 && configController.Groups.GetGroupType(callSetupInformation.Target.ItemId) == AcdChannel.Ums)
                {
                    // Can not start a Inquiry call to a UMS-Group. Inform user.
                    XtraMessageBox.Show(Captions.Sie_können_keine_Rückfrage_zu_einer_UMS_Gruppe_initiieren,
                                        Captions.Fehler_bei_der_Rückfrage, MessageBoxButtons.OK,
                                        MessageBoxIcon.Exclamation);
                    return;
                }

                // Example: for such a call, a target with ItemId 5 is rejected without a group
                // lookup, since only negative ids are looked up as groups.
                if (currentCall != null && currentCall.PhantomCallOnlyToGroup && (callSetupInformation.Target.ItemId >= 0 || !(configController.Groups.GetGroupType(callSetupInformation.Target.ItemId) == AcdChannel.Telephony)))
                {
                    XtraMessageBox.Show(Captions.Rückfragen_sind_nur_auf_Gruppen_erlaubt, Captions.Fehler_bei_der_Rückfrage, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }

                if (AbleToMakeInquiryCall)
                {
                    currentInquiryInformation = callSetupInformation;
                    if (PhantomCallInformationNeeded != null)
                        PhantomCallInformationNeeded(this, new CallSetupInformationEventArgs(callSetupInformation));

                    if (MakeInquiryCallInvoked != null)
                        MakeInquiryCallInvoked(this, new CallSetupInformationEventArgs(callSetupInformation));
                    else
                        throw new NoEventHandlerRegisteredException();
                }
                else
                {
                    throw new InvalidStateOrNotPermittedException("");
                }
            }
            catch (Exception e)
            {
                if (!suppressException)
                    throw;

                Logger.Logger.ErrorException(e);
            }
        }

        /// <summary>
        /// Needs a regarded call, since it is flagged Junked after the event; the refresh then
        /// turns AbleToMarkAsJunk off for that call. Refusals throw directly.
        /// </summary>
        public void MarkAsJunk(InboundCall call, string comment, bool permanent)
        {
            if (!AbleToMarkAsJunk)
                throw new InvalidStateOrNotPermittedException("");

            if (MarkAsJunkInvoked == null)
                throw new NoEventHandlerRegisteredException();

            MarkAsJunkInvoked(this, new JunkCallEventArgs(call, comment, permanent));
            currentCall.Junked = true;
            RefreshAbleToPropertyValues();
        }

        /// <summary>
        /// Decides from the last reported mute state. StopMute throws when not allowed, while
        /// StartMute only logs with its default setting.
        /// </summary>
        public void ToggleMuteState()
        {
            if (muteState is MuteOn)
                StopMute();
            else
                StartMute();
        }

        public void StartMute(bool suppressException = true)
        {
            try
            {
                if (AbleToStartMute)
                {
                    if (StartMuteInvoked != null)
                        StartMuteInvoked(this, EventArgs.Empty);
                    else
                        throw new NoEventHandlerRegisteredException();
                }
                else
                    throw new InvalidStateOrNotPermittedException("");
            }
            catch (Exception e)
            {
                if (!suppressException)
                    throw;

                Logger.Logger.ErrorException(e);
            }
        }

        /// <summary>
        /// Unlike StartMute there is no suppression option; refusal or a missing subscriber always
        /// reaches the caller.
        /// </summary>
        public void StopMute()
        {
            if (!AbleToStopMute)
                throw new InvalidStateOrNotPermittedException("");

            if (StopMuteInvoked != null)
                StopMuteInvoked(this, EventArgs.Empty);
            else
                throw new NoEventHandlerRegisteredException();
        }

        /// <summary>
        /// Raises the StopRecodingEvaluation event; the evaluation info is cleared only when the
        /// server's stop response arrives.
        /// </summary>
        public void StopRecordingEvaluation()
        {
            if (!AbleToStopRecordingEvaluation)
                throw new InvalidStateOrNotPermittedException("");

            if (StopRecodingEvaluation != null)
                StopRecodingEvaluation(this, EventArgs.Empty);
            else
                throw new NoEventHandlerRegisteredException();
        }

        /// <summary>
        /// Uses the reason currently selected in the config controller, which may be null for an
        /// uncoded pause; does nothing when pausing is not allowed.
        /// </summary>
        public void SetPause()
        {
            if (AbleToSetPause)
                SetCodedPause(configController.CurrentBreakReason);
        }

        /// <summary>
        /// A missing reason or one with ItemId 0 is normalised to null, so the request becomes an
        /// uncoded pause.
        /// </summary>
        public void SetKeyPressPause()
        {
            if (AbleToSetPause)
            {
                if (configController.CurrentBreakReason == null || configController.CurrentBreakReason.ItemId == 0)
                    configController.CurrentBreakReason = null;

                SetPause();
            }
        }

        /// <summary>
        /// Maps a break code to a configured reason; an empty code or one the lookup returns null
        /// for becomes a new BreakReason built from the code. It skips the AbleTo checks, the
        /// configuration checks and the breakReason field, going straight to InvokePause.
        /// </summary>
        internal void SyncBreak(string breakReasonCode)
        {
            BreakReason breakReason = null;
            if (!string.IsNullOrEmpty(breakReasonCode))
            {
                breakReason = configController.BreakConfiguration.BreakReasons[breakReasonCode];
            }
            // Wenn der Grund nicht in der KonfigListe steckt initial auf dessen Code setzen, als später austauschen
            if (breakReason == null)
            {
                breakReason = new BreakReason(breakReasonCode);
            }
            InvokePause(new BreakReasonEventArgs(breakReason));
        }

        public void StartUncodedPause(bool suppressException = true)
        {
            SetCodedPause(null, suppressException);
        }

        /// <summary>
        /// Without a subscriber the message is dropped silently.
        /// </summary>
        public void SendC2C(C2CMessageSend message)
        {
            if (SendC2CInvoked != null)
                SendC2CInvoked(this, new C2CMessageSendEventArgs(message));
        }

        /// <summary>
        /// Uses the first productive break reason from configuration; missing configuration raises
        /// NullReferenceException, which suppressException turns into a log entry.
        /// </summary>
        internal void StartProductivePause(bool suppressException = true)
        {

            try
            {
                if (configController != null && configController.BreakConfiguration != null)
                    SetCodedPause(configController.BreakConfiguration.GetFirstProductiveBreakReason(),
                                  suppressException);
                else
                {
                    throw new NullReferenceException();
                }
            }
            catch (Exception e)
            {
                if (!suppressException)
                    throw;

                Logger.Logger.ErrorException(e);
            }
        }

        /// <summary>
        /// Matches display descriptions of selectable reasons; an unmatched description becomes a
        /// new BreakReason built from the text and goes through the same checks.
        /// </summary>
        public void SetCodedPause(string breakReasonDescription)
        {
            foreach (BreakReason breakReason in configController.SelectAbleBreakReasons)
            {
                if (breakReason.DisplayDescription.Equals(breakReasonDescription))
                {
                    SetCodedPause(breakReason);
                    return;
                }
            }

            var reason = new BreakReason(breakReasonDescription);
            SetCodedPause(reason);
        }

        /// <summary>
        /// The chosen reason is stored in the config controller and breakReason before the two
        /// checks below, and stays stored when a check throws. OnlyConfiguredCodes refuses ItemId
        /// 0; Required refuses null or an empty code.
        /// </summary>
        public void SetCodedPause(BreakReason breakReason, bool suppressException = true)
        {
            try
            {
                if (AbleToSetCodedPause)
                {
                    if (SetPauseInvoked != null)
                    {
                        configController.CurrentBreakReason = breakReason;
                        this.breakReason = breakReason;

                        // A null reason passes this check and is judged only by the Required rule.
                        if (breakReason != null && configController.BreakConfiguration.OnlyConfiguredCodes && breakReason.ItemId == 0)
                            throw new ArgumentException("OnlyConfiguredCodes is active, parameter break reason isn't a configured one");

                        if (configController.BreakConfiguration.Required && (breakReason == null || breakReason.Code == string.Empty))
                            throw new ArgumentException("BreakReason required is active, parameter breakreason doesnt' contains a valid break reason");

                        InvokePause(new BreakReasonEventArgs(breakReason));
                    }
                    else throw new NoEventHandlerRegisteredException();
                }
else throw new InvalidStateOrNotPermittedException("");
            }
            catch (Exception e)
            {
                if (!suppressException)
                    throw;

                Logger.Logger.ErrorException(e);
            }
        }

        private void InvokePause(BreakReasonEventArgs args)
        {
            // UMS Problem. Ist Agent nicht mit UMS verbunden kann keine Versendung der CallReasons stattfinden.

            if (SaveCallReasons())
            {
                // When reasons were flushed, the pause request runs on a thread-pool task after 50
                // ms, giving the reason messages a head start; otherwise it is raised at once on
                // the calling thread.
                Task.Run(() =>
                {
                    Thread.Sleep(50);
                    SetPauseInvoked?.Invoke(this, args);
                });
            }
            else
            {
                SetPauseInvoked?.Invoke(this, args);
            }

        }

        /// <summary>Send the forced break (with CodeId == 0) which is configured in the server configuration,
        /// independent to the configuration (OnlyConfiguredCodes will be ignored).
        /// </summary>
        internal void SetPreparationBreak()
        {
            Logger.Logger.Debug("Statecontroller.SetPreparationBreak");
            BreakReason preparationBreakReason = null;
            // Bypasses AbleToSetPause and the OnlyConfiguredCodes and Required checks, and does
            // not change breakReason.
            preparationBreakReason = configController.BreakConfiguration.BreakReasons.Preparation;
            InvokePause(new BreakReasonEventArgs(preparationBreakReason));
        }

        /// <summary>
        /// Cancels the current message through the EMS controller; the resulting state comes back
        /// through EMS events.
        /// </summary>
        public void MarkUmsMessageUnsuccessfull(bool suppressException = true)
        {
            try
            {
                if (AbleToMarkUmsUnsuccessful)
                {
                    emsController.CancelMessage();
                }
                else
                    throw new InvalidStateOrNotPermittedException("");
            }
            catch (Exception e)
            {
                if (!suppressException)
                    throw;

                Logger.Logger.ErrorException(e);
            }
        }

        /// <summary>
        /// Checks the flag and starts with theme id 0; the int overload itself checks no flag.
        /// </summary>
        public void StartVoiceRecording()
        {
            if (AbleToStartRecording)
                StartVoiceRecording(0);
            else
                throw new InvalidStateOrNotPermittedException("");
        }

        public void StartVoiceRecording(int themeId)
        {
            if (StartRecordingInvoked != null)
                StartRecordingInvoked(this, new IntegerEventArgs(themeId));
            else
                throw new NoEventHandlerRegisteredException();
        }

        /// <summary>
        /// Stops using a theme built from a fresh VoiceRecordingTheme, which decides whether the
        /// delete question is asked.
        /// </summary>
        public void StopVoiceRecording()
        {
            if (AbleToStopRecording)
                StopVoiceRecording(new ThemeVoiceRecordingState(new VoiceRecordingTheme()));
            else
                throw new InvalidStateOrNotPermittedException("");
        }

        /// <summary>
        /// Asks with a blocking Yes/No box only when the theme allows deletion; the answer travels
        /// with the theme id in the stop request.
        /// </summary>
        public void StopVoiceRecording(ThemeVoiceRecordingState theme)
        {
            var doDeleteRecord = false;

            if (theme.AbleToDeleteRecord)
                doDeleteRecord =
                    MessageBox.Show(Captions.StateController_StopVoiceRecording_Soll_die_Aufzeichung_gelöscht_werden_,
                                    Captions.StateController_StopVoiceRecording_Löschbestätigung,
                                    MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes;

            if (StopRecordingInvoked != null)
                StopRecordingInvoked(this, new IntegerBooleanEventArgs(theme.RecordingThemeId, doDeleteRecord));
            else
                throw new NoEventHandlerRegisteredException();
        }

        /// <summary>
        /// In a Pause while UMS is processing, ready means ending the EMS pause, without the
        /// AbleToSetReady check. Otherwise a successful flush reruns SetReady after 50 ms on a
        /// background task; by then the lists are empty or marked sent, SaveCallReasons returns
        /// false and SetReadyInvoked fires.
        /// </summary>
        public void SetReady(bool suppressException = true)
        {
            try
            {
                Logger.Logger.DebugM("ExtState: {0}, umsState: {1}", currentExtState, umsState);

                // This branch comes before the flag check, so it runs even when AbleToSetReady is
                // false.
                if (currentExtState is Pause && umsState is Processing)
                {
                    emsController.StopPause();
                }
                else if (AbleToSetReady)
                {
                    Logger.Logger.DebugM("Call reason count: {0}.", CallReasons.Count);
                    // The rerun checks AbleToSetReady again, so flags changed during the 50 ms can
                    // still refuse it.
                    if (SaveCallReasons())
                    {
                        //if successfull let app wait for send!
                        Task.Run(() =>
                        {
                            Thread.Sleep(50);
                            SetReady(suppressException);
                        });
                        return;
                    }

                    SetReadyInvoked?.Invoke(this, EventArgs.Empty);
                }
                else
                {
                    // Collects the inputs of GetAbleToSetReady into the exception text for
                    // diagnosis; it reads currentCall directly.
                    string errorMessage = "flags: ";

                    errorMessage += "tapiCallsCount: " + tapiCallsCount;
                    errorMessage += "currentExtState.AbleToSetReady: " + currentExtState.AbleToSetReady;
                    errorMessage += "configController.SetReadyNotBeforeGuidelineSaved: " + configController.SetReadyNotBeforeGuidelineSaved;
                    errorMessage += "currentCall.AutoGuidelineId: " + currentCall.AutoGuidelineId;
                    errorMessage += "currentCall.GuidelineSaved: " + currentCall.GuidelineSaved;
                    errorMessage += "configController.SetReadyNotBeforeGuidelineSaved: " + configController.SetReadyNotBeforeGuidelineSaved;
                    errorMessage += "IsForcedCallReasonRequired: " + IsForcedCallReasonRequired;
                    errorMessage += "currentExtState.Value: " + currentExtState.Value;
                    errorMessage += "GroupFeatures.CallReasonsAvailable: " + GroupFeatures.CallReasonsAvailable;
                    errorMessage += "emsController.CurrentMessage: " + emsController.CurrentMessage;

                    throw new InvalidStateOrNotPermittedException(errorMessage);
                }


            }
            catch (Exception e)
            {
                if (!suppressException)
                    throw;

                Logger.Logger.ErrorException(e);
            }
        }

        public void SetUmsInboundReady(bool suppressException = true)
        {
            Logger.Logger.TraceM("suppressException: " + suppressException);
            // With UseNewMessageIdForUmsReady the EMS controller marks the message successful
            // itself. Otherwise reasons are flushed when allowed and ready is requested through
            // SetReadyInvoked, which needs AbleToMarkUmsSuccessful; in that path the flush happens
            // before the permission check.
            try
            {
                if (configController.UseNewMessageIdForUmsReady)
                {
                    if (AbleToMarkUmsSuccessful)
                    {
                        emsController.MarkUmsMessageSuccessfull();
                        return;
                    }
                    else
                    {
                        throw new InvalidStateOrNotPermittedException("");
                    }
                }
                else
                {
                    // SaveCallReasons' return value is ignored here, so ready is requested even
                    // when nothing was sent.
                    if (AbleToSendContactReasons)
                    {
                        SaveCallReasons();
                    }

                    if (AbleToMarkUmsSuccessful)
                    {
                        SetReadyInvoked?.Invoke(this, EventArgs.Empty);
                        return;
                    }
                    else
                    {
                        throw new InvalidStateOrNotPermittedException("");
                    }
                }
            }
            catch (Exception e)
            {
                if (!suppressException)
                    throw;

                Logger.Logger.ErrorException(e);
            }
        }

        /// <summary>
        /// The flag is checked before the user-data step; when user data must go to the server
        /// first, the response handler calls Transfer again.
        /// </summary>
        public void Transfer(bool suppressException = true)
        {
            try
            {
                if (!AbleToTransfer)
                    throw new InvalidStateOrNotPermittedException("");

                if (!CheckForUserDataTransfer(null))
                    return;

                // Reset just before the subscriber is called, and only once the user-data step has
                // passed.
                phantomCallState = Enums.PhantomCallStateInfo.PhantomCallNone;

                if (TransferInvoked != null)
                    TransferInvoked(this, EventArgs.Empty);
                else
                    throw new NoEventHandlerRegisteredException();
            }
            catch (Exception e)
            {
                if (!suppressException)
                    throw;

                Logger.Logger.ErrorException(e);
            }
        }

        /// <summary>
        /// Sends collected reasons to the channel of the active contact: telephony with a regarded
        /// call, UMS with a current message. With neither, CallReasons is cleared and nothing is
        /// sent. Returns true only when a send went through, which SetReady and InvokePause use to
        /// delay their own request.
        /// </summary>
        public bool SaveCallReasons()
        {
            Logger.Logger.DebugM("Call reason count: {0}.", CallReasons.Count);
            bool callreasonSet = false;

            if (CallReasons.Count > 0 || !AllTimeDependantContactReasonsSaved)
            {
                if (CurrentCall != null)
                {
                    callreasonSet = SaveCallReasons(AcdChannel.Telephony);
                }
                else if (CurrentMessage != null)
                {
                    callreasonSet = SaveCallReasons(AcdChannel.Ums);
                    // Flushing reasons for a message marks it qualified even when the send failed.
                    IsUmsMessageQualified = true;
                }
                else
                {
                    // Only the simple list is cleared; unsent time-dependant reasons stay pending.
                    Logger.Logger.WarnM("No current call or message set. Removing contact reasons!");
                    //Clean ContactReasons if no call and ums activity! should not happen!
                    CallReasons.Clear();
                }

                if (callreasonSet)
                {
                    SaveCallReasonSucessfullInvoked?.Invoke(this, EventArgs.Empty);
                }
            }
            else
            {
                callreasonSet = false; //list ist empty ...
            }

            return callreasonSet;
        }

        /// <summary>
        /// Sends through the public setters, which throw when not allowed; any exception makes this
        /// return false. In time-dependant mode every saved entry is marked sent and kept; in
        /// simple mode list and comment are cleared only after a successful send.
        /// </summary>
        private bool SaveCallReasons(AcdChannel channel)
        {
            try
            {
                Logger.Logger.DebugM("channel = {0}", channel);
                if (configController.GetTimeDependantCallReasonUsed)
                {
                    switch (channel)
                    {
                        case AcdChannel.Telephony:
                            SetCallReasons(SavedTimeDependantCallReasons);
                            break;
                        case AcdChannel.Ums:
                            SetUmsReasons(SavedTimeDependantCallReasons);
                            break;
                    }
                    foreach (TimeDependantCallReason timeDependantCallReason in SavedTimeDependantCallReasons)
                    {
                        timeDependantCallReason.WasSend = true;
                    }
                }
                else
                {
                    switch (channel)
                    {
                        case AcdChannel.Telephony:
                            SetCallReasons(CallReasons, CallReasonsComment);
                            break;
                        case AcdChannel.Ums:
                            SetNonVoiceReasons(CallReasons, CallReasonsComment);
                            break;

                    }
                    CallReasonsComment = string.Empty;
                    CallReasons.Clear();
                }

                return true;
            }
            catch (Exception ex)
            {
                Logger.Logger.ErrorException(ex);
                return false;
            }
        }

        /// <summary>
        /// Without a subscriber the request does nothing and raises no error.
        /// </summary>
        public void Consult()
        {
            if (!AbleToConsult)
                throw new InvalidStateOrNotPermittedException("");
            if (ConsultInvoked != null)
                ConsultInvoked(this, EventArgs.Empty);
        }

        /// <summary>
        /// Sent directly to the server without any AbleTo check; send errors are logged.
        /// </summary>
        public void SendEmsStopp(AcdClientUmsLastProcessingRequest.Task task, BreakReason reason = null)
        {
            try
            {
                acdAgent.Send(new AcdClientUmsLastProcessingRequest(acdAgent.GetAgentId, task, reason));
            }
            catch (Exception e)
            {
                Logger.Logger.ErrorException(e);
            }

        }

        /// <summary>
        /// Logs in through the agent directly rather than through an event; the refusal message
        /// includes the current state.
        /// </summary>
        public void LoginAcd(bool suppressException = true)
        {
            try
            {
                if (AbleToAcdLogin)
                {
                    acdAgent.LoginAcd();
                }
                else
                {
                    throw new InvalidStateOrNotPermittedException("Current state: " + currentExtState);
                }
            }
            catch (Exception e)
            {
                if (!suppressException)
                    throw;

                Logger.Logger.ErrorException(e);
            }
        }

        /// <summary>
        /// Requires a subscriber to perform the logout; UMS processing blocks it through
        /// AbleToAcdLogout.
        /// </summary>
        public void LogoutAcd(bool suppressException = true)
        {
            try
            {
                if (AbleToAcdLogout)
                {
                    if (LogoutAcdInvoked != null)
                        LogoutAcdInvoked(this, EventArgs.Empty);
                    else throw new NoEventHandlerRegisteredException();
                }
                else throw new InvalidStateOrNotPermittedException("");
            }
            catch (Exception e)
            {
                if (!suppressException)
                    throw;

                Logger.Logger.ErrorException(e);
            }
        }

        /// <summary>
        /// Asks the server to call the URL; there is no flag check or error handling here.
        /// </summary>
        public void CallUrlCentral(string urlToInvoke)
        {
            acdAgent.Send(new CentralHttpRequestCommand(acdAgent.GetAgentId, urlToInvoke));
        }

        

        /// <summary>
        /// Only notifies subscribers; nothing is executed here.
        /// </summary>
        public void InvokeCallUrlHidden(string urlToInvoke)
        {
            InvokeEventHandler(CallUrlHidden, new StringEventArgs(urlToInvoke));
        }

        /// <summary>
        /// Publishes a state carrying the given ISDN code and binds the code to the current state
        /// object, as described for CreateAcdExtendedStateEventArgs.
        /// </summary>
        public void InvokeAcdSimplifiedAgentState(string isdnCode)
        {
            InvokeEventHandler(ExtendedAgentStateChanged, CreateAcdExtendedStateEventArgs(isdnCode));
        }

        /// <summary>
        /// Executes the URL through the agent's shell-execute helper; errors are logged.
        /// </summary>
        public void CallUrlLocal(string url)
        {
            try
            {
                Logger.Logger.Trace("StateController.CallUrlLocal {0}", url);
                acdAgent?.ExecuteShellCall(new ShellExecuteCall(url));
            }
            catch (Exception e)
            {
                Logger.Logger.ErrorException(e);
            }
        }

        #region ABLE TO XXX PROPERTIES

        /// <summary>
        /// Every AbleTo setter below returns early on an equal value, so PropertyChanged fires only
        /// on a real change; some also rerun RefreshAbleToPropertyValues.
        /// </summary>
        public bool AbleToStartRecording
        {
            get { return ableToStartRecording; }
            private set
            {
                if (ableToStartRecording == value)
                    return;

                ableToStartRecording = value;
                InvokePropertyChanged("AbleToStartRecording");
            }
        }

        public bool AbleToSeeAutorecording
        {
            get { return ableToSeeAutorecording; }
            private set
            {
                if (ableToSeeAutorecording == value)
                    return;

                ableToSeeAutorecording = value;
                InvokePropertyChanged("AbleToSeeAutorecording");
            }
        }

        public bool AbleToUseMultiRecording
        {
            get { return ableToUseMultiRecording; }
            private set
            {
                if (ableToUseMultiRecording == value)
                    return;

                ableToUseMultiRecording = value;
                InvokePropertyChanged("AbleToUseMultiRecording");
            }
        }

        public bool AbleToStopRecording
        {
            get { return ableToStopRecording; }
            private set
            {
                if (ableToStopRecording == value)
                    return;

                ableToStopRecording = value;
                InvokePropertyChanged("AbleToStopRecording");
            }
        }

        public bool AbleToStopPossibleAutomaticRecording
        {
            get { return ableToStopPossibleAutomaticRecording; }
            private set
            {
                if (ableToStopPossibleAutomaticRecording == value)
                    return;

                ableToStopPossibleAutomaticRecording = value;
                InvokePropertyChanged("AbleToStopPossibleAutomaticRecording");
            }
        }

        /// <summary>
        /// Computed from three fields and has no change notification of its own.
        /// </summary>
        public bool AbleToStartStopRecording
        {
            get { return ableToStartRecording || ableToStopRecording || ableToUseMultiRecording; }
        }

        public bool AbleToSearchToGo
        {
            get { return ableToSearchToGo; }
            private set
            {
                if (ableToSearchToGo == value)
                    return;

                ableToSearchToGo = value;
                InvokePropertyChanged("AbleToSearchToGo");
            }
        }

        public bool AbleToStartMute
        {
            get { return ableToStartMute; }
            private set
            {
                if (ableToStartMute == value)
                    return;

                ableToStartMute = value;
                InvokePropertyChanged("AbleToStartMute");
            }
        }

        public bool AbleToStopMute
        {
            get { return ableToStopMute; }
            private set
            {
                if (ableToStopMute == value)
                    return;

                ableToStopMute = value;
                InvokePropertyChanged("AbleToStopMute");
            }
        }

        public bool AbleToAddUmsDurationTime
        {
            get { return ableToAddUmsDurationTime; }
            private set
            {
                if (ableToAddUmsDurationTime == value)
                    return;

                ableToAddUmsDurationTime = value;
                InvokePropertyChanged("AbleToAddUmsDurationTime");
            }
        }

        public bool AbleToAddDataSetDurationTime
        {
            get { return ableToAddDataSetDurationTime; }
            private set
            {
                if (ableToAddDataSetDurationTime == value)
                    return;

                ableToAddDataSetDurationTime = value;
                InvokePropertyChanged("AbleToAddDataSetDurationTime");
            }
        }

        public bool AbletoAddEmsDurationTime
        {
            get { return abletoAddEmsDurationTime; }
            private set
            {
                if (abletoAddEmsDurationTime == value)
                    return;

                abletoAddEmsDurationTime = value;
                InvokePropertyChanged("AbletoAddEmsDurationTime");
                // Changing this flag recomputes all flags from inside RefreshAbleToPropertyValues.
                // The nested pass assigns the same value here, returns early and stops the
                // recursion after one level; the outer pass then reassigns the later flags with
                // the same values.
                RefreshAbleToPropertyValues();
            }
        }

        public bool AbleToMarkUmsUnsuccessful
        {
            get { return ableToMarkUmsUnsuccessful; }
            private set
            {
                if (ableToMarkUmsUnsuccessful == value)
                    return;

                ableToMarkUmsUnsuccessful = value;
                InvokePropertyChanged("AbleToMarkUmsUnsuccessful");
            }
        }

        public bool AbleToMarkUmsSuccessful
        {
            get { return ableToMarkUmsSuccessful; }
            private set
            {
                if (ableToMarkUmsSuccessful == value)
                    return;

                ableToMarkUmsSuccessful = value;
                InvokePropertyChanged("AbleToMarkUmsSuccessful");
            }
        }

        /// <summary>
        /// Change notification uses the name ableToSendContactReasons.
        /// </summary>
        public bool AbleToSendContactReasons
        {
            get { return ableToSendContactReasons; }
            private set
            {
                if (ableToSendContactReasons == value)
                    return;

                ableToSendContactReasons = value;
                InvokePropertyChanged("ableToSendContactReasons");
            }
        }

        /// <summary>
        /// Casts the EMS transaction type to the simple channel enum; without an EMS controller the
        /// enum's default is returned.
        /// </summary>
        public EmsChannelSimpleType CurrentEmsReturnChannel
        {
            get { return emsController != null ? (EmsChannelSimpleType)emsController.CurrentEmsTransactionType : default(EmsChannelSimpleType); }
        }

        /// <summary>
        /// Bindable mirror of umsState.UmsStateValue, set only in
        /// Handle(UnifiedMessagingServiceState).
        /// </summary>
        public UmsStateValues UmsStateValue
        {
            get { return umsStateValue; }
            private set
            {
                if (umsStateValue == value)
                    return;

                umsStateValue = value;
                InvokePropertyChanged("UmsStateValue");
            }
        }

        public bool AbleToStartDataSetAgentProcessing
        {
            get { return ableToStartDataSetAgentProcessing; }
            private set
            {
                if (ableToStartDataSetAgentProcessing == value)
                    return;

                ableToStartDataSetAgentProcessing = value;
                // Change notification uses the name ableToStartDataSetProcessing.
                InvokePropertyChanged("ableToStartDataSetProcessing");
            }
        }

        public bool AbleToStartEmsWorkitem
        {
            get { return ableToStartEmsWorkitem; }
            private set
            {
                if (ableToStartEmsWorkitem == value)
                    return;

                ableToStartEmsWorkitem = value;
                InvokePropertyChanged("AbleToStartEmsWorkitem");
                // Same nested refresh as AbletoAddEmsDurationTime; AbleToFinishEmsWorkitem and
                // AbleToSendEmsWorkitem below behave the same way.
                RefreshAbleToPropertyValues();
            }
        }

        [UsedImplicitly]
        public bool AbleToImportAndActivateUms
        {
            get { return ableToImportAndActivateUms; }
            private set
            {
                if (ableToImportAndActivateUms == value)
                    return;

                ableToImportAndActivateUms = value;
                InvokePropertyChanged("AbleToImportAndActivateUms");
            }
        }

        public bool AbleToFinishDataSetAgentProcessing
        {
            get { return ableToFinishDataSetAgentProcessing; }
            private set
            {
                if (ableToFinishDataSetAgentProcessing == value)
                    return;

                ableToFinishDataSetAgentProcessing = value;
                // Change notification uses the name ableToStopDataSetProcessing.
                InvokePropertyChanged("ableToStopDataSetProcessing");
            }
        }

        public bool AbleToFinishEmsWorkitem
        {
            get { return ableToFinishEmsWorkitem; }
            private set
            {
                if (ableToFinishEmsWorkitem == value)
                    return;

                ableToFinishEmsWorkitem = value;
                InvokePropertyChanged("AbleToStopEmsWorkitem");
                RefreshAbleToPropertyValues();
            }
        }

        public bool AbleToSendEmsWorkitem
        {
            get { return ableToSendEmsWorkitem; }
            private set
            {
                if (ableToSendEmsWorkitem == value)
                    return;

                ableToSendEmsWorkitem = value;
                InvokePropertyChanged("AbleToSendEmsWorkitem");

                RefreshAbleToPropertyValues();
            }
        }

        /// <summary>
        /// Recomputes every command flag from the current state in one pass. Order matters:
        /// IsForcedCallReasonRequired is set before the pause, ready and EMS rules that read it,
        /// AbleToStopRecording before the automatic-recording flag, and the dial flags before
        /// AbleToCallEmergency. Exceptions are logged and rethrown, leaving later flags at their
        /// old values.
        /// </summary>
        private void RefreshAbleToPropertyValues()
        {
            // Snapshots shared by the rules below; noCall and inboundCall guard the currentCall
            // dereferences. AbleToLogout, computed first, still sees IsForcedCallReasonRequired
            // from the previous pass.
            var connectionConfirmed = connectionState == ConnectionState.Confirmed;
            var noCall = currentCall == null;
            var inboundCall = currentCall is InboundCall;
            var umsStateIsProcessing = umsState is Processing;
            var umsStateIsIdle = umsState is Idle;
            var pauseState = currentExtState is Pause;
            try
            {
                //logout
                AbleToLogout = currentExtState.AbleToLogout
                                  && ((emsController.CurrentMessage == null) || !IsForcedCallReasonRequired)
                                  && ((emsController.CurrentMessage == null) || (emsController.CurrentMessage.UmsChannel != UmsInboundChannels.Transaction) || !(umsStateValue == UmsStateValues.ProcessingUms));
                 //Login
                AbleToLogin = IsConnectionState(ConnectionState.Connected);
                //Use messenger
                AbleToUseMessenger = GetAbleToUseMessenger(connectionConfirmed, noCall);

                //add wrapup time
                switch (currentExtState.StrongSimplifiedState)
                {
                    // During a call the timer can be extended only if it allows extension during
                    // calls; in wrap-up the general extension check is enough; every other state
                    // gives false.
                    case StrongSimplifiedState.Call:
                        AbleToAddWrapUpTime = (WrapUpTime.AbleToAddExtensionTime && WrapUpTime.AbleToExtendDuringCall) && connectionConfirmed;
                        break;
                    case StrongSimplifiedState.WrapUp:
                        AbleToAddWrapUpTime = WrapUpTime.AbleToAddExtensionTime && connectionConfirmed;
                        break;
                    default:
                        AbleToAddWrapUpTime = false;
                        break;
                }

                // Calls seen by local observers make answering possible at once; otherwise the
                // state must allow it and an active TAPI controller must be permitted by
                // configuration.
                AbleToAnswerCall = GetAbleToAnswerCall(connectionConfirmed);

                //back
                AbleToBack = (currentExtState.AbleToBack || phantomCallState != Enums.PhantomCallStateInfo.PhantomCallNone) && connectionConfirmed;

                //Transfer blind
                AbleToTransferBlind = (currentExtState.AbleToTransferBlind && callFeatures.Transfering
                                     && configController.ColdTakeOverPermission)
                                     && connectionConfirmed && !noCall && !currentCall.IsPhase2 &&
                                     !(currentCall.IsInquiry && currentCall.IsConnected);

                //call reasons
                AbleToSetCallReasons = !noCall && configController.GetGroupConfig(currentCall).CallReasonsEnabled &&
                    connectionConfirmed &&
                    (currentExtState.Value != ExtendedStateValues.OutboundAgentAlerting) && 
                    (currentExtState.Value != ExtendedStateValues.OutboundAgentConnected);


                // Unlike call reasons, which use the call's group config, UMS reasons use the
                // group features in effect and need active UMS processing.
                AbleToSetUmsReasons = GroupFeatures.CallReasonsEnabled && connectionConfirmed && umsStateIsProcessing;

                // Computed here because the pause, ready, transfer and EMS rules below read it.
                IsForcedCallReasonRequired = CheckForIsForcedCallReasonRequired(umsStateIsProcessing);

                //conference available
                AbleToCreateConference = (currentExtState.AbleToCreateConference && callFeatures.Conferencing
                                            && telephonyFeatures.Conferencing)
                                            && connectionConfirmed && !noCall && !currentCall.IsPhase2;

                //Abilty hangUp
                AbleToHangUp = currentExtState.AbleToHangUp && connectionConfirmed;

                //Putt on hold
                AbleToPutOnHold = currentExtState.AbleToPutOnHold && connectionConfirmed && !noCall && !currentCall.IsPhase2 && callFeatures.PutOnHold && !currentCall.IsInquiry;

                //Make phantomCall
                AbleToMakeInquiryCall = currentExtState.AbleToMakeInquiryCall && connectionConfirmed && !noCall
                    && !currentCall.IsPhantomCall && phantomCallState == Enums.PhantomCallStateInfo.PhantomCallNone &&
                    callFeatures.Inquiry && (!currentCall.IsInquiry);

                //consult
                AbleToConsult = currentExtState.AbleToConsult && !noCall && currentCall.IsPhase2 && phantomCallState == Enums.PhantomCallStateInfo.PhantomCallConnectedWaitingForConference;

                //call junking
                AbleToMarkAsJunk = (currentExtState.AbleToMarkAsJunk && callFeatures.CallJunking) && connectionConfirmed && !noCall && !currentCall.Junked;

                //Acd Login
                AbleToAcdLogin = currentExtState.AbleToAcdLogin;

                //AcdLogout
                AbleToAcdLogout = !umsStateIsProcessing && currentExtState.AbleToAcdLogout && connectionConfirmed;

                //makeOutboundCall
                AbleToMakeOutboundCall = telephonyFeatures.Outbound && currentExtState.AbleToMakeOutboundCall && connectionConfirmed;

                //setPause
                AbleToSetPause = GetAbleToSetPause(noCall, connectionConfirmed);
                // Coded and uncoded pause share one rule.
                AbleToSetCodedPause = GetAbleToSetPause(noCall, connectionConfirmed);

                //setready
                AbleToSetReady = GetAbleToSetReady(noCall, connectionConfirmed);

                //transfer
                AbleToTransfer =
                    (currentExtState.AbleToTransfer ||
                     phantomCallState == Enums.PhantomCallStateInfo.PhantomCallConnectedIsInConference) &&
                    connectionConfirmed && callFeatures.Transfering;

                // Quick-dial targets, forced-reason state and the message channel decide, see
                // GetAbleToTransferUms.
                AbleToTransferUms = GetAbleToTransferUms(connectionConfirmed);

                //stop recording
                AbleToStopRecording = (voiceRecordingState.AbleToStopRecording
                                          && callFeatures.VoiceRecording && currentExtState.AbleToRecording) &&
                                      connectionConfirmed && !noCall &&
                                      (!currentCall.IsPhantomCall && !currentCall.IsInquiry);

                // Relies on AbleToStopRecording having just been set above.
                AbleToStopPossibleAutomaticRecording = AbleToStopRecording && groupFeatures.HideAutomaticRecordings && !noCall && (!currentCall.IsPhantomCall && !currentCall.IsInquiry);

                //see autorecording
                AbleToSeeAutorecording = (groupFeatures.VoiceRecordingSetting.HasAutomaticRecordingTheme &&
                                         !groupFeatures.HideAutomaticRecordings && currentExtState.AbleToRecording) && connectionConfirmed && !noCall && (!currentCall.IsPhantomCall && !currentCall.IsInquiry);

                // Also needs muteState.AbleToStartMute, which ties starting a recording to the
                // mute state.
                AbleToStartRecording = (voiceRecordingState.AbleToStartRecording && muteState.AbleToStartMute
                                          && callFeatures.VoiceRecording && currentExtState.AbleToRecording) &&
                                        connectionConfirmed && !noCall && (!currentCall.IsPhantomCall && !currentCall.IsInquiry);

                // && binds tighter than ||, so the first group is either recording allowed by
                // state and call or UMS processing outside a pause; the multi-recording setting,
                // connection and a non-phantom, non-inquiry call are needed in both cases.
                AbleToUseMultiRecording = (currentExtState.AbleToRecording && callFeatures.VoiceRecording || (umsStateIsProcessing  && !pauseState) ) &&
                                       GroupFeatures.VoiceRecordingSetting.MultiRecording && connectionConfirmed && !noCall && (!currentCall.IsPhantomCall && !currentCall.IsInquiry);

                //Mute!
                AbleToStartMute = (muteState.AbleToStartMute && currentExtState.AbleToSetMute
                                            && voiceRecordingState.AbleToStartRecording && callFeatures.MuteFeatured)
                                            && connectionConfirmed && !noCall && !currentCall.IsInquiry && !currentCall.HasRecord;

                // Stopping mute needs neither a regarded call nor any recording condition.
                AbleToStopMute = (muteState.AbleToStopMute && currentExtState.AbleToSetMute
                                           && callFeatures.MuteFeatured) &&
                                           connectionConfirmed;

                // Groups can change with no call and no message, with no call and a message not
                // being processed, during a call whose state allows outbound dialling, or whenever
                // manual group change applies. Example: no call, a message in ProcessingUms gives
                // false unless manual change is on.
                AbleToChangeGroup = (noCall && !emsController.HasCurrentMessage || noCall && emsController.HasCurrentMessage && umsStateValue != UmsStateValues.ProcessingUms || !noCall && currentExtState.AbleToMakeOutboundCall) || CheckForManualGroupsChange();

                // The cost centre can change with no call, with an inbound call, or when the state
                // allows outbound dialling.
                AbleToChangeCostCenter = noCall || inboundCall || currentExtState.AbleToMakeOutboundCall;

                // Also needs the recording-evaluation feature to be visible in configuration.
                AbleToStopRecordingEvaluation = currentExtState.AbleToStopRecordingEvaluation
                                                    && recordingEvaluationActiveInfo != null &&
                                                configController.RecordingEvaluationVisible;


                // Only inbound calls that are dialer callbacks qualify.
                AbleToSearchToGo = inboundCall && currentCall.CallInformation.IsDialerCallBack;

                // Reads the public AbleToMakeCall, so the outbound and inquiry flags set earlier
                // in this pass are used.
                AbleToCallEmergency = AbleToMakeCall && (currentEmergencyTarget != null);

                // The three extension flags split one EMS allowance by message kind: plain UMS
                // without data set and not a transaction, data set, and transaction; the last two
                // are off during a pause.
                AbleToAddUmsDurationTime = emsController.AbleToAddExtensionTime && !emsController.DataSetMessageActive &&
                                           (CurrentMessage == null || (CurrentMessage.UmsChannel != UmsInboundChannels.Transaction));

                AbleToAddDataSetDurationTime = !pauseState && emsController.AbleToAddExtensionTime && emsController.DataSetMessageActive;

                // Assigning this flag can trigger the nested refresh described at its setter.
                AbletoAddEmsDurationTime = !pauseState && emsController.AbleToAddExtensionTime && CurrentMessage != null &&
                                            CurrentMessage.UmsChannel == UmsInboundChannels.Transaction;

                // Allowed when the EMS controller allows it, or for a transaction message that is
                // being processed, awaited, or new while UMS is idle.
                AbleToMarkUmsUnsuccessful = emsController.AbleToMarkUmsUnsuccessful ||
                                            (CurrentMessage?.UmsChannel == UmsInboundChannels.Transaction &&
                                                (umsStateValue == UmsStateValues.ProcessingUms ||
                                                 umsStateValue == UmsStateValues.WaitingForUms ||
                                                 (umsStateValue == UmsStateValues.Idle &&
                                                    CurrentMessage?.IsNewMessage == true)));

                // Needs EMS permission. Qualification is required only when both
                // ForcedContactReasonForFinishNonVoice and ForceCallReasonInWrapUp are set; the
                // last clause reduces to not forced or qualified.
                AbleToMarkUmsSuccessful = emsController.AbleToMarkUmsSuccessful &&
                                          (groupFeatures.ForcedContactReasonForFinishNonVoice &&
                                            !(groupFeatures.ForceCallReasonInWrapUp  && !IsUmsMessageQualified)  ||
                                                !groupFeatures.ForcedContactReasonForFinishNonVoice)
                                                && ((!IsForcedCallReasonRequired || IsUmsMessageQualified) || !IsForcedCallReasonRequired);

                //Send ReasonCodes
                AbleToSendContactReasons = emsController.AbleToMarkUmsSuccessful;

                // Data-set start and finish are off during a pause. Finishing also needs no
                // pending forced reason, a qualified message, or no reasons configured for the
                // message's group.
                AbleToStartDataSetAgentProcessing = !pauseState && emsController.AbleToStartDataSet;
                AbleToFinishDataSetAgentProcessing = !pauseState && emsController.AbleToStopDataSet
                                                     && (!IsForcedCallReasonRequired || IsUmsMessageQualified || NoReasonsConfigured);

                // Manual start is offered only when the group does not start EMS processing
                // automatically.
                AbleToStartEmsWorkitem = !pauseState && emsController.AbleToStartEmsWorkitem
                                         && (!groupFeatures.AutoEmsStart);

                // Everything before the final || is one condition: no pause, EMS stop allowance, a
                // satisfied reason rule or forced reasons for finishing, and all saved
                // time-dependant reasons complete. A new current message allows finishing
                // regardless.
                AbleToFinishEmsWorkitem = !pauseState && emsController.AbleToStopEmsWorkitem
                                            && (!IsForcedCallReasonRequired || IsUmsMessageQualified || NoReasonsConfigured
                                            || groupFeatures.ForcedContactReasonForFinishNonVoice)
                                            && AllTimeDependantCallReasonsQualified
                                          || emsController.CurrentMessage != null && emsController.CurrentMessage.IsNewMessage;
                    
                // Like finishing but with the send-specific forced setting; it additionally needs
                // a current transaction with a source identifier, sending enabled in customer
                // config, and the EMS send allowance.
                AbleToSendEmsWorkitem = ((!pauseState && emsController.AbleToStopEmsWorkitem
                                          && (!IsForcedCallReasonRequired || IsUmsMessageQualified || NoReasonsConfigured || groupFeatures.ForcedContactReasonForSendNonVoice))
                                        || emsController.CurrentMessage != null && emsController.CurrentMessage.IsNewMessage)
                                        && (emsController.CurrentTransaction != null && emsController.CurrentTransaction.HasSourceIdentifier && configController.GetCustomerConfigData().EmsSendEnabled)
                                        && emsController.AbleToSend;

                // Importing needs UMS not processing and either Free with UMS idle or a productive
                // Pause.
                AbleToImportAndActivateUms = !umsStateIsProcessing && ((umsStateIsIdle && currentExtState is Free)
                                                                       || (pauseState && currentExtState is Pause
                                                                           && ((Pause)currentExtState).IsProductive));

                // Raised after every completed pass, even when no flag changed.
                InvokeEventHandler(Changed, EventArgs.Empty);
            }
            catch(Exception ex)
            {
                Logger.Logger.ErrorException(ex);
                throw;
            }
        }

        public bool FakeUms { get; set; }


        /// <summary>
        /// Needs a confirmed connection, EMS transfer allowance, no pending forced reason or a
        /// qualified message, and at least one quick-dial target.
        /// </summary>
        private bool GetAbleToTransferUms(bool connectionConfirmed)
        {
            var retvalue = false; 

            if (connectionConfirmed && emsController.AbleToTransfer  && (!IsForcedCallReasonRequired || IsUmsMessageQualified) && configController.SelectAbleComboBoxQuickDials.Count > 0)
            {

                // A current message from a channel other than data set or transaction can be
                // transferred in any state; otherwise, including with no message, transfer is
                // refused only during a Pause.
                if (CurrentMessage != null && CurrentMessage.UmsChannel != UmsInboundChannels.DataSetProcessing && !(CurrentMessage.UmsChannel == UmsInboundChannels.Transaction))
                {
                    retvalue = true;
                }
                else
                {
                    retvalue = !(currentExtState is Pause);
                }
            }

            return retvalue;
        }

        /// <summary>
        /// Pushes the flags to the API client when one is connected: user state, call state and
        /// ready state. With connected=true it also reports the regarded call and the agent's
        /// number. Send errors are logged.
        /// </summary>
        internal void ApiSendCurrentStatus(bool connected = false)
        {
            try
            {
                if (!acdAgent.ApiConnectionAvailable)
                    return;
                Logger.Logger.Debug("{0}.{1}", MethodBase.GetCurrentMethod().DeclaringType?.Name,
                                    MethodBase.GetCurrentMethod().Name);

                acdAgent.Send(new ApiUserStateResponse(acdAgent.AgentId, AbleToAcdLogin, AbleToAcdLogout, AbleToSetReady,
                                                       AbleToSetPause));

                acdAgent.Send(new ApiCallStateResponse(acdAgent.AgentId, AbleToMakeOutboundCall, AbleToAnswerCall,
                                                        AbleToHangUp, AbleToMakeInquiryCall, AbleToBack,
                                                        AbleToTransfer, AbleToCreateConference, AbleToTransferBlind, AbleToPutOnHold));

                // Uses call id 0 when no call is regarded.
                acdAgent.Send(new ApiAbleToSetReadyResponse(acdAgent.AgentId, ableToSetReady, currentCall != null ? currentCall.CallId : 0));

                if (connected)
                    acdAgent.Send(new ApiCallIsConnectedResponse(currentCall, acdAgent.CompleteNumber));
            }
            catch (Exception e)
            {
                Logger.Logger.ErrorException(e);
            }
        }

        /// <summary>
        /// Without a confirmed connection it logs and returns false on each refresh.
        /// </summary>
        private bool GetAbleToAnswerCall(bool connectionConfirmed)
        {
            var retVal = false;

            if (connectionConfirmed)
            {
                // Es liegen bereits eingehende Anrufe von der lokalen Überwachung vor
                if (!LocalImportCallAvailable)
                {
                    retVal = (currentExtState.AbleToAnswerCall && acdAgent.IsTapiControllerActive && configController.AbleToAnswerCallIfTapiControllerAvailable);
                }
                else
                {
                    retVal = true;
                }
            }
            else
            {
                Logger.Logger.InfoM("No connection");
            }

            return retVal;
        }

        /// <summary>
        /// Without a call the group's permission for use without a call decides; during a call both
        /// the call's UMS feature and the group's permission during calls are needed.
        /// </summary>
        private bool GetAbleToUseMessenger(bool connectionConfirmed, bool noCall)
        {
            if (!connectionConfirmed)
                return false;
            if (noCall)
            {
                return groupFeatures.AcdUmsPermissions.WithoutCallAllowed;
            }
            return callFeatures.UmsFeatured && groupFeatures.AcdUmsPermissions.DuringCallAllowed;
        }

        /// <summary>
        /// First match wins: no connection is false; TAPI calls with none regarded is true; a
        /// regarded call with an unsaved required guideline is false; then the state's permission,
        /// a forced reason the group cannot supply, a forced reason without call or message, or a
        /// forced wrap-up whose requirement is already met. Example: simple mode, forced wrap-up,
        /// one reason collected gives true.
        /// </summary>
        private bool GetAbleToSetReady(bool noCall, bool connectionConfirmed)
        {
            if (!connectionConfirmed)
                return false;
            if (tapiCallsCount > 0 && noCall)
                return true;

            //Only if connected return "currentcall" can be used as the variable could get "null" at the same time!
            if (!noCall && configController.SetReadyNotBeforeGuidelineSaved
                && currentCall.AutoGuidelineId != 0 && !currentCall.GuidelineSaved)
                return false;
            if (currentExtState.AbleToSetReady)
                return true;
            if (IsForcedCallReasonRequired && !GroupFeatures.CallReasonsAvailable)
                return true;

            //NON VOICE HANDLING only if connected

            if (noCall && emsController.CurrentMessage == null && IsForcedCallReasonRequired)
                return true;

            if ((currentExtState.Value == ExtendedStateValues.WrapUpEndForcedCallReason || currentExtState.Value == ExtendedStateValues.WrapUpForcedCallReason) && !IsForcedCallReasonRequired)
                return true;

            return false;
        }


        

        /// <summary>
        /// Same rules as GetAbleToSetReady without the TAPI-count and guideline checks.
        /// </summary>
        private bool GetAbleToSetPause(bool noCall, bool connectionConfirmed)
        {
            if (!connectionConfirmed)
                return false;
            if (currentExtState.AbleToSetPause)
                return true;
            if (IsForcedCallReasonRequired && !GroupFeatures.CallReasonsAvailable)
                return true;

            //NON VOICE HANDLING only if connected

            if (noCall && emsController.CurrentMessage == null && IsForcedCallReasonRequired)
                return true;

            if ((currentExtState.Value == ExtendedStateValues.WrapUpEndForcedCallReason || currentExtState.Value == ExtendedStateValues.WrapUpForcedCallReason) && !IsForcedCallReasonRequired)
                return true;

            return false;
        }

        /// <summary>
        /// A reason is required in either forced-reason wrap-up state, or while processing UMS when
        /// the group forces reasons and the message is not yet qualified.
        /// </summary>
        private bool CheckForIsForcedCallReasonRequired(bool umsStateIsProcessing)
        {
            var retValue = currentExtState.Value == ExtendedStateValues.WrapUpForcedCallReason
                           || currentExtState.Value == ExtendedStateValues.WrapUpEndForcedCallReason
                           || (umsStateIsProcessing && GroupFeatures.ForceCallReasonInWrapUp && !IsUmsMessageQualified);

            // In simple mode any collected reason satisfies the requirement; in time-dependant
            // mode collected reasons do not clear it.
            if (!configController.GetTimeDependantCallReasonUsed && retValue)
                retValue = CallReasons.Count == 0;
            return retValue;
        }

        /// <summary>
        /// Besides PropertyChanged, raises AbleToLogoutChanged through the async helper.
        /// </summary>
        public bool AbleToLogout
        {
            get { return ableToLogout; }
            private set
            {
                if (ableToLogout == value)
                    return;

                ableToLogout = value;
                InvokePropertyChanged("AbleToLogout");
                InvokeAsyncEventHandler(AbleToLogoutChanged, EventArgs.Empty);
            }
        }

        public bool AbleToLogin
        {
            get { return ableToLogin; }
            private set
            {
                if (ableToLogin == value)
                    return;

                ableToLogin = value;
                InvokePropertyChanged("AbleToLogin");
            }
        }

        public bool AbleToUseMessenger
        {
            get { return ableToUseMessenger; }
            private set
            {
                if (ableToUseMessenger == value)
                    return;

                ableToUseMessenger = value;
                InvokePropertyChanged("AbleToUseMessenger");
            }
        }

        public bool AbleToAddWrapUpTime
        {
            get { return ableToAddWrapUpTime; }
            private set
            {
                if (ableToAddWrapUpTime == value)
                    return;

                ableToAddWrapUpTime = value;
                InvokePropertyChanged("AbleToAddWrapUpTime");
            }
        }

        /// <summary>
        /// Logs the inputs of GetAbleToAnswerCall whenever the flag flips.
        /// </summary>
        public bool AbleToAnswerCall
        {
            get { return ableToAnswerCall; }
            private set
            {
                if (ableToAnswerCall == value)
                    return;

                Logger.Logger.DebugM("Variables:" + string.Format(" LocalImportCallAvailable = {0}", LocalImportCallAvailable) +
                                     string.Format(" AbleToAnswerCall={0}", currentExtState.AbleToAnswerCall) +
                                     string.Format(" IsTapiControllerActive={0}", acdAgent.IsTapiControllerActive) +
                                     string.Format(" AbleToAnswerCallIfTapiControllerAvailable={0}", configController.AbleToAnswerCallIfTapiControllerAvailable));

                ableToAnswerCall = value;
                InvokePropertyChanged("AbleToAnswerCall");
            }
        }

        /// <summary>
        /// When a observer triggers that change refresh the status values
        /// </summary>
        public void AbleToAnswerVoIpCallChanged()
        {
            RefreshAbleToPropertyValues();
        }

        public bool AbleToBack
        {
            get { return ableToBack; }
            private set
            {
                if (ableToBack == value)
                    return;

                ableToBack = value;
                InvokePropertyChanged("AbleToBack");
            }
        }

        public bool AbleToTransferBlind
        {
            get { return ableToTransferBlind; }
            private set
            {
                if (ableToTransferBlind == value)
                    return;

                ableToTransferBlind = value;
                InvokePropertyChanged("AbleToTransferBlind");
            }
        }

        /// <summary>
        /// False when no call is regarded.
        /// </summary>
        public bool PhantomCallOnlyToGroup
        {
            get { return currentCall != null && currentCall.PhantomCallOnlyToGroup; }
        }

        public bool AbleToSetCallReasons
        {
            get { return ableToSetCallReasons; }
            private set
            {
                if (ableToSetCallReasons == value)
                    return;

                ableToSetCallReasons = value;
                InvokePropertyChanged("AbleToSetCallReasons");
                // Also notifies the combined AbleToSetCallOrUmsReasons, which has no setter of its
                // own.
                InvokePropertyChanged("AbleToSetCallOrUmsReasons");
            }
        }

        public bool AbleToSetUmsReasons
        {
            get { return ableToSetUmsReasons; }
            private set
            {
                if (ableToSetUmsReasons == value)
                    return;

                ableToSetUmsReasons = value;
                InvokePropertyChanged("AbleToSetUmsReasons");
                InvokePropertyChanged("AbleToSetCallOrUmsReasons");
            }
        }

        [UsedImplicitly]
        public bool AbleToSetCallOrUmsReasons
        {
            get { return ableToSetUmsReasons || ableToSetCallReasons; }
        }

        public bool AbleToCreateConference
        {
            get { return ableToCreateConference; }
            private set
            {
                if (ableToCreateConference == value)
                    return;

                ableToCreateConference = value;
                InvokePropertyChanged("AbleToCreateConference");
            }
        }

        public bool AbleToHangUp
        {
            get { return ableToHangUp; }
            private set
            {
                if (ableToHangUp == value)
                    return;

                ableToHangUp = value;
                InvokePropertyChanged("AbleToHangUp");
            }
        }

        public bool AbleToPutOnHold
        {
            get { return ableToPutOnHold; }
            private set
            {
                if (ableToPutOnHold == value)
                    return;

                ableToPutOnHold = value;
                InvokePropertyChanged("AbleToPutOnHold");
            }
        }

        /// <summary>
        /// Computed; its change notification comes from the setters of the two flags it combines.
        /// </summary>
        public bool AbleToMakeCall
        {
            get { return AbleToMakeOutboundCall || AbleToMakeInquiryCall; }
        }

        public bool AbleToMakeInquiryCall
        {
            get { return ableToMakeInquiryCall; }
            private set
            {
                if (ableToMakeInquiryCall == value)
                    return;

                ableToMakeInquiryCall = value;
                InvokePropertyChanged("AbleToMakeInquiryCall");
                InvokePropertyChanged("AbleToMakeCall");
            }
        }

        public bool AbleToConsult
        {
            get { return ableToConsult; }
            private set
            {
                if (ableToConsult == value)
                    return;

                ableToConsult = value;
                InvokePropertyChanged("AbleToConsult");
            }
        }

        public bool AbleToMarkAsJunk
        {
            get { return ableToMarkAsJunk; }
            private set
            {
                if (ableToMarkAsJunk == value)
                    return;

                ableToMarkAsJunk = value;
                InvokePropertyChanged("AbleToMarkAsJunk");
            }
        }

        public bool AbleToAcdLogin
        {
            get { return ableToAcdLogin; }
            private set
            {
                if (ableToAcdLogin == value)
                    return;

                ableToAcdLogin = value;
                InvokePropertyChanged("AbleToAcdLogin");
            }
        }

        public bool AbleToAcdLogout
        {
            get { return ableToAcdLogout; }
            private set
            {
                if (ableToAcdLogout == value)
                    return;

                ableToAcdLogout = value;
                InvokePropertyChanged("AbleToAcdLogout");
            }
        }

        public bool AbleToMakeOutboundCall
        {
            get { return ableToMakeOutboundCall; }
            private set
            {
                if (ableToMakeOutboundCall == value)
                    return;

                ableToMakeOutboundCall = value;
                InvokePropertyChanged("AbleToMakeOutboundCall");
                InvokePropertyChanged("AbleToMakeCall");
            }
        }

        public bool AbleToSetPause
        {
            get { return ableToSetPause; }
            private set
            {
                if (ableToSetPause == value)
                    return;

                ableToSetPause = value;
                InvokePropertyChanged("AbleToSetPause");
            }
        }

        public bool AbleToSetCodedPause
        {
            get { return ableToSetCodedPause; }
            private set
            {
                if (ableToSetCodedPause == value)
                    return;

                ableToSetCodedPause = value;
                InvokePropertyChanged("AbleToSetCodedPause");
            }
        }

        public bool AbleToSetReady
        {
            get { return ableToSetReady; }
            private set
            {
                if (ableToSetReady == value)
                    return;

                ableToSetReady = value;
                InvokePropertyChanged("AbleToSetReady");
            }
        }

        public bool AbleToTransfer
        {
            get { return ableToTransfer; }
            private set
            {
                if (ableToTransfer == value)
                    return;

                ableToTransfer = value;
                InvokePropertyChanged("AbleToTransfer");
            }
        }

        public bool AbleToTransferUms
        {
            get { return ableToTransferUms; }
            private set
            {
                if (ableToTransferUms == value)
                    return;

                ableToTransferUms = value;
                InvokePropertyChanged("AbleToTransferUms");
            }
        }

        /// <summary>
        /// Bound by name from UI code, hence the UsedImplicitly markers on property and getter.
        /// </summary>
        [UsedImplicitly]
        public bool AbleToChangeGroup
        {
            [UsedImplicitly]
            get { return ableToChangeGroup; }
            private set
            {
                if (ableToChangeGroup == value)
                    return;
                ableToChangeGroup = value;
                InvokePropertyChanged("AbleToChangeGroup");
            }
        }

        [UsedImplicitly]
        public bool AbleToChangeCostCenter
        {
            [UsedImplicitly]
            get { return ableToChangeCostCenter; }
            private set
            {
                if (ableToChangeCostCenter == value)
                    return;

                ableToChangeCostCenter = value;
                InvokePropertyChanged("AbleToChangeCostCenter");
            }
        }

        /// <summary>
        /// True only while UMS is processing a transaction message.
        /// </summary>
        public bool AbleToStopEms { get { return UmsStateValue == UmsStateValues.ProcessingUms && (EmsController.CurrentMessage != null && EmsController.CurrentMessage.UmsChannel == UmsInboundChannels.Transaction); } }

        /// <summary>
        /// Written only from RefreshAbleToPropertyValues through
        /// CheckForIsForcedCallReasonRequired.
        /// </summary>
        public bool IsForcedCallReasonRequired
        {
            get { return isForcedCallReasonRequired; }
            private set
            {
                if (isForcedCallReasonRequired == value)
                    return;

                isForcedCallReasonRequired = value;
                InvokePropertyChanged("IsForcedCallReasonRequired");
            }
        }

        public bool AbleToStopRecordingEvaluation
        {
            get { return ableToStopRecordingEvaluation; }
            private set
            {
                if (ableToStopRecordingEvaluation == value)
                    return;

                ableToStopRecordingEvaluation = value;
                InvokePropertyChanged("AbleToStopRecordingEvaluation");
            }
        }

        /// <summary>
        /// True only when a dial flag is on and PrepareEmergency stored a target.
        /// </summary>
        public bool AbleToCallEmergency
        {
            get { return ableToCallEmergency; }
            private set
            {
                if (ableToCallEmergency == value)
                    return;

                ableToCallEmergency = value;
                InvokePropertyChanged("AbleToCallEmergency");
            }
        }

        public bool IsAvailableMeetMeButton
        {
            get
            {
                bool callStateConnected = (int)currentExtState.Value >= 2; //On calls and timeout and extended wrapup	
                // All three must hold; the state test relies on the numeric order of
                // ExtendedStateValues.
                bool customerEmsEnabled = configController.GetCustomerConfigData().EmsEnabled;
                bool chatProviderAvailable = (emsController.GetChatUrl() != null);

                return callStateConnected && chatProviderAvailable && customerEmsEnabled;
            }
        }

        /// <summary>
        /// Needs a connected inbound or outbound state and, for the current group, co-browsing
        /// enabled or a non-empty chat entrance id.
        /// </summary>
        public bool AbleToStartMeetMe
        {

            get
            {
                var groupUid = configController.GetCurrentGroupConfig().ChatEntranceUuid;
                var meetMeCoBrowsing = configController.GetCurrentGroupConfig().MeetMeCoBrowsing;
                var meetMe = !string.IsNullOrEmpty(groupUid);


                return ((currentExtState.Value == ExtendedStateValues.Connected || currentExtState.Value == ExtendedStateValues.OutboundConnected) && (meetMeCoBrowsing || meetMe));
            }
        }

        /// <summary>
        /// 0 without an EMS controller.
        /// </summary>
        public int GetElapsedUmsWrapUpTime { get { return emsController?.ElapsedWrapUpTime ?? 0; } }

        /// <summary>
        /// Falls back to the current time without an EMS controller, which makes the elapsed
        /// processing time about zero.
        /// </summary>
        public DateTime StartDataSetAgentProcessingTime { get { return emsController?.StartDataSetAgentProcessingTime ?? DateTime.Now; } }

        #endregion ABLE TO XXX PROPERTIES

        public IGroupFeatures GroupFeatures
        {
            get
            {
                return groupFeatures;
            }

            private set
            {
                // ShowOutboundCallNumber is copied to configuration and GroupFeaturesChanged is
                // raised on every assignment, even with the same object.
                var oldGroupFeatures = groupFeatures;

                groupFeatures = value;

                // Only a different object can auto-start EMS processing, and only for an awaited
                // message that belongs to the config's current group.
                if (oldGroupFeatures != groupFeatures)
                {
                    if (GroupFeatures.AutoEmsStart && umsState.UmsStateValue == UmsStateValues.WaitingForUms && CurrentMessage != null && CurrentMessage.GroupId == configController.CurrentGroup.ItemId)
                        emsController.StartEmsProcessingManuel(true);
                }
                configController.OutboundNumber = groupFeatures.ShowOutboundCallNumber;

                InvokeEventHandler(GroupFeaturesChanged, new AcdGroupFeaturesEventArgs(groupFeatures));
            }
        }

        private bool IsConnectionState(ConnectionState state)
        {
            return connectionState == state;
        }

        public UmsInboundController EmsController
        {
            get { return emsController; }
        }

        /// <summary>
        /// All four must hold: a chat-type transaction, UMS processing, no Pause, and the group
        /// allows deferral.
        /// </summary>
        public bool AbleToDeferChat
        {
            get
            {
                var ableToDeferChat = emsController.IsCurrentEmsTransactionTypeKindofChat;
                ableToDeferChat &= umsStateValue == UmsStateValues.ProcessingUms;
                ableToDeferChat &= !(currentExtState.Value == ExtendedStateValues.Pause);
                ableToDeferChat &= GroupFeatures.AllowChatDefer;

                return ableToDeferChat;
            }
        }

        /// <summary>
        /// Null without an EMS controller or without a current message.
        /// </summary>
        public UmsInboundMessage CurrentMessage
        {
            get { return emsController != null ? emsController.CurrentMessage : null; }
        }

        /// <summary>
        /// isQualified is reset by new message, new call or breaks.
        /// </summary>
        public bool IsUmsMessageQualified
        {
            // A missing message counts as qualified.
            get { return emsController.CurrentMessage == null || emsController.CurrentMessage.IsQualified; }
            private set
            {
                // Writes only to an existing message and only on change, then recomputes all
                // flags; with no message it does nothing.
                if (emsController?.CurrentMessage != null && emsController.CurrentMessage.IsQualified != value)
                {
                    emsController.CurrentMessage.IsQualified = value;
                    RefreshAbleToPropertyValues();
                }
            }
        }

        public bool EnableEMSCC
        {
            get { return emsController.EnableEMSCC; }
        }

        // CC field is declared "To" on mail forms
        public bool EnableEMSTo
        {
            get { return emsController.EnableEMSTo; }
        }

        public bool NonVoiceMailHistoryEditable
        {
            get { return configController.NonVoiceMailHistoryEditable; }
        }

        // CC and To field on mail forward form will be readonly if set to false
        public bool EmsShowFormMailaddrInFwd
        {
            get { return configController.EmsShowFromMailaddrInFwd; }
        }

        public bool EMSContactBookAllow
        {
            get { return emsController.EMSContactBookAllow; }
        }

        public IEnumerable<AcdGroup> GetSelectAbleGroups
        {
            get
            {
                return configController.SelectAbleGroups;
            }
        }

        public IEnumerable<AcdGroup> GetSelectAbleUmsGroups
        {
            get
            {
                return configController.SelectAbleUmsGroups;
            }
        }

        /// <summary>
        /// Counts tree parents that appear in the reason config of the current message's group;
        /// zero means none are configured, which is also the result without a message. Reading it
        /// stores the result in noReasonsConfigured.
        /// </summary>
        public bool NoReasonsConfigured {
            get {
                int umsReasons = 0;
                var notConfiguredGroupFeature = configController.GetTreeCallReasons;
                foreach (KeyValuePair<int, List<int>> childItems in notConfiguredGroupFeature) {
                    if (emsController.CurrentMessage == null) {
                        continue;
                    }
                    var noGroupFeature = configController.GetGroupConfig(emsController.CurrentMessage.GroupId);
                    if (!noGroupFeature.CallReasons.ContainsKey(childItems.Key)) {
                        continue;
                    }
                    umsReasons++;
                }

               noReasonsConfigured = umsReasons == 0;
                return noReasonsConfigured;
            }

        }

        /// <summary>
        /// True when every saved reason has been sent, including for an empty list; SaveCallReasons
        /// uses the negation to detect pending entries.
        /// </summary>
        private bool AllTimeDependantContactReasonsSaved
        {
            get
            {
                foreach (var callReason in SavedTimeDependantCallReasons)
                {
                    if (!callReason.WasSend)
                        return false;
                }
                return true;
            }
        }

        /// <summary>
        /// True when every saved reason reports IsComplete; an empty list counts as complete.
        /// </summary>
        public bool AllTimeDependantCallReasonsQualified
        {
            get
            {
                foreach (var callReason in SavedTimeDependantCallReasons)
                {
                    if (!callReason.IsComplete())
                        return false;
                }
                return true;
            }
        }

        /// <summary>
        /// The setter replaces the list object; DisregardCall clears whichever list is set at that
        /// moment.
        /// </summary>
        public List<TimeDependantCallReason> SavedTimeDependantCallReasons
        {
            get { return savedTimeDependantCallReasons; }
            set { savedTimeDependantCallReasons = value; }
        }

        /// <summary>
        /// Empty string without a regarded call.
        /// </summary>
        public string GetCurrentCallNumber
        {
            get
            {
                return currentCall == null ? string.Empty : currentCall.CallPartyInformation.Phonenumber;
            }
        }

        /// <summary>
        /// Sends a recording name for the regarded call, otherwise for the current message when its
        /// id is non-zero; with neither nothing is sent.
        /// </summary>
        public void StoreRecordingSubject(string subject)
        {
            Logger.Logger.Debug("{0}.{1}, RecordingSubject={2}", MethodBase.GetCurrentMethod().DeclaringType?.Name,
                                MethodBase.GetCurrentMethod().Name, subject);

            //Wenn ich einen Anruf zum ändern im NameDialog habe dann..
            if (currentCall != null)
            {
                acdAgent.Send(new AcdExtraRecordingNameInfoRequest(acdAgent.GetAgentId, subject));
            }
            //Wenn ich ein UmsMessage zum ändern im NameDialog habe dann..
            else if (CurrentMessage != null && CurrentMessage.UmsMessageId != 0)
            {
                acdAgent.Send(new AcdExtraRecordingNameInfoRequest(acdAgent.GetAgentId, subject,emsController.CurrentMessage.UmsMessageId));
            }
        }

        internal void HandleGuidelineSaved(object sender, EventArgs e)
        {
            RefreshAbleToPropertyValues();
            ApiSendCurrentStatus();
        }

        /// <summary>
        /// Null text is matched as empty; the pattern is compiled on each call.
        /// </summary>
        private bool CheckStringForRegEx(string pattern, string text)
        {
            if (text == null)
                text = string.Empty;

            return new Regex(pattern).IsMatch(text);
        }

        /// <summary>
        /// True only with the option on, no regarded call and a current message.
        /// </summary>
        public bool CheckForManualGroupsChange()
        {
            return configController.ManualGroupsChange && currentCall == null && emsController.HasCurrentMessage;
        }

        /// <summary>
        /// Gate for both transfer kinds; throws without a call. For inbound calls in groups that
        /// allow user data, the operation value must match the group pattern or it throws. If the
        /// call has not passed its user data yet, it is sent to the server, the target is parked
        /// and false stops the transfer for now.
        /// </summary>
        private bool CheckForUserDataTransfer(CallSetupInformation setupInformation)
        {
            if (currentCall == null)
                throw new InvalidStateOrNotPermittedException("");

            if (currentCall is InboundCall && GroupFeatures.AllowUserData)
            {
                string source = currentCall.OperationValue ?? "";
                // prüfen ob Operation Value gültig ist bevor evtl. Call verarbeitung erfolgen kann.

                if (!GroupFeatures.AllowUserData || !CheckStringForRegEx(GroupFeatures.UserDataRegEx, source))
                    if (GroupFeatures.AllowUserData)
                        throw new InvalidStateOrNotPermittedException("");

                // UserData muss zuerst ans Singapour geschickt werden um ein EntryForUserDefinedXmlCallFlowResponse zu bekommen.
                // Danach kann Verarbeitung ablaufen.


                if (!currentCall.IsAbleUserDataTransfer)
                {
                    this.setupInformation = setupInformation;
                    // Re-reads the value's bytes in the system default code page as UTF-8 before
                    // sending.
                    byte[] bytes = Encoding.Default.GetBytes(source);
                    source = Encoding.UTF8.GetString(bytes);

                    // The response arrives in HandleEntryForUserDefinedXmlCallFlowResponse, which
                    // replays the transfer.
                    acdAgent.Send(new EntryForUserDefinedXmlCallFlowRequest(acdAgent.GetAgentId, source));

                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Ok and NoFSM mark the call as having passed its user data and replay the parked
        /// transfer, blind when a target was parked and plain otherwise; the replay now passes the
        /// user-data check. Other codes are logged and the transfer is dropped. Replays use default
        /// suppression, so failures are only logged.
        /// </summary>
        private void HandleEntryForUserDefinedXmlCallFlowResponse(object sender, PowerMessage message)
        {
            try
            {
                var entryForUserDefinedXmlCallFlowResponse = (EntryForUserDefinedXmlCallFlowResponse)message;
                switch (entryForUserDefinedXmlCallFlowResponse.Code)
                {
                    case EntryForUserDefinedXmlCallFlowResponse.ReturnCode.Ok:
                    case EntryForUserDefinedXmlCallFlowResponse.ReturnCode.NoFSM:
                        currentCall.IsAbleUserDataTransfer = true;

                        if (setupInformation != null)
                        {
                            TransferBlind(setupInformation);
                        }
                        else
                        {
                            Transfer();
                        }
                        break;
                    case EntryForUserDefinedXmlCallFlowResponse.ReturnCode.WrongParameterCount:
                    case EntryForUserDefinedXmlCallFlowResponse.ReturnCode.DataIsEmpty:
                    case EntryForUserDefinedXmlCallFlowResponse.ReturnCode.XmlError:
                    default:
                        Logger.Logger.WarnM("no transfer by code {0}", entryForUserDefinedXmlCallFlowResponse.Code);
                        break;
                }



            }
            catch (Exception e)
            {
                Logger.Logger.ErrorException(e);
            }
        }

        /// <summary>
        /// Empty list when there is no message or no group config for it.
        /// </summary>
        public IList<CallReason> GetCallReasonsForMessage()
        {
            if (CurrentMessage == null)
                return new List<CallReason>();

            var groupConfig = configController.GetGroupConfig(CurrentMessage.GroupId);
            return groupConfig != null ? groupConfig.CallReasons.CreateList() : new List<CallReason>();
        }

        /// <summary>
        /// A PrefAgent of -1 is replaced with this agent's id in the passed data before sending;
        /// without a current message only a warning is logged.
        /// </summary>
        public void SendFollowUp(FollowUpData data)
        {
            if (CurrentMessage != null)
            {
                if (data.PrefAgent == -1)
                {
                    data.PrefAgent = acdAgent.AgentId;
                }
                acdAgent.Send(new AcdFollowUpRequest(acdAgent.GetAgentId, CurrentMessage.UmsMessageId, data.PrefAgent, data.DestinationGroup, data.SnoozeTime));
            }
            else
            {
                Logger.Logger.Warn("Message is weg");
            }
        }

        /// <summary>
        /// Only recomputes the flags; callers that edit CallReasons or
        /// SavedTimeDependantCallReasons directly can use it to bring the reason-dependent flags up
        /// to date.
        /// </summary>
        public void SetCallReasons()
        {
            RefreshAbleToPropertyValues();
        }

        /// <summary>
        /// Messages of any other type are logged as errors.
        /// </summary>
        public void HandleFollowUpResponse(object sender, PowerMessage message)
        {
            var response = message as AcdFollowUpResponse;
            if (response != null)
            {
                var responseCode = response.Status;
            }
            else
            {
                Logger.Logger.Error("Nachricht ist keine AcdFollowUpResponse");
            }
        }
    }
}
