/*
 * Defines the abstract client-side agent that owns the connections to the agent server, routes
 * incoming messages to handlers and sends or queues outgoing ones. Init creates a live connection
 * and a transfer connection and wires their events here, and it reuses an init response cached
 * statically per init data. Login then sends a login request, and a LoginConfirm fills the agent
 * info, flushes the queued messages and may ask for the client cache. A general response is routed
 * a second time by the id of the message it answers. Shutdown saves the client cache and then
 * sends ClientExit, either through callbacks or by waiting on handshakes, before the connections
 * are disposed.
 */
using AgentClient.CrossCutting;
using AgentClient.Core.Common.AuditTrail;
using AgentClient.Core.Common.ClientCache;
using AgentClient.Core.Common.ShellExecute;
using AgentClient.Core.Communication;
using AgentClient.Core.CustomEventArgs;
using AgentClient.Core.Enums;
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Reflection;
using System.Runtime.Remoting.Messaging;
using System.Text;
using System.Threading;
using Logger = AgentClient.CrossCutting.Logger.Logger;
using ThreadSafe = AgentClient.CrossCutting.Logger.ThreadSafe;

namespace AgentClient.Core.Common
{
    /// <summary>
    /// Base type for the concrete agent and supervisor classes chosen in CreateAgent; subclasses
    /// supply IsClientCacheSupported and may override the remote-command and login hooks.
    /// </summary>
    public abstract class Agent : ControllerBase, IDisposable, IAgentInfo, IIncomingMessageBroker
    {
        #region Nested Types

        /// <summary>
        /// Returned by Send so a caller can read a message's transaction id later; the lambda reads
        /// TransactionId only when the delegate is invoked.
        /// </summary>
        public delegate int TransActionId();

        #endregion

        #region Define Types

        private bool isDisposed;

        /// <summary>
        /// The main server connection; the LiveConnection property sets it, attaches or detaches
        /// its event handlers and disposes the connection it replaces.
        /// </summary>
        [ExtendFieldLog] private LiveConnection liveConnection;
        [ExtendFieldLog] private TransferConnection transferConnection;
        private DataConnection dataConnection;
        [ExtendFieldLog] private IClientInitData clientInitData;
        private LoginData loginData;
        /// <summary>
        /// The last LoginConfirm received; most agent-info accessors fall back to 0, false or an
        /// empty string while it is null.
        /// </summary>
        [ExtendFieldLog] private LoginConfirm info;

        private readonly DateTime objectBirthday;
        private readonly PowerMessageRouter messageRouter;
        private readonly PowerMessageRouter generalResponseRouter;
        /// <summary>
        /// Messages that could not go out on the live connection; created on first use and drained
        /// by FlushCache after a successful login.
        /// </summary>
        private Queue<OutgoingMessage> messageCache;
        /// <summary>
        /// Lock object for messageCache, created on demand through GetCacheSync.
        /// </summary>
        private object cacheSync;
        [ExtendFieldLog] private readonly ClientCache.ClientCache clientCache;
        /// <summary>
        /// Last state reported through AgentOnlineStateChanged; starts as Offline and is updated
        /// only in ChangeAgentOnlineState.
        /// </summary>
        private AgentOnlineStates agentOnlineState;
        private readonly Service service;
        /// <summary>
        /// Set once StartClientExitProcedure has sent the client cache; read through
        /// IsClientExitStarted.
        /// </summary>
        private bool isClientExitStarted;
        /// <summary>
        /// Once true, Send queues messages instead of sending them, and the transfer and data sends
        /// drop them.
        /// </summary>
        private bool isClientExitReady;
        /// <summary>
        /// Set by the cache-save handshake callback so that StartClientExitProcedure runs its save
        /// only once.
        /// </summary>
        private bool clientCacheSaved;
        private string applicationVersion;
        private bool transferChannelActive;
        private bool dataChannelActive;
        /// <summary>
        /// TAPI number from the last AcdClientCommAgentTapiLineInfo message;
        /// TapiControllerPermLineId uses it when the login info gives 0.
        /// </summary>
        private int tapiInfo;
        /// <summary>
        /// Fresh per instance and used only for logging and for subclasses through AgentGuid.
        /// </summary>
        private readonly Guid agentGuid = Guid.NewGuid();
        /// <summary>
        /// Built once in the constructor and built again by the first Init overload, which also
        /// applies the customer filter.
        /// </summary>
        private ShellExecuteCaller shellExecuteCaller;
        private bool blendingPartnerLoggedIn = false;

        #region Response Cache

        /// <summary>
        /// Indicates whether a response to the sent init request was already received and is stored in the local static cache.
        /// </summary>
        /// <param name="initData">Init data used to send the init request.</param>
        /// <returns><c>True</c> when a fitting response is stored in the local static cache, otherwise <c>false</c>.</returns>
        private static bool IsInitResponseAvailable(IClientInitData initData)
        {
            // Dictionary.ContainsKey throws on a null key, so the catch turns a missing init data
            // into a plain false; the match uses whatever equality IClientInitData implements.
            try
            {
                return initResponses.ContainsKey(initData);
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Static, so every Agent in the process shares it; an init response received for one init
        /// data lets a later Init with equal data skip the init request. OnInitResponseReceived
        /// writes it under a Monitor lock on the dictionary itself.
        /// </summary>
        private static readonly Dictionary<IClientInitData, InitResponse> initResponses =
            new Dictionary<IClientInitData, InitResponse>();

        #endregion

        #endregion

        #region Properties

        /// <summary>
        /// Static and shared by all agents; SetServerInterfaceId sets it whenever a LoginConfirm
        /// arrives.
        /// </summary>
        public static int ServerInterfaceId { get; private set; }

        #endregion

        #region Constructors

        /// <summary>
        /// Captures the creating thread's SynchronizationContext and registers the base message
        /// handlers here, so they are in place before Init creates any connection that could
        /// deliver messages.
        /// </summary>
        protected Agent(Service service)
        {
            LocalNumberExtension = string.Empty;
            Logger.Trace("{0} object created", GetType().Name);
            this.service = service;
            SynchronizationContext = SynchronizationContext.Current;
            agentOnlineState = AgentOnlineStates.Offline;
            objectBirthday = DateTime.Now.ToLocalTime();
            messageRouter = new PowerMessageRouter();
            // Any message the router handles with build errors is reported back to the server as
            // an ErrorReport by HandleMessageRouterMessageHandled.
            MessageRouter.MessageHandled += HandleMessageRouterMessageHandled;
            generalResponseRouter = new PowerMessageRouter();
            clientCache = new ClientCache.ClientCache();
            shellExecuteCaller = new ShellExecuteCaller();
            RegisterMessageHandler();
        }

        /// <summary>
        /// Runs after the router handles a message; a message with BuildErrorCount above zero
        /// produces an ErrorReport that carries its id, its transaction id and the build error
        /// report, flagged with true.
        /// </summary>
        private void HandleMessageRouterMessageHandled(object sender, PowerMessage message)
        {
            if (message.BuildErrorCount > 0)
            {
                Send(new ErrorReport(this, string.Format("Message build error (MessageId={0}, TransactionId={1}): {2}", message.Id, message.TransactionId, message.GetBuildErrorReport()), true));
            }
        }

        ~Agent()
        {
            Dispose();
        }

        /// <summary>
        /// Maps service and user type to a concrete agent. For example Supervisor with OM returns a
        /// DialerSupervisor, while Demo with ACD reaches default and throws
        /// ArgumentOutOfRangeException; Admin and TapiController always throw.
        /// </summary>
        public static Agent CreateAgent(Service service, UserType type)
        {
            Logger.InfoM("Service: {0}, agent type: {1}", service, type);

            switch (type)
            {
                case UserType.Agent:
                    if (service == Service.ACD)
                    {
                        return new Acd.AcdAgent();
                    }
                    if (service == Service.OM)
                    {
                        return new Dialer.DialerAgent();
                    }
                    // The goto default sends every unmatched service for this user type to the
                    // throwing branch.
                    goto default;
                case UserType.Supervisor:
                    if (service == Service.ACD)
                    {
                        return new AgentClient.Core.Supervisor.AcdSupervisor();
                    }

                    if (service == Service.OM)
                    {
                        return new AgentClient.Core.Supervisor.DialerSupervisor();
                    }

                    goto default;
                case UserType.Demo:
                    if (service == Service.OM)
                    {
                        return new DialerDemo.DialerDemoAgent();
                    }

                    goto default;
                case UserType.Admin:
                case UserType.TapiController:
                    throw new ArgumentOutOfRangeException();
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// Base handlers for messages every agent type handles. A LoginAndSetNumber failure arrives
        /// as a GeneralResponse, so its handler sits on the general-response router and not on the
        /// main one.
        /// </summary>
        private void RegisterMessageHandler()
        {
            RegisterMessageHandler(PowerMessageId.LoginConfirm, HandleLoginConfirm);
            RegisterMessageHandler(PowerMessageId.ClientCacheGetResponse, HandleClientCacheGetResponse);
            RegisterMessageHandler(PowerMessageId.C2CRemoteControl, HandleRemoteCommand);
            RegisterMessageHandler(PowerMessageId.C2CLogEntryRequest, HandleLogEntryRequest);
            RegisterMessageHandler(PowerMessageId.GeneralResponse, HandleGeneralResponse);
            RegisterMessageHandler(PowerMessageId.SetClientChannelResponse, HandleSetChannelTypeResponse);
            RegisterMessageHandler(PowerMessageId.AcdClientCommAgentTapiLineInfo, HandleTapiLineInfoResponse);
            RegisterGeneralResponseHandler(PowerMessageId.AcdLoginAndSetNumber, (s, m) => HandleLoginAndSetNumberError(m as GeneralResponse));
        }

        /// <summary>
        /// Handles the error reception while trying to login and set the number.
        /// </summary>
        /// <param name="generalResponse"></param>
        private void HandleLoginAndSetNumberError(GeneralResponse generalResponse)
        {
            // With no subscriber there is nobody to tell, so the response code is not mapped at
            // all.
            if (NumberCompletionError == null)
                return;

            NumberCompletionErrorCauses cause;
            // RequestBlocked maps to a blacklisted number and OtherAgent to a number already in
            // use; every other code, Ok included, is reported as the service being unavailable.
            switch (generalResponse.Code)
            {
                case ResponseCode.RequestBlocked:
                    cause = NumberCompletionErrorCauses.AgentNumberOnBlackList;
                    break;

                case ResponseCode.OtherAgent:
                    cause = NumberCompletionErrorCauses.AgentNumberAlreadyInUse;
                    break;

                default:
                    cause = NumberCompletionErrorCauses.ServiceNotAvailableAtTheMoment;
                    break;
            }

            InvokeEventHandler(NumberCompletionError, new NumberCompletionErrorEventArgs(cause));
        }

        /// <summary>
        /// Handlers registered here are called with the GeneralResponse whose AffectedMessageId
        /// equals messageId, and not for a message with that id itself.
        /// </summary>
        internal void RegisterGeneralResponseHandler(PowerMessageId messageId, MessageHandler handler)
        {
            generalResponseRouter.RegisterMessageHandler(messageId, handler);
        }

        internal void DeregisterGeneralResponseHandler(PowerMessageId messageId, MessageHandler handler)
        {
            generalResponseRouter.DeregisterMessageHandler(messageId, handler);
        }

        /// <summary>
        /// Removes every general-response handler belonging to target, for an object that
        /// unsubscribes all at once.
        /// </summary>
        internal void DeregisterGeneralResponseHandler(object target)
        {
            generalResponseRouter.DeregisterMessageHandler(target);
        }

        /// <summary>
        /// Registered only for PowerMessageId.GeneralResponse, so the cast holds; the response is
        /// dispatched again, this time keyed by the id of the request it answers.
        /// </summary>
        private void HandleGeneralResponse(object sender, PowerMessage message)
        {
            GeneralResponse response = (GeneralResponse)message;
            generalResponseRouter.HandleMessage(response.AffectedMessageId, message);
        }

        #endregion

        #region #### ShellExecute stuff ####

        /// <summary>
        /// Executes a registered command synchronously by using the current calling thread context
        /// and returns the process exit code.
        /// </summary>
        /// <param name="executeCall">Command settings.</param>
        /// <returns>the process exit code</returns>
        public int ExecuteShellCall(ShellExecuteCall executeCall)
        {
            return shellExecuteCaller.Execute(executeCall);
        }

        /// <summary>
        /// Executes a registered command in own thread context and with STA option.
        /// </summary>
        /// <param name="executeCall">Command settings.</param>
        public void ExecuteShellCallInOwnThread(ShellExecuteCall executeCall)
        {
            shellExecuteCaller.ExecuteInOwnThread(executeCall);
        }

        #endregion #### ShellExecute stuff ####

        #region Init / Login

        /// <summary>
        /// Must run before Login, which throws while LiveConnection is null. Assigning the
        /// connection properties disposes any earlier connections and attaches this agent's
        /// handlers to the new ones.
        /// </summary>
        public void Init(IClientInitData clientInitData)
        {
            Logger.Trace("Init {0} {1}", this, clientInitData);
            LiveConnection = new LiveConnection();
            TransferConnection = new TransferConnection();
            // Set before the cache lookup and before LiveConnection.Init, because
            // OnInitResponseReceived stores the response under this same field.
            ClientInitData = clientInitData;
            shellExecuteCaller = new ShellExecuteCaller();
            // The fresh caller is filtered by customer id, so commands allowed for one customer do
            // not carry over after an Init for another.
            shellExecuteCaller.SetFilter(clientInitData.CustomerId);
            // When an equal init data already received a response, the live connection starts from
            // that response and no InitRequest is sent.
            if (IsInitResponseAvailable(clientInitData))
            {
                // A previous InitResponse is already available -> use it!
                var initResponse = initResponses[clientInitData];
                LiveConnection.Init(clientInitData, initResponse, new NullCrypter());
            }
            else
            {
                // Sorry, no previous InitResponse for this InitRequest was can be found -> go ahead!
                RequestMessage initRequest = new InitRequest(clientInitData);
                LiveConnection.Init(clientInitData, initRequest, new NullCrypter());
            }
            // The transfer connection is only initialised here; its socket opens later in
            // OpenTransferChannel once a session key is available.
            TransferConnection.Init(clientInitData, new NullCrypter());
        }

        /// <summary>
        /// Raised when the live connection switches server. The transfer and data connections copy
        /// that server's name, URL, port, priority and a clone of its TCP connection, and they add
        /// the proxy address and port when ClientInitData.UseProxy is set.
        /// </summary>
        private void HandleAgentServerLiveConnectionChanged(object sender, EventArgs e)
        {
            if (TransferConnection != null && LiveConnection != null && LiveConnection.AgentServerConnection != null)
            {
                if (ClientInitData != null && ClientInitData.UseProxy)
                {
                    TransferConnection.AgentServerConnection = new TransferAgentServerConnection(LiveConnection.AgentServerConnection.Name,
                        LiveConnection.AgentServerConnection.Url, LiveConnection.AgentServerConnection.Port, LiveConnection.AgentServerConnection.Priory, LiveConnection.AgentServerConnection.TcpConnectionClone, ClientInitData.ProxyAddress, ClientInitData.ProxyPort);
                }
                else
                {
                    TransferConnection.AgentServerConnection = new TransferAgentServerConnection(LiveConnection.AgentServerConnection.Name,
                        LiveConnection.AgentServerConnection.Url, LiveConnection.AgentServerConnection.Port, LiveConnection.AgentServerConnection.Priory, LiveConnection.AgentServerConnection.TcpConnectionClone);
                }
            }

            if (DataConnection != null && LiveConnection != null && LiveConnection.AgentServerConnection != null)
            {
                if (ClientInitData.UseProxy)
                {
                    DataConnection.AgentServerConnection = new DataAgentServerConnection(LiveConnection.AgentServerConnection.Name,
                        LiveConnection.AgentServerConnection.Url, LiveConnection.AgentServerConnection.Port, LiveConnection.AgentServerConnection.Priory, LiveConnection.AgentServerConnection.TcpConnectionClone, ClientInitData.ProxyAddress, ClientInitData.ProxyPort);
                }
                else
                {
                    DataConnection.AgentServerConnection = new DataAgentServerConnection(LiveConnection.AgentServerConnection.Name,
                        LiveConnection.AgentServerConnection.Url, LiveConnection.AgentServerConnection.Port, LiveConnection.AgentServerConnection.Priory, LiveConnection.AgentServerConnection.TcpConnectionClone);
                }
            }
        }

        /// <summary>
        /// Starts from an init response the caller already holds and never sends an InitRequest.
        /// Unlike the other overload it keeps the existing shell-execute caller and assigns
        /// ClientInitData only after both connections are initialised.
        /// </summary>
        public void Init(IClientInitData clientInitData, IInitResponse initResponse)
        {
            Logger.Trace("Init {0} {1}", this, clientInitData);
            LiveConnection = new LiveConnection();
            TransferConnection = new TransferConnection();
            LiveConnection.Init(clientInitData, initResponse, new NullCrypter());
            TransferConnection.Init(clientInitData, new NullCrypter());
            ClientInitData = clientInitData;
        }

        /// <summary>
        /// Non-blended login in which the callback supplies the init data that the request includes
        /// for the second service.
        /// </summary>
        public void Login(LoginData loginData, GetClientInitData getClientInitData)
        {
            Login(loginData, false, getClientInitData);
        }

        /// <summary>
        /// Plain login. The request includes no second init data and uses the server interface id
        /// from InitResponse, or a fixed id when no init response exists yet.
        /// </summary>
        public void Login(LoginData loginData)

        {
            if (LiveConnection == null)
                throw new InvalidOperationException("Connection is null, call 'Init' first");
            // Stored so that HandleLoginConfirm can update its Pin and AgentUserName can read it.
            this.loginData = loginData;
            LiveConnection.Login(new LoginRequest(loginData, false, clientInitData, null, InitResponse != null ? InitResponse.ServerInterfaceId : (ushort)18));
        }

        private void Login(LoginData loginData, bool blended, GetClientInitData getClientInitData)
        {
            // Asks the callback for init data, passing the current download hash and a service
            // value chosen by whether the current service is ACD, and then forwards to the
            // internal overload.
            Login(loginData, blended, getClientInitData(clientInitData.DownloadHash,
                (Service)(clientInitData.Service == Service.ACD ? 2 : 1)));
        }

        /// <summary>
        /// Same as the plain login, but the request also carries the blended flag and the second
        /// init data.
        /// </summary>
        internal void Login(LoginData loginData, bool blended, ClientInitData blendingClientInitData)
        {
            if (LiveConnection == null)
                throw new InvalidOperationException("Connection is null, call 'Init' first");

            this.loginData = loginData;
            LiveConnection.Login(new LoginRequest(loginData, blended, clientInitData, blendingClientInitData, InitResponse != null ? InitResponse.ServerInterfaceId : (ushort)18));
        }

        /// <summary>
        /// Sets the static ServerInterfaceId and the global stammdata flag, which is true from 21
        /// upward: 20 gives false and 21 gives true.
        /// </summary>
        private void SetServerInterfaceId(int miv)
        {
            ServerInterfaceId = miv;
            GlobalConstantValues.IsAsSupportingNewStammdata = ServerInterfaceId >= 21;
        }

        #endregion

        #region Connection

        /// <summary>
        /// Does nothing when HTTP is in use, when the transfer connection has no session key yet or
        /// when the channel is already marked active. The session key comes from
        /// HandleSessionKeyChanged.
        /// </summary>
        internal void OpenTransferChannel()
        {
            if (ClientInitData.UseHttp)
                return;

            if (!TransferConnection.SessionKeyAvailable || TransferChannelActive)
                return;

            TransferConnection.OpenSocket();
        }

        private void OpenDataChannel()
        {
            // the data channel is turned off
        }

        /// <summary>
        /// Sends the channel request over the data channel itself; HandleSetChannelTypeResponse
        /// handles the reply.
        /// </summary>
        private void SendOpenDataChannelRequest()
        {
            Logger.DebugM("");

            Send(new AgentClient.Core.Supervisor.Messages.SetClientChannelRequest(AgentId, ChannelType.Data), ChannelType.Data);
        }

        /// <summary>
        /// Acts only on replies for the Data channel. Ok and FeatureNotActivated set the active
        /// flag, OtherAgent and InvalidSessionKey close the data socket, and any other code is
        /// ignored.
        /// </summary>
        private void HandleSetChannelTypeResponse(object sender, PowerMessage message)
        {
            var response = (AgentClient.Core.Supervisor.Messages.SetClientChannelResponse)message;
            Logger.DebugM(string.Format("Type={0}, Code={1}", response.ChannelType, response.ResponseCode));
            if (response.ChannelType == ChannelType.Data)
            {
                switch (response.ResponseCode)
                {
                    case ResponseCode.Ok:
                        DataChannelActive = true;
                        break;
                    case ResponseCode.FeatureNotActivated:
                        DataChannelActive = false;
                        break;
                    case ResponseCode.OtherAgent:
                        CloseDataSocket();
                        break;
                    case ResponseCode.InvalidSessionKey:
                        CloseDataSocket();
                        break;
                }
            }
        }

        /// <summary>
        /// Keeps only the TAPI number, for TapiControllerPermLineId to use when the login info
        /// gives none.
        /// </summary>
        private void HandleTapiLineInfoResponse(object sender, PowerMessage message)
        {
            var response = (AgentClient.Core.Acd.Commands.AcdAgentTapiLineInfo)message;
            tapiInfo = response.TapiNumber;
        }

        private bool DataChannelActive
        {
            get { return false; } // the data channel is turned off
            set { dataChannelActive = value; }
        }

        /// <summary>
        /// The getter is private and the setter internal, so other classes in the assembly mark the
        /// channel active while only this class reads the flag.
        /// </summary>
        internal bool TransferChannelActive
        {
            private get { return transferChannelActive; }
            set { transferChannelActive = value; }
        }

        /// <summary>
        /// Resets the transfer connection's crypter before client-to-client traffic;
        /// TransferConnection must already be set.
        /// </summary>
        internal void PrepareSocketForC2CCommunication()
        {
            TransferConnection.ResetCrypter();
        }

        /// <summary>
        /// Returns early when there is no transfer connection or the channel is not marked active;
        /// otherwise it closes the socket and clears the flag.
        /// </summary>
        internal void CloseTransferSocket()
        {
            if (TransferConnection == null || !TransferChannelActive)
                return;

            Logger.Debug("{0}.{1}", MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);
            TransferConnection.CloseSocket();
            TransferChannelActive = false;
        }

        private void CloseDataSocket()
        {
            if (DataConnection == null || !DataChannelActive)
                return;

            Logger.Debug("{0}.{1}", MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);
            DataConnection.CloseSocket();
            DataChannelActive = false;
        }

        #endregion

        #region accessors

        internal LoginData LoginData
        {
            get { return loginData; }
        }

        /// <summary>
        /// True only when a live connection exists and holds a login response marked successful.
        /// </summary>
        internal bool IsLoggedIn
        {
            get { return liveConnection != null && liveConnection.LoginResponse != null && liveConnection.LoginResponse.Successful; }
        }

        #endregion

        #region MessageHandling

        /// <summary>
        /// Wraps any router exception in a generic Exception that keeps the original as
        /// InnerException, so callers see one exception type.
        /// </summary>
        public void RegisterMessageHandler(PowerMessageId messageId, MessageHandler handler)
        {
            try
            {
                MessageRouter.RegisterMessageHandler(messageId, handler);
            }
            catch (Exception ex)
            {
                throw new Exception("RegisterMessageHandler failed!", ex);
            }
        }

        public void DeregisterMessageHandler(PowerMessageId messageId, MessageHandler handler)
        {
            try
            {
                MessageRouter.DeregisterMessageHandler(messageId, handler);
            }
            catch (Exception ex)
            {
                throw new Exception("DeRegisterMessageHandler failed!", ex);
            }
        }

        /// <summary>
        /// Removes every handler belonging to target from the main router.
        /// </summary>
        internal void DeregisterMessageHandler(object target)
        {
            MessageRouter.DeregisterMessageHandler(target);
        }

        /// <summary>
        /// Registered for LoginConfirm. It stores the info and sets the server interface id before
        /// raising FeaturesChanged and calling the virtual hook, so handlers already see the new
        /// info; on success it then marks the live connection logged in and raises LoginConfirmed.
        /// </summary>
        private void HandleLoginConfirm(object sender, PowerMessage message)
        {
            Logger.TraceM("{0}", message);
            info = message as LoginConfirm;
            if (info != null)
            {
                SetServerInterfaceId(info.ServerInterfaceId);
                // The anonymous handler goes on the LoginConfirm object that was just received, so
                // CompleteNumberChanged follows number changes on the current info object.
                info.CompleteNumberChanged += delegate
                {
                    InvokeCompleteNumberChanged();
                };
                InvokeFeaturesChanged();
                // Virtual hook; the base version asks for the client cache and flushes queued
                // messages when the login succeeded.
                HandleLoginConfirm(info);

                if (info.Successful)
                {
                    liveConnection.LoginSuccess();
                    InvokeLoginConfirmed();

                    // An empty or missing pin leaves the stored login data as it was.
                    if (!string.IsNullOrEmpty(info.LoginPin))
                    {
                        // Update LoginData so we can "resend" the login on WakeUp
                        loginData.Pin = info.LoginPin;
                    }
                }

                // Closes the data socket when the server reports no data channel support while the
                // channel is marked active.
                if (!info.DataChannelSupported && DataChannelActive)
                {
                    CloseDataSocket();
                }
            }
            else
                Logger.WarnM("Type: {0}. Expected: {1}", message.GetType(), typeof(LoginConfirm));
        }

        /// <summary>
        /// Does nothing for a failed login. It asks for the client cache once, only when the cache
        /// is not yet initialised and this agent type supports it, and then resends every message
        /// queued while offline.
        /// </summary>
        protected virtual void HandleLoginConfirm(LoginConfirm loginConfirm)
        {
            if (!loginConfirm.Successful)
                return;

            if (!clientCache.IsInitialized && IsClientCacheSupported)
                InquiryClientCache();

            FlushCache();
        }

        /// <summary>
        /// Public entry point that throws InvalidOperationException for agent types without
        /// client-cache support; the reply reaches HandleClientCacheGetResponse.
        /// </summary>
        public void InquiryClientCache()
        {
            Logger.DebugM("IsClientCacheSupported=" + IsClientCacheSupported);

            if (!IsClientCacheSupported)
                throw new InvalidOperationException("client cache is not supported for this agent!");
            Send(new ClientCacheGetRequest(GetAgentId));
        }

        protected abstract bool IsClientCacheSupported { get; }

        /// <summary>
        /// The Invoke methods below catch and log exceptions thrown by subscribers, so a failing
        /// handler cannot stop the message handler that raised the event.
        /// </summary>
        private void InvokeLoginConfirmed()
        {
            try
            {
                if (LoginConfirmed != null)
                    LoginConfirmed(this, EventArgs.Empty);
            }
            catch (Exception ex)
            {
                Logger.ErrorException(ex);
            }
        }

        private void InvokeClientVoIPCommand(RemoteControl remoteControl)
        {
            try
            {
                if (ClientVoIPCommand != null)
                    ClientVoIPCommand(this, new ClientVoIPCommandEventArgs(remoteControl));
            }
            catch (Exception ex)
            {
                Logger.ErrorException(ex);
            }
        }

        private void InvokeClientStop()
        {
            try
            {
                if (ClientStop != null)
                    ClientStop(this, EventArgs.Empty);
            }
            catch (Exception ex)
            {
                Logger.ErrorException(ex);
            }
        }

        private void InvokeClientRestart()
        {
            try
            {
                if (ClientRestart != null)
                    ClientRestart(this, EventArgs.Empty);
            }
            catch (Exception ex)
            {
                Logger.ErrorException(ex);
            }
        }

        /// <summary>
        /// indicates whether the tapi controler service is active and has assigned a perm line id
        /// </summary>
        public bool IsTapiControllerActive
        {
            get { return TapiControllerPermLineId != 0; }
        }

        /// <summary>
        /// Prefers the perm line id from the login info and falls back to the TAPI line info. For
        /// example info null and tapiInfo 5 gives 5, and info 7 with tapiInfo 5 gives 7.
        /// </summary>
        public int TapiControllerPermLineId
        {
            get
            {
                int permLineId = info?.TapiControllerPermLineId ?? 0;

                if (permLineId == 0
                    && tapiInfo != 0)
                {
                    permLineId = tapiInfo;
                }
                return permLineId;
            }
        }

        /// <summary>
        /// Zero until a LoginConfirm has been received.
        /// </summary>
        internal int StartTapiCallsCount
        {
            get { return info != null ? info.TapiControllerCallsCount : 0; }
        }

        /// <summary>
        /// Subclasses override this to allow using the messenger manually; the base agent never
        /// allows it.
        /// </summary>
        internal virtual bool AllowToUsingMessengerManually
        {
            get { return false; }
        }

        #endregion

        /// <summary>
        /// Loads the server's cached items into the client cache; a failed cast or load is logged
        /// and the cache stays as it was.
        /// </summary>
        private void HandleClientCacheGetResponse(object sender, PowerMessage message)
        {
            try
            {
                Logger.Trace("{0}.OnClientCacheGetResponse: {1}", GetType().Name, message);
                var response = (ClientCacheGetResponse)message;
                clientCache.SetClientCacheItems(response.ClientCacheItems);
            }
            catch (Exception ex)
            {
                Logger.ErrorException(ex);
            }
        }

        private void OnSessionFinished(object sender, EventArgs args)
        {
            try
            {
                InvokeEventHandler(SessionFinished, EventArgs.Empty);
            }
            catch (Exception ex)
            {
                Logger.ErrorException(ex);
            }
        }

        private void OnTransferSocketClosed(object sender, EventArgs e)
        {
            try
            {
                InvokeEventHandler(TransferSocketClosed, EventArgs.Empty);
            }
            catch (Exception ex)
            {
                Logger.ErrorException(ex);
            }
        }

        /// <summary>
        /// Clears the active flag and calls OpenDataChannel, whose body is empty, so no reconnect
        /// happens.
        /// </summary>
        private void OnDataSocketClosed(object sender, EventArgs e)
        {
            Logger.Debug(Logger.GetMyFullName());
            DataChannelActive = false;
            OpenDataChannel();
        }

        /// <summary>
        /// Dispatches remote-control commands from the server; a command not listed here is ignored
        /// without a reply.
        /// </summary>
        private void HandleRemoteCommand(object sender, PowerMessage message)
        {
            Logger.Trace("{0}.OnRemoteCommand: {1}", GetType().Name, message);
            var remoteControl = (RemoteControl)message;

            switch (remoteControl.Command)
            {
                case RemoteCommand.GetClientInfo:
                    HandleRemoteCommandGetClientInfo(remoteControl);
                    break;

                case RemoteCommand.TerminateClient:
                    HandleRemoteTerminateClient(remoteControl);
                    break;

                case RemoteCommand.LogAndTerminateClient:
                    HandleRemoteLogAndTerminateClient(remoteControl);
                    break;

                case RemoteCommand.RestartClient:
                    HandleRemoteRestartClient(remoteControl);
                    break;

                case RemoteCommand.MessageBox:
                    HandleRemoteCommandMessageBox(remoteControl);
                    break;

                case RemoteCommand.MakeVoipCall:
                case RemoteCommand.AnswerVoipCall:
                case RemoteCommand.EndVoipCall:
                case RemoteCommand.UserReady:
                    HandleRemoteCommandVoip(remoteControl);
                    break;
            }
        }

        /// <summary>
        /// Logs the arrival of the command back to the requester before raising ClientVoIPCommand.
        /// </summary>
        private void HandleRemoteCommandVoip(RemoteControl remoteControl)
        {
            Send(new AgentClient.Core.RemoteAgent.LogEntryTransfer(remoteControl, string.Format("{0}: Command '{1}' has arrived\n", remoteControl.OwnConnectionName, remoteControl.Command)));
            InvokeClientVoIPCommand(remoteControl);
        }

        /// <summary>
        /// Blocks the handling thread for one second after queuing the log transfer and then raises
        /// ClientStop; any exception is logged.
        /// </summary>
        protected virtual void HandleRemoteTerminateClient(RemoteControl remoteControl)
        {
            try
            {
                Send(new AgentClient.Core.RemoteAgent.LogEntryTransfer(remoteControl, string.Format("{0}: Command '{1}' has arrived and Client get signal to shut down\n", remoteControl.OwnConnectionName, remoteControl.Command)));
                Thread.Sleep(1000); // wait 1 s to let the log transfer be sent to the Server

                InvokeClientStop();
            }
            catch (Exception ex)
            {
                Logger.ErrorException(ex);
            }
        }

        /// <summary>
        /// Builds a temp-path file name from Logger.LogFileName for this agent, customer and
        /// current time, appends "_" plus the parameter when it is not empty, then
        /// "_terminate.log", and writes the log there. Whether or not the write succeeds, it then
        /// runs the normal terminate procedure.
        /// </summary>
        protected virtual void HandleRemoteLogAndTerminateClient(RemoteControl remoteControl)
        {
            // try to write logfile on Agent disk and inform Server because of disk access
            try
            {
                 string supervisorUser = remoteControl?.Parameter;
                 string logFilename = Path.GetTempPath() + Logger.LogFileName(AgentId, CustomerId, DateTime.Now.ToString("yyyyMMdd_HHmmss"));
                 
                if (!string.IsNullOrEmpty(supervisorUser))
                {
                    logFilename = logFilename + @"_" + supervisorUser;
                }
                logFilename += "_terminate.log";

                Send(new AgentClient.Core.RemoteAgent.LogEntryTransfer(remoteControl, string.Format("{0}: Command '{1}' has arrived and Client write logfile to '{2}'.\n", remoteControl.OwnConnectionName, remoteControl.Command, logFilename)));
                Logger.WriteOnDisk(logFilename);
            }
            catch (Exception ex)
            {
                // inform Server because of disk access failure
                Send(new AgentClient.Core.RemoteAgent.LogEntryTransfer(remoteControl, string.Format("{0}: Command '{1}' cannot write log file because of: '{2}'.\n", remoteControl.OwnConnectionName, remoteControl.Command, ex.ToString())));
            }

            // perform normal terminate procedure as the next step
            HandleRemoteTerminateClient(remoteControl);
        }

        /// <summary>
        /// Raises ClientRestart and then still reports the command as not implemented for this
        /// type; subclasses override it.
        /// </summary>
        protected virtual void HandleRemoteRestartClient(RemoteControl remoteControl)
        {
            InvokeClientRestart();
            // inform server because of not working derivative
            Send(new AgentClient.Core.RemoteAgent.LogEntryTransfer(remoteControl, string.Format("{0}: Command '{1}' is not implemented in this derivative ({2})\n", remoteControl.OwnConnectionName, remoteControl.Command, GetType())));
        }

        /// <summary>
        /// Replies with a text block holding a header, GetAgentInfo and the current log row count.
        /// </summary>
        private void HandleRemoteCommandGetClientInfo(IRemoteInfo remoteControl)
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine("---------------------------------------------------------------------------------------------")
              .AppendLine("Information about " + remoteControl.OwnConnectionName)
              .AppendLine("---------------------------------------------------------------------------------------------");

            sb.Append(GetAgentInfo())
              .AppendLine("---------------------------------------------------------------------------------------------")
              .AppendLine(string.Format("\tLog rows:\t\t{0}", Logger.Count))
              .AppendLine("---------------------------------------------------------------------------------------------");

            Send(new AgentClient.Core.RemoteAgent.LogEntryTransfer(remoteControl, sb.ToString()));
        }

        protected virtual void HandleRemoteCommandMessageBox(RemoteControl remoteControl)
        {
            // inform server because of not working derivative
            Send(new AgentClient.Core.RemoteAgent.LogEntryTransfer(remoteControl, string.Format("{0}: Command '{1}' is not implemented in this derivative ({2})\n", remoteControl.OwnConnectionName, remoteControl.Command, GetType())));
        }

        /// <summary>
        /// Each returned log row goes out as its own LogEntryTransfer; the GetLastXRows and
        /// GetXyRows ranges come from the request parameters, and unknown commands are ignored.
        /// </summary>
        private void HandleLogEntryRequest(object sender, PowerMessage message)
        {
            var request = (LogEntryRequest) message;

            switch (request.Command)
            {
                case LogfileCommand.GetLastXRows :
                    foreach (var row in Logger.GetLastXLogReports(request.Parameter1, 250, PowerMessage.S[2]))
                        Send(new AgentClient.Core.RemoteAgent.LogEntryTransfer(request, row));
                    break;
                case LogfileCommand.GetXyRows :
                    foreach (var row in Logger.GetXyLogReports(request.Parameter1, request.Parameter2, 250, PowerMessage.S[2]))
                        Send(new AgentClient.Core.RemoteAgent.LogEntryTransfer(request, row));
                    break;
                case LogfileCommand.StartLiveStream : // invokes for interactive showing of logfile, but not realized yet
                    Send(new AgentClient.Core.RemoteAgent.LogEntryTransfer(request, string.Format("{0}: Command '{1}' is not implemented in this derivative ({2})\n", request.OwnConnectionName, request.Command, GetType())));
                    break;
                case LogfileCommand.GetVoIPLogfile:
                    // don't use strings here because the may be long
                    foreach (var row in Logger.GetVoIpLogfile(250, PowerMessage.S[2]))
                        Send(new AgentClient.Core.RemoteAgent.LogEntryTransfer(request, row));
                    break;
            }
        }

        /// <summary>
        /// Shared MessageReceived handler for the live, transfer and data connections, so every
        /// channel feeds the same router. Exceptions from handlers are logged and not passed back
        /// to the connection.
        /// </summary>
        protected void OnMessageReceived(object sender, PowerMessage message)
        {
            try
            {
                MessageRouter.HandleMessage(message);
            }
            catch (Exception ex)
            {
                Logger.ErrorException(ex);
            }
        }

        private void OnLoginDenied(object sender, ILoginResponse response)
        {
            FireLoginDenied(response);
        }

        /// <summary>
        /// Closes the transfer and data sockets whenever the live connection is not Confirmed,
        /// passes the state on to both connections and maps it to an online state. States with no
        /// case, such as Unknown, become AgentOnlineStates.Unknown.
        /// </summary>
        protected virtual void OnLiveConnectionStateChanged(object sender, ConnectionStateChangedEventArgs args)
        {
            Logger.InfoM("current state: {0}", args.CurrentState);

            // The address text is the connection name, a space and then IP and port joined by a
            // colon.
            var address = string.Format("{2} {0}:{1}", args.IpAddress, args.Port, args.Name);
            var newOnlineState = AgentOnlineStates.Unknown;

            if (args.CurrentState != ConnectionState.Confirmed)
            {
                if (TransferConnection != null && TransferConnection.AgentServerConnection != null)
                    CloseTransferSocket();
                if (DataConnection != null && DataConnection.AgentServerConnection != null)
                    CloseDataSocket();
            }

            if (DataConnection != null)
                DataConnection.State = args.CurrentState;
            if (TransferConnection != null)
                TransferConnection.State = args.CurrentState;

            switch (args.CurrentState)
            {
                case ConnectionState.Closed:
                    newOnlineState = AgentOnlineStates.Offline;
                    break;

                case ConnectionState.ProxyAuthentication:
                    newOnlineState = AgentOnlineStates.ProxyAuthentication;
                    break;

                case ConnectionState.Preparing:
                case ConnectionState.Connecting:
                case ConnectionState.Initialisation:
                    newOnlineState = AgentOnlineStates.Connecting;
                    break;

                case ConnectionState.Connected:
                case ConnectionState.Confirmation:
                    newOnlineState = AgentOnlineStates.ServerAuthentication;
                    break;

                case ConnectionState.AutoConfirmation:
                    newOnlineState = AgentOnlineStates.OnlineBroken;
                    break;

                case ConnectionState.Confirmed:
                    newOnlineState = AgentOnlineStates.OnlineReady;
                    break;
            }
            ChangeAgentOnlineState(newOnlineState, address);
        }

        /// <summary>
        /// Requires a live connection; it delegates with no null check.
        /// </summary>
        internal ConnectionStateEventArgs GetConnectionState()
        {
            return liveConnection.GetConnectionState();
        }

        /// <summary>
        /// The event args are built before the field changes, so they carry both the new and the
        /// previous state.
        /// </summary>
        private void ChangeAgentOnlineState(AgentOnlineStates newState, string address)
        {
            try
            {
                var args = new AgentOnlineStatesEventArgs(newState, agentOnlineState, address);
                Logger.DebugM("from {0} to {1} ({2})", agentOnlineState, newState, address);
                agentOnlineState = newState;
                InvokeEventHandler(AgentOnlineStateChanged, args);
            }
            catch (Exception ex)
            {
                Logger.ErrorException(ex);
            }
        }

        /// <summary>
        /// Stores or replaces the response for the current ClientInitData under a lock on the
        /// shared dictionary. A response that is not an InitResponse throws on the cast, and
        /// finally still releases the lock.
        /// </summary>
        private void OnInitResponseReceived(object sender, IInitResponse response)
        {
            Monitor.Enter(initResponses);

            try
            {
                var correctType = (InitResponse)response;

                if (initResponses.ContainsKey(clientInitData))
                {
                    initResponses.Remove(clientInitData);
                }
                initResponses.Add(clientInitData, correctType);
            }
            finally
            {
                Monitor.Exit(initResponses);
            }
        }

        /// <summary>
        /// Returns early when nobody subscribed; otherwise it raises LoginDenied through
        /// ThreadSafe.Invoke.
        /// </summary>
        private void FireLoginDenied(ILoginResponse response)
        {
            if (LoginDenied == null)
                return;

            Logger.Debug("FireLoginDenied perform LoginDenied");
            ThreadSafe.Invoke(LoginDenied, this, response);
        }

        public event EventHandler<ProxyAuthenticationEventArgs> ProxyAuthenticationRequired;
        public event EventHandler ClientExitReady;
        public event EventHandler BeforeExitReady;
        public event EventHandler<AgentOnlineStatesEventArgs> AgentOnlineStateChanged;

        public event LoginDeniedHandler LoginDenied;

        public event EventHandler LoginConfirmed;
        public event EventHandler BlendingPartnerLoginConfirmed;
        public event EventHandler ClientStop;
        public event EventHandler ClientRestart;
        public event EventHandler<ClientVoIPCommandEventArgs> ClientVoIPCommand;
        public event EventHandler<AgentNumberEventArgs> CompleteNumberChanged;
        public event EventHandler FeaturesChanged;
        public event EventHandler<NumberCompletionErrorEventArgs> NumberCompletionError;
        public event EventHandler SessionFinished;
        public event EventHandler TransferSocketClosed;

        /// <summary>
        /// Tries to shutdown the client in the given time (milliseconds).
        /// If this time elapses the method returns.
        /// </summary>
        /// <param name="millisecondsTimeout">The time in milliseconds.</param>
        public void TryClientExit(int millisecondsTimeout)
        {
            Logger.TraceM("Username={0}, Timeout={1} ms", Name, millisecondsTimeout);
            if (liveConnection == null || GetAgentId() <= 0)
                return;

            clientCache.InvokeClosing();
            ClientCacheSetRequest cacheMessage = new ClientCacheSetRequest(GetAgentId, clientCache, null);

            AsyncResultHandshake asyncResultHandshake = LiveConnection.SendMessage(cacheMessage).ResultHandshake;
            if (asyncResultHandshake.AsyncWaitHandle.WaitOne(millisecondsTimeout, false))
            {
                ClientExit clientExitMessage = SendClientExit(null);
                asyncResultHandshake = LiveConnection.SendMessage(clientExitMessage).ResultHandshake;
                if (asyncResultHandshake.AsyncWaitHandle.WaitOne(millisecondsTimeout, false))
                {
                    Dispose();
                    IsClientExitReady = true;
                }
                else
                    clientExitMessage.Degenerate();
            }
            else
            {
                // On a timeout the pending message is degenerated and the method returns without
                // setting IsClientExitReady.
                cacheMessage.Degenerate();
            }
        }

        /// <summary>
        /// Asynchronous shutdown: saves the client cache, and its handshake callback sends
        /// ClientExit, whose callback disposes the connections and raises ClientExitReady. The
        /// clientCacheSaved check under the clientCache lock sends the save only once.
        /// </summary>
        public void StartClientExitProcedure()
        {
            Logger.TraceM("{0}", this);

            lock (clientCache)
            {
                if (clientCacheSaved)
                    return;

                clientCache.InvokeClosing();
                ClientCacheSetRequest cacheMessage = new ClientCacheSetRequest(GetAgentId,
                    clientCache, HandleClientCacheSetHandshakeCallBack);

                Send(cacheMessage);

                isClientExitStarted = true;
            }
        }

        /// <summary>
        /// Runs when the cache save is acknowledged; it records the save and moves on to
        /// ClientExit.
        /// </summary>
        private void HandleClientCacheSetHandshakeCallBack(IAsyncResult ar)
        {
            clientCacheSaved = true;
            Logger.TraceM("{0}", this);
            PrepareClientExit();
        }

        private void PrepareClientExit()
        {
            if (!isClientExitReady)
            {
                SendClientExit(HandleClientExitHandshakeCallBack);
            }
            else
            {
                IsClientExitReady = true;
            }
        }

        /// <summary>
        /// Raises BeforeExitReady before sending, so subscribers can act while the connection still
        /// accepts messages.
        /// </summary>
        private ClientExit SendClientExit(AsyncCallback callback)
        {
            var clientExit = new ClientExit(GetAgentId, callback);
            if (BeforeExitReady != null)
                BeforeExitReady(this, EventArgs.Empty);
            Send(clientExit);
            return clientExit;
        }

        /// <summary>
        /// Lets a subclass finish the exit sequence without a ClientExit handshake; it disposes
        /// both connections and marks exit ready.
        /// </summary>
        protected internal void InvokeClientExitHandshakeCallBack()
        {
            HandleClientExitHandshakeCallBack(null);
        }

        private void HandleClientExitHandshakeCallBack(IAsyncResult ar)
        {
            Logger.TraceM("{0}", this);
            liveConnection.Dispose();
            transferConnection.Dispose();
            IsClientExitReady = true;
        }

        /// <summary>
        /// The setter raises ClientExitReady only on a change from false to true; setting the same
        /// value again does nothing.
        /// </summary>
        internal bool IsClientExitReady
        {
            get { return isClientExitReady; }
            private set
            {
                if (isClientExitReady == value)
                    return;

                isClientExitReady = value;
                if (!isClientExitReady || ClientExitReady == null) return;

                Logger.Debug("Invoke ClientExitReady");
                InvokeEventHandler(ClientExitReady, EventArgs.Empty);
            }
        }

        internal virtual UserType UserType { get { return UserType.Agent; } }

        /// <summary>
        /// Sends on the live connection while one exists and exit is not ready; otherwise, or when
        /// sending throws, the message is queued for FlushCache. The returned delegate reads the
        /// message's transaction id when invoked.
        /// </summary>
        public TransActionId Send(OutgoingMessage message)
        {
            var transActionId = new TransActionId(() => message.TransactionId);

            try
            {
                if (LiveConnection != null && !isClientExitReady)
                {
                    LiveConnection.SendMessage(message);
                }
                else
                {
                    CacheMessage(message);
                }
            }
            catch (Exception ex)
            {
                Logger.ErrorException("Send failed, message will be cached", ex);
                CacheMessage(message);
            }

            return transActionId;
        }

        /// <summary>
        /// Sends each part in order and returns the delegate for the last part; a message with no
        /// parts returns the delegate for the whole message's transaction id.
        /// </summary>
        public TransActionId Send(OutboundMultiPartTransitMessage message)
        {
            var transActionId = new TransActionId(() => message.TransactionId);
            foreach (OutgoingMessage messagePart in message.GetMultiMessagePart())
            {
                transActionId = Send(messagePart);
            }
            return transActionId;
        }

        /// <summary>
        /// Unlike Send(message), a failure here is logged and the message is dropped, not queued.
        /// Channel types other than Transfer and Data go through the normal Send.
        /// </summary>
        internal void Send(OutgoingMessage message, ChannelType channelType)
        {
            try
            {
                switch (channelType)
                {
                    case ChannelType.Transfer:
                        SendViaTransferConnection(message);
                        break;
                    case ChannelType.Data:
                        SendViaDataConnection(message);
                        break;
                    default:
                        Send(message);
                        break;
                }
            }
            catch (Exception ex)
            {
                Logger.ErrorException("Send failed, message will be deleted", ex);
            }
        }

        /// <summary>
        /// Drops the message without notice when there is no transfer connection or exit is already
        /// ready.
        /// </summary>
        private void SendViaTransferConnection(OutgoingMessage message)
        {
            Logger.DebugM(string.Format("Message: Id={0}, TransactionId={1}", message.Id, message.TransactionId));
            if (TransferConnection != null && !isClientExitReady)
            {
                TransferConnection.SendMessage(message);
            }
        }

        private void SendViaDataConnection(OutgoingMessage message)
        {
            Logger.DebugM(string.Format("Message: Id={0}, TransactionId={1}", message.Id, message.TransactionId));
            if (DataConnection != null && !isClientExitReady)
                DataConnection.SendMessage(message);
        }

        /// <summary>
        /// Asks the server for the agent's state, tagging the query with Environment.TickCount.
        /// </summary>
        protected void RequeryAgentState()
        {
            Logger.Debug("{0}.{1}", MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);
            Send(new AgentStateQuery(GetAgentId, Environment.TickCount));
        }

        /// <summary>
        /// Monitor is reentrant, so this works when FlushCache, already holding the lock, calls
        /// Send and Send queues the message again.
        /// </summary>
        private void CacheMessage(OutgoingMessage message)
        {
            try
            {
                Monitor.Enter(GetCacheSync());
                if (messageCache == null)
                    messageCache = new Queue<OutgoingMessage>();

                messageCache.Enqueue(message);
            }
            catch (Exception ex)
            {
                Logger.ErrorException(ex);
            }
            finally
            {
                Monitor.Exit(GetCacheSync());
            }
        }

        private object GetCacheSync()
        {
            return cacheSync ?? (cacheSync = new object());
        }

        /// <summary>
        /// Takes the count first so that messages queued again during the flush are not retried in
        /// the same pass. For example with 3 queued and the send still failing, each message
        /// returns to the queue and the loop stops after three.
        /// </summary>
        private void FlushCache()
        {
            try
            {
                Monitor.Enter(GetCacheSync());
                if (messageCache == null)
                    return;

                Logger.Trace("FlushCache {0} messages", messageCache.Count);
                int pendingCount = messageCache.Count;
                while (pendingCount-- > 0 && messageCache.Count > 0)
                    Send(messageCache.Dequeue());
            }
            catch (Exception ex)
            {
                Logger.ErrorException(ex);
            }
            finally
            {
                Monitor.Exit(GetCacheSync());
            }
        }

        #region Accessors

        internal DateTime ObjectBirthday
        {
            get { return objectBirthday; }
        }

        public ConnectionState ConnectionState
        {
            get { return LiveConnection != null ? LiveConnection.State : ConnectionState.Unknown; }
        }

        internal AgentOnlineStates AgentOnlineState
        {
            get { return agentOnlineState; }
        }

        public InitResponse InitResponse
        {
            get { return liveConnection != null ? liveConnection.InitResponse as InitResponse : null; }
        }

        private string ServerName
        {
            get { return InitResponse != null ? InitResponse.AgentServerName : string.Empty; }
        }

        /// <summary>
        /// A zero TimeSpan until an init response exists.
        /// </summary>
        public TimeSpan DiffTimeSpan
        {
            get { return InitResponse != null ? InitResponse.DiffTimeSpanRoundOnHours : new TimeSpan(); }
        }

        internal Version ServerVersion
        {
            get { return InitResponse != null ? InitResponse.ServerVersion : new Version(); }
        }

        private string ServerMachineName
        {
            get { return InitResponse != null ? InitResponse.ServerMachineName : string.Empty; }
        }

        internal bool IsClientExitStarted
        {
            get { return isClientExitStarted; }
        }

        /// <summary>
        /// The setter detaches and disposes the old connection before taking the new one, then
        /// attaches this agent's handlers and gives it the SynchronizationContext of the thread
        /// doing the assignment.
        /// </summary>
        private LiveConnection LiveConnection
        {
            get
            {
                return liveConnection;
            }
            set
            {
                if (liveConnection != null)
                {
                    DeregisterConnectionEventHandler();
                    liveConnection.Dispose();
                }

                liveConnection = value;
                if (liveConnection == null) return;

                RegisterConnectionEventHandler();
                liveConnection.SynchronizationContext = SynchronizationContext.Current;
            }
        }

        /// <summary>
        /// Requires the live connection to be set; it reads its credentials directly.
        /// </summary>
        protected internal ICredentials ProxyCredentials
        {
            get { return liveConnection.GetCredentials; }
        }

        private void RegisterConnectionEventHandler()
        {
            Logger.Debug("{0}.{1}", MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);
            if (liveConnection != null)
            {
                liveConnection.StateChanged += OnLiveConnectionStateChanged;
                liveConnection.MessageReceived += OnMessageReceived;
                liveConnection.InitResponseReceived += OnInitResponseReceived;
                liveConnection.LoginDenied += OnLoginDenied;
                liveConnection.SessionFinished += OnSessionFinished;
                // The agent's own ProxyAuthenticationRequired delegate is added as it stands at
                // this moment, so subscribers added to the agent later are not included.
                liveConnection.ProxyAuthenticationRequired += ProxyAuthenticationRequired;
                liveConnection.AgentServerConnectionChanged += HandleAgentServerLiveConnectionChanged;
                liveConnection.SessionKeyChanged += HandleSessionKeyChanged;
            }
        }

        private void DeregisterConnectionEventHandler()
        {
            Logger.Debug(Logger.GetMyFullName());
            try
            {
                if (liveConnection != null)
                {
                    liveConnection.StateChanged -= OnLiveConnectionStateChanged;
                    liveConnection.MessageReceived -= OnMessageReceived;
                    liveConnection.InitResponseReceived -= OnInitResponseReceived;
                    liveConnection.LoginDenied -= OnLoginDenied;
                    liveConnection.SessionFinished -= OnSessionFinished;
                    liveConnection.ProxyAuthenticationRequired -= ProxyAuthenticationRequired;
                    liveConnection.AgentServerConnectionChanged -= HandleAgentServerLiveConnectionChanged;
                    liveConnection.SessionKeyChanged -= HandleSessionKeyChanged;
                }
            }
            catch (Exception ex)
            {
                Logger.ErrorException(ex);
            }
        }

        /// <summary>
        /// Passes the live session key to the transfer connection, which OpenTransferChannel needs
        /// before it opens the socket.
        /// </summary>
        private void HandleSessionKeyChanged(object sender, EventArgs e)
        {
            if (TransferConnection != null && LiveConnection != null)
                TransferConnection.SessionKey = LiveConnection.SessionKey;
        }

        /// <summary>
        /// Same pattern as LiveConnection: detach and dispose the old connection, then wire
        /// MessageReceived and SocketClosed on the new one.
        /// </summary>
        private TransferConnection TransferConnection
        {
            get
            {
                return transferConnection;
            }
            set
            {
                if (transferConnection != null)
                {
                    transferConnection.MessageReceived -= OnMessageReceived;
                    transferConnection.SocketClosed -= OnTransferSocketClosed;
                    transferConnection.Dispose();
                }

                transferConnection = value;
                if (transferConnection == null) return;

                transferConnection.MessageReceived += OnMessageReceived;
                transferConnection.SocketClosed += OnTransferSocketClosed;
                transferConnection.SynchronizationContext = SynchronizationContext.Current;
            }
        }

        /// <summary>
        /// Same pattern for the data connection, whose socket closing leads to OnDataSocketClosed.
        /// </summary>
        private DataConnection DataConnection
        {
            get
            {
                return dataConnection;
            }
            set
            {
                if (dataConnection != null)
                {
                    dataConnection.MessageReceived -= OnMessageReceived;
                    dataConnection.SocketClosed -= OnDataSocketClosed;
                    dataConnection.Dispose();
                }

                dataConnection = value;
                if (dataConnection == null) return;

                dataConnection.MessageReceived += OnMessageReceived;
                dataConnection.SocketClosed += OnDataSocketClosed;
                dataConnection.SynchronizationContext = SynchronizationContext.Current;
            }
        }

        public IClientInitData ClientInitData
        {
            get { return clientInitData; }
            private set { clientInitData = value; }
        }

        internal ClientCache.ClientCache ClientCache
        {
            get { return clientCache; }
        }

        #endregion

        /// <summary>
        /// Virtual text block for the GetClientInfo remote command; reading ClientInitData assumes
        /// Init has run.
        /// </summary>
        protected virtual string GetAgentInfo()
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine(string.Format("\tAgent:\t\t{0} (Id={1})", Name, AgentId));
            sb.AppendLine(string.Format("\tCustomer:\t\t{0} (Id={1})", ClientInitData.CustomerName, ClientInitData.CustomerId));
            sb.AppendLine(string.Format("\tAssembly:\t\t{0}", GetType().Assembly));
            sb.AppendLine(string.Format("\tGUID:\t\t\t{0}", GetType().GUID));
            sb.AppendLine(string.Format("\tSystemType:\t\t{0}", GetType().UnderlyingSystemType));
            sb.AppendLine(string.Format("\tAgentServer:\t{0} (V{1}) on {2}", ServerName, ServerVersion, ServerMachineName));
            sb.AppendLine(string.Format("\tObjectBirthday:\t{0}", objectBirthday.ToString("dd.MM.yyyy H:mm:ss.fff")));
            sb.AppendLine(string.Format("\tCLR version:\t{0}", Environment.Version));
            sb.AppendLine(string.Format("\tSystemDirectory:\t{0}", Environment.SystemDirectory));
            sb.AppendLine(string.Format("\tOSVersion:\t\t{0}", Environment.OSVersion));
            sb.AppendLine(string.Format("\tProcessorCount:\t{0}", Environment.ProcessorCount));
            sb.AppendLine(string.Format("\tMachineName:\t{0}", Environment.MachineName));
            sb.AppendLine(string.Format("\tUserDomainName:\t{0}", Environment.UserDomainName));
            sb.AppendLine(string.Format("\tUserName:\t\t{0}", Environment.UserName));
            return sb.ToString();
        }

        /// <summary>
        /// Queues an ErrorReport with the given description and ramses flag.
        /// </summary>
        internal void SendErrorReport(string description, bool ramses)
        {
            Send(new ErrorReport(this, description, ramses));
        }

        /// <summary>
        /// Disposes the live connection and clears several events so subscribers are no longer
        /// held. Setting LiveConnection to null then runs its setter, which detaches handlers and
        /// disposes the old connection again before clearing the field. The isDisposed flag makes
        /// later calls, including the finalizer's, return at once.
        /// </summary>
        public virtual void Dispose()
        {
            if (isDisposed)
                return;

            if (LiveConnection != null)
            {
                LiveConnection.Dispose();
                NumberCompletionError = null;
                DeregisterConnectionEventHandler();
                LiveConnection = null;
                AgentOnlineStateChanged = null;
                LoginConfirmed = null;
                LoginDenied = null;
                SessionFinished = null;
            }

            if (MessageRouter != null)
            {
                MessageRouter.MessageHandled -= HandleMessageRouterMessageHandled;
            }

            if (TransferConnection != null)
                TransferConnection.Dispose();
            if (DataConnection != null)
                DataConnection.Dispose();

            isDisposed = true;
        }

        protected bool IsDisposed
        {
            get { return isDisposed; }
        }

        #region Agent-Info delegations

        /// <summary>
        /// Zero until a LoginConfirm arrives; TryClientExit uses that 0 to decide it has nothing to
        /// shut down.
        /// </summary>
        public int AgentId
        {
            get { return info != null ? info.AgentId : 0; }
        }

        /// <summary>
        /// Returns the server session key
        /// </summary>
        /// <returns></returns>
        public string GetServerSessionkey()
        {
            return info != null ? info.ServerSessionKey : string.Empty;
        }

        /// <summary>
        /// A delegate, so messages built before login read the agent id when they call it, not when
        /// they are created.
        /// </summary>
        public GetId GetAgentId
        {
            get { return OnGetAgentId; }
        }

        private int OnGetAgentId()
        {
            return AgentId;
        }

        internal int CustomerId
        {
            get { return ClientInitData != null ? ClientInitData.CustomerId : 0; }
        }

        internal string CustomerName
        {
            get { return ClientInitData != null ? ClientInitData.CustomerName : string.Empty; }
        }

        public string Name
        {
            get { return info != null ? info.Name : string.Empty; }
        }

        public string ApplicationVersion
        {
            internal get { return applicationVersion; }
            set { applicationVersion = value; }
        }

        /// <summary>
        /// Ignored before login; otherwise the extension goes to the login info and the resulting
        /// complete number is logged.
        /// </summary>
        public void SetAgentNumberExtension(string extension)
        {
            if (info == null) return;

            info.SetAgentNumberExtension(extension);
            Logger.TraceM("CompleteNumber={0}, AgentGuid={1}", info.CurrentAgentNumber.CompleteNumber, agentGuid);
        }

        /// <summary>
        /// True while no login info exists, so an extension is requested until the server says
        /// otherwise.
        /// </summary>
        public bool IsAgentNumberExtensionRequired
        {
            get { return info == null || info.IsAgentNumberExtensionRequired; }
        }

        /// <summary>
        /// Activates the alternative number and returns it.
        /// </summary>
        /// <returns></returns>
        public AgentNumber ChangeAgentNumber()
        {
            return info != null ? info.ChangeAgentNumber() : null;
        }

        /// <summary>
        /// Raises CompleteNumberChanged and remembers a non-empty extension in
        /// LocalNumberExtension. Before login, reading CurrentAgentNumber throws, and the catch
        /// logs it.
        /// </summary>
        public void InvokeCompleteNumberChanged()
        {
            try
            {
                if (CompleteNumberChanged != null)
                    CompleteNumberChanged(this, new AgentNumberEventArgs(info.CurrentAgentNumber));

                if (!string.IsNullOrEmpty(CurrentAgentNumber.Extension))
                    LocalNumberExtension = CurrentAgentNumber.Extension;
            }
            catch (Exception ex)
            {
                Logger.ErrorException(ex);
            }
        }

        private void InvokeFeaturesChanged()
        {
            try
            {
                if (FeaturesChanged != null)
                    FeaturesChanged(this, EventArgs.Empty);
            }
            catch (Exception ex)
            {
                Logger.ErrorException(ex);
            }
        }

        /// <summary>
        /// Requires a received LoginConfirm; it does not check info for null.
        /// </summary>
        public AgentNumber CurrentAgentNumber
        {
            get
            {
                return info.CurrentAgentNumber;
            }
        }

        public bool AlternateNumberActive
        {
            get { return info != null && info.AlternateNumberActive; }
        }

        internal string CompleteNumber
        {
            get
            {
                return CurrentAgentNumber.CompleteNumber;
            }
        }

        internal bool NumberIncomplete
        {
            get { return CurrentAgentNumber.Incomplete; }
        }

        public bool OutDial
        {
            get { return info != null && info.OutDial; }
        }

        protected string LocalNumberExtension
        {
            private get;
            set;
        }

        /// <summary>
        /// Prefers the locally remembered extension unless the server's number marks its extension
        /// as manipulated, then the server's extension, then the local one. For example, not
        /// manipulated with local "12" gives "12"; manipulated with server "34" gives "34".
        /// </summary>
        public string SuggestionNumberExtension
        {
            get
            {
                return !CurrentAgentNumber.ExtensionManipulated && !string.IsNullOrEmpty(LocalNumberExtension) ?
                    LocalNumberExtension : !string.IsNullOrEmpty(CurrentAgentNumber.Extension) ?
                    CurrentAgentNumber.Extension : LocalNumberExtension;
            }
        }

        [ExtendFieldLog]
        public BlendingPartner BlendingPartner
        {
            get;
            protected set;
        }

        public bool BlendingPartnerAvailable
        {
            get
            {
                return BlendingPartner != null;
            }
        }

        /// <summary>
        /// Raises BlendingPartnerLoginConfirmed, with null event args, only when the value changes
        /// to true.
        /// </summary>
        public bool BlendingPartnerLoggedIn
        {
            get
            {
                return blendingPartnerLoggedIn;
            }
            set
            {
                if(blendingPartnerLoggedIn != value)
                {
                    blendingPartnerLoggedIn = value;
                    if (blendingPartnerLoggedIn)
                    {
                        BlendingPartnerLoginConfirmed?.Invoke(this, null);
                    }
                }
            }
        }

        public MonitoringMode MonitoringMode
        {
            // Falls back to MonitoringMode.Disabled when no login info exists.
            get { return (MonitoringMode)(info != null ? (int)info.MonitoringMode : (int)MonitoringMode.Disabled); }
        }

        public bool IsTapiAgent
        {
            get { return info != null && info.IsTapiAgent; }
        }

        public bool IsTapiOrSnomAgent
        {
            get { return info != null && info.IsTapiOrSnomAgent; }
        }

        internal bool IsSnomAgent
        {
            get { return info != null && info.IsSnomAgent; }
        }

        internal bool HasAppointment
        {
            get { return info != null && info.HasAppointment; }
        }

        protected Guid AgentGuid
        {
            get { return agentGuid; }
        }

        public Service Service
        {
            get { return service; }
        }

        private PowerMessageRouter MessageRouter
        {
            get { return messageRouter; }
        }

        #region IAgentInfo Members

        /// <summary>
        /// Requires a login to have been attempted, because LoginData is null before that.
        /// </summary>
        public string AgentUserName
        {
            get { return LoginData.UserName; }
        }

        public int AgentenServerInterfaceId
        {
            get { return ServerInterfaceId; }
        }

        #endregion

        public void AppendToAuditTrail(AuditType at, string data)
        {
            AuditTrail.AuditTrail.Append(this, at, data);
        }

        /// <summary>
        /// Only ShellExecuteCall objects are written to the audit trail; any other object is
        /// ignored.
        /// </summary>
        public void AppendToAuditTrail(object data)
        {
            if (data is ShellExecuteCall)
            {
                AuditTrail.AuditTrail.Append(this, data as ShellExecuteCall);
            }
        }

        #endregion
    }
}
