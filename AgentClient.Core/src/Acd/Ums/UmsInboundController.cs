/*
 * Tracks the single unified-messaging item the agent is handling and keeps a set of capability
 * flags for the client in step with agent state. Server messages reach private handlers registered
 * on the agent at construction. An inbound item either refreshes the held item when its id matches
 * or replaces it; the duration timer is then prepared, the flags are recomputed and subscribers
 * are notified. Agent and UMS state changes recompute the flags and start or stop the duration
 * timer when Processing is entered or left. Commands such as finish, cancel, transfer, data-set
 * start and stop, pause and phone book lookup are sent through the agent using the held item's
 * ids.
 */
using AgentClient.Core.Acd.CallControl;
using AgentClient.Core.Acd.Commands;
using AgentClient.Core.Acd.ConfigData;
using AgentClient.Core.Acd.ContactPicking;
using AgentClient.Core.Acd.GroupData;
using AgentClient.Core.Acd.PhoneBook;
using AgentClient.Core.Acd.Ums.UmsStates;
using AgentClient.Core.Common;
using AgentClient.Core.Communication;
using AgentClient.Core.CustomEventArgs;
using AgentClient.Core.Enums;
using AgentClient.CrossCutting.Logger;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Reflection;
using System.Threading;
using System.Linq;
using AgentClient.Core.Acd.ExtendedStates;
using Idle = AgentClient.Core.Acd.Ums.UmsStates.Idle;

namespace AgentClient.Core.Acd.Ums
{
    /// <summary>
    /// class represents for inbound ums handling over part of AgentProxy
    /// </summary>
    public class UmsInboundController : ControllerBase
    {
        /// <summary>
        /// Backing field for CurrentMessage, and written only through its setter, so clearing it
        /// raises ReleaseMessage first. MarkUmsMessageSuccessfull, TransferEmail and
        /// StartDataSetAgentProcessing read this item's ids directly, so they expect an item to be
        /// held; otherwise the exception is caught and logged.
        /// </summary>
        private UmsInboundMessage currentMessage;

        // wrapup time for the current ums-message handling and
        // for restart it with extended time!
        private readonly WrapUpTime umsDurationTime;

        /// <summary>
        /// Source of UMS and extended state, of message handler registration and of the Send
        /// channel that every request in this class goes through.
        /// </summary>
        protected readonly AcdAgent acdAgent;

        /// <summary>
        /// Used for group lookup, for registering each received item through RegardMessage and for
        /// the per-group settings read below.
        /// </summary>
        protected readonly ConfigController configController;

        /// <summary>
        /// Backing fields for the AbleTo properties. All of them are recomputed together in
        /// RefreshAbleToPropertyValues and written through setters that raise an event only when
        /// the value changes.
        /// </summary>
        private bool ableToStartDataSet;
        private bool ableToStopDataSet;
        private bool ableToCreateNewMail;
        /// <summary>
        /// Static because CopyToClipboard is static and runs on its own thread, which reads the
        /// text from here. The value is shared by every instance and holds the most recent text
        /// stored.
        /// </summary>
        private static string umsInformation;
        private bool ableToAddExtensionTime;
        private bool ableToMarkUmsSuccessful;
        private bool ableToMarkUmsUnsuccessful;
        private bool ableToTransfer;
        private bool ableToStartEmsWorkitem;
        private bool ableToStopEmsWorkitem;

        /// <summary>
        /// Milliseconds (3000 ms = 3 s) that the background check in HandleUmsStateChanged waits
        /// before asking the server again for the last inbound item.
        /// </summary>
        private const int WaitForWorkitemDelay = 3000;

        #region events

        public event EventHandler<StateChangeEventArgs<UnifiedMessagingServiceState>> UmsStateChanged;

        public event EventHandler<WrapUpTimeEventArgs> ElapsedDurationTimeChanged; 

        /// <summary>
        /// Carries either one history entry or a list of entries, depending on which constructor
        /// was used; the property that was not set stays null.
        /// </summary>
        public class CallHistoryEntryEventArgs : EventArgs
        {
            private readonly List<CallHistory.CallHistoryEntry> callHistoryEntrys;
            private readonly CallHistory.CallHistoryEntry entry;

            public CallHistoryEntryEventArgs(CallHistory.CallHistoryEntry entry)
            {
                this.entry = entry;
            }

            public CallHistoryEntryEventArgs(List<CallHistory.CallHistoryEntry> callHistoryEntrys)
            {
                this.callHistoryEntrys = callHistoryEntrys;
            }

            public CallHistory.CallHistoryEntry Entry
            {
                get { return entry; }
            }

            public List<CallHistory.CallHistoryEntry> CallHistoryEntrys
            {
                get { return callHistoryEntrys; }
            }
        }

        /// <summary>
        /// Raised asynchronously with the held item and its group each time an item is received or
        /// refreshed.
        /// </summary>
        public event EventHandler<UmsInboundHandlerEventArgs> InboundMessage;

        public event EventHandler<BoolEventArgs> UmsDataSetCreated;

        /// <summary>
        /// Raised synchronously from the CurrentMessage setter before the field is cleared, so
        /// handlers still see the outgoing item.
        /// </summary>
        public event EventHandler<UmsInboundHandlerEventArgs> ReleaseMessage;

        public event EventHandler<StringEventArgs> TextInformationForClient;

        /// <summary>
        /// General notification that flags, timer or qualification changed; most AbleTo setters
        /// raise it.
        /// </summary>
        internal event EventHandler Changed;

        /// <summary>
        /// Raised instead of Changed for AbleToCreateNewMail, carrying the new value.
        /// </summary>
        public event EventHandler<BoolEventArgs> AbleToCreateNewMailChanged;

        public event EventHandler<CallHistoryEntryEventArgs> HistoryWorkitemNeeded;

        #endregion

        /// <summary>
        /// Subscribes to the timer, computes the initial flags with no item held, and only then
        /// attaches the server message handlers and agent state events.
        /// </summary>
        internal UmsInboundController(AcdAgent acdAgent, WrapUpTime umsDurationTime, ConfigController configController,
            SynchronizationContext synchronizationContext) : base(synchronizationContext)
        {
            Logger.Debug("{0}.{1}", MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);
            this.acdAgent = acdAgent;
            this.configController = configController;
            this.umsDurationTime = umsDurationTime;

            umsDurationTime.ElapsedDurationTimeChanged += HandleElapsedDurationTimeChanged;

            RefreshAbleToPropertyValues();
            RegisterMessageHandler();
        }

        /// <summary>
        /// On collection, detaches from the agent's messages and events and from the timer's
        /// elapsed-time event.
        /// </summary>
        ~UmsInboundController()
        {
            Logger.Debug("{0}.{1}", MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);
            DeregisterMessageHandler();
            if (UmsDurationTime != null)
                UmsDurationTime.ElapsedDurationTimeChanged -= HandleElapsedDurationTimeChanged;
        }

        /// <summary>
        /// Deregisters first, so a repeated registration never attaches the same handler twice. The
        /// six message ids and two agent events here must stay in step with
        /// DeregisterMessageHandler.
        /// </summary>
        private void RegisterMessageHandler()
        {
            DeregisterMessageHandler();

            acdAgent.RegisterMessageHandler(PowerMessageId.AcdNewUmsInboundMessage, HandleUmsInboundMessage);
            acdAgent.RegisterMessageHandler(PowerMessageId.TimeDependantNonVoiceContactReasonResponse,
                HandleTimeDependantNonVoiceContactReasonResponse);
            acdAgent.RegisterMessageHandler(PowerMessageId.NonVoiceContactReasonResponse,
                HandleNonVoiceContactReasonResponse);
            acdAgent.RegisterMessageHandler(PowerMessageId.CreateUmsDataSetResponse, HandleUmsImportAndActivateUserDefinedMsgResponse);
            acdAgent.RegisterMessageHandler(PowerMessageId.AcdTextInfoForCallOrUms, HandleTextInfoForCallOrUms);
            acdAgent.RegisterMessageHandler(PowerMessageId.NonVoiceProcessingTimeoutResponse, HandleNonVoiceProcessingTimeoutResponse);

            acdAgent.ExtendStateChanged += HandleStateChanged;
            acdAgent.UmsStateChanged += HandleUmsStateChanged;
        }

        /// <summary>
        /// Does nothing when no agent is set; otherwise it removes exactly what
        /// RegisterMessageHandler added.
        /// </summary>
        private void DeregisterMessageHandler()
        {
            if (acdAgent == null)
                return;
            acdAgent.DeregisterMessageHandler(PowerMessageId.AcdNewUmsInboundMessage, HandleUmsInboundMessage);
            acdAgent.DeregisterMessageHandler(PowerMessageId.TimeDependantNonVoiceContactReasonResponse,
                HandleTimeDependantNonVoiceContactReasonResponse);
            acdAgent.DeregisterMessageHandler(PowerMessageId.NonVoiceContactReasonResponse,
                HandleNonVoiceContactReasonResponse);
            acdAgent.DeregisterMessageHandler(PowerMessageId.CreateUmsDataSetResponse, HandleUmsImportAndActivateUserDefinedMsgResponse);
            acdAgent.DeregisterMessageHandler(PowerMessageId.AcdTextInfoForCallOrUms, HandleTextInfoForCallOrUms);
            acdAgent.DeregisterMessageHandler(PowerMessageId.NonVoiceProcessingTimeoutResponse, HandleNonVoiceProcessingTimeoutResponse);

            acdAgent.ExtendStateChanged -= HandleStateChanged;
            acdAgent.UmsStateChanged -= HandleUmsStateChanged;
        }

        /// <summary>
        /// Flags are recomputed on each timer change because AbleToAddExtensionTime depends on the
        /// timer's own state; the arguments are then forwarded unchanged.
        /// </summary>
        private void HandleElapsedDurationTimeChanged(object sender, WrapUpTimeEventArgs args)
        {
            try
            {
                RefreshAbleToPropertyValues();
                InvokeEventHandler(ElapsedDurationTimeChanged, args);
            }
            catch (Exception ex)
            {
                Logger.ErrorException(ex);
            }
            
        }

        /// <summary>
        /// Ignores any text info whose type is not Ums. The text is forwarded to the client when
        /// ShowInClient is set. Independently, when CopyToClipboard is set and the text is not
        /// empty, the text is stored in the static field and copied on a new thread.
        /// </summary>
        private void HandleTextInfoForCallOrUms(object sender, PowerMessage message)
        {
            try
            {
                Logger.Debug("{0}.{1}", MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);
                AcdTextInfoForCallOrUms acdTextInfoForCallOrUms = (AcdTextInfoForCallOrUms)message;
                if (acdTextInfoForCallOrUms.InformationType != InformationType.Ums)
                    return;
                if (acdTextInfoForCallOrUms.ShowInClient)
                {
                    //Info is needed in UMS and call window
                    InvokeEventHandler(TextInformationForClient, new StringEventArgs(acdTextInfoForCallOrUms.CallOrUmsInformation));
                }
                if (!acdTextInfoForCallOrUms.CopyToClipboard) return;
                umsInformation = acdTextInfoForCallOrUms.CallOrUmsInformation;
                if (string.IsNullOrEmpty(umsInformation)) return;
                //Copy to clipboard
                Thread thread = new Thread(CopyToClipboard);
                // Clipboard access on Windows requires a single-threaded apartment, so the worker
                // thread is set to STA before it starts.
                thread.SetApartmentState(ApartmentState.STA);
                thread.Start();
            }
            catch (Exception ex)
            {
                Logger.ErrorException(ex);
            }
        }

        /// <summary>
        /// Asynchronous notification; the group is looked up fresh from the held item's GroupId, so
        /// an item must be held.
        /// </summary>
        protected void InvokeInboundMessage()
        {
            InvokeAsyncEventHandler(InboundMessage, new UmsInboundHandlerEventArgs(CurrentMessage, ConfigController.GetGroup(CurrentMessage.GroupId)));
        }
        
        /// <summary>
        /// Synchronous, so that the setter's null assignment runs only after every handler has seen
        /// the outgoing item.
        /// </summary>
        private void InvokeReleaseMessage()
        {
            InvokeEventHandler(ReleaseMessage, new UmsInboundHandlerEventArgs(CurrentMessage, ConfigController.GetGroup(CurrentMessage.GroupId)));
        }

        /// <summary>
        /// Forwards only the success status of the data-set response to UmsDataSetCreated
        /// subscribers.
        /// </summary>
        private void HandleUmsImportAndActivateUserDefinedMsgResponse(object sender, PowerMessage message)
        {
            try
            {
                Logger.Debug("{0}.{1}", MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);
                var createUmsDataSetResponse = (CreateUmsDataSetResponse)message;
                InvokeEventHandler(UmsDataSetCreated, new BoolEventArgs(createUmsDataSetResponse.StatusSuccess));
            }
            catch (Exception ex)
            {
                Logger.ErrorException(ex);
            }
        }

        /// <summary>
        /// Central intake for server items: it drops stale ones, merges updates to the held item,
        /// replaces the item otherwise, prepares the duration timer, recomputes flags and notifies
        /// subscribers.
        /// </summary>
        private void HandleUmsInboundMessage(object sender, PowerMessage message)
        {
            try
            {
                Logger.Debug(Logger.GetMyFullName());

                UmsInboundMessage receivedMessage = (UmsInboundMessage)message;
                // An item with neither source nor destination address that was received more than
                // five minutes ago is ignored. For example, such an item received six minutes ago
                // returns here, while one received four minutes ago is processed.
                if (string.IsNullOrEmpty(receivedMessage.SourceAddress) &&
                    string.IsNullOrEmpty(receivedMessage.DestinationAddress)
                    && receivedMessage.ReceivedTime < DateTime.Now.Subtract(new TimeSpan(0, 5, 0)))
                    return;


                // Same id as the held item: the new values are copied into the existing object, so
                // references held by subscribers stay valid.
                if (CurrentMessage != null && CurrentMessage.UmsMessageId == receivedMessage.UmsMessageId)
                {
                    CurrentMessage.CopyValues(receivedMessage);
                    // only Update Values for UmsTransactionChannel
                    if (CurrentMessage.UmsChannel == UmsInboundChannels.Transaction)
                    {
                        ConfigController.RegardMessage(CurrentMessage);
                        // Send InboundHandlerEvent to Subscriber
                        InvokeInboundMessage();
                        return;
                    }
                }
                else
                {
                    // A different id, or no held item, replaces the held item. The setter does not
                    // refresh flags for a non-null item, which is why that happens at the end of
                    // this method.
                    CurrentMessage = receivedMessage;

                    // A transaction item without a Uuid is marked new, and whether a call is
                    // active is recorded. HandleNonVoiceProcessingTimeoutResponse cancels only
                    // items marked new.
                    if (CurrentMessage.UmsChannel == UmsInboundChannels.Transaction &&
                        string.IsNullOrEmpty(CurrentMessage.Uuid))
                    {
                        CurrentMessage.IsNewMessage = true;
                        CurrentMessage.CreatedDuringCall = HasCall;
                    }
                }

                if (CurrentMessage.UmsChannel == UmsInboundChannels.Transaction && string.IsNullOrEmpty(CurrentMessage.Uuid))
                {
                    CurrentMessage.IsNewMessage = true;
                    CurrentMessage.CreatedDuringCall = HasCall;
                }

                Collection<int> allowedIntegerSet = new Collection<int>();
                allowedIntegerSet.Add(configController.AgentConfig.TextmoduleCollectionId);
                
                ConfigController.RegardMessage(CurrentMessage);

                // A cached item also passes the agent's processing begin time stamp to Prepare; a
                // fresh item is prepared without it.
                if (!CurrentMessage.Cached)
                    UmsDurationTime.Prepare(CurrentMessage.UmsDurationTimeConfig, CurrentMessage.UmsMessageId);
                else
                {
                    UmsDurationTime.Prepare(CurrentMessage.UmsDurationTimeConfig, CurrentMessage.UmsMessageId,
                         acdAgent.ProcessingBeginTimeStamp);
                }

                RefreshAbleToPropertyValues();

                InvokeInboundMessage();
            }
            catch (Exception ex)
            {
                Logger.ErrorException(ex);
            }
        }

        /// <summary>
        /// Empty hook for derived controllers.
        /// </summary>
        protected virtual void StartEmsAgentProcessing() { }

        /// <summary>
        /// A qualification result is applied only when its message id matches the held item.
        /// Results for other or already released items are dropped.
        /// </summary>
        private void HandleTimeDependantNonVoiceContactReasonResponse(object sender, PowerMessage message)
        {
            try
            {
                Logger.Debug("{0}.{1}", MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);
                TimeDependantNonVoiceContactReasonResponse timeDependantNonVoiceContactReasonResponse = (TimeDependantNonVoiceContactReasonResponse)message;

                if (CurrentMessage == null ||
                    CurrentMessage.UmsMessageId != timeDependantNonVoiceContactReasonResponse.MessageId)
                    return;
                CurrentMessage.IsQualified = timeDependantNonVoiceContactReasonResponse.IsQualified;

                RefreshAbleToPropertyValues();
                InvokeEventHandler(Changed, EventArgs.Empty);
            }
            catch (Exception ex)
            {
                Logger.ErrorException(ex);
            }
        }

        /// <summary>
        /// Same matching rule as the time-dependent variant: the qualification is applied, flags
        /// are recomputed and Changed is raised.
        /// </summary>
        private void HandleNonVoiceContactReasonResponse(object sender, PowerMessage message)
        {
            Logger.Debug("{0}.{1}", MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);
            NonVoiceContactReasonResponse nonVoiceContactReasonResponse = (NonVoiceContactReasonResponse)message;

            if (CurrentMessage == null || CurrentMessage.UmsMessageId != nonVoiceContactReasonResponse.MessageId)
                return;
            CurrentMessage.IsQualified = nonVoiceContactReasonResponse.IsQualified;

            RefreshAbleToPropertyValues();
            InvokeEventHandler(Changed, EventArgs.Empty);
        }

        /// <summary>
        /// A processing timeout cancels the held item only when it was marked new on arrival; any
        /// other held item is left as it is.
        /// </summary>
        private void HandleNonVoiceProcessingTimeoutResponse(object sender, PowerMessage message)
        {
            Logger.Debug("{0}.{1}", MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);

            if (message is NonVoiceProcessingTimeoutResponse nonVoiceProcessingTimeoutResponse)
            {
                if (CurrentMessage != null && CurrentMessage.IsNewMessage)
                    CancelMessage();
            }
        }

        /// <summary>
        /// sets the Wrapuptime according to thew current and lastState
        /// </summary>
        /// <param name="newState"></param>
        /// <param name="lastState"></param>
        /// <param name="forceStop"></param>
        public void StartOrStopUmsDurationTime(UnifiedMessagingServiceState newState, UnifiedMessagingServiceState lastState, bool forceStop = false)
        {
            // Drives the timer from a state transition. forceStop always stops it. Otherwise
            // leaving Processing stops it, entering Processing starts it, and any other pair
            // leaves it alone. For example, Idle to Processing starts it, Processing to Idle stops
            // it, and Processing to Processing does nothing.
            try
            {
                if (forceStop)
                {
                    UmsDurationTime.Stop();
                    return;
                }
                // if new state wasn´t processing time is stopping
                if (!(newState is Processing) &&
                    lastState is Processing)
                {
                    // stop wrapuptime
                    UmsDurationTime.Stop();
                }

                // if new state is processing time is startin
                else if (newState is Processing &&
                     !(lastState is Processing))
                {
                    // start wrapuptime
                    UmsDurationTime.Start();
                }
            }
            catch (Exception ex)
            {
                Logger.ErrorException(ex);
            }
        }

        /// <summary>
        /// get the current ums state value of the underlying agent
        /// </summary>
        public UmsStateValues UmsStateValue
        {
            // Read live from the agent on each access; nothing is cached here.
            get { return acdAgent.UmsStateValue; }
        }

        /// <summary>
        /// Get, Set UmsInboundMessage
        /// </summary>
        public UmsInboundMessage CurrentMessage
        {
            get { return currentMessage; }
            // The release event fires while the old item is still in the field. Flags are
            // recomputed here only when the item is cleared; callers that assign a new item
            // refresh the flags themselves.
            protected set
            {
                if (value == null)
                    InvokeReleaseMessage();

                currentMessage = value;
                
                if (currentMessage == null)
                    RefreshAbleToPropertyValues();
            }
        }

        /// <summary>
        /// get CurrentGroup of inboundMessage
        /// </summary>
        public AcdGroup CurrentGroup
        {
            // Comes from the config controller, not from the held item's GroupId.
            get { return ConfigController.CurrentGroup; }
        }

        /// <summary>
        /// The only AbleTo property with a non-private setter.
        /// </summary>
        internal bool AbleToAddExtensionTime
        {
            get { return ableToAddExtensionTime; }
            set
            {
                // The equality guard makes Changed fire only on a real transition, not on every
                // refresh.
                if (ableToAddExtensionTime == value) return;
                ableToAddExtensionTime = value;
                InvokeEventHandler(Changed, EventArgs.Empty);
            }
        }

        internal bool AbleToMarkUmsSuccessful
        {
            get { return ableToMarkUmsSuccessful; }
            private set
            {
                if (ableToMarkUmsSuccessful == value) return;
                ableToMarkUmsSuccessful = value;
                InvokeEventHandler(Changed, EventArgs.Empty);
            }
        }

        internal bool AbleToMarkUmsUnsuccessful
        {
            get { return ableToMarkUmsUnsuccessful; }
            private set
            {
                if (ableToMarkUmsUnsuccessful == value) return;
                ableToMarkUmsUnsuccessful = value;
                InvokeEventHandler(Changed, EventArgs.Empty);
            }
        }

        internal bool AbleToTransfer
        {
            get { return ableToTransfer; }
            private set
            {
                if (ableToTransfer == value) return;
                ableToTransfer = value;
                InvokeEventHandler(Changed, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Derived on each read from the held item's channel; false when no item is held.
        /// </summary>
        internal bool DataSetMessageActive
        {
            get
            {
                return CurrentMessage != null &&
                       CurrentMessage.UmsChannel == UmsInboundChannels.DataSetProcessing;
            }
        }

        internal bool AbleToStartDataSet
        {
            get { return ableToStartDataSet; }
            private set
            {
                if (ableToStartDataSet == value) return;
                ableToStartDataSet = value;
                InvokeEventHandler(Changed, EventArgs.Empty);
            }
        }

        internal bool AbleToStartEmsWorkitem
        {
            get { return ableToStartEmsWorkitem; }
            private set
            {
                if (ableToStartEmsWorkitem == value) return;
                ableToStartEmsWorkitem = value;
                InvokeEventHandler(Changed, EventArgs.Empty);
            }
        }

        internal bool AbleToStopDataSet
        {
            get { return ableToStopDataSet; }
            private set
            {
                if (ableToStopDataSet == value) return;
                ableToStopDataSet = value;
                InvokeEventHandler(Changed, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Unlike the other flags, a change raises AbleToCreateNewMailChanged with the new value
        /// instead of Changed.
        /// </summary>
        public bool AbleToCreateNewMail
        {
            get { return ableToCreateNewMail; }
            private set
            {
                if (ableToCreateNewMail == value) return;
                ableToCreateNewMail = value;
                InvokeEventHandler(AbleToCreateNewMailChanged, new BoolEventArgs(ableToCreateNewMail));
            }
        }

        internal bool AbleToStopEmsWorkitem
        {
            get { return ableToStopEmsWorkitem; }
            private set
            {
                if (ableToStopEmsWorkitem == value) return;
                ableToStopEmsWorkitem = value;
                InvokeEventHandler(Changed, EventArgs.Empty);
            }
        }

        internal int ElapsedWrapUpTime
        {
            get { return UmsDurationTime.ElapsedWrapUpTime; }
        }

        /// <summary>
        /// Set by StartDataSetAgentProcessing; reading it requires a held item.
        /// </summary>
        internal DateTime StartDataSetAgentProcessingTime
        {
            get { return CurrentMessage.StartDataSetProcessingTime; }
        }

        internal bool HasCurrentMessage
        {
            get { return CurrentMessage != null; }
        }

        /// <summary>
        /// returns customerId of the underlying AcdAgent
        /// </summary>
        public int Kid
        {
            get { return acdAgent.CustomerId; }
        }

        /// <summary>
        /// get configcontroller
        /// </summary>
        public ConfigController ConfigController
        {
            get { return configController; }
        }

        /// <summary>
        /// get UmsMailInputId from intern CurrentMessage
        /// </summary>
        internal int UmsMailInputId
        {
            // Returns 0 when no item is held.
            get { return CurrentMessage != null ? CurrentMessage.UmsMailInputId : 0; }
        }

        /// <summary>
        /// get group id from intern CurrentMessage
        /// </summary>
        public int GroupId
        {
            get { return CurrentMessage != null ? CurrentMessage.GroupId : 0; }
        }

        /// <summary>
        /// return agentId for underlying AcdAgent
        /// </summary>
        public int AgentId
        {
            // Returns 0 when no agent is set.
            get { return acdAgent != null ? acdAgent.AgentId : 0; }
        }

        /// <summary>
        /// return agentnumber for underlying AcdAgent
        /// </summary>
        public string AgentNumber
        {
            get { return acdAgent != null ? acdAgent.CompleteNumber : string.Empty; }
        }

        /// <summary>
        /// copy ums information to the clipboard
        /// </summary>
        private static void CopyToClipboard()
        {
            // Runs on the STA thread started by HandleTextInfoForCallOrUms and reads the static
            // text when it executes. The catch is needed here because an exception on this thread
            // would not reach the starter's catch.
            try
            {
                Logger.Debug("{0}.{1}", MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);
                ClipboardHelper.SetText(umsInformation, 3, 500);
            }
            catch (Exception ex)
            {
                Logger.ErrorException(ex);
            }
        }


        /// <summary>
        /// add extension time in second to running wrap up time
        /// </summary>
        internal void AddExtensionTime()
        {
            // Changed is raised unconditionally after the timer has been extended.
            try
            {
                Logger.TraceM();
                UmsDurationTime.AddExtensionTime();
                InvokeEventHandler(Changed, EventArgs.Empty);
            }
            catch (Exception ex)
            {
                Logger.ErrorException(ex);
            }
        }

        /// <summary>
        /// send mark ums message successfull for current inbound ums message
        /// </summary>
        internal void MarkUmsMessageSuccessfull()
        {
            // Sends a finish in Hangup mode with the held item's group and message ids plus the
            // customer id. This needs a held item.
            try
            {
                Logger.Debug("{0}.{1}", MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);
                acdAgent.Send(new UmsFinish(acdAgent.GetAgentId, UmsFinishMode.Hangup, CurrentMessage.GroupId, CurrentMessage.UmsMessageId, acdAgent.CustomerId));
            }
            catch (Exception ex)
            {
                Logger.ErrorException(ex);
            }
        }

        /// <summary>
        /// cancel messages with single request
        /// </summary>
        internal virtual void CancelMessage()
        {
            // A no-op when no item is held; otherwise it sends MarkUmsUnsuccessful for the held
            // item's id. The held item is not cleared here.
            try
            {
                if (CurrentMessage == null)
                    return;

                Logger.Trace("{0}.{1} MessageId={2}", MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, CurrentMessage.UmsMessageId);
                acdAgent.Send(new MarkUmsUnsuccessful(acdAgent.GetAgentId, CurrentMessage.UmsMessageId));
            }
            catch (Exception ex)
            {
                Logger.ErrorException(ex);
            }
        }

    
        /// <summary>
        /// Refersh All AbleTo property values.
        /// </summary>
        protected void RefreshAbleToPropertyValues()
        {
            try
            {
                // Every assignment goes through an equality-guarded setter, so only flags whose
                // value changes raise events. Extension needs permission from both the agent and
                // the timer.
                AbleToAddExtensionTime = acdAgent.AbleToAddUmsDurationTime &&
                                         UmsDurationTime.AbleToAddExtensionTime;
                AbleToTransfer = acdAgent.AbleToMarkUnsuccessful;

                // Marking needs the agent's permission and an item that is neither data-set nor
                // transaction. With no item held, CurrentMessage?.UmsChannel is null, which
                // differs from Transaction, so the result then rests on the agent flag alone.
                AbleToMarkUmsSuccessful = acdAgent.AbleToMarkSuccessful && !DataSetMessageActive &&
                                          CurrentMessage?.UmsChannel != UmsInboundChannels.Transaction;

                AbleToMarkUmsUnsuccessful = acdAgent.AbleToMarkUnsuccessful
                                            && !DataSetMessageActive &&
                                            CurrentMessage?.UmsChannel != UmsInboundChannels.Transaction;

                // Start and stop pairs exclude each other through the UMS state: WaitingForUms
                // enables start and ProcessingUms enables stop. Both are false in any other state.
                AbleToStartDataSet = DataSetMessageActive && acdAgent.UmsStateValue == UmsStateValues.WaitingForUms;
                AbleToStopDataSet = DataSetMessageActive && acdAgent.UmsStateValue == UmsStateValues.ProcessingUms;

                // The same start and stop rule applies to transaction items, using the workitem
                // flags.
                AbleToStartEmsWorkitem = CurrentMessage?.UmsChannel == UmsInboundChannels.Transaction && acdAgent.UmsStateValue == UmsStateValues.WaitingForUms;
                AbleToStopEmsWorkitem = CurrentMessage?.UmsChannel == UmsInboundChannels.Transaction && acdAgent.UmsStateValue == UmsStateValues.ProcessingUms;

                // A new mail requires no held item, a UMS state other than waiting or processing,
                // and an extended state other than ExternBusy that is either Free or in a Call or
                // WrapUp phase. For example, no item, UMS idle and agent in a call gives true;
                // agent ExternBusy gives false.
                AbleToCreateNewMail = CurrentMessage?.UmsChannel != UmsInboundChannels.Transaction
                                      && acdAgent.UmsStateValue != UmsStateValues.ProcessingUms
                                      && acdAgent.UmsStateValue != UmsStateValues.WaitingForUms
                                      && acdAgent.ExtStateRetainer.CurrentState.Value != ExtendedStateValues.ExternBusy
                                      && (acdAgent.ExtStateRetainer.CurrentState.Value == ExtendedStateValues.Free
                                          || acdAgent.ExtStateRetainer.CurrentState.StrongSimplifiedState == StrongSimplifiedState.Call
                                          || acdAgent.ExtStateRetainer.CurrentState.StrongSimplifiedState == StrongSimplifiedState.WrapUp)
                                      && CurrentMessage == null;

            }
            catch (Exception ex)
            {
                Logger.ErrorException(ex);
            }
        }
        /// <summary>
        /// start to processing timer on agent site for data set processing
        /// </summary>
        internal void StartDataSetAgentProcessing()
        {
            try
            {
                // The local start time is stamped before the request is sent, and
                // StartDataSetAgentProcessingTime reads it later.
                Logger.Debug("{0}.{1}, {2}", MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, CurrentMessage);
                CurrentMessage.StartDataSetProcessingTime = DateTime.Now;
                acdAgent.Send(new UmsStartDataSet(acdAgent.GetAgentId, CurrentMessage.UmsMessageId));
            }
            catch (Exception ex)
            {
                Logger.ErrorException(ex);
            }
        }

        /// <summary>
        /// stops the current data set processing of the agent
        /// </summary>
        /// <param name="contactReason"></param>
        internal virtual void FinishNonVoiceItem(CallReason contactReason)
        {
            // Acts only on data-set items. It sends the contact reason's ItemId, or 0 when no
            // reason is given.
            try
            {
                Logger.DebugM("{0}", contactReason?.ToStringOrNull());

                if (CurrentMessage?.UmsChannel == UmsInboundChannels.DataSetProcessing)
                {
                    if (contactReason != null)
                    {
                        acdAgent.Send(new UmsStopDataSet(acdAgent.GetAgentId, CurrentMessage.UmsMessageId,
                            contactReason.ItemId));
                    }
                    else
                    {
                        acdAgent.Send(new UmsStopDataSet(acdAgent.GetAgentId, CurrentMessage.UmsMessageId,
                            0));
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.ErrorException(ex);
            }
        }

        protected void InvokeChanged()
        {
            InvokeEventHandler(Changed, EventArgs.Empty);
        }

        /// <summary>
        /// send datset processing message to the server
        /// </summary>
        /// <param name="selectedAcdGroup"></param>
        /// <param name="number"></param>
        internal void SendDataSetProcessingRequest(AcdGroup selectedAcdGroup, string number)
        {
            // Sends the selected group's ItemId with the number, so selectedAcdGroup must not be
            // null.
            try
            {
                Logger.Trace("{0}.{1} {2}, {3}", MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, selectedAcdGroup, number);
                acdAgent.Send(new CreateUmsDataSetRequest(acdAgent.GetAgentId, selectedAcdGroup.ItemId, number));
            }
            catch (Exception ex)
            {
                Logger.ErrorException(ex);
            }
        }

        /// <summary>
        /// stops the ums duration time when a pause starts
        /// </summary>
        internal void StartPause()
        {
            // Only stops the timer locally; no message is sent to the server here.
            try
            {
                // stop UmsWrapUpTime
                Logger.Debug(Logger.GetMyFullName());
                UmsDurationTime.Stop();
            }
            catch (Exception ex)
            {
                Logger.ErrorException(ex);
            }
        }

        /// <summary>
        /// ends the pause and restarts the ums duration time if needed
        /// </summary>
        internal void StopPause()
        {
            // Sends UmsPauseReady, then passes Idle as the previous state. The timer therefore
            // starts exactly when the agent's current UMS state is Processing.
            try
            {
                Logger.Debug("{0}.{1}", MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);
                acdAgent.Send((new UmsPauseReady(acdAgent.GetAgentId)));

                // start UmsWrapUpTime
                StartOrStopUmsDurationTime(acdAgent.CurrentUmsState, new Idle());
            }
            catch (Exception ex)
            {
                Logger.ErrorException(ex);
            }
        }

        /// <summary>
        /// Transfers ums message to other agent or queue
        /// </summary>
        internal void TransferEmail(CallSetupInformation setupInformation)
        {
            // Sends a takeover to the target's ItemId for the held item. The held item is not
            // cleared here; transaction items additionally run the virtual hook.
            try
            {
                Logger.Debug("{0}.{1}", MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);
                // go to transfer Message
                acdAgent.Send(new AcdUmsTakeover(acdAgent.GetAgentId, setupInformation.Target.ItemId, CurrentMessage.UmsMessageId, acdAgent.CustomerId));

                if (CurrentMessage.UmsChannel == UmsInboundChannels.Transaction)
                    HandleTransactionTransferred();
            }
            catch (Exception ex)
            {
                Logger.ErrorException(ex);
            }
        }

        protected virtual void HandleTransactionTransferred()
        {
        }

        /// <summary>
        /// Looks up the group name by id. It falls back to the given name when no group matches or
        /// the matching name is empty.
        /// </summary>
        public string GetGroupText(int groupid, string currentGroupName)
        {
            var entry = configController.AllGroups.Where(x => x.ItemId == groupid).Select(y => y.Name).FirstOrDefault();
            if (String.IsNullOrEmpty(entry))
                return currentGroupName;
            else
                return entry;
        }

        /// <summary>
        /// Reads the setting from the current group's configuration.
        /// </summary>
        public bool GetWaitingTimeVisible()
        {
            return configController.GetCurrentGroupConfig().WaitingTimeVisible;
        }

        /// <summary>
        /// User name is "agent_" followed by the agent id, for example "agent_42"; the password is
        /// the agent's server session key.
        /// </summary>
        internal System.Net.NetworkCredential GetEmsCredentials()
        {
            return new System.Net.NetworkCredential($"agent_{this.acdAgent.AgentId}", this.acdAgent.GetServerSessionkey());
        }

        #region EventHandler

        /// <summary>
        /// Any extended state change of the agent only triggers a flag recomputation.
        /// </summary>
        protected void HandleStateChanged(object sender, EventArgs args)
        {   RefreshAbleToPropertyValues();  }

        /// <summary>
        /// Order matters: flags are recomputed first, then subscribers are told of the new state,
        /// then the timer is started or stopped, with a pause forcing a stop, and Changed is raised
        /// last.
        /// </summary>
        protected virtual void HandleUmsStateChanged(object sender, StateChangeEventArgs<UnifiedMessagingServiceState> args)
        {
            Logger.TraceM($"New state: {args.NewState.UmsStateValue}");

            if (args.NewState.UmsStateValue != UmsStateValues.Idle && CurrentMessage == null)
            {
                // A non-idle state without a held item suggests an inbound item was missed. After
                // the delay the live state and item are checked again, so nothing is sent if the
                // agent went idle or an item arrived meanwhile.
                new Thread(() =>
                {
                    Thread.Sleep(WaitForWorkitemDelay);

                    if (UmsStateValue != UmsStateValues.Idle && CurrentMessage == null)
                    {
                        Logger.Warn("Missed last umsInboundMessage, request it");
                        acdAgent.Send(new AcdGetLastInboundMessageRequest(acdAgent.GetAgentId));
                    }
                }).Start();
            }
            
            HandleStateChanged(sender, args);

            InvokeEventHandler(UmsStateChanged, args);
            StartOrStopUmsDurationTime(args.NewState, args.LastState, acdAgent.InPause);
            // refresh StateInfo and IconStrip
            InvokeEventHandler(Changed, EventArgs.Empty);
        }

        /// <summary>
        /// Empty hook for derived controllers.
        /// </summary>
        protected virtual void HandleTransactionTimeIsUp()
        {
        }
        #endregion

        /// <summary>
        /// Raised asynchronously so that the caller does not wait for the history workitem to be
        /// shown.
        /// </summary>
        public void ShowWorkitemFromHistoryEntry(CallHistory.CallHistoryEntry entry)
        {
            InvokeAsyncEventHandler(HistoryWorkitemNeeded, new CallHistoryEntryEventArgs(entry));
        }

        /// <summary>
        /// True when the strong simplified state is Call, WrapUp or PreparingCall; the negated pair
        /// reduces to Call or WrapUp. For example, WrapUp gives true and Free gives false.
        /// </summary>
        public bool HasCall
        {
            get
            {
                return !(acdAgent.ExtStateRetainer.CurrentState.StrongSimplifiedState != StrongSimplifiedState.Call &&
                         acdAgent.ExtStateRetainer.CurrentState.StrongSimplifiedState != StrongSimplifiedState.WrapUp)
                       ||
                       acdAgent.ExtStateRetainer.CurrentState.StrongSimplifiedState == StrongSimplifiedState.PreparingCall;
            }
        }

        public bool OpenAttachmentsInClientWindow
        {
            get { return configController.OpenAttachmentsInClientWindow;}
        }

        public AcdAgent AcdAgent
        {
            get
            {
                return acdAgent;
            }
        }

        public WrapUpTime UmsDurationTime => umsDurationTime;

        /// <summary>
        /// The request id is a new GUID in "d" format followed by the number in brackets and
        /// "internal".
        /// </summary>
        internal void RequestStandingData(string mailAddress, int number = 1)
        {
            string requestId = $"{Guid.NewGuid():d}[{number}]internal";

            SearchCriteria criteria = new SearchCriteria(PhoneBookType.Combined, 0);

            // number selects the search field for the given text: 2 to 4 select Email2 to Email4,
            // 5 to 8 select Telefonnummer1 to Telefonnummer4, and any other value, including the
            // default 1, selects Email1. For example, 6 searches Telefonnummer2.
            switch (number)
            {
                case 2:
                    criteria.AddCriteria(SearchCriteria.SearchCriterion.Email2, mailAddress);
                    break;
                case 3:
                    criteria.AddCriteria(SearchCriteria.SearchCriterion.Email3, mailAddress);
                    break;
                case 4:
                    criteria.AddCriteria(SearchCriteria.SearchCriterion.Email4, mailAddress);
                    break;

                case 5:
                    criteria.AddCriteria(SearchCriteria.SearchCriterion.Telefonnummer1, mailAddress);
                    break;
                case 6:
                    criteria.AddCriteria(SearchCriteria.SearchCriterion.Telefonnummer2, mailAddress);
                    break;
                case 7:
                    criteria.AddCriteria(SearchCriteria.SearchCriterion.Telefonnummer3, mailAddress);
                    break;
                case 8:
                    criteria.AddCriteria(SearchCriteria.SearchCriterion.Telefonnummer4, mailAddress);
                    break;

                default:
                    criteria.AddCriteria(SearchCriteria.SearchCriterion.Email1, mailAddress);
                    break;
            }

            // Sent with channel Unknown.
            acdAgent.Send(
                new PhoneBookRequest(acdAgent.GetAgentId,
                    requestId,
                    criteria,
                    ContactPickingChannel.Unknown));
        }
    }
}
