/*
 * Connects to an agent server over a WebSocket, and falls back to the wrapped
 * TcpAgentServerConnection when no socket could be built for the URL. The constructor creates the
 * socket through WebSocketFactory only for a non-empty, well-formed absolute URL. UseWsConnection
 * is true exactly when that socket exists, and StartConnect, Send, CurrentServerConection, Info,
 * IpAddress and Port branch on it. StartConnect attaches the socket's events and starts it.
 * Messages become Received and restart the ping timer, errors become ReceivedFailed, and closes
 * become SocketClosed. UserClose is set by Close and Dispose, cleared when the socket opens, and
 * overwritten by the clean-close flag; it decides what StartConnect returns.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Threading;
using AgentClient.Core.Common;
using AgentClient.Core.Communication.WebSocketType;
using AgentClient.Core.CustomEventArgs;
using AgentClient.Core.Enums;
using AgentClient.CrossCutting.Logger;

namespace AgentClient.Core.Communication
{
    public class WsAgentServerConnection : AgentServerConnection, IDisposable, IAgentServerConnection
    {
        private TcpAgentServerConnection tcpAgentServerConnection;
        /// <summary>
        /// Static and shared by all instances, so each host's address is looked up and logged at
        /// most once per process.
        /// </summary>
        private static List<string> ResolvedHosts = new List<string>();
        private bool UserClose;
        private WebSocketSetting setting;

        /// <summary>
        /// A latch: once set to true through LoginSuccess, it cannot be reset.
        /// </summary>
        private bool loginViaWs;

        private bool useWsConnection;

        private readonly System.Timers.Timer pingTimer = new System.Timers.Timer(10000);

        /// <summary>
        /// Starts at DateTime.MinValue, so the first StartConnect is never held back by the
        /// two-second check.
        /// </summary>
        private DateTime lastOpen = new DateTime();
        public WsAgentServerConnection(string name, string url, AgentServerConnectionPriory priory, TcpAgentServerConnection tcpAgentServerConnection)
        {
            setting = new WebSocketSetting(url);
            Logger.Debug("{0} WSSURL={1}", Logger.GetMyFullName(), Url);

            Name = name;
            Priory = priory;

            this.tcpAgentServerConnection = tcpAgentServerConnection;
            if (!Uri.IsWellFormedUriString(setting.WsUrl, UriKind.Absolute) || string.IsNullOrEmpty(setting.WsUrl)) return;
            socket = WebSocketFactory.Create(setting);
        }

        public WsAgentServerConnection(string name, string url, AgentServerConnectionPriory priory, TcpAgentServerConnection tcpAgentServerConnection,
            string proxyAdress, short proxyPort) : this(name, url, priory, tcpAgentServerConnection)
        {
            // This replaces the socket made by the chained constructor with one that goes through
            // the proxy. When the URL is invalid, no socket is created.
            setting = new WebSocketSetting(url, proxyAdress, proxyPort);
            if (socket == null) return;
            socket.Close();
            socket = WebSocketFactory.Create(setting);
        }

        ~WsAgentServerConnection() { Dispose(); }

        public System.Timers.Timer PingTimer { get { return pingTimer; } }
        internal IWebSocket socket;
        internal bool Disposed;

        /// <summary>
        /// Without a socket, the whole call goes to the TCP connection. Otherwise it returns false
        /// without trying when the last start was under two seconds ago or the socket is already
        /// open. Handlers are removed before they are added, so repeated calls never subscribe
        /// twice. Close sets UserClose, and the result is !UserClose after a one-second wait. It is
        /// true only if an open event, or a close with WasClean false, cleared the flag during that
        /// wait.
        /// </summary>
        public virtual bool StartConnect()
        {
            Logger.Debug(Logger.GetMyFullName());
            if (socket == null)
            {
                return tcpAgentServerConnection.StartConnect();
            }

            lock (socket)
            {
                if (!Disposed)
                {
                    if (DateTime.Now.Subtract(lastOpen).TotalSeconds < 2) return false;
                    if (socket.IsOpen) return false;

                    Attempts++;

                    Close();
                    socket.OnOpen -= HandleSocketOpend;
                    socket.OnError -= HandleSocketError;
                    socket.OnClose -= HandleSocketClosed;
                    socket.OnMessage -= HandleSocketMessage;
                    socket.ProxyAuthenticationRequired -= HandleProxyAuthenticationRequired;

                    socket.OnOpen += HandleSocketOpend;
                    socket.OnError += HandleSocketError;
                    socket.OnClose += HandleSocketClosed;
                    socket.OnMessage += HandleSocketMessage;
                    socket.ProxyAuthenticationRequired += HandleProxyAuthenticationRequired;

                    socket.Start();

                    Thread.Sleep(1000);
                    lastOpen = DateTime.Now;
                    return !UserClose;
                }

                // Dispose clears the socket field, but the lock still holds the object that was
                // taken at entry.
                Dispose();
                return false;
            }
        }

        private void HandleProxyAuthenticationRequired(object sender, ProxyAuthenticationEventArgs e)
        {
            InvokeProxyAuthenticationRequired(e);
        }

        /// <summary>
        /// In WebSocket mode the message is wrapped in a JsonMessage together with the session key
        /// and sent as text. Otherwise CurrentServerConection is the TCP connection, which sends
        /// it. Exceptions are logged and reported as ReceivedFailed instead of being thrown.
        /// </summary>
        public void Send(OutgoingMessage message, string sessionKey)
        {
            try
            {
                if (UseWsConnection)
                {
                    var messageAsString = new JsonMessage(message).GetData(sessionKey);
                    socket.Send(messageAsString);
                }
                else CurrentServerConection.Send(message, sessionKey);
            }
            catch (Exception exception)
            {
                Logger.ErrorException(exception);
                InvokeReceivedFailed(new EventArgs());
            }
        }

        /// <summary>
        /// Handlers are detached before the socket is closed, so disposing raises no SocketClosed.
        /// The wrapped TCP connection is closed and disposed here as well, so this object owns it.
        /// A second call returns at once.
        /// </summary>
        public virtual void Dispose()
        {
            try
            {
                if (Disposed) return;

                UserClose = true;

                if (pingTimer != null)
                {
                    pingTimer.Stop();
                    pingTimer.Dispose();
                }

                Disposed = true;
                if (socket != null)
                {
                    socket.OnOpen -= HandleSocketOpend;
                    socket.OnError -= HandleSocketError;
                    socket.OnClose -= HandleSocketClosed;
                    socket.OnMessage -= HandleSocketMessage;
                    socket.ProxyAuthenticationRequired -= HandleProxyAuthenticationRequired;
                    socket.Close();
                }

                socket = null;

                if (tcpAgentServerConnection != null)
                {
                    tcpAgentServerConnection.Close();
                    tcpAgentServerConnection.Dispose();
                }

                tcpAgentServerConnection = null;
            }
            catch (Exception exception)
            {
                Logger.ErrorException(exception);
            }
            Logger.Debug(Logger.GetMyFullName());
        }

        /// <summary>
        /// Handlers stay attached, so the socket's close event still reaches HandleSocketClosed.
        /// That handler may then overwrite UserClose with the close's WasClean value.
        /// </summary>
        public void Close()
        {
            try
            {
                UserClose = true;
                if (socket == null) return;
                Logger.Debug(Logger.GetMyFullName());
                socket.Close();
            }
            catch (Exception e)
            {
                Logger.ErrorException(e);
            }
        }

        private void HandleSocketOpend(object sender, EventArgs e)
        {
            UserClose = false;
            Connects++;
            Logger.Debug(Logger.GetMyFullName());
        }

        private void HandleSocketError(object sender, EventArgs e)
        {
            if (UseWsConnection)
            {
                InvokeReceivedFailed(e);
            }
        }

        /// <summary>
        /// A clean close is recorded the same way as a close requested by this side. Any other
        /// close clears UserClose.
        /// </summary>
        private void HandleSocketClosed(object sender, EventArgs e)
        {
            var args = e as WebSocketSharp.CloseEventArgs;
            if (args != null)
            {
                UserClose = args.WasClean;
            }
            InvokeSocketClosed(e);
        }

        /// <summary>
        /// A message that arrives while not in WebSocket mode closes the socket and is dropped. The
        /// timer is stopped before Received is raised and restarted afterwards, so its ten seconds
        /// count from the end of handling.
        /// </summary>
        private void HandleSocketMessage(object sender, JsonMessageArgs e)
        {
            if (!UseWsConnection)
            {
                Close();
                return;
            }
            pingTimer.Stop();
            InvokeReceived(e);
            if (!Disposed)
            {
                pingTimer.Start();
            }
        }

        public bool Connected { get { return socket.IsOpen; } }

        public override string Info
        {
            get { return UseWsConnection ? " (WSS " + socket.GetAsConnectionId() + ")" : base.Info; }
        }

        public override bool UseWsConnection
        {
            // True once a socket was made for a well-formed URL; without one (a plain TCP server
            // entry, as the transfer channel of a TCP session gets) the TCP branches are taken.
            get { return socket != null; }
        }

        /// <summary>
        /// Returns this object in WebSocket mode and the wrapped TCP connection otherwise. Send and
        /// callers that need a concrete connection use it.
        /// </summary>
        public IAgentServerConnection CurrentServerConection
        {
            get
            {
                if (UseWsConnection && socket != null) return this;
                return tcpAgentServerConnection;
            }
        }

        public TcpAgentServerConnection TcpConnectionClone
        {
            get
            {
                return tcpAgentServerConnection.Clone();
            }
        }

        /// <summary>
        /// In WebSocket mode with a valid URL, this returns the first address from resolving the
        /// fixed loopback literal. It also starts a background lookup of the URL's host, which is
        /// only logged. In TCP mode or after an error, it returns the base value.
        /// </summary>
        public new IPAddress IpAddress
        {
            get
            {
                try
                {
                    if (UseWsConnection)
                    {
                        if (Uri.IsWellFormedUriString(setting.WsUrl, UriKind.Absolute))
                        {
                            var uri = new Uri(setting.WsUrl);
                            var result = Dns.GetHostAddresses("127.0.0.1").First();
                            LogResolvedIpAddress(uri.Host);
                            return result;
                        }
                    }
                }
                catch (Exception e)
                {
                    Logger.ErrorException(e);
                }

                return base.IpAddress;
            }

            set { base.IpAddress = value; }
        }

        public NetworkCredential Credential
        {
            get
            {
                return socket.Credential;
            }

            set
            {
                socket.Credential = value;
            }
        }

        public bool LoginSuccess
        {
            get
            {
                return loginViaWs;
            }

            set
            {
                // Once true, later assignments are ignored.
                if (loginViaWs) return;
                loginViaWs = value;
            }
        }

        public override string Url
        {
            get
            {
                return setting != null ? setting.WsUrl : String.Empty;
            }
        }

        /// <summary>
        /// Reports 443 in WebSocket mode and 0 otherwise. The setter does not store the value it is
        /// given.
        /// </summary>
        public int Port
        {
            get
            {
                var port = 0;

                if (UseWsConnection)
                {
                    port = 443;
                }

                return port;
            }
            private set
            {
            }
        }

        public override string ToString()
        {
            return string.Format("{0}: IP={1}, Port={2}, Prio={3}, Attemps={4}, Connects={5}, Abruptions={6}", Name,
                                 IpAddress, Port, Priory, Attempts, Connects, Abruptions);
        }

        /// <summary>
        /// This is async void, so callers cannot await it; all exceptions are caught and logged
        /// here. The host is recorded before the lookup, so a failed lookup is not tried again.
        /// </summary>
        private async void LogResolvedIpAddress(string host)
        {
            try
            {
                if (!ResolvedHosts.Contains(host))
                {
                    ResolvedHosts.Add(host);

                    var ipAddressesTask = Dns.GetHostAddressesAsync(host);
                    var ips = await ipAddressesTask;
                    var ip = ips.FirstOrDefault();
                    Logger.Trace("Resolved " + host + " to " + ip);
                }
            }
            catch (Exception ex)
            {
                Logger.Trace("Cannot find IP address for '" + host + "': " + ex.Message);
            }
        }
    }
}
