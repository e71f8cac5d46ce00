/*
 * Runs the supervisor side of monitoring one agent at a time. It registers handlers for incoming
 * supervisor messages on the Supervisor connection and keeps the connection, talk and video state
 * for the current agent. It turns that state into display events and AbleTo flags. Public actions
 * such as StartNewMonitoring, EstablishVideoMonitoringState, PauseScreenTransmission and
 * DisconnectAgent send messages through the same Supervisor, and the handlers later read and
 * update the state those actions set. One SupervisorAgentConnectionChangedEventArgs instance is
 * changed and raised again for every connection change, so each step sets only the display fields
 * it touches. Derived classes supply the connect and open-channel messages and recompute the
 * AbleTo flags in RefreshAbleToPropertyValues.
 */
using System;
using System.Linq;
using System.Collections;
using System.Collections.Generic;
using AgentClient.Core.Acd.AgentMonitor;
using AgentClient.Core.Common;
using AgentClient.Core.Communication;
using AgentClient.Core.CustomEventArgs;
using AgentClient.Core.Enums;
using AgentClient.Core.RemoteAgent;
using AgentClient.Core.Supervisor.Messages;
using AgentClient.Core.Annotations;
using AgentClient.Core.Softphone;
using AgentClient.CrossCutting.Logger;

    namespace AgentClient.Core.Supervisor
    {
        /// <summary>
        /// Holds state for at most one monitored agent, kept in currentConnectedAgent;
        /// StartNewMonitoring replaces it and DisconnectAgent clears it.
        /// </summary>
        public abstract class SupervisorControllerBase : ControllerBase, IAgentMonitorController, IChatHost
        {
            #region Private Members

            /// <summary>
            /// One shared args object is used for every SupervisorAgentConnectionChanged raise. Its
            /// four display fields keep their last values between raises, so a handler that sets
            /// only the video field still reports the previous C2C, audio and talk values.
            /// </summary>
            private readonly SupervisorAgentConnectionChangedEventArgs supervisorAgentConnectionChangedEventArgs = new SupervisorAgentConnectionChangedEventArgs();
            private Supervisor supervisorAgent;
            private BasicAgentInformation basicSupervisorInformation;
            private event EventHandler updated;
            /// <summary>
            /// Created once and never replaced. HandleConnectedClientsResponse clears and refills
            /// it in place, and the GetAgentMonitorItems-style methods hand out this same instance,
            /// so callers holding it see each refill.
            /// </summary>
            private readonly List<MonitorItem> onlineAgentsMonitorList = new List<MonitorItem>();
            /// <summary>
            /// Mirrors the talk connection as last reported by AgentConnectState; it starts Off and
            /// DisconnectAgent sets it back to Off. An On value makes the stop paths send
            /// AgentConnectStop.
            /// </summary>
            private AgentConnectStateValues agentConnectStateValues = AgentConnectStateValues.AgentConnectStateOff;
            private BasicAgentInformation currentConnectedAgent;
            private List<ConnectedClientItem> connectedClientItems;
            /// <summary>
            /// Unknown until the agent answers a video request. Confirmed lets
            /// EstablishVideoMonitoringState acknowledge directly, and Blocked is turned back to
            /// Unknown after it has been shown as rejected.
            /// </summary>
            private VideoMonitoringState videoMonitoringState = VideoMonitoringState.Unknown;
            private C2CChat messageC2CChat;
            private List<int> openChats;
            private AgentOnlineStates onlineState;
            private MonitoringChannel monitoringChannel = MonitoringChannel.Both;
            private SoftphoneController softphoneController;
            /// <summary>
            /// True only after a Positive C2CAcceptSupervisor; cleared on AlreadyConnected and in
            /// DisconnectAgent.
            /// </summary>
            private bool c2CAgentSupervisorConnection = false;
            private bool supervisorAgentTalk = false;
            /// <summary>
            /// Kept within 1..100 by the PictureScalar setter.
            /// </summary>
            private int pictureScalar = 100;
            /// <summary>
            /// While true, HandleC2CVideoTransfer drops incoming frames, and
            /// EstablishVideoMonitoringState resumes instead of sending a new request.
            /// </summary>
            private bool pauseScreenTransmission;
            private bool voIpAutoCallAnswer = false;
            /// <summary>
            /// Passed as the rate argument of every C2CVideoTransferReceived; the constructor sets
            /// it to 2 and the write-only ImageTransferRate property changes it.
            /// </summary>
            private int imageTransferRate;
            /// <summary>
            /// Backing fields for the AbleTo properties below; only derived classes can write them,
            /// through the protected setters.
            /// </summary>
            private bool ableToLoginService;
            private bool ableToMonitorAgent;
            private bool ableToChat;
            private bool ableToStartMonitoring;
            private bool ableToStopMonitoring;
            private bool ableToStartScreenTransfer;
            private bool ableToStopScreenTransfer;
            private bool ableToChangeActivateAgentChannel;
            private bool ableToChangeDeactivateAgentChannel;
            private bool ableToChangeActivateCustomerChannel;
            private bool ableToChangeDeactivateCustomerChannel;
            private bool ableToStartAgentTalk;
            private bool ableToStopAgentTalk;
            private bool ableToAnswerVoIpCall;
            private bool ableToHangUpVoIpCall;

            #endregion

            #region Constructor and Destructor

            /// <summary>
            /// Registers all message handlers first, then applies the Supervisor's current online
            /// state once before subscribing to its changes, so the AbleTo flags are computed even
            /// if the state never changes afterwards.
            /// </summary>
            protected internal SupervisorControllerBase(Supervisor supervisorAgent)
            {
                this.imageTransferRate = 2;
                this.supervisorAgent = supervisorAgent;

                // General Response Message Handler Registration
                this.supervisorAgent.RegisterGeneralResponseHandler(PowerMessageId.C2CChat, HandleC2CChatGeneralResponse);

                //Supervisor Message Handler Registration
                this.supervisorAgent.RegisterMessageHandler(PowerMessageId.C2CChat, HandleChatResponse);
                this.supervisorAgent.RegisterMessageHandler(PowerMessageId.ConnectedClientsResponse, HandleConnectedClientsResponse);
                this.supervisorAgent.RegisterMessageHandler(PowerMessageId.C2CAcceptSupervisor, HandleAcceptSupervisor);
                this.supervisorAgent.RegisterMessageHandler(PowerMessageId.C2CMonitoringStart, HandleC2CMonitoringStart);
                this.supervisorAgent.RegisterMessageHandler(PowerMessageId.AgentConnectState, HandleAgentConnectState);
                this.supervisorAgent.RegisterMessageHandler(PowerMessageId.C2CDisconnectSupervisor, HandleDisconnectSupervisor);
                this.supervisorAgent.RegisterMessageHandler(PowerMessageId.C2CVideoMonitoringResponse, HandleVideoMonitoringResponse);
                this.supervisorAgent.RegisterMessageHandler(PowerMessageId.C2CVideoTransfer, HandleC2CVideoTransfer);
                this.supervisorAgent.RegisterMessageHandler(PowerMessageId.C2CSyncCall, HandleC2CSyncCall);

                this.pauseScreenTransmission = false;

                // RefreshAbleToPropertyValues is virtual, so this call runs a derived override
                // before the derived constructor body has run.
                HandleOnlineStateChanged(this.supervisorAgent.AgentOnlineState);
                this.supervisorAgent.AgentOnlineStateChanged += HandleOnlineStateChanged;

                // Initial Sending Channel Type
                this.SendingChannelType = ChannelType.Live;
            }

            /// <summary>
            /// Finalizer: undoes each registration made in the constructor, one call per message
            /// id, then Dispose drops the online-state subscription. It runs only when the garbage
            /// collector finalizes the object, since Dispose is private.
            /// </summary>
            ~SupervisorControllerBase()
            {
                // General Response Message Handler Deregistration
                supervisorAgent.DeregisterGeneralResponseHandler(PowerMessageId.C2CChat, HandleC2CChatGeneralResponse);

                //Supervisor Message Handler Deregistration
                supervisorAgent.DeregisterMessageHandler(PowerMessageId.C2CChat, HandleChatResponse);
                supervisorAgent.DeregisterMessageHandler(PowerMessageId.ConnectedClientsResponse, HandleConnectedClientsResponse);
                supervisorAgent.DeregisterMessageHandler(PowerMessageId.C2CAcceptSupervisor, HandleAcceptSupervisor);
                supervisorAgent.DeregisterMessageHandler(PowerMessageId.C2CMonitoringStart, HandleC2CMonitoringStart);
                supervisorAgent.DeregisterMessageHandler(PowerMessageId.AgentConnectState, HandleAgentConnectState);
                supervisorAgent.DeregisterMessageHandler(PowerMessageId.C2CDisconnectSupervisor, HandleDisconnectSupervisor);
                supervisorAgent.DeregisterMessageHandler(PowerMessageId.C2CVideoMonitoringResponse, HandleVideoMonitoringResponse);
                supervisorAgent.DeregisterMessageHandler(PowerMessageId.C2CVideoTransfer, HandleC2CVideoTransfer);
                supervisorAgent.DeregisterMessageHandler(PowerMessageId.C2CSyncCall, HandleC2CSyncCall);

                // Must come after the deregistrations, because Dispose sets supervisorAgent to
                // null.
                this.Dispose();
            }

            #endregion

            #region Events

            public event EventHandler SupervisorLoggedOut;

            /// <summary>
            /// General refresh signal, raised after state changes either directly or through
            /// InvokeValueChanged and InvokeChanged.
            /// </summary>
            public event EventHandler ValueChanged;

            /// <summary>
            /// Always raised with the shared supervisorAgentConnectionChangedEventArgs instance, so
            /// a subscriber that keeps the reference will see later changes to its fields.
            /// </summary>
            public event SupervisorAgentConnectionChangedEvent SupervisorAgentConnectionChanged;

            public event CampaignOrGroupChangedEvent CallCampaignOrGroupChangedEvent;

            /// <summary>
            /// Carries a screenshot from HandleC2CVideoTransfer, or a null bitmap when the view is
            /// cleared on pause or disconnect.
            /// </summary>
            public event AgentVideoEvent AgentVideoEvent;

            public event AgentStateChangedEventhandler AgentStateChanged;

            /// <summary>
            /// Raised through OnErrorC2CChatGeneralResponse with the agent id parsed from a C2CChat
            /// general response.
            /// </summary>
            public event ErrorC2CChatGeneralResponseEvent C2CChatGeneralResponseEventHandler;

            /// <summary>
            /// Subscribers may set Handled on the C2CChatEventArgs; if none does,
            /// HandleChatResponse raises OpenNewChatWindowEventHandler with the same args.
            /// </summary>
            public event GeneralMessageReceivedEvent GeneralMessageReceivedEventHandler;

            public event GeneralMessageReceivedEvent OpenNewChatWindowEventHandler;

            // Fires, when the media service es available (if an incoming call is answered, the answer button will be able to use)
            public event BoolStatusEvent FirstCallStatusChanged;

            /// <summary>
            /// Starts with a no-op handler, so the delegate is not null before any subscriber is
            /// added.
            /// </summary>
            public event EventHandler ConfigurationChanged = (a, e) => { };

            #endregion

            #region Public Properties

            /// <summary>
            /// Setting the channel only recomputes the AbleTo flags and raises ValueChanged; no
            /// message is sent from here. The default is Both.
            /// </summary>
            public MonitoringChannel MonitoringChannel
            {
                get { return monitoringChannel; }
                set
                {
                    monitoringChannel = value;
                    this.RefreshAbleToPropertyValues();
                    this.InvokeEventHandler(ValueChanged, EventArgs.Empty);
                }
            }

            public Supervisor SupervisorAgent
            {
                get
                {
                    return supervisorAgent;
                }
            }

            public BasicAgentInformation BasicSupervisorInformation
            {
                get
                {
                    // Built once on first read from the Supervisor's id, name, service and user
                    // type, then cached; later reads return the same object.
                    if (basicSupervisorInformation == null) basicSupervisorInformation = new BasicAgentInformation(supervisorAgent.AgentId, supervisorAgent.Name, supervisorAgent.Service, supervisorAgent.UserType);
                    return basicSupervisorInformation;
                }
            }

            /// <summary>
            /// Null until the first ConnectedClientsResponse arrives; afterwards it is the list
            /// object taken from the latest response.
            /// </summary>
            public IEnumerable<ConnectedClientItem> ConnectedClientItems
            {
                get
                {
                    return this.connectedClientItems;
                }
            }

            public bool StatusTimeVisible
            {
                get
                {
                    return true;
                }
            }

            /// <summary>
            /// Ignores both filters and returns the full shared list; no blocked-list or logged-on
            /// filtering happens here.
            /// </summary>
            public IEnumerable<MonitorItem> GetAgentMonitorItems(bool onlyLoggedOnAgents, IList<int> blockedListAgentIds)
            {
                return this.onlineAgentsMonitorList;
            }

            /// <summary>
            /// The same shared list, typed as a non-generic IList; the flag is not used.
            /// </summary>
            public IList GetList(bool onlyLoggedOnAgents)
            {
                return this.onlineAgentsMonitorList;
            }

            public IEnumerable<MonitorItem> GenerateIndividualAgentMonitorList(AgentMonitorFilter filter)
            {
                return null;
            }

            /// <summary>
            /// Neither the group id nor the blocked list narrows the result;
            /// GetAgentMonitorItemsForOneGroup is the method that filters by group.
            /// </summary>
            public IEnumerable<MonitorItem> GetAgentMonitorItemsForOneGroupWithBlackList(bool onlyLoggedOnAgents, int groupId, IList<int> blockedListAgentIds)
            {
                return this.onlineAgentsMonitorList;
            }

            protected SupervisorAgentConnectionChangedEventArgs SupervisorAgentConnectionChangedEventArgs
            {
                get
                {
                    return supervisorAgentConnectionChangedEventArgs;
                }
            }

            /// <summary>
            /// The protected setter lets derived classes record a talk state; this class writes the
            /// field directly.
            /// </summary>
            protected AgentConnectStateValues AgentConnectStateValue
            {
                get
                {
                    return agentConnectStateValues;
                }
                set
                {
                    agentConnectStateValues = value;
                }
            }

            protected VideoMonitoringState VideoMonitoringState
            {
                get
                {
                    return videoMonitoringState;
                }
            }

            /// <summary>
            /// True only while the last AgentConnectState reported On; StopTalkToAgent and
            /// DisconnectAgent clear it.
            /// </summary>
            protected bool SupervisorAgentTalk
            {
                get
                {
                    return supervisorAgentTalk;
                }
            }

            protected AgentOnlineStates OnlineState
            {
                get
                {
                    return onlineState;
                }
            }

            /// <summary>
            /// Channel used for C2C sends. It is Live after construction and after every
            /// DisconnectAgent or agent-initiated disconnect, and derived classes can change it
            /// through the protected setter.
            /// </summary>
            public ChannelType SendingChannelType { get; protected set; }

            #region Able To Properties

            /// <summary>
            /// Each AbleTo setter returns early when the value is unchanged, so
            /// InvokePropertyChanged fires only on an actual change. Derived classes can therefore
            /// reassign every flag in RefreshAbleToPropertyValues without repeated notifications.
            /// </summary>
            public bool AbleToLoginService
            {
                get
                {
                    return ableToLoginService;
                }
                protected set
                {
                    if (ableToLoginService == value) return;
                    ableToLoginService = value;
                        InvokePropertyChanged("AbleToLoginService");
                }
            }

            public bool AbleToMonitorAgent
            {
                get
                {
                    return ableToMonitorAgent;
                }
                protected set
                {
                    if (ableToMonitorAgent == value) return;
                    ableToMonitorAgent = value;
                        InvokePropertyChanged("AbleToMonitorAgent");
                }
            }

            public bool AbleToChat
            {
                get
                {
                    return ableToChat;
                }
                protected set
                {
                    if (ableToChat == value) return;
                    ableToChat = value;
                        InvokePropertyChanged("AbleToChat");
                }
            }

            public bool AbleToStartMonitoring
            {
                get
                {
                    return ableToStartMonitoring;
                }
                protected set
                {
                    if (ableToStartMonitoring == value) return;
                    ableToStartMonitoring = value;
                        InvokePropertyChanged("AbleToStartMonitoring");
                }
            }

            public bool AbleToStopMonitoring
            {
                get
                {
                    return ableToStopMonitoring;
                }
                protected set
                {
                    if (ableToStopMonitoring == value) return;
                    ableToStopMonitoring = value;
                        InvokePropertyChanged("AbleToStopMonitoring");
                }
            }

            public bool AbleToStartScreenTransfer
            {
                get
                {
                    return ableToStartScreenTransfer;
                }
                protected set
                {
                    if (ableToStartScreenTransfer == value) return;
                    ableToStartScreenTransfer = value;
                        InvokePropertyChanged("AbleToStartScreenTransfer");
                }
            }

            public bool AbleToStopScreenTransfer
            {
                get
                {
                    return ableToStopScreenTransfer;
                }
                protected set
                {
                    if (ableToStopScreenTransfer == value) return;
                    ableToStopScreenTransfer = value;
                        InvokePropertyChanged("AbleToStopScreenTransfer");
                }
            }

            public bool AbleToChangeActivateAgentChannel
            {
                get
                {
                    return ableToChangeActivateAgentChannel;
                }
                protected set
                {
                    if (ableToChangeActivateAgentChannel == value) return;
                    ableToChangeActivateAgentChannel = value;
                        InvokePropertyChanged("AbleToChangeActivateAgentChannel");
                }
            }

            public bool AbleToChangeDeactivateAgentChannel
            {
                get
                {
                    return ableToChangeDeactivateAgentChannel;
                }
                protected set
                {
                    if (ableToChangeDeactivateAgentChannel == value) return;
                    ableToChangeDeactivateAgentChannel = value;
                        InvokePropertyChanged("AbleToChangeDeactivateAgentChannel");
                }
            }

            public bool AbleToChangeActivateCustomerChannel
            {
                get
                {
                    return ableToChangeActivateCustomerChannel;
                }
                protected set
                {
                    if (ableToChangeActivateCustomerChannel == value) return;
                    ableToChangeActivateCustomerChannel = value;
                        InvokePropertyChanged("AbleToChangeActivateCustomerChannel");
                }
            }

            public bool AbleToChangeDeactivateCustomerChannel
            {
                get
                {
                    return ableToChangeDeactivateCustomerChannel;
                }
                protected set
                {
                    if (ableToChangeDeactivateCustomerChannel == value) return;
                    ableToChangeDeactivateCustomerChannel = value;
                        InvokePropertyChanged("AbleToChangeDeactivateCustomerChannel");
                }
            }

            public bool AbleToStartAgentTalk
            {
                get
                {
                    return ableToStartAgentTalk;
                }
                protected set
                {
                    if (ableToStartAgentTalk == value) return;
                    ableToStartAgentTalk = value;
                        InvokePropertyChanged("AbleToStartAgentTalk");
                }
            }

            public bool AbleToStopAgentTalk
            {
                get
                {
                    return ableToStopAgentTalk;
                }
                protected set
                {
                    if (ableToStopAgentTalk == value) return;
                    ableToStopAgentTalk = value;
                        InvokePropertyChanged("AbleToStopAgentTalk");
                }
            }

            /// <summary>
            /// The answer and hang-up flags follow the softphone: HandleAbleToAnswerVoIpCallChanged
            /// runs RefreshAbleToPropertyValues again whenever the softphone's answer ability
            /// changes.
            /// </summary>
            public bool AbleToAnswerVoIpCall
            {
                get
                {
                    return ableToAnswerVoIpCall;
                }

                protected set
                {
                    if (ableToAnswerVoIpCall == value) return;
                    ableToAnswerVoIpCall = value;
                        InvokePropertyChanged("AbleToAnswerVoIpCall");
                }
            }

            public bool AbleToHangUpVoIpCall
            {
                get
                {
                    return ableToHangUpVoIpCall;
                }

                protected set
                {
                    if (ableToHangUpVoIpCall == value) return;
                    ableToHangUpVoIpCall = value;
                        InvokePropertyChanged("AbleToHangUpVoIpCall");
                }
            }
            
            #endregion

            #endregion

            #region Protected Properties

            /// <summary>
            /// Lets derived classes tell whether the agent accepted this supervisor.
            /// </summary>
            protected bool C2CAgentSupervisorConnection
            {
                get
                {
                    return c2CAgentSupervisorConnection;
                }
            }

            /// <summary>
            /// Null when no agent is monitored. The protected setter only stores the value and
            /// sends nothing, unlike StartNewMonitoring.
            /// </summary>
            public BasicAgentInformation CurrentConnectedAgent
            {
                get
                {
                    return currentConnectedAgent;
                }
                protected set
                {
                    currentConnectedAgent = value;
                }
            }

            /// <summary>
            /// Created lazily on first read, so this property does not return null.
            /// </summary>
            public List<int> OpenChats
            {
                get { return openChats ?? (openChats = new List<int>()); }
            }

            /// <summary>
            /// Write-only; a new value is used from the next C2CVideoTransferReceived onward, and
            /// nothing is sent when it is assigned.
            /// </summary>
            public int ImageTransferRate
            {
                set { imageTransferRate = value; }
            }

            /// <summary>
            /// Moves the AbleToAnswerCallChanged subscription from the old controller to the new
            /// one, so only one softphone drives auto-answer. The new value is subscribed without a
            /// null check, so it must not be null.
            /// </summary>
            public SoftphoneController SoftphoneController
            {
                get { return softphoneController; }
                set
                {
                    if (softphoneController != null) softphoneController.AbleToAnswerCallChanged -= HandleAbleToAnswerVoIpCallChanged;
                    softphoneController = value;
                    softphoneController.AbleToAnswerCallChanged += HandleAbleToAnswerVoIpCallChanged;
                }
            }

            /// <summary>
            /// When true, HandleAbleToAnswerVoIpCallChanged answers as soon as the softphone
            /// reports that it can.
            /// </summary>
            public bool VoIpAutoCallAnswer
            {
                get
                {
                    return voIpAutoCallAnswer;
                }
                set
                {
                    voIpAutoCallAnswer = value;
                }
            }

            #endregion

            #region Event Handler Methods

            /// <summary>
            /// Reply to the request sent by EstablishVideoMonitoringState. It is ignored when no
            /// agent is connected; otherwise the reported state is stored and mapped to the
            /// displayed video state.
            /// </summary>
            private void HandleVideoMonitoringResponse(object sender, PowerMessage message)
            {
                try
                {
                    Logger.Debug("SupervisorControllerBase.HandleVideoMonitoringResponse");
                    C2CVideoMonitoringResponse c2CVideoMonitoringResponse = (C2CVideoMonitoringResponse)message;

                    if (this.currentConnectedAgent == null) return;

                    this.videoMonitoringState = c2CVideoMonitoringResponse.VideoMonitoringState;
                    switch (videoMonitoringState)
                    {
                        case VideoMonitoringState.Confirmed:
                            Logger.Debug("SupervisorControllerBase.HandleVideoMonitoringResponse, Confirmed");
                            supervisorAgentConnectionChangedEventArgs.DisplayedSupervisorVideoConnection = DisplayedSupervisorVideoConnection.Connected;

                            // The pause flag is cleared before the send so the
                            // C2CVideoTransferReceived below carries false, the same value
                            // HandleC2CVideoTransfer sends after each frame.
                            this.pauseScreenTransmission = false;

                            this.supervisorAgent.Send(new C2CVideoTransferReceived(this.supervisorAgent.AgentId, this.currentConnectedAgent.AgentId, imageTransferRate, pauseScreenTransmission, SendingChannelType), SendingChannelType);
                            break;

                        case VideoMonitoringState.Blocked:
                            Logger.Debug("SupervisorControllerBase.HandleVideoMonitoringResponse, Blocked");
                            supervisorAgentConnectionChangedEventArgs.DisplayedSupervisorVideoConnection = DisplayedSupervisorVideoConnection.Rejected;
                            break;

                        case VideoMonitoringState.Unknown:
                            Logger.Debug("SupervisorControllerBase.HandleVideoMonitoringResponse, Unknown");
                            supervisorAgentConnectionChangedEventArgs.DisplayedSupervisorVideoConnection = DisplayedSupervisorVideoConnection.Inactiv;
                            break;
                    }
                    // Any other state value leaves the display field as it was, but the event, the
                    // flag refresh and ValueChanged still happen.
                    this.InvokeEventHandler(SupervisorAgentConnectionChanged, supervisorAgentConnectionChangedEventArgs);
                    RefreshAbleToPropertyValues();
                    this.InvokeEventHandler(ValueChanged, EventArgs.Empty);
                }
                catch (Exception exception)
                {
                    Logger.ErrorException(exception);
                }
            }

            /// <summary>
            /// Ignored without a connected agent. supervisorAgentTalk becomes true only for
            /// AgentConnectStateOn; every other value is shown as Disconnected.
            /// </summary>
            private void HandleAgentConnectState(object sender, PowerMessage message)
            {
                try
                {
                    if (currentConnectedAgent == null) return;
                    Logger.Debug("SupervisorControllerBase.HandleAgentConnectState");
                    AgentConnectState agentConnectState = (AgentConnectState)message;
                    this.agentConnectStateValues = agentConnectState.AgentConnectStateValue;
                    this.supervisorAgentTalk = (agentConnectStateValues == AgentConnectStateValues.AgentConnectStateOn);

                    supervisorAgentConnectionChangedEventArgs.DisplayedAgentSupervisorConnection = supervisorAgentTalk ? DisplayedAgentSupervisorConnection.Connected : DisplayedAgentSupervisorConnection.Disconnected;

                    RefreshAbleToPropertyValues();
                    this.InvokeEventHandler(ValueChanged, EventArgs.Empty);
                    this.InvokeEventHandler(SupervisorAgentConnectionChanged, supervisorAgentConnectionChangedEventArgs);
                }
                catch (Exception exception)
                {
                    Logger.ErrorException(exception);
                }
            }

            /// <summary>
            /// Agent-initiated monitoring start: an active talk connection is stopped first, then
            /// the StartMonitoring hook runs.
            /// </summary>
            private void HandleC2CMonitoringStart(object sender, PowerMessage message)
            {
                try
                {
                    Logger.Debug("SupervisorControllerBase.HandleC2CMonitoringStart");
                    C2CMonitoringStart c2CMonitoringStart = (C2CMonitoringStart)message;

                    #region For Testing, only handle for answered agent
                    // Messages whose SendAgentId differs from the connected agent are dropped.
                    if (currentConnectedAgent.AgentId != c2CMonitoringStart.SendAgentId) return;
                    #endregion

                    if (agentConnectStateValues == AgentConnectStateValues.AgentConnectStateOn)
                    {
                        supervisorAgent.Send(new AgentConnectStop(currentConnectedAgent.AgentId));
                    }

                    StartMonitoring();
                }
                catch (Exception exception)
                {
                    Logger.ErrorException(exception);
                }
            }

            /// <summary>
            /// Forwards the service and campaign-or-group from the sync message as
            /// CallCampaignOrGroupChangedEvent. Unlike the other handlers it has no try/catch, so a
            /// failed cast or a subscriber exception reaches whoever invoked this handler.
            /// </summary>
            private void HandleC2CSyncCall(object sender, PowerMessage message)
            {
                Logger.Debug("SupervisorControllerBase.HandleC2CSyncCall");
                C2CSyncCall c2CSyncCall = (C2CSyncCall)message;
                this.InvokeEventHandler(CallCampaignOrGroupChangedEvent, new CampaignOrGroupChangedEventArgs(c2CSyncCall.Service, c2CSyncCall.CampaignOrGroup));
            }

            /// <summary>
            /// The agent's answer to the connect request sent by OpenMonitoringSession.
            /// </summary>
            private void HandleAcceptSupervisor(object sender, PowerMessage message)
            {
                try
                {
                    Logger.Debug("SupervisorControllerBase.HandleAcceptSupervisor");
                    C2CAcceptSupervisor c2CAcceptSupervisor = (C2CAcceptSupervisor)message;
                    // A response other than Positive or AlreadyConnected leaves the C2C display
                    // and the connection flag unchanged.
                    switch (c2CAcceptSupervisor.C2CConnectResponse)
                    {
                        case C2CConnectResponse.Positive:
                            Logger.Debug("SupervisorControllerBase.HandleAcceptSupervisor, connected");
                            supervisorAgentConnectionChangedEventArgs.DisplayedSupervisorC2CConnection = DisplayedSupervisorC2CConnection.Connected;
                            this.c2CAgentSupervisorConnection = true;
                            // Only a positive answer opens the channel; the derived
                            // SendOpenChannelRequest supplies the message.
                            SendOpenChannelRequest();
                            break;
                        case C2CConnectResponse.AlreadyConnected:
                            Logger.Debug("SupervisorControllerBase.HandleAcceptSupervisor, already connected with another supervisor");
                            supervisorAgentConnectionChangedEventArgs.DisplayedSupervisorC2CConnection = DisplayedSupervisorC2CConnection.Occupied;
                            this.c2CAgentSupervisorConnection = false;
                            break;
                    }
                    // Whatever the answer, audio and video are reset to inactive and the talk
                    // indicator to Nothing, so values left in the shared args by an earlier
                    // session are not shown.
                    supervisorAgentConnectionChangedEventArgs.DisplayedSupervisorAudioConnection = DisplayedSupervisorAudioConnection.Inactiv;
                    supervisorAgentConnectionChangedEventArgs.DisplayedSupervisorVideoConnection = DisplayedSupervisorVideoConnection.Inactiv;
                    supervisorAgentConnectionChangedEventArgs.DisplayedAgentSupervisorConnection = DisplayedAgentSupervisorConnection.Nothing;

                    this.InvokeEventHandler(SupervisorAgentConnectionChanged, supervisorAgentConnectionChangedEventArgs);
                    RefreshAbleToPropertyValues();
                    this.InvokeEventHandler(ValueChanged, EventArgs.Empty);
                }
                catch (Exception exception)
                {
                    Logger.ErrorException(exception);
                }
            }

            /// <summary>
            /// Per-frame handler. Frames are dropped when no agent is connected, while paused, or
            /// when they come from another agent. An accepted frame is acknowledged with
            /// C2CVideoTransferReceived before AgentVideoEvent shows it, so a dropped frame gets no
            /// acknowledgement.
            /// </summary>
            private void HandleC2CVideoTransfer(object sender, PowerMessage message)
            {
                try
                {
                    Logger.Debug("SupervisorControllerBase.HandleC2CVideoTransfer");
                    C2CVideoTransfer c2CVideoTransfer = (C2CVideoTransfer)message;

                    if (this.currentConnectedAgent == null || this.pauseScreenTransmission) return;

                    #region For Testing, only handle for one agent
                    if (currentConnectedAgent.AgentId != c2CVideoTransfer.SendAgentId) return;
                    #endregion

                    this.supervisorAgent.Send(new C2CVideoTransferReceived(this.supervisorAgent.AgentId, this.currentConnectedAgent.AgentId, imageTransferRate, false, SendingChannelType), SendingChannelType);

                    this.InvokeEventHandler(AgentVideoEvent, new BitmapEventArgs(c2CVideoTransfer.Screenshot));
                }
                catch (Exception exception)
                {
                    Logger.ErrorException(exception);
                }
            }

            /// <summary>
            /// Example: with one GeneralMessageReceived subscriber that sets Handled to true,
            /// OpenNewChatWindowEventHandler is not raised. With no subscribers, or none that set
            /// it, the new-window event is raised with the same args.
            /// </summary>
            private void HandleChatResponse(object sender, PowerMessage message)
            {
                try
                {
                    Logger.Debug("SupervisorControllerBase.HandleChatResponse");
                    // Each received chat overwrites the previous one in this field.
                    messageC2CChat = (C2CChat)message;

                    // New C2CChatEventArgs create and invoke eventhandler
                    var args = new C2CChatEventArgs(messageC2CChat);

                    if (GeneralMessageReceivedEventHandler != null)
                    {
                        GeneralMessageReceivedEventHandler(this, args);
                    }

                    if (!args.Handled)
                    {
                        this.InvokeEventHandler(OpenNewChatWindowEventHandler, args);
                    }
                }
                catch (Exception exception)
                {
                    Logger.ErrorException(exception);
                }
            }

            /// <summary>
            /// General response for a C2CChat send. Its Parameter must parse as an integer agent
            /// id: "17" raises C2CChatGeneralResponseEventHandler with agent 17, while a
            /// non-numeric value makes int.Parse throw, the catch logs it, and no event is raised.
            /// </summary>
            private void HandleC2CChatGeneralResponse(object sender, PowerMessage message)
            {
                try
                {
                    Logger.Debug("SupervisorControllerBase.HandleC2CChatGeneralResponse");
                    GeneralResponse c2CChatGeneralResponse = (GeneralResponse)message;

                    int agentId = int.Parse(c2CChatGeneralResponse.Parameter);

                    HandleC2CChatGeneralResponseEventArgs eventArgs = new AgentClient.Core.CustomEventArgs.HandleC2CChatGeneralResponseEventArgs(agentId);
                    this.OnErrorC2CChatGeneralResponse(eventArgs);
                }
                catch (Exception exception)
                {
                    Logger.ErrorException(exception);
                }
            }

            /// <summary>
            /// Adapter for the Supervisor's AgentOnlineStateChanged event; passes only the current
            /// state on.
            /// </summary>
            private void HandleOnlineStateChanged(object sender, AgentOnlineStatesEventArgs args)
            {
                try
                {
                    Logger.Debug("SupervisorControllerBase.HandleOnlineStateChanged");
                    HandleOnlineStateChanged(args.CurrentState);
                }
                catch (Exception exception)
                {
                    Logger.ErrorException(exception);
                }
            }

            /// <summary>
            /// Stores the state that StartNewMonitoring checks (it must be OnlineReady) and
            /// recomputes the flags.
            /// </summary>
            private void HandleOnlineStateChanged(AgentOnlineStates state)
            {
                try
                {
                    this.onlineState = state;
                    RefreshAbleToPropertyValues();
                    this.InvokeEventHandler(ValueChanged, EventArgs.Empty);
                    this.InvokeChanged();
                }
                catch (Exception e)
                {
                    Logger.ErrorException(e);
                }
            }

            /// <summary>
            /// Rebuilds the monitor list from scratch: clear, then one MonitorItem per client item,
            /// then Updated. A response with three clients leaves exactly three items, whatever was
            /// there before. A null ClientItems makes the foreach throw after the clear, so the
            /// list stays empty and the catch logs it.
            /// </summary>
            private void HandleConnectedClientsResponse(object sender, PowerMessage message)
            {
                try
                {
                    ConnectedClientsResponse response = (ConnectedClientsResponse)message;
                    onlineAgentsMonitorList.Clear();

                    this.connectedClientItems = response.ClientItems;

                    foreach (var currentConnectedClientItem in this.connectedClientItems)
                        this.onlineAgentsMonitorList.Add(new MonitorItem(currentConnectedClientItem));

                    this.FireUpdated();
                }
                catch (Exception e)
                {
                    Logger.ErrorException(e);
                }
            }

            /// <summary>
            /// Agent-initiated disconnect, handled only when it comes from the connected agent.
            /// DisconnectAgent runs while the agent is still set, so it sends AgentConnectStop and
            /// C2CDisconnectAgent as needed before clearing local state. The calls after it raise
            /// the events again and close the transfer socket.
            /// </summary>
            private void HandleDisconnectSupervisor(object sender, PowerMessage message)
            {
                try
                {
                    C2CDisconnectSupervisor c2CDisconnectSupervisor = (C2CDisconnectSupervisor)message;

                    #region for Testing only handle for awnserd agent
                    if (currentConnectedAgent.AgentId != c2CDisconnectSupervisor.SendAgentId) return;
                    #endregion

                    Logger.Debug("SupervisorControllerBase.HandleDisconnectSupervisor");
                    this.DisconnectAgent();
                    this.InvokeAgentConnectionChanged();
                    RefreshAbleToPropertyValues();
                    this.InvokeValueChanged();
                    this.SendingChannelType = ChannelType.Live;
                    SupervisorAgent.CloseTransferSocket();
                }
                catch (Exception e)
                {
                    Logger.ErrorException(e);
                }
            }

            /// <summary>
            /// Softphone callback. With VoIpAutoCallAnswer on and the softphone able to answer, the
            /// call is answered at once. The flags are recomputed in either case, so the answer and
            /// hang-up buttons follow the softphone.
            /// </summary>
            private void HandleAbleToAnswerVoIpCallChanged(object sender, EventArgs e)
            {
                if (VoIpAutoCallAnswer && softphoneController.AbleToAnswerCall) AnswerCall();
                RefreshAbleToPropertyValues();
            }

            #endregion

            #region Public Methods

            /// <summary>
            /// Sizes come from ScreenShotParameter, not from this controller's state.
            /// </summary>
            public int SmallSreenShotHeight
            {
                get
                {
                    return ScreenShotParameter.SmallPictureHeight;
                }
            }

            public int SmallSreenShotWidth
            {
                get
                {
                    return ScreenShotParameter.SmallPictureWidth;
                }
            }

            /// <summary>
            /// The setter clamps to 1..100: 150 becomes 100, 0 or -5 become 1, and 50 stays 50.
            /// </summary>
            public int PictureScalar
            {
                get
                {
                    return pictureScalar;
                }
                [UsedImplicitly]
                set
                {
                    if (value > 100) pictureScalar = 100;
                    else if (value <= 0) pictureScalar = 1;
                    else pictureScalar = value;
                }
            }

            #endregion

            #region Private Methods

            /// <summary>
            /// Hook for derived classes to recompute every AbleTo flag from the current state; the
            /// base does nothing. It is called after state changes throughout this class, including
            /// from the constructor.
            /// </summary>
            protected virtual void RefreshAbleToPropertyValues()
            {
            }

            

            /// <summary>
            /// Sends a ConnectedClientsRequest for this supervisor. The list is refilled only when
            /// the reply reaches HandleConnectedClientsResponse, not when this method returns.
            /// </summary>
            public void GetConnectedClients()
            {
                try
                {
                    supervisorAgent.Send(new ConnectedClientsRequest(this.supervisorAgent.GetAgentId, 0, false));
                }
                catch (Exception e)
                {
                    Logger.ErrorException(e);
                }
            }

            /// <summary>
            /// Empty in the base class; HandleC2CMonitoringStart runs it after any talk connection
            /// has been stopped.
            /// </summary>
            public virtual void StartMonitoring()
            {
            }

            /// <summary>
            /// Called only from the finalizer. It unsubscribes from AgentOnlineStateChanged and
            /// drops the Supervisor reference; the null check makes a second call do nothing.
            /// </summary>
            private void Dispose()
            {
                try
                {
                    if (supervisorAgent != null)
                    {
                        supervisorAgent.AgentOnlineStateChanged -= HandleOnlineStateChanged;
                        supervisorAgent = null;
                    }
                }
                catch (Exception e)
                {
                    Logger.ErrorException(e);
                }
            }

            /// <summary>
            /// Raises C2CChatGeneralResponseEventHandler only when it has subscribers.
            /// </summary>
            private void OnErrorC2CChatGeneralResponse(HandleC2CChatGeneralResponseEventArgs e)
            {
                Logger.Debug("SupervisorControllerBase.OnErrorC2CChatGeneralResponse");
                if (C2CChatGeneralResponseEventHandler != null)
                {
                    C2CChatGeneralResponseEventHandler(this, e);
                }
            }

            #endregion

            #region Supervising Public

            /// <summary>
            /// Adding a subscriber also requests a fresh client list and fires Updated at once with
            /// the current list. The new subscriber, and every existing one, therefore gets an
            /// immediate callback and another one when the reply arrives.
            /// </summary>
            public event EventHandler Updated
            {
                add
                {
                    this.updated += value;
                    GetConnectedClients();
                    this.FireUpdated();
                }
                remove
                {
                    // Returns without change when there are no subscribers.
                    if (updated == null) return;
                    this.updated -= value;
                }
            }

            /// <summary>
            /// Exceptions from Updated subscribers are logged here and do not reach the message
            /// handler or the add accessor.
            /// </summary>
            private void FireUpdated()
            {
                try
                {
                    this.InvokeEventHandler(updated, EventArgs.Empty);
                }
                catch (Exception e)
                {
                    Logger.ErrorException(e);
                }
            }

            /// <summary>
            /// Returns a new list holding only the items whose GroupIds contain groupId;
            /// onlyLoggedOnAgents is not used. For items with groups {1,2}, {3} and {2}, groupId 2
            /// returns the first and third. An item whose GroupIds check throws is skipped, and
            /// null is returned only if the outer loop fails.
            /// </summary>
            public IEnumerable<MonitorItem> GetAgentMonitorItemsForOneGroup(bool onlyLoggedOnAgents, int groupId)
            {
                try
                {
                    IList<MonitorItem> source = this.onlineAgentsMonitorList;
                    IList<MonitorItem> list = new List<MonitorItem>();

                    foreach (MonitorItem current in source)
                    {
                        try
                        {
                            if (current.GroupIds.Contains(groupId))
                                list.Add(current);
                        }
                        catch (Exception)
                        {
                        }
                    }


                    return list;
                }
                catch (Exception e)
                {
                    Logger.ErrorException(e);
                }
                return null;
            }

            /// <summary>
            /// Starts monitoring the given agent unless the supervisor can still log in to the
            /// service or is not OnlineReady. Example: with agent 5 connected, a call for agent 7
            /// disconnects 5 and then connects 7, while a call for agent 5 does nothing.
            /// </summary>
            public void StartNewMonitoring(BasicAgentInformation agentInformation)
            {
                try
                {
                    Logger.Debug("SupervisorControllerBase.StartNewMonitoring");
                    if (AbleToLoginService || OnlineState != AgentOnlineStates.OnlineReady) {
                        return;
                    }
                    if (CurrentConnectedAgent == null)
                    {
                        CurrentConnectedAgent = agentInformation;
                        OpenMonitoringSession();
                    }
                    else if (CurrentConnectedAgent.AgentId != agentInformation.AgentId)
                    {
                        // DisconnectAgent must run before the new agent is stored, because it
                        // sends its stop messages to currentConnectedAgent and then sets it to
                        // null.
                        this.DisconnectAgent();
                        CurrentConnectedAgent = agentInformation;
                        OpenMonitoringSession();
                    }
                }
                catch (Exception e)
                {
                    Logger.ErrorException(e);
                }
            }

            /// <summary>
            /// Sends the derived connect message and shows C2C as Connecting; the outcome arrives
            /// later in HandleAcceptSupervisor.
            /// </summary>
            private void OpenMonitoringSession()
            {
                try
                {
                    Logger.Debug("SupervisorControllerBase.OpenMonitoringSession");
                    if (currentConnectedAgent == null) return;
                    SendC2CConnectAgentMessage();

                    supervisorAgentConnectionChangedEventArgs.DisplayedSupervisorC2CConnection = DisplayedSupervisorC2CConnection.Connecting;
                    this.InvokeEventHandler(SupervisorAgentConnectionChanged, supervisorAgentConnectionChangedEventArgs);
                }
                catch (Exception e)
                {
                    Logger.ErrorException(e);
                }
            }

            /// <summary>
            /// Derived classes build and send the connect request for currentConnectedAgent.
            /// </summary>
            protected abstract void SendC2CConnectAgentMessage();

            /// <summary>
            /// Called only after a Positive C2CAcceptSupervisor.
            /// </summary>
            protected abstract void SendOpenChannelRequest();

            #endregion

            #region Supervising Actions

            public void DisconnectAgent()
            {
                try
                {
                    // Reset before the null check, so the channel returns to Live even with no
                    // agent, and the C2CDisconnectAgent below is sent on Live.
                    this.SendingChannelType = ChannelType.Live;
                    Logger.Debug("SupervisorControllerBase.DisconnectAgent");

                    if (currentConnectedAgent == null) return;

                    // Every outgoing stop message is sent while currentConnectedAgent is still
                    // set; the fields are reset only afterwards.
                    this.SendMonitoringStopMessage();

                    this.supervisorAgentTalk = false;
                    if (agentConnectStateValues == AgentConnectStateValues.AgentConnectStateOn)
                    {
                        supervisorAgent.Send(new AgentConnectStop(currentConnectedAgent.AgentId));
                    }
                    this.supervisorAgent.Send(new C2CDisconnectAgent(this.supervisorAgent.AgentId, currentConnectedAgent.AgentId, SendingChannelType), SendingChannelType);
                    this.c2CAgentSupervisorConnection = false;
                    this.currentConnectedAgent = null;
                    this.videoMonitoringState = VideoMonitoringState.Unknown;
                    agentConnectStateValues = AgentConnectStateValues.AgentConnectStateOff;
                    this.pauseScreenTransmission = false;

                    // Derived hook, run after the base fields are reset.
                    ResetFirstCallAndAgentState();

                    // A null bitmap clears the displayed screenshot.
                    this.InvokeEventHandler(AgentVideoEvent, new BitmapEventArgs(null));
                    this.RefreshAbleToPropertyValues();
                    this.InvokeEventHandler(ValueChanged, EventArgs.Empty);

                    // Display state after a disconnect: C2C Disconnected; audio, video and talk
                    // indicator Nothing.
                    supervisorAgentConnectionChangedEventArgs.DisplayedSupervisorC2CConnection = DisplayedSupervisorC2CConnection.Disconnected;
                    supervisorAgentConnectionChangedEventArgs.DisplayedSupervisorAudioConnection = DisplayedSupervisorAudioConnection.Nothing;
                    supervisorAgentConnectionChangedEventArgs.DisplayedSupervisorVideoConnection = DisplayedSupervisorVideoConnection.Nothing;
                    supervisorAgentConnectionChangedEventArgs.DisplayedAgentSupervisorConnection = DisplayedAgentSupervisorConnection.Nothing;
                    this.InvokeEventHandler(SupervisorAgentConnectionChanged, supervisorAgentConnectionChangedEventArgs);

                    Logger.Debug("SupervisorControllerBase.DisconnectAgent, CloseTransferSocket");
                    SupervisorAgent.CloseTransferSocket();
                }
                catch (Exception e)
                {
                    Logger.ErrorException(e);
                }
            }

            protected virtual void ResetFirstCallAndAgentState()
            {
            }

            /// <summary>
            /// Called first in DisconnectAgent, while the agent is still set, so an override can
            /// address its stop message to currentConnectedAgent.
            /// </summary>
            protected virtual void SendMonitoringStopMessage()
            {
            }

            public virtual void LoginService()
            {
            }

            /// <summary>
            /// Starts or resumes video. A paused transmission is resumed directly; otherwise the
            /// stored video state decides whether to ask the agent, show a rejection, or
            /// acknowledge. Every send uses currentConnectedAgent, so an agent must be connected.
            /// Example: a first call in state Unknown sends C2CVideoMonitoringRequest and shows
            /// Connecting, and the agent's reply arrives in HandleVideoMonitoringResponse.
            /// </summary>
            public virtual void EstablishVideoMonitoringState()
            {
                try
                {
                    Logger.Debug("SupervisorControllerBase.EstablishVideoMonitoringState");
                    if (!this.pauseScreenTransmission)
                    {
                        Logger.Debug("SupervisorControllerBase.EstablishVideoMonitoringState, new Videomonitoring");
                        switch (this.videoMonitoringState)
                        {
                            case VideoMonitoringState.Unknown:
                                Logger.Debug("SupervisorControllerBase.EstablishVideoMonitoringState, VideoMonitoringState.Unknown");
                                supervisorAgentConnectionChangedEventArgs.DisplayedSupervisorVideoConnection = DisplayedSupervisorVideoConnection.Connecting;
                                this.supervisorAgent.Send(new C2CVideoMonitoringRequest(supervisorAgent.AgentId, this.currentConnectedAgent.AgentId, SendingChannelType), SendingChannelType);
                                break;
                            case VideoMonitoringState.Blocked:
                                Logger.Debug("SupervisorControllerBase.EstablishVideoMonitoringState, VideoMonitoringState.Blocked");
                                supervisorAgentConnectionChangedEventArgs.DisplayedSupervisorVideoConnection = DisplayedSupervisorVideoConnection.Rejected;
                                // Blocked is shown once as Rejected and then reset, so the next
                                // call sends a fresh request.
                                this.videoMonitoringState = VideoMonitoringState.Unknown;
                                break;
                            case VideoMonitoringState.Confirmed:
                                Logger.Debug("SupervisorControllerBase.EstablishVideoMonitoringState, VideoMonitoringState.Confirmed");
                                supervisorAgentConnectionChangedEventArgs.DisplayedSupervisorVideoConnection = DisplayedSupervisorVideoConnection.Connected;
                                this.supervisorAgent.Send(new C2CVideoTransferReceived(supervisorAgent.AgentId, this.currentConnectedAgent.AgentId, imageTransferRate, false, SendingChannelType), SendingChannelType);
                                break;
                        }
                    }
                    else
                    {
                        Logger.Debug("SupervisorControllerBase.EstablishVideoMonitoringState, Videomonitoring was paused");
                        // Resuming after PauseScreenTransmission skips the request and treats
                        // video as confirmed. The flag is cleared before the send, so the message
                        // carries false.
                        this.pauseScreenTransmission = false;
                        this.videoMonitoringState = VideoMonitoringState.Confirmed;
                        supervisorAgentConnectionChangedEventArgs.DisplayedSupervisorVideoConnection = DisplayedSupervisorVideoConnection.Connected;
                        RefreshAbleToPropertyValues();
                        this.InvokeEventHandler(ValueChanged, EventArgs.Empty);
                        this.supervisorAgent.Send(new C2CVideoTransferReceived(supervisorAgent.AgentId, this.currentConnectedAgent.AgentId, imageTransferRate, this.pauseScreenTransmission, SendingChannelType), SendingChannelType);
                    }
                    // Raised in every branch, including the paused one, with the updated video
                    // display field.
                    this.InvokeEventHandler(SupervisorAgentConnectionChanged, supervisorAgentConnectionChangedEventArgs);
                }
                catch (Exception e)
                {
                    Logger.ErrorException(e);
                }
            }

            public virtual void TalkToAgent()
            {
            }

            /// <summary>
            /// Local pause only: no message is sent to the agent. Incoming frames are then dropped
            /// by HandleC2CVideoTransfer, and the view is cleared with a null bitmap. Setting the
            /// state to Unknown does not force a new request later, because
            /// EstablishVideoMonitoringState checks the pause flag first.
            /// </summary>
            public void PauseScreenTransmission()
            {
                try
                {
                    Logger.Debug("SupervisorControllerBase.PauseScreenTransmission");
                    this.videoMonitoringState = VideoMonitoringState.Unknown;
                    this.pauseScreenTransmission = true;
                    supervisorAgentConnectionChangedEventArgs.DisplayedSupervisorVideoConnection = DisplayedSupervisorVideoConnection.Inactiv;
                    this.InvokeEventHandler(SupervisorAgentConnectionChanged, supervisorAgentConnectionChangedEventArgs);
                    RefreshAbleToPropertyValues();
                    this.InvokeEventHandler(ValueChanged, EventArgs.Empty);
                    this.InvokeEventHandler(AgentVideoEvent, new BitmapEventArgs(null));
                }
                catch (Exception e)
                {
                    Logger.ErrorException(e);
                }
            }
            /// <summary>
            /// Sends AgentConnectStop only when the last reported state is On, then clears the
            /// local talk flag either way. It reads currentConnectedAgent only inside the On branch
            /// and does not refresh the AbleTo flags or raise ValueChanged.
            /// </summary>
            public void StopTalkToAgent()
            {
                try
                {
                    Logger.Debug("SupervisorControllerBase.StopTalkToAgent");
                    if (this.AgentConnectStateValue == AgentConnectStateValues.AgentConnectStateOn)
                    {
                        supervisorAgent.Send(new AgentConnectStop(currentConnectedAgent.AgentId));
                    }
                    supervisorAgentTalk = false;
                    supervisorAgentConnectionChangedEventArgs.DisplayedAgentSupervisorConnection = DisplayedAgentSupervisorConnection.Disconnected;
                    this.InvokeEventHandler(SupervisorAgentConnectionChanged, supervisorAgentConnectionChangedEventArgs);
                }
                catch (Exception e)
                {
                    Logger.ErrorException(e);
                }
            }

            public virtual void HangUpAgent()
            {
            }

            /// <summary>
            /// Only raises SupervisorLoggedOut; no logout message is sent from here.
            /// </summary>
            public void LogoutSupervisor()
            {
                this.InvokeEventHandler(SupervisorLoggedOut, EventArgs.Empty);
            }

            /// <summary>
            /// Delegates to SoftphoneController, which must have been assigned before this is
            /// called.
            /// </summary>
            public void AnswerCall()
            {
                softphoneController.AnswerCall();
            }

            /// <summary>
            /// Ends the monitoring session first, then sends CommandHangUp for the supervisor's own
            /// agent id.
            /// </summary>
            public void HangUpCall()
            {
                DisconnectAgent();
                SupervisorAgent.Send(new Acd.Commands.CommandHangUp(SupervisorAgent.GetAgentId));
            }

            #endregion

            /// <summary>
            /// Raises ValueChanged inside its own try/catch, so a subscriber's exception is logged
            /// here.
            /// </summary>
            private void InvokeChanged()
            {
                try
                {
                    this.InvokeEventHandler(ValueChanged, EventArgs.Empty);
                }
                catch (Exception ex)
                {
                    Logger.ErrorException(ex);
                }
            }

            /// <summary>
            /// ACD overload: tags the simplified state with Service.ACD.
            /// </summary>
            protected void InvokeAgentStateChanged(SimplifiedAgentStateValues simplifiedAgentStateValue)
            {
                this.InvokeEventHandler(AgentStateChanged, new AgentStateChangedEventArgs(simplifiedAgentStateValue, Service.ACD));
            }

            /// <summary>
            /// Dialer overload: the raw AgentStateValue is tagged with Service.OM, so subscribers
            /// can tell the two sources apart by the service.
            /// </summary>
            protected void InvokeAgentStateChanged(AgentStateValue dialerAgentState)
            {
                this.InvokeEventHandler(AgentStateChanged, new AgentStateChangedEventArgs(dialerAgentState, Service.OM));
            }
            /// <summary>
            /// Raises FirstCallStatusChanged with the given flag wrapped in BoolEventArgs.
            /// </summary>
            protected void InvokeFirstCallStatusChanged(bool firstCall)
            {
                this.InvokeEventHandler(FirstCallStatusChanged, new BoolEventArgs(firstCall));
            }
            
            /// <summary>
            /// Raises the connection event with the shared args object, for derived classes that
            /// have just changed its fields.
            /// </summary>
            protected void InvokeAgentConnectionChanged()
            {
                this.InvokeEventHandler(SupervisorAgentConnectionChanged, SupervisorAgentConnectionChangedEventArgs);
            }
            protected void InvokeValueChanged()
            {
                this.InvokeEventHandler(ValueChanged, EventArgs.Empty);
            }

        }
    }
