/*
 * Keeps one client session to an agent server alive through a timer-driven state machine.
 * PerformState walks from Failed or Closed through Preparing, Connecting, Initialisation and
 * Connected to Confirmation or AutoConfirmation and finally Confirmed, and a one-shot state timer
 * reschedules it until a step succeeds. Init and login responses arrive through message handlers
 * that call PerformState again, while a 20-second timeout timer forces the Failed state when an
 * awaited response does not arrive in time. Server candidates are built from DNS results and URLs
 * in ClientInitData and rotated round-robin once the current connection has recorded attempts.
 * Once Confirmed, the send-message timer drains the handshake and outgoing queues, and a ping/pong
 * counter pair detects a silent link and triggers a reconnect.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Timers;
using System.Web.Script.Serialization;
using AgentClient.Core.CustomEventArgs;
using AgentClient.Core.Enums;
using AgentClient.CrossCutting.Logger;
using ConnectionStateChangedEventArgs = AgentClient.Core.CustomEventArgs.ConnectionStateChangedEventArgs;
using ConnectionStateEventArgs = AgentClient.Core.CustomEventArgs.ConnectionStateEventArgs;
using HandshakeResponse = AgentClient.Core.Communication.HandshakeResponse;
using StateEventHandler = AgentClient.Core.Communication.StateEventHandler;
using Timer = System.Timers.Timer;
using AgentClient.CrossCutting;

namespace AgentClient.Core.Communication
{
    /// <summary>
    /// Shares State, Crypter, ReadBuffer, SessionKey and the outgoing queues with ConnectionBase.
    /// Most handlers here end in PerformState or ChangeToFailed, and ChangeToFailed itself calls
    /// PerformState, so every state step runs inside the lock(this) taken there.
    /// </summary>
    public class LiveConnection : ConnectionBase
    {

        #region Attributes

        [ExtendFieldLog]
        [UnlimitedLog]
        protected List<IAgentServerConnection> serverList;
        /// <summary>
        /// Transaction id of the last accepted incoming message. It starts at -1, so the first
        /// message with a non-negative id is never taken for a repeat.
        /// </summary>
        private int lastTransactionId = -1;
        /// <summary>
        /// Init request that Initialize sends on a non-WebSocket channel; it is only set by the
        /// Init overload that takes a RequestMessage.
        /// </summary>
        private RequestMessage initRequest;
        /// <summary>
        /// The pending login. While it is null CanAuthorize is false and the Connected state does
        /// nothing; its Mode decides whether Authorize leads to Confirmation or AutoConfirmation.
        /// </summary>
        private LoginRequestMessage loginRequest;
        private ICredentials credentials;
        /// <summary>
        /// One-shot timer that re-runs PerformState; it is replaced each time StartStateTimer is
        /// called.
        /// </summary>
        private Timer stateTimer;
        /// <summary>
        /// Timeout timer that also carries the ConnectionState it guards, so an expiry is only
        /// acted on while State still equals that state.
        /// </summary>
        private PropertyTimer<ConnectionState> timeoutTimer;

        /// <summary>
        /// Ping counter, compared with lastReceivedPongNumber. A new ping is only sent while both
        /// are equal, that is, while no ping is waiting for its pong.
        /// </summary>
        private int lastSendPingNumber;
        private int lastReceivedPongNumber;

        /// <summary>
        /// Interface version written into the header of Login messages; Login resets it to
        /// ServerMessageInterfaceId before each login.
        /// </summary>
        private ushort loginServerInterfaceId = ServerMessageInterfaceId;

        /// <summary>
        /// Interface version written into every non-Login header. It starts at
        /// ServerMessageInterfaceId and after a successful LoginConfirm takes the lower of the
        /// server's value and ServerMessageInterfaceId.
        /// </summary>
        private ushort agreedUponMiv = ServerMessageInterfaceId;

        #endregion

        #region EventHandlers

        /// <summary>
        /// Event signaled if user credentials are required
        /// </summary>
        public event EventHandler<ProxyAuthenticationEventArgs> ProxyAuthenticationRequired;

        /// <summary>
        /// Delegate for connection events
        /// </summary>
        public event StateEventHandler StateChanged;

        /// <summary>
        /// Delegate for connection events
        /// </summary>
        public event InitResponseHandler InitResponseReceived;

        /// <summary>
        /// Delegate for connection events
        /// </summary>
        public event LoginDeniedHandler LoginDenied;

        /// <summary>
        /// Delegate for connection events
        /// </summary>
        public event EventHandler SessionFinished;

        /// <summary>
        /// Delegate for connection events
        /// </summary>
        public event EventHandler AgentServerConnectionChanged;

        /// <summary>
        /// Raised after a successful login response has stored the new server session key in
        /// SessionKey.
        /// </summary>
        public event EventHandler SessionKeyChanged;

        #endregion

        /// <summary>
        /// Sets up the message router and default proxy credentials, then routes InitResponse
        /// messages to HandleInitResponse. The state machine does not start here; it starts in one
        /// of the Init overloads.
        /// </summary>
        protected internal LiveConnection()
            : base()
        {
            //Init the message router
            InitMessageRouterInternal();
            //Init Credentials
            InitCredentials();

            MessageRouterInternal.RegisterMessageHandler(PowerMessageId.InitResponse, HandleInitResponse);
        }

        ~LiveConnection()
        {
            // Runs Dispose when the object is finalized; Dispose returns at once if it has already
            // run.
            Dispose();
        }

        #region Initialization

        /// <summary>
        /// Init variant for a connection whose init response is already known. Setting InitResponse
        /// first makes NeedInitialization false, so the Initialisation state goes straight on to
        /// Connected without sending an init request.
        /// </summary>
        protected internal void Init(IClientInitData clientInitData, IInitResponse initResponse, ICrypter crypter)
        {
            this.InitResponse = initResponse;
            Crypter = crypter;
            Init(clientInitData);
        }

        /// <summary>
        /// Initialize connection from other connection
        /// </summary>
        protected internal void Init(IClientInitData clientInitData, RequestMessage initRequest, ICrypter crypter)
        {
            // Both arguments are required here because Initialize later sends initRequest on a
            // non-WebSocket channel.
            if (clientInitData == null)
                throw new ArgumentNullException("clientInitData");
            if (initRequest == null)
                throw new ArgumentNullException("initRequest");

            this.initRequest = initRequest;

            Crypter = crypter;
            Init(clientInitData);
        }

        /// <summary>
        /// Common tail of both public Init overloads: stores the init data, starts the base
        /// send-message timer, and makes the first PerformState call, which begins in whatever
        /// State the connection currently holds.
        /// </summary>
        private void Init(IClientInitData clientInitData)
        {
            this.ClientInitData = clientInitData;
            InitAndStartSendMessageTimer(clientInitData);
            PerformState();
        }

        /// <summary>
        /// Initialize credentials used for proxy authentication
        /// </summary>
        private void InitCredentials()
        {
            // A failure to read the default credentials is only logged, so the connection can
            // still be built; Credentials then stays at its previous value.
            try
            {
                Credentials = CredentialCache.DefaultCredentials;
            }
            catch (Exception ex)
            {
                Logger.ErrorException(ex);
            }
        }

        /// <summary>
        /// Starts a human login. The request is stored and PerformState is run; in the Connected
        /// state CanAuthorize is then true, so Authorize sends it. The login header version is
        /// reset to ServerMessageInterfaceId first.
        /// </summary>
        protected internal void Login(LoginRequest loginRequest)
        {
            Logger.Debug("#{4} [{3}] {0}.{1}: {2}", MethodInfo.GetCurrentMethod().DeclaringType.Name, MethodInfo.GetCurrentMethod().Name, loginRequest, ClientInitData.Service, 202);
            loginServerInterfaceId = ServerMessageInterfaceId;
            this.loginRequest = loginRequest;
            loginRequest.Mode = LoginMode.Human;
            PerformState();
        }

        /// <summary>
        /// Sends a login on a freshly reset stream. Clearing ReadBuffer drops any partial incoming
        /// data, and resetting the outgoing crypter channel means the login is the first message
        /// encrypted on the new channel state.
        /// </summary>
        private void SendLogin(LoginRequestMessage loginRequest)
        {
            Logger.Debug("#{3} [{2}] {0}.{1}", MethodInfo.GetCurrentMethod().DeclaringType.Name, MethodInfo.GetCurrentMethod().Name, ClientInitData.Service, 202);
            Logger.Debug("#{3} [{2}] {0}.{1} reset ReadBuffer", MethodInfo.GetCurrentMethod().DeclaringType.Name, MethodInfo.GetCurrentMethod().Name, ClientInitData.Service, 202);
            ReadBuffer.Reset();
            Logger.Debug("#{3} [{2}] {0}.{1} reset Crypter (Out)", MethodInfo.GetCurrentMethod().DeclaringType.Name, MethodInfo.GetCurrentMethod().Name, ClientInitData.Service, 202);
            Crypter.ResetChannelOut();
            this.loginRequest = loginRequest;
            // The login carries whether the current connection uses WebSocket.
            loginRequest.UseWs = agentServerConnection.UseWsConnection;
            Send(this.loginRequest);
        }
        #endregion

        #region between connection 

        /// <summary>
        /// Also stops the current connection's ping timer, so pings only run while the send-message
        /// timers are active; ChangeState calls this for every state except Confirmed.
        /// </summary>
        protected override void DeactivateSendMessageTimer()
        {
            base.DeactivateSendMessageTimer();
            if (AgentServerConnection != null)
                if (AgentServerConnection.PingTimer != null)
                    AgentServerConnection.PingTimer.Enabled = false;
        }

        /// <summary>
        /// Disposes the old candidate list and builds a new one from ClientInitData. Each resolved
        /// IP address of ServerAddress1 becomes a Preferred WebSocket connection wrapping a TCP
        /// connection, unless it is already listed; if DNS yields nothing, a single entry built
        /// from WsUrl1 with no IP is added instead. ServerAddress2 and WsUrl2 follow the same
        /// scheme. Returns true when at least one candidate exists.
        /// </summary>
        protected virtual bool GetHostAddresses()
        {
            clearList(serverList);
            serverList = new List<IAgentServerConnection>();
            lock (this)
            {
                try
                {
                    // Keys of entries already added; only the keys are used, to drop duplicate
                    // candidates.
                    Dictionary<string, Object> addresslist = new Dictionary<string, Object>();
                    Logger.Trace("GetHostAddresses()");

                    #region first prefer

                    IPAddress[] results;
                    // A DNS failure counts the same as an empty result, so a bad primary host
                    // still lets the WsUrl1 fallback or the second server be tried.
                    try
                    {
                        results = ClientInitData.ServerAddress1 != null ? Dns.GetHostAddresses(ClientInitData.ServerAddress1) : new IPAddress[0];
                    }
                    catch
                    {
                        results = new IPAddress[0];
                    }
                    if (results.Count() > 0)
                    {
                        foreach (var ip in results)
                        {
                            // The duplicate key is address plus port. Example: if ServerAddress1
                            // resolves to the same IP twice, the second "ip:port" key is found and
                            // only logged.
                            string element = $"{ip}:{ClientInitData.ServerPort1}";
                            if (!addresslist.ContainsKey(element))
                            {
                                addresslist.Add(element, null);
                                // With a proxy, the proxy address and port are passed to the
                                // WebSocket wrapper as well; otherwise the wrapper is built
                                // without them.
                                if (ClientInitData.UseProxy)
                                {
                                    serverList.Add(new WsAgentServerConnection(ClientInitData.ServerAddress1, ClientInitData.WsUrl1, AgentServerConnectionPriory.Preferred, new TcpAgentServerConnection(ClientInitData.ServerAddress1, ip, ClientInitData.ServerPort1, AgentServerConnectionPriory.Preferred), ClientInitData.ProxyAddress, ClientInitData.ProxyPort));
                                }
                                else
                                {
                                    serverList.Add(new WsAgentServerConnection(ClientInitData.ServerAddress1, ClientInitData.WsUrl1, AgentServerConnectionPriory.Preferred, new TcpAgentServerConnection(ClientInitData.ServerAddress1, ip, ClientInitData.ServerPort1, AgentServerConnectionPriory.Preferred)));
                                }
                            }
                            else
                            {
                                Logger.Trace("GetHostAddresses: {0} is already in list", element);
                            }
                        }
                    }
                    else if (!string.IsNullOrEmpty(ClientInitData.WsUrl1))
                    {
                        string element = $"{ClientInitData.WsUrl1}";
                        if (!addresslist.ContainsKey(element))
                        {
                            addresslist.Add(element, null);
                            if (ClientInitData.UseProxy)
                            {
                                serverList.Add(new WsAgentServerConnection(ClientInitData.ServerAddress1, ClientInitData.WsUrl1, AgentServerConnectionPriory.Preferred, new TcpAgentServerConnection(ClientInitData.ServerAddress1, null, ClientInitData.ServerPort1, AgentServerConnectionPriory.Preferred), ClientInitData.ProxyAddress, ClientInitData.ProxyPort));
                            }
                            else
                            {
                                serverList.Add(new WsAgentServerConnection(ClientInitData.ServerAddress1, ClientInitData.WsUrl1, AgentServerConnectionPriory.Preferred, new TcpAgentServerConnection(ClientInitData.ServerAddress1, null, ClientInitData.ServerPort1, AgentServerConnectionPriory.Preferred)));
                            }
                        }
                        else
                        {
                            Logger.Trace("GetHostAddresses: {0} is already in list", element);
                        }
                    }

                    #endregion

                    #region second priory

                    //如果ServerAddress2有值就以ServerAddress2來找IP
                    try
                    {
                        if (!string.IsNullOrEmpty(ClientInitData.ServerAddress2))
                        {
                            // Host resolution for the second server, caught the same way as the
                            // primary lookup.
                            results = Dns.GetHostAddresses(ClientInitData.ServerAddress2);
                        }
                        else
                        {
                            results = new IPAddress[0];
                        }
                    }
                    catch
                    {
                        results = new IPAddress[0];
                    }
                    if (results.Count() > 0)
                    {
                        foreach (var ip in results)
                        {
                            string element = $"{ip}:{ClientInitData.ServerAddress2}";
                            if (!addresslist.ContainsKey(element))
                            {
                                addresslist.Add(element, null);
                                if (ClientInitData.UseProxy)
                                {
                                    serverList.Add(new WsAgentServerConnection(ClientInitData.ServerAddress2, ClientInitData.WsUrl2, AgentServerConnectionPriory.Normal, new TcpAgentServerConnection(ClientInitData.ServerAddress2, null, ClientInitData.ServerPort2, AgentServerConnectionPriory.Normal), ClientInitData.ProxyAddress, ClientInitData.ProxyPort));
                                }
                                else
                                {
                                    serverList.Add(new WsAgentServerConnection(ClientInitData.ServerAddress2, ClientInitData.WsUrl2, AgentServerConnectionPriory.Normal, new TcpAgentServerConnection(ClientInitData.ServerAddress2, ip, ClientInitData.ServerPort2, AgentServerConnectionPriory.Normal)));
                                }
                            }
                            else
                            {
                                Logger.Debug("GetHostAddresses: {0} is already in list", element);
                            }
                        }
                    }
                    else if (!string.IsNullOrEmpty(ClientInitData.WsUrl2))
                    {
                        string element = $"{ClientInitData.WsUrl2}";
                        if (!addresslist.ContainsKey(element))
                        {
                            addresslist.Add(element, null);
                            if (ClientInitData.UseProxy)
                            {
                                serverList.Add(new WsAgentServerConnection(ClientInitData.ServerAddress2, ClientInitData.WsUrl2, AgentServerConnectionPriory.Preferred, new TcpAgentServerConnection(ClientInitData.ServerAddress2, null, ClientInitData.ServerPort2, AgentServerConnectionPriory.Preferred), ClientInitData.ProxyAddress, ClientInitData.ProxyPort));
                            }
                            else
                            {
                                serverList.Add(new WsAgentServerConnection(ClientInitData.ServerAddress2, ClientInitData.WsUrl2, AgentServerConnectionPriory.Preferred, new TcpAgentServerConnection(ClientInitData.ServerAddress2, null, ClientInitData.ServerPort2, AgentServerConnectionPriory.Preferred)));
                            }
                        }
                        else
                        {
                            Logger.Trace("GetHostAddresses: {0} is already in list", element);
                        }
                    }

                    #endregion

                    // Every candidate is closed after construction, so none is connected until
                    // Connect calls StartConnect on the chosen one.
                    foreach (var connection in serverList)
                    {
                        connection.Close();
                    }

                    return serverList.Count > 0;
                }
                catch (Exception ex)
                {
                    // Any other failure while building the list gives false, which makes Prepare
                    // retry on the slow interval.
                    Logger.ErrorException(ex);
                    return false;
                }
            }
        }

        /// <summary>
        /// Disposes each connection before emptying the list, so replaced candidates release their
        /// resources; a null list is ignored.
        /// </summary>
        protected void clearList(List<IAgentServerConnection> list)
        {
            if (list != null)
            {
                foreach (var server in list)
                {
                    server.Dispose();
                }
                list.Clear();
            }
        }

        /// <summary>
        /// Returns the candidate after the current one, wrapping to the start. Example: with 3
        /// entries and the current at index 2, index becomes 0; an index of -1 (current not found)
        /// also becomes 0. WebSocket connections are found by reference, while TCP connections are
        /// matched through their CurrentServerConection.
        /// </summary>
        private IAgentServerConnection GetNextServerConnection()
        {
            Monitor.Enter(serverList);
            try
            {
                if (serverList != null)
                {
                    int index = 0;
                    if(AgentServerConnection.UseWsConnection)
                    {
                        index = serverList.IndexOf(this.AgentServerConnection);
                    } else
                    {
                        index = GetCurrentServerIndex();
                    }
                    // Round-robin step: advance by one, or wrap to 0 from the last index.
                    if (index < serverList.Count - 1)
                        index++;
                    else
                        index = 0;
                    return serverList[index];
                }
            }
            catch (Exception ex)
            {
                Logger.ErrorException(ex);
            }
            finally
            {
                Monitor.Exit(serverList);
            }
            return serverList.First();
        }

        /// <summary>
        /// Finds the list entry whose CurrentServerConection equals the current one; First throws
        /// when there is no match.
        /// </summary>
        private int GetCurrentServerIndex()
        {
            IAgentServerConnection current = serverList.First(x => x.CurrentServerConection == this.AgentServerConnection.CurrentServerConection);
            return serverList.IndexOf(current);
        }
        #endregion

        #region Connection methods

        #region Timeout

        /// <summary>
        /// Replaces any running state timer with a new one-shot timer. AutoReset is false, so each
        /// call yields at most one extra PerformState.
        /// </summary>
        private void StartStateTimer(int interval)
        {
            Logger.TraceM("StartTimer");
            if (!Disposed)
            {
                StopStateTimer();
                stateTimer = new Timer(interval);
                stateTimer.AutoReset = false;
                stateTimer.Elapsed += OnStateTimerElapsedCheckState;
                stateTimer.Enabled = true;
            }
            else
                Dispose();
        }

        /// <summary>
        /// Unhooks and disposes the pending state timer so it cannot fire a stray PerformState; the
        /// field keeps its reference.
        /// </summary>
        private void StopStateTimer()
        {
            if (!Disposed)
            {
                if (stateTimer != null)
                {
                    Logger.TraceM("Stop Timer {0}", stateTimer.Enabled);
                    stateTimer.Elapsed -= OnStateTimerElapsedCheckState;
                    stateTimer.Dispose();
                }
                else
                {
                    Logger.TraceM("Timer == null");
                }
            }
        }

        /// <summary>
        /// The timer is detached and disposed before PerformState runs. Exceptions are only logged
        /// here, because this runs on a timer thread.
        /// </summary>
        private void OnStateTimerElapsedCheckState(object sender, ElapsedEventArgs args)
        {
            try
            {
                if (Disposed) return;
                if (stateTimer != null)
                {
                    stateTimer.Elapsed -= OnStateTimerElapsedCheckState;
                    stateTimer.Dispose();
                }
                PerformState();
            }
            catch (Exception ex)
            {
                Logger.ErrorException(ex);
            }
        }

        /// <summary>
        /// Starts a 20,000 ms watchdog bound to state. It replaces any earlier watchdog, so only
        /// one waited-for response is timed at a time.
        /// </summary>
        private void StartTimeoutTimer(ConnectionState state)
        {
            if (!Disposed)
            {
                StopTimeoutTimer();
                timeoutTimer = new PropertyTimer<ConnectionState>(20D * 1000D, state);
                timeoutTimer.Elapsed += OnTimeoutElapsed;
                timeoutTimer.Enabled = true;
            }
            else
                Dispose();
        }

        /// <summary>
        /// Stops the watchdog only if it guards the given state, so a reply for one state cannot
        /// cancel the watchdog of another.
        /// </summary>
        private void StopTimeoutTimer(ConnectionState state)
        {
            if (timeoutTimer?.Property == state)
            {
                StopTimeoutTimer();
            }
        }

        /// <summary>
        /// Stops, unhooks, disposes and clears the watchdog; calling it with no watchdog does
        /// nothing.
        /// </summary>
        private void StopTimeoutTimer()
        {
            if (timeoutTimer != null)
            {
                timeoutTimer.Stop();
                timeoutTimer.Elapsed -= OnTimeoutElapsed;
                timeoutTimer.Dispose();
                timeoutTimer = null;
            }
        }

        /// <summary>
        /// On expiry the watchdog is removed first. The connection fails only if State still equals
        /// the guarded state. Example: a watchdog for Confirmation that fires while State is
        /// already Confirmed is only logged.
        /// </summary>
        private void OnTimeoutElapsed(object sender, ElapsedEventArgs args)
        {
            try
            {
                if (Disposed) return;
                StopTimeoutTimer();
                if (sender is PropertyTimer<ConnectionState> timer)
                {
                    if (State == timer.Property)
                    {
                        Logger.WarnM("Timeout in state {0}, try to reconnect", State);
                        ChangeToFailed();
                    }
                    else
                    {
                        Logger.DebugM("Skip timeout because State(%0) is not %1", State, timer.Property);
                    }
                }
                else
                {
                    Logger.WarnM("Skip timeout because sender is not a PropertyTimer<ConnectionState>");
                }
            }
            catch (Exception ex)
            {
                Logger.ErrorException(ex);
            }
        }

        #endregion

        /// <summary>
        /// Schedules the next PerformState: after 200 ms when a step has succeeded, or after
        /// LoginMessageInterval when it must be retried.
        /// </summary>
        private void PerformStateAgain(bool fast = true)
        {
            if (fast)
            {
                StartStateTimer(200);
            }
            else
            {
                StartStateTimer(LoginMessageInterval);
            }
        }

        /// <summary>
        /// One step of the state machine under lock(this). Each step either moves to the next state
        /// and schedules itself again, waits on a timer for a retry, or waits for a response
        /// handler to call PerformState. Any pending state timer is stopped first, so two scheduled
        /// runs cannot overlap.
        /// </summary>
        private void PerformState()
        {
            lock (this)
            {
                Logger.DebugM("State: {0}", State);
                StopStateTimer();
                switch (State)
                {
                    // ProxyAuthentication stops the machine; HandleProxyAuthenticationRequired
                    // restarts it from Preparing after credentials have been entered.
                    case ConnectionState.ProxyAuthentication:
                        //proxy authentication running -> stop and wait for results (PerformState after authentication)
                        Logger.Info("PerformState wait for Proxy Authentication exit PerformState!");
                        break;
                    // Failed and Closed are immediately turned into Preparing and handled in the
                    // same call through recursion.
                    case ConnectionState.Failed:
                    case ConnectionState.Closed:
                        ChangeState(ConnectionState.Preparing);
                        PerformState();
                        break;
                    case ConnectionState.Preparing:
                        if (Prepare())
                        {
                            ChangeState(ConnectionState.Connecting);
                            PerformStateAgain();
                        }
                        else
                        {
                            //no addresses -> retry
                            PerformStateAgain(false);
                        }
                        break;
                    case ConnectionState.Connecting:
                        //sucessful connected go to next state otherwise retry
                        if (Connect())
                        {
                            ChangeState(ConnectionState.Initialisation);
                            PerformStateAgain();
                        }
                        else
                        {
                            //failed
                            PerformStateAgain(false);
                        }
                        break;
                    // Initialize returns false after sending the init request. The machine then
                    // waits without a timer until HandleInitResponse sets InitResponse and calls
                    // PerformState, or until the Initialisation watchdog fails the connection.
                    case ConnectionState.Initialisation:
                        if (Initialize())
                        {
                            ChangeState(ConnectionState.Connected);
                            PerformStateAgain();
                        }
                        break;
                    // Without a pending login the machine stays in Connected. Otherwise the login
                    // is sent and the state set to AutoConfirmation for a reconnect or to
                    // Confirmation for a human login; the result of Authorize is not used here.
                    case ConnectionState.Connected:
                        if (CanAuthorize())
                        {
                            Authorize();
                            ChangeState(loginRequest?.Mode == LoginMode.Reconnect ? ConnectionState.AutoConfirmation : ConnectionState.Confirmation);
                        }
                        break;
                    // Moves on once HandleLoginResponse has set LoginResponse and called
                    // PerformState.
                    case ConnectionState.Confirmation:
                    case ConnectionState.AutoConfirmation:
                        if (CanAuthorize() && IsAuthorized())
                        {
                            ChangeState(ConnectionState.Confirmed);
                            PerformStateAgain();
                        }
                        break;
                    case ConnectionState.Confirmed:
                        //nothing todo anymore
                        break;
                    default:
                        Logger.ErrorM("Unknown State: {0}", State);
                        break;
                }
            }
        }

        /// <summary>
        /// true means no missing addresses
        /// </summary>
        private bool Prepare()
        {
            bool ret;
            // The candidate list is rebuilt when it is empty or there is no current connection,
            // and the first candidate is taken. Otherwise a connection with failed attempts is
            // swapped for the next candidate with its counter reset, so each failure moves one
            // server along.
            if (NeedAddresses() || AgentServerConnection == null)
            {
                Logger.DebugM("prepare adresses");
                if (GetHostAddresses())
                {
                    // The connection used is the CurrentServerConection of the list entry, not the
                    // entry itself.
                    AgentServerConnection = serverList[0].CurrentServerConection;
                    ret = true;
                }
                else
                {
                    Logger.WarnM("missing adresses");
                    ret = false;
                }
            }
            else
            {
                // Example: with a counter of 1 after a failed connect, GetNextServerConnection
                // picks the next entry and the new connection starts at 0 attempts.
                if (AgentServerConnection?.Attempts > 0)
                {
                    Logger.DebugM("Attempts={0}", AgentServerConnection.Attempts);
                    AgentServerConnection = GetNextServerConnection().CurrentServerConection;
                    AgentServerConnection.Attempts = 0;
                }
                ret = true;
            }
            return ret;
        }

        /// <summary>
        /// true means connected
        /// </summary>
        private bool Connect()
        {
            bool ret;
            // Already connected counts as success, so Connecting is passed without a new connect.
            if (NeedConnection())
            {
                try
                {
                    if (AgentServerConnection != null)
                    {
                        if (AgentServerConnection.Attempts > 0)
                        {
                            Logger.DebugM("Attempts={0}", AgentServerConnection.Attempts);
                            AgentServerConnection = GetNextServerConnection().CurrentServerConection;
                            AgentServerConnection.Attempts = 0;
                        }
                        Logger.Trace("ConnectAgentServer to {0}", AgentServerConnection);
                        // The state only advances when StartConnect reports success; otherwise
                        // PerformState retries on the slow interval.
                        if (AgentServerConnection.StartConnect())
                        {
                            ret = true;
                        }
                        else
                        {
                            ret = false;
                        }

                    }
                    else
                    {
                        ret = false;
                    }
                }
                catch (Exception ex)
                {
                    // After an exception, the current list entry's connection is assigned again
                    // through the property setter, which unhooks and closes the old connection and
                    // hooks up the replacement.
                    Logger.Warn("Connection.ConnectAgentServer failed {0}", ex.GetType());
                    if (AgentServerConnection != null)
                    {
                        AgentServerConnection = serverList[GetCurrentServerIndex()].CurrentServerConection;
                    }
                    ret = false;
                }
            }
            else
            {
                ret = true;
            }
            return ret;
        }

        /// <summary>
        /// Returns true only when an init response is already present. Otherwise it sends the init
        /// request on a TCP channel, or sends nothing on a WebSocket channel, and arms the
        /// Initialisation watchdog; in both cases the response must come through
        /// HandleInitResponse.
        /// </summary>
        private bool Initialize()
        {
            if (NeedInitialization())
            {
                Logger.DebugM("Service: {0}", ClientInitData.Service);
                // Process-wide setting that stops HTTP requests from sending an "Expect:
                // 100-continue" header and waiting for the interim reply.
                ServicePointManager.Expect100Continue = false;
                if (!AgentServerConnection.UseWsConnection)
                {
                    //it is not a ws channel, use the old init method
                    Send(initRequest);
                }
                StartTimeoutTimer(ConnectionState.Initialisation);

                return false;
            }
            return true;
        }

        /// <summary>
        /// Sends the stored login unless LoginResponse already exists, and arms a watchdog for the
        /// same state PerformState is about to enter, so a missing reply fails the connection after
        /// 20 seconds.
        /// </summary>
        private bool Authorize()
        {
            bool ret;
            if (!IsAuthorized())
            {
                SendLogin(loginRequest);
                StartTimeoutTimer(loginRequest?.Mode == LoginMode.Reconnect ? ConnectionState.AutoConfirmation : ConnectionState.Confirmation);
                ret = false;
            }
            else
            {
                ret = true;
            }
            return ret;
        }

        #endregion

        #region State transitions

        /// <summary>
        /// Clears the session: responses, session key and duplicate filter are reset, so the next
        /// pass must initialise and log in again. The watchdog is stopped before the state change,
        /// and PerformState then restarts from Preparing.
        /// </summary>
        protected void ChangeToFailed()
        {
            LoginResponse = null;
            InitResponse = null;
            SessionKey = SessionKeyDefault;
            lastTransactionId = -1;
            StopTimeoutTimer();
            ChangeState(ConnectionState.Failed);
            PerformState();
        }

        /// <summary>
        /// Drops the pending login, so the machine stays idle in Connected until Login supplies a
        /// new request.
        /// </summary>
        protected void ChangeToConnected()
        {
            //On disconnect login should not be needed
            loginRequest = null;
            ChangeState(ConnectionState.Connected);
        }
        #endregion


        /// <summary>
        /// Marks the current connection as logged in; the AgentServerConnection setter copies this
        /// flag onto any replacement connection.
        /// </summary>
        internal void LoginSuccess()
        {
            AgentServerConnection.LoginSuccess = true;
        }

        #region Checks

        /// <summary>
        /// Any exception while reading Connected, for example with no current connection, is taken
        /// to mean a connection is needed.
        /// </summary>
        private bool NeedConnection()
        {
            try
            {
                return !AgentServerConnection.Connected;
            }
            catch (Exception e)
            {
                Logger.Warn("Connection.CheckConnection: No connection ({0})", e.Message);
                return true;
            }
        }

        /// <summary>
        /// Addresses are needed when the candidate list is null or empty, or when checking it
        /// throws.
        /// </summary>
        private bool NeedAddresses()
        {
            bool ret;
            try
            {
                if (serverList?.Count > 0)
                {
                    ret = false;
                }
                else
                {
                    Logger.Error("Connection.CheckAdresses: return false because this.serverList.integerValue == 0");
                    ret = true;
                }
            }
            catch (Exception e)
            {
                Logger.ErrorException(e);
                ret = true;
            }
            return ret;
        }

        private bool NeedInitialization()
        {
            return InitResponse == null;
        }

        private bool CanAuthorize()
        {
            return loginRequest != null;
        }

        private bool IsAuthorized()
        {
            return LoginResponse != null;
        }

        #endregion

        #region Event handling of the connection

        /// <summary>
        /// Appends the bytes just received to ReadBuffer under its monitor and parses whole
        /// messages from it. A non-positive count is ignored. A parse failure discards the buffer
        /// and fails the connection, since a partly read stream cannot be resynchronised.
        /// </summary>
        private void HandleConnectionDataReceived(object sender, IntegerStringEventArgs args)
        {
            Monitor.Enter(ReadBuffer);
            try
            {
                int readCnt = args.IntegerValue;
                if (readCnt <= 0) return;
                ReadBuffer.Write(AgentServerConnection.Buffer, 0, readCnt);
                ReadDataFromBuffer();
            }
            catch (Exception ex)
            {
                Logger.ErrorException(ex);
                ReadBuffer.Reset();
                ChangeToFailed();
            }
            finally
            {
                Monitor.Exit(ReadBuffer);
            }
        }

        /// <summary>
        /// WebSocket messages arrive already framed and are turned into power messages directly;
        /// any failure fails the connection.
        /// </summary>
        private void HandleConnectionJsonDataReceived(object sender, JsonMessageArgs args)
        {
            try
            {
                MakePowerMessage(args);
            }
            catch (Exception ex)
            {
                Logger.ErrorException(ex);
                ChangeToFailed();
            }
        }

        /// <summary>
        /// A receive failure on the current connection always leads to ChangeToFailed and so to a
        /// reconnect.
        /// </summary>
        private void HandleConnectionReceivedFailed(object sender, EventArgs args)
        {
            Logger.Warn("#{3} [{2}] Connection.HandleConnectionReceivedFailed connection={0} ({1})", AgentServerConnection, ClientInitData, ClientInitData.Service, 202);
            ChangeToFailed();
        }

        private void HandleWsConnectionClose(object sender, EventArgs args)
        {
            Logger.WarnM("");
            ChangeToFailed();
        }



        /// <summary>
        /// Puts the machine into ProxyAuthentication, which PerformState treats as a pause. Without
        /// a subscriber it stays paused. When the subscriber completes the dialog, the entered
        /// username and password become the credentials and the machine restarts from Preparing
        /// after the slow interval; otherwise the default credentials are restored and the pause
        /// remains.
        /// </summary>
        private void HandleProxyAuthenticationRequired(object sender, ProxyAuthenticationEventArgs e)
        {
            ChangeState(ConnectionState.ProxyAuthentication);
            if (ProxyAuthenticationRequired == null) return;
            ProxyAuthenticationRequired(this, e);
            if (e.DulyCompleted)
            {
                Credentials = new NetworkCredential(e.Username, e.Password);
                ChangeState(ConnectionState.Preparing);
                PerformStateAgain(false);
            }
            else
            {
                Credentials = CredentialCache.DefaultCredentials;
            }
        }

        /// <summary>
        /// The event arguments are built before State is assigned, so they still hold the previous
        /// state. Repeating the same state changes nothing and raises no event. Entering Confirmed
        /// switches the send-message timers on, and every other state switches them and the ping
        /// timer off.
        /// </summary>
        private void ChangeState(ConnectionState nextState)
        {
            try
            {
                ConnectionStateChangedEventArgs eventArgs = CreateConnectionStateChangedEventArgs(nextState, State, AgentServerConnection);
                if (State != nextState)
                {
                    Logger.Debug("#{5} [{4}] {0}.{1} {2} to {3}", MethodInfo.GetCurrentMethod().DeclaringType.Name, MethodInfo.GetCurrentMethod().Name, eventArgs.LastState, eventArgs.CurrentState, ClientInitData.Service, 203);
                    State = nextState;
                    if (State == ConnectionState.Confirmed)
                    {
                        ActivateSendMessageTimer();
                    }
                    else
                    {
                        DeactivateSendMessageTimer();
                    }
                    FireStateChanged(eventArgs);
                }
            }
            catch (Exception ex)
            {
                Logger.ErrorException(ex);
            }
        }

        /// <summary>
        /// Without a server the arguments carry an empty name, a null address and port 0.
        /// </summary>
        private static ConnectionStateChangedEventArgs CreateConnectionStateChangedEventArgs(ConnectionState nextState, ConnectionState currentState, IAgentServerConnection server)
        {
            return server != null
                ? new ConnectionStateChangedEventArgs(nextState, currentState, server.Name, server.IpAddress, server.Port)
                : new ConnectionStateChangedEventArgs(nextState, currentState, string.Empty, null, 0);
        }

        protected internal ConnectionStateEventArgs GetConnectionState()
        {
            if (AgentServerConnection != null)
            {
                return new ConnectionStateEventArgs(State, AgentServerConnection.Name, AgentServerConnection.IpAddress, AgentServerConnection.Port);
            }
            else
            {
                Logger.Warn("Connection.GetConnectionState AgentServerConnection is NULL");
                AgentServerConnection = new WsAgentServerConnection(string.Empty, string.Empty, AgentServerConnectionPriory.Normal, new TcpAgentServerConnection(string.Empty, IPAddress.Parse("0.0.0.0"), 0, AgentServerConnectionPriory.Normal));
                return new ConnectionStateEventArgs(State, AgentServerConnection.Name, AgentServerConnection.IpAddress, AgentServerConnection.Port);
            }
        }

        /// <summary>
        /// Raises StateChanged through ThreadSafe.Invoke; subscriber exceptions are logged and not
        /// passed on.
        /// </summary>
        private void FireStateChanged(EventArgs stateChangedEventArgs)
        {
            try
            {
                if (StateChanged != null)
                {
                    ThreadSafe.Invoke(StateChanged, this, stateChangedEventArgs);
                }
            }
            catch (Exception e)
            {
                Logger.ErrorException(e);
            }
        }

        #endregion

        /// <summary>
        /// Enables the ACD timer for ACD, AcdDemo and RemoteAdmin and the dialer timer for OM and
        /// DialerDemo; Service.Nothing enables neither.
        /// </summary>
        private void ActivateSendMessageTimer()
        {
            try
            {
                switch (ClientInitData.Service)
                {
                    case Service.ACD:
                    case Service.AcdDemo:
                    case Service.RemoteAdmin:
                        SendMessageTimerAcd.Enabled = true;
                        break;
                    case Service.OM:
                    case Service.DialerDemo:
                        SendMessageTimerDialer.Enabled = true;
                        break;
                    case Service.Nothing:
                    default:
                        break;
                }
            }
            catch (Exception e)
            {
                Logger.ErrorException(e);
                throw;
            }
        }

        #region Session state machine

        /// <summary>
        /// Routes each incoming message once. A message whose transaction id equals the previous
        /// one is dropped with a warning. Example: ids 7, 7, 8 deliver 7 and 8 only; an id is only
        /// compared with the one just before it. The reply to the pending login goes to
        /// HandleLoginResponse, a Pong advances the pong counter, and anything else goes to
        /// FireMessageReceived.
        /// </summary>
        protected override void HandleNewMessage(PowerMessage message)
        {
            if (message.TransactionId == lastTransactionId)
            {
                Logger.Warn("{0} TransId {1} exist", Logger.GetMyFullName(), lastTransactionId);
            }
            else
            {
                lastTransactionId = message.TransactionId;
                // The router runs for every non-repeated message, so registered handlers such as
                // HandleInitResponse see it before the login and pong checks below.
                MessageRouterInternal.HandleMessage(message);
                if (loginRequest != null && loginRequest.ExpectedResponseId == message.Id)
                {
                    HandleLoginResponse(message);
                    Logger.Trace("#{0} [{3}] <-RX{4} | Live-Channel | Message={0} ({1}), TransId={2} handled", ((int)message.Id).ToString(), message.Id, message.TransactionId, ClientInitData.Service, AgentServerConnection.Info);
                }
                else if (message.Id == PowerMessageId.Pong)
                {
                    lastReceivedPongNumber++;
                    Logger.Trace("#{0} [{3}] <-RX{4} | Live-Channel | Message={0} ({1}), TransId={2} handled", ((int)message.Id).ToString(), message.Id, message.TransactionId, ClientInitData.Service, AgentServerConnection.Info);
                }
                else if (FireMessageReceived(message))
                {
                    Logger.Trace("#{0} [{3}] <-RX{4} | Live-Channel | Message={0} ({1}), TransId={2} handled", ((int)message.Id).ToString(), message.Id, message.TransactionId, ClientInitData.Service, AgentServerConnection.Info);
                }
            }
        }

        /// <summary>
        /// The init response must be stored before PerformState, so NeedInitialization is false and
        /// the machine moves from Initialisation to Connected. Only the Initialisation watchdog is
        /// stopped, and subscribers are told after the state step.
        /// </summary>
        private void HandleInitResponse(object sender, PowerMessage message)
        {
            try
            {
                InitResponse = (IInitResponse)message;
                Logger.Trace("#{3} [{2}] {0}, {1}", Logger.GetMyFullName(), InitResponse, ClientInitData.Service, 202);
                StopTimeoutTimer(ConnectionState.Initialisation);
                PerformState();
                InitResponseReceived?.Invoke(this, InitResponse);
            }
            catch (Exception ex)
            {
                Logger.ErrorException(ex);
            }
        }

        /// <summary>
        /// Both ping counters are reset so the pong check starts over for the new session.
        /// </summary>
        private void HandleLoginResponse(PowerMessage message)
        {
            lastSendPingNumber = 0;
            lastReceivedPongNumber = 0;
            ILoginResponse loginResponse = (ILoginResponse)message;
            Logger.Debug("#{3} [{2}] {0}.{1}", MethodInfo.GetCurrentMethod().DeclaringType.Name, MethodInfo.GetCurrentMethod().Name, ClientInitData.Service, 202);
            StopTimeoutTimer();
            // LoginResponse must be set before PerformState so IsAuthorized is true and
            // Confirmation or AutoConfirmation moves to Confirmed. Afterwards the stored login
            // turns into a Reconnect, so a later reconnect with this request enters
            // AutoConfirmation.
            if (loginResponse.Successful)
            {
                if (message is LoginConfirm)
                {
                    // Example: server value 7 with ServerMessageInterfaceId 5 keeps 5, while
                    // server value 3 gives 3; headers use the lower version.
                    agreedUponMiv = ((LoginConfirm)message).ServerInterfaceId;
                    if (ServerMessageInterfaceId < agreedUponMiv)
                    {
                        agreedUponMiv = ServerMessageInterfaceId;
                    }
                }
                SessionKey = loginResponse.ServerSessionKey;
                LoginResponse = loginResponse;
                FireMessageReceived(message);
                PerformState();
                loginRequest.Mode = LoginMode.Reconnect;

                if (SessionKeyChanged != null)
                {
                    Logger.Trace("FireSessionKeyChanged");
                    SessionKeyChanged(this, EventArgs.Empty);
                }
            }
            else
            {
                // A refused login drops the pending request, so the machine waits in Connected
                // instead of retrying, and LoginDenied subscribers get the response.
                ChangeToConnected();
                LoginDenied?.Invoke(this, loginResponse);
            }
        }

        /// <summary>
        /// Decides whether a general error requires a new login, which ChangeToFailed carries out.
        /// An invalid session key counts only when the reported key is the current one. Example: a
        /// reply naming an older key after a relogin is only logged. Crypting errors and
        /// NotLoggedIn always lead to a relogin.
        /// </summary>
        protected override void HandleGeneralResponse(object sender, PowerMessage message)
        {
            GeneralResponse generalResponse = (GeneralResponse)message;
            Logger.Warn("Connection.HandleGeneralResponse: ResponseCode={0}, AffectedMessageId={1}, AffectedTransactionId={2}", generalResponse.Code, generalResponse.AffectedMessageId, generalResponse.AffectedTransactionId);
            bool reloginNecessary;
            switch (generalResponse.Code)
            {
                case ResponseCode.InvalidSessionKey:
                    reloginNecessary = generalResponse.Parameter == SessionKey;
                    break;
                case ResponseCode.CyrptingError:
                case ResponseCode.NotLoggedIn:
                    reloginNecessary = true;
                    break;
                default:
                    reloginNecessary = false;
                    break;
            }
            if (reloginNecessary)
            {
                Logger.Warn("HandleGeneralResponse: Relogin necessary");
                ChangeToFailed();
            }
        }

        /// <summary>
        /// Completes every queued handshake matching both transaction id and message id: the
        /// callback gets the response, the waiting handle is signalled, and the entry is removed.
        /// The queue is walked from the end so that RemoveAt does not shift entries not yet
        /// visited. All of this runs inside the base sync object.
        /// </summary>
        protected override void HandleHandshakeResponse(object sender, PowerMessage handshakeResponseMessage)
        {
            HandshakeResponse handshakeResponse = (HandshakeResponse)handshakeResponseMessage;
            if (OutHandshakeQueue == null)
                return;

            EnterSyncObject();
            try
            {
                for (int i = OutHandshakeQueue.Count - 1; i >= 0; i--)
                {
                    OutgoingMessage message = OutHandshakeQueue[i];
                    if (message.TransactionId != handshakeResponse.AffectedTransactionId || message.Id != handshakeResponse.AffectedMessageId)
                        continue;
                    if (message.ResultHandshake.Callback != null)
                    {
                        message.ResultHandshake.Response = handshakeResponse;
                        message.ResultHandshake.Callback(
                            new HandshakeResponseAsyncResult(message, handshakeResponse));
                    }

                    ManualResetEvent responeResetEvent = (ManualResetEvent)message.ResultHandshake.AsyncWaitHandle;
                    if (responeResetEvent != null)
                        responeResetEvent.Set();
                    OutHandshakeQueue.RemoveAt(i);
                    Logger.Debug("#{5} [{2}] {0}.{1} Message removed from queue, AffectedMessageId={3}, AffectedTransactionId={4}", MethodInfo.GetCurrentMethod().DeclaringType.Name, MethodInfo.GetCurrentMethod().Name, ClientInitData.Service, handshakeResponse.AffectedMessageId, handshakeResponse.AffectedTransactionId, 202);

                    // A confirmed ClientExit ends the session: the pending login is dropped, all
                    // outgoing queues are emptied and SessionFinished is raised.
                    if (message.Id == PowerMessageId.ClientExit)
                    {
                        ChangeToConnected();
                        OutMessageQueue.Clear();
                        OutHandshakeQueue.Clear();
                        OutInterchangeableDictionary.Clear();
                        FireSessionFinished();
                    }

                    message.HandleHandshakeResponse();
                }
            }
            catch (Exception ex)
            {
                Logger.ErrorException(ex);
            }
            finally
            {
                ExitSyncObject();
            }


        }

        /// <summary>
        /// A subscriber exception is logged and then rethrown to the caller.
        /// </summary>
        private void FireSessionFinished()
        {
            try
            {
                if (SessionFinished == null) return;
                Logger.Debug("{0}.{1}", MethodInfo.GetCurrentMethod().DeclaringType.Name, MethodInfo.GetCurrentMethod().Name);
                SessionFinished(this, EventArgs.Empty);
            }
            catch (Exception ex)
            {
                Logger.ErrorException(ex);
                throw;
            }
        }
        #endregion

        /// <summary>
        /// Send timeout, try to send pending messages from queue or reconnect
        /// </summary>
        protected override void OnSendMessageTimer(object sender, ElapsedEventArgs args)
        {
            // Takes the service's send lock without waiting. For ACD, AcdDemo and RemoteAdmin the
            // first test fails when the ACD lock is busy; for OM and DialerDemo the first test is
            // skipped and the second fails when the dialer lock is busy. In that case the timer is
            // only slowed to SendMessageIntervalLong. Service.Nothing takes no lock and goes
            // straight to sending.
            if (!((ClientInitData.Service != Service.ACD &&
                ClientInitData.Service != Service.AcdDemo &&
                ClientInitData.Service != Service.RemoteAdmin) || Monitor.TryEnter(OutTransferringSyncAcd)) ||
                ((ClientInitData.Service == Service.OM || ClientInitData.Service == Service.DialerDemo) && !Monitor.TryEnter(OutTransferringSyncDialer)))
            {
                switch (ClientInitData.Service)
                {
                    case Service.ACD:
                    case Service.AcdDemo:
                    case Service.RemoteAdmin:
                        if (SendMessageTimerAcd != null)
                        {
                            SendMessageTimerAcd.Interval = SendMessageIntervalLong;
                        }
                        break;
                    case Service.OM:
                    case Service.DialerDemo:
                        if (SendMessageTimerDialer != null)
                        {
                            SendMessageTimerDialer.Interval = SendMessageIntervalLong;
                        }
                        break;
                    case Service.Nothing:
                    default:
                        break;
                }
            }
            else
            {
                try
                {
                    switch (ClientInitData.Service)
                    {
                        case Service.ACD:
                        case Service.AcdDemo:
                        case Service.RemoteAdmin:
                            // The timer is switched off while sending, so its ticks do not pile
                            // up; the finally block switches it back on if work remains.
                            SendMessageTimerAcd.Enabled = false;
                            break;
                        case Service.OM:
                        case Service.DialerDemo:
                            SendMessageTimerDialer.Enabled = false;
                            break;
                        case Service.Nothing:
                        default:
                            break;
                    }

                    //first try to handle handshake messages
                    if (OutHandshakeQueue.Count > 0)
                    {
                        // Only the oldest handshake message is checked per tick. Once its
                        // ReboundCount exceeds 2 the counters are reset and the connection fails
                        // instead of sending it again.
                        OutgoingMessage handshakeMessage = OutHandshakeQueue[0];
                        if (handshakeMessage.ReboundCount > 2)
                        {
                            Logger.Warn("OnSendMessageTimer: Max value of rebound count reached, start reconnect!");
                            ResetOutHandshakeQueueReboundCounter();
                            ChangeToFailed();
                            return;
                        }
                        // A handshake not answered within HandshakeTimeout is sent again with a
                        // fresh tick, counting one rebound each time.
                        if (handshakeMessage.ResultHandshake.TickAge > HandshakeTimeout)
                        {
                            Logger.Warn("OnSendMessageTimer: Rebound message because Timeout! (MessageId={0}, Rebound={1})", handshakeMessage.Id, handshakeMessage.ReboundCount);
                            Logger.Debug("OnSendMessageTimer: ResultHandshake.Tick={0}, Environment.TickCount={1}", handshakeMessage.ResultHandshake.Tick, Environment.TickCount);
                            handshakeMessage.ReboundCount++;
                            handshakeMessage.ResultHandshake.ResetTick();
                            SendMessage(handshakeMessage);
                        }
                    }

                    // Messages are sent in queue order and removed only after Send returns true. A
                    // false return stops the loop and leaves the message at the head for the next
                    // tick; leaving Confirmed stops sending as well.
                    while (OutMessageQueue.Count > 0)
                    {
                        //don't send messages if connection is closed
                        if (State != ConnectionState.Confirmed)
                        {
                            return;
                        }
                        OutgoingMessage message = OutMessageQueue[0];
                        if (Send(message))
                        {
                            if (OutMessageQueue.Count > 0)
                            {
                                OutMessageQueue.RemoveAt(0);
                            }
                            if (message.Interchangeable)
                            {
                                // A sent interchangeable message also leaves the dictionary, so a
                                // later message with the same key is queued again.
                                OutInterchangeableDictionary.Remove(message.InterchangeableKey);
                            }
                        }
                        else
                        {
                            //retry
                            Logger.Warn("OnSendMessageTimer send message '{0}' failed!", message);
                            return;
                        }
                    }

                    AdjustMessageTimerInterval();
                }
                catch (Exception ex)
                {
                    Logger.ErrorException(ex);
                }
                finally
                {
                    // Releases the lock taken in the condition above and re-enables the timer only
                    // while either queue still has entries.
                    switch (ClientInitData.Service)
                    {
                        case Service.ACD:
                        case Service.AcdDemo:
                        case Service.RemoteAdmin:
                            Monitor.Exit(OutTransferringSyncAcd);
                            if (SendMessageTimerAcd != null)
                            {
                                SendMessageTimerAcd.Enabled = (OutMessageQueue.Count > 0) | (OutHandshakeQueue.Count > 0);
                            }
                            break;
                        case Service.OM:
                        case Service.DialerDemo:
                            Monitor.Exit(OutTransferringSyncDialer);
                            if (SendMessageTimerDialer != null)
                            {
                                SendMessageTimerDialer.Enabled = (OutMessageQueue.Count > 0) | (OutHandshakeQueue.Count > 0);
                            }
                            break;
                        case Service.Nothing:
                        default:
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Builds and sends one framed message under the base sync object. Degenerated messages and
        /// messages whose data cache cannot be filled are dropped but reported as sent (true), so
        /// the send loop removes them. Only exceptions return false, which makes the caller retry.
        /// </summary>
        protected override bool Send(OutgoingMessage message)
        {
            EnterSyncObject();
            try
            {
                if (message.Degenerated)
                {
                    Logger.Warn("-TX-| Live-Channel | Message is ignored because is degenerated! ({0})", message);
                    OutHandshakeQueue.Remove(message);
                    return true;
                }
                if (FillDataCache(message))
                {
                    PowerHeader header = new PowerHeader(message, false);
                    // Login messages carry loginServerInterfaceId, and every other message carries
                    // the agreed version from the login confirmation.
                    ushort sendMessageInterfaceVersion = message.Id == PowerMessageId.Login ? loginServerInterfaceId : agreedUponMiv;
                    // The length in the header excludes the header itself, so it is the cache
                    // length minus PowerHeader.HeaderSize. The transaction id is cut to 16 bits, so
                    // ids above 65535 wrap in the header.
                    byte[] headerData = header.GetData(sendMessageInterfaceVersion, (uint)(message.SendDataCache.Length - PowerHeader.HeaderSize), (ushort)message.TransactionId);
                    message.SentTime = DateTime.Now;
                    // FillDataCache reserves the first HeaderSize bytes of the cache. The
                    // finished header is copied over them here.
                    Array.ConstrainedCopy(headerData, 0, message.SendDataCache, 0, PowerHeader.HeaderSize);
                    Logger.Debug("#{5} -{4} TX->{7} | Live-Channel | {3} TransactionId={2} ServerMessageInterfaceId={6} send: {0} Bytes Data={1}", message.SendDataCache.Length, message.GetLogAbleData(message.LastDataCache), message.TransactionId, message, AgentServerName, (int)message.Id, header.ServerInterfaceId, AgentServerConnection.Info);
                    // The message goes out with the current SessionKey; with no current connection
                    // nothing is sent but true is still returned.
                    AgentServerConnection?.Send(message, SessionKey);
                    return true;
                }
                else
                {
                    Logger.Error("-{1} TX->{2} | Live-Channel | TransactionId={0} message ignored", message.TransactionId, AgentServerName, AgentServerConnection.Info);
                    return true;
                }
            }
            catch (SocketException ex)
            {
                Logger.ErrorException(ex);
                return false;
            }
            catch (Exception ex)
            {
                Logger.ErrorException(ex);
                return false;
            }
            finally
            {
                ExitSyncObject();
            }
        }

        /// <summary>
        /// Name reported by the init response; empty until one has been received.
        /// </summary>
        private string AgentServerName
        {
            get { return InitResponse != null ? InitResponse.AgentServerName : string.Empty; }
        }

        /// <summary>
        /// Ping timer handler, active only after login. A ping is sent only when the previous one
        /// has been answered. Example: sent 3, received 2 means the last pong is missing, so the
        /// connection is closed and failed, which leads to a reconnect and relogin. Before login
        /// both counters are kept at 0.
        /// </summary>
        private void SendPing(object sender, ElapsedEventArgs e)
        {
            if (AgentServerConnection.PingTimer == null)
                return;
            if (LoginResponse != null && !Disposed)
            {
                if (lastSendPingNumber == lastReceivedPongNumber)
                {
                    lastSendPingNumber++;
                    if (AgentServerConnection != null)
                        Send(new Ping(DateTime.MinValue.Ticks.ToString()));
                }
                else
                {
                    Logger.Error("Connection.SendPing --> Pong for the last Ping not received, close connection an relogin");
                    AgentServerConnection.Close();
                    HandleConnectionReceivedFailed(this, EventArgs.Empty);
                }
            }
            else
            {
                lastSendPingNumber = 0;
                lastReceivedPongNumber = 0;
            }
        }

        #region properties

        protected internal ICredentials GetCredentials
        {
            get { return Credentials; }
        }

        protected internal ILoginResponse LoginResponse { get; private set; }

        internal IInitResponse InitResponse { get; private set; }

        /// <summary>
        /// Swapping the current connection moves the LoginSuccess flag onto the new one, unhooks
        /// every handler from the old one before closing it, so events from the closed connection
        /// no longer reach this object, and hooks the same handlers, including the ping timer, onto
        /// the new one. Assigning null only detaches and closes.
        /// </summary>
        internal IAgentServerConnection AgentServerConnection
        {
            get { return agentServerConnection; }
            private set
            {
                if (agentServerConnection != null)
                {
                    if (value != null)
                        value.LoginSuccess = agentServerConnection.LoginSuccess;

                    AgentServerConnection.Received -= HandleConnectionDataReceived;
                    AgentServerConnection.JsonMessageReceived -= HandleConnectionJsonDataReceived;
                    AgentServerConnection.ReceivedFailed -= HandleConnectionReceivedFailed;
                    AgentServerConnection.WsConnectionClose -= HandleWsConnectionClose;
                    AgentServerConnection.ProxyAuthenticationRequired -= HandleProxyAuthenticationRequired;
                    AgentServerConnection.PingTimer.Elapsed -= SendPing;
                    agentServerConnection.Close();                    
                }
                agentServerConnection = value;
                if (agentServerConnection != null)
                {
                    AgentServerConnection.Received += HandleConnectionDataReceived;
                    AgentServerConnection.JsonMessageReceived += HandleConnectionJsonDataReceived;
                    AgentServerConnection.ReceivedFailed += HandleConnectionReceivedFailed;
                    AgentServerConnection.WsConnectionClose += HandleWsConnectionClose;
                    AgentServerConnection.ProxyAuthenticationRequired += HandleProxyAuthenticationRequired;
                    AgentServerConnection.PingTimer.Elapsed += SendPing;
                }

                if (AgentServerConnectionChanged == null)
                    return;
                // Reassigning runs the Credentials setter, which hands the stored credential to
                // the new connection when it is a WsAgentServerConnection.
                Credentials = Credentials;
                Logger.Trace("FireAgentServerConnectionChanged");
                AgentServerConnectionChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Setting the credentials also updates the current WebSocket connection, which receives
        /// the value only as a NetworkCredential.
        /// </summary>
        public ICredentials Credentials
        {
            get { return credentials; }
            set
            {
                credentials = value;
                if (AgentServerConnection is WsAgentServerConnection)
                {
                    ((WsAgentServerConnection)this.AgentServerConnection).Credential = value as NetworkCredential;
                }
            }
        }

        #endregion

        /// <summary>
        /// Runs once. The state becomes Closed and Disposed is set before the cleanup, so timer
        /// callbacks that check Disposed return early. The init handler is deregistered, the timers
        /// and the connection are disposed, and the connection property is then cleared through its
        /// setter, which unhooks this object's handlers. Cleanup errors are logged, not thrown.
        /// </summary>
        public override void Dispose()
        {
            if (this.Disposed) return;            
            base.Dispose();

            Logger.Debug($"{this} {this.GetType().Name}.Dispose");
            State = ConnectionState.Closed;
            LoginResponse = null;
            this.Disposed = true;
            try
            {                
                if (this.MessageRouterInternal != null)
                {
                    this.MessageRouterInternal.DeregisterMessageHandler(PowerMessageId.InitResponse, this.HandleInitResponse);
                }
                if (this.stateTimer != null)
                {
                    stateTimer.Elapsed -= OnStateTimerElapsedCheckState;
                    stateTimer.Dispose();
                }
                if (HttpGetTimerAcd != null)
                {
                    HttpGetTimerAcd.Dispose();
                    HttpGetTimerAcd = null;
                    Logger.Debug("[{0}] httpGetTimerAcd.Disposed", ClientInitData.Service);
                }

                if (HttpGetTimerDialer != null)
                {
                    HttpGetTimerDialer.Dispose();
                    HttpGetTimerDialer = null;
                    Logger.Debug("[{0}] httpGetTimerDialer.Disposed", ClientInitData.Service);
                }

                if (this.AgentServerConnection != null)
                {
                    this.AgentServerConnection.PingTimer.Stop();
                    this.AgentServerConnection.Dispose();
                    this.AgentServerConnection = null;
                    Logger.Debug("[{0}] AgentServerConnection.Disposed", ClientInitData.Service);
                }
                // clear event register
                StateChanged = null;
                InitResponseReceived = null;
                LoginDenied = null;
                SessionFinished = null;

                Logger.Debug($"{this} {this.GetType().Name}.Disposed");
            }
            catch (Exception exception)
            {
                Logger.ErrorException(exception);
            }
        }
    }
}
