/*
 * IWebSocket over the WebSocketSharp client, limited to TLS 1.2. The constructor hooks the
 * socket's events and library log to private handlers that forward to this class's events. It also
 * settles the proxy: when one is requested without a host, the system proxy for the target URL is
 * looked up and stored in a replacement setting. Start applies the proxy (with Credential if set)
 * and then connects, and Send writes only while the socket is open. Incoming text is parsed as
 * JSON, and for messages of type 2 the item at index 9 is kept as a connection id that
 * GetAsConnectionId returns and log lines include.
 */
using AgentClient.Core.CustomEventArgs;
using Logger = AgentClient.CrossCutting.Logger.Logger;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Net;
using WebSocketSharp;

namespace AgentClient.Core.Communication.WebSocketType
{
    public class WsAll : IWebSocket
    {
        private WebSocket webSocket;
        private WebSocketSetting setting;
        public event EventHandler OnOpen;
        public event EventHandler OnClose;
        public event EventHandler OnError;
        public event EventHandler<JsonMessageArgs> OnMessage;
        public event EventHandler<ProxyAuthenticationEventArgs> ProxyAuthenticationRequired;

        /// <summary>
        /// Empty until the first type-2 message arrives.
        /// </summary>
        string cas = string.Empty;

        public WsAll(WebSocketSetting setting)
        {
            this.setting = setting;
            webSocket = new WebSocket(setting.WsUrl);
            webSocket.SslConfiguration.EnabledSslProtocols = System.Security.Authentication.SslProtocols.Tls12;
            Logger.DebugM("hash: {0}, settings={1}", MyHash(), setting);
            webSocket.Log.Level = LogLevel.Info;
            if (setting.HasProxy)
            {
                try
                {
                    string proxyHost = setting.ProxyUrl;
                    short proxyPort = setting.ProxyPort;
                    // The lookup happens only when no host was given; a configured host is used as
                    // it is.
                    if(string.IsNullOrEmpty(proxyHost) && !string.IsNullOrEmpty(setting.WsUrl))
                    {
                        Uri proxyUri = GetProxyUri();
                        if(proxyUri != null)
                        {
                            proxyHost = proxyUri.Host;
                            proxyPort = (short)proxyUri.Port;
                        }
                        else
                        {
                            Logger.WarnM("Proxy is not used to access CUC.");
                        }
                    }

                    // Replaced even when the lookup found nothing, so HasProxy stays true with an
                    // empty host and SetProxy tries the lookup again.
                    this.setting = new WebSocketSetting(setting.WsUrl, proxyHost, proxyPort);
                    Logger.DebugM("setting: {0}", setting);
                }
                catch (Exception ex)
                {
                    Logger.ErrorException(ex, null);
                }
            }

            webSocket.OnOpen += HandleSocketOpend;
            webSocket.OnError += HandleSocketError;
            webSocket.OnClose += HandleSocketClosed;
            webSocket.OnMessage += HandleSocketMessage;
            // HandleLogger is added to the library's existing output delegate, so the default log
            // output keeps running.
            webSocket.Log.Output = webSocket.Log.Output + HandleLogger;
        }

        /// <summary>
        /// Unhooks the handlers and the log delegate from the wrapped socket.
        /// </summary>
        ~WsAll()
        {
            if (webSocket != null)
            {
                webSocket.OnOpen -= HandleSocketOpend;
                webSocket.OnError -= HandleSocketError;
                webSocket.OnClose -= HandleSocketClosed;
                webSocket.OnMessage -= HandleSocketMessage;
                webSocket.Log.Output = webSocket.Log.Output - HandleLogger;
            }
        }

        public bool IsOpen
        {
            get
            {
                bool isOpen = false;

                try
                {
                    // An exception here is swallowed and reported as not open.
                    isOpen = webSocket != null && webSocket.IsAlive;
                }
                catch
                {

                }

                return isOpen;
            }
        }

        public NetworkCredential Credential { get; set; }

        private void HandleSocketOpend(object sender, EventArgs e)
        {
            OnOpen?.Invoke(sender, e);
        }

        private void HandleSocketError(object sender, WebSocketSharp.ErrorEventArgs e)
        {
            Logger.DebugM("hash: {0}, message: {1}", MyHash(), e.Message);
            OnError?.Invoke(sender, e);
        }

        private void HandleSocketClosed(object sender, WebSocketSharp.CloseEventArgs e)
        {
            Logger.DebugM("hash: {0} code: {1}", MyHash(), e.Code);
            OnClose?.Invoke(sender, e);
        }

        private void HandleSocketMessage(object sender, WebSocketSharp.MessageEventArgs e)
        {
            // The payload must parse to a JSON object; any other text throws from the cast inside
            // the socket's message event.
            JsonMessage aJsonMessage = new JsonMessage((JObject)JsonConvert.DeserializeObject(e.Data));
            if (aJsonMessage != null)
            {
                // Only type-2 messages update the stored connection id; every message is
                // forwarded.
                if (aJsonMessage.Type == 2)
                {
                    DataItems dataItem = aJsonMessage.DataItem;
                    cas = dataItem[9].GetString();
                }

                OnMessage?.Invoke(sender, new JsonMessageArgs(aJsonMessage));
            }
        }

        private void HandleLogger(LogData arg1, string arg2)
        {
            string message = arg1.Message;
            message = message + " hash: " + MyHash();
            // Levels without their own case, such as Error and Fatal, go to the default branch and
            // are logged as errors.
            switch(arg1.Level)
            {
                case LogLevel.Trace:
                    Logger.TraceM("Message: {0}", message);
                    break;
                case LogLevel.Debug:
                    Logger.DebugM("Message: {0}", message);
                    break;
                case LogLevel.Info:
                    Logger.InfoM("Message: {0}", message);
                    break;
                case LogLevel.Warn:
                    Logger.WarnM("Message: {0}", message);
                    break;
                default:
                    Logger.Error("{0} Message={1}", Logger.GetMyFullName(null), message);
                    break;
            }

            // A proxy challenge is detected only by this text in the library's log message. Any
            // Credential set afterwards is used on the next Start.
            if(arg1.Message.Contains("A proxy authentication is required"))
            {
                ProxyAuthenticationRequired?.Invoke(this, new ProxyAuthenticationEventArgs());
            }
        }

        public void Start()
        {
            SetProxy();
            webSocket.Connect();
        }

        public void Close()
        {
            webSocket.Close();
        }

        private void SetProxy()
        {
            try
            {
                // Without a proxy this does nothing, and Start connects directly.
                if (!setting.HasProxy) return;
                if (webSocket != null)
                {
                    string proxyHost = string.Empty;
                    short proxyPort = 0;
                    string proxyUrl = string.Empty;

                    Logger.Debug($"Create Proxy http://{setting.ProxyUrl}:{setting.ProxyPort}");

                    if (string.IsNullOrEmpty(setting.ProxyUrl))
                    {
                        Uri proxyUri = GetProxyUri();
                        if (proxyUri != null)
                        {
                            proxyHost = proxyUri.Host;
                            proxyPort = (short)proxyUri.Port;
                        }
                    }
                    else
                    {
                        proxyHost = setting.ProxyUrl;
                        proxyPort = setting.ProxyPort;
                    }

                    if (proxyPort > 0)
                    {
                        proxyUrl = string.Format("http://{0}:{1}", proxyHost, proxyPort);
                    }
                    else
                    {
                        proxyUrl = string.Format("http://{0}", proxyHost);
                    }

                    Logger.Debug($"Proxy is {proxyUrl}");

                    if (Credential == null)
                    {
                        webSocket.SetProxy(proxyUrl, null, null);
                    }
                    else
                    {
                        webSocket.SetProxy(proxyUrl, Credential.UserName, Credential.Password);
                    }

                }
            }
            catch (Exception exception)
            {
                Logger.ErrorException(exception, null);
                // Rethrown so that Start stops before Connect.
                throw exception;
            }
        }

        public void Send(string data)
        {
            // Data sent while not open is dropped with a warning, not queued.
            if (webSocket.ReadyState == WebSocketState.Open)
            {
                webSocket.Send(data);
            }
            else
            {
                Logger.WarnM("Socket is not open! hash:{0}", MyHash());
            }
        }

        private Uri GetProxyUri()
        {
            Uri proxyUri = null;

            // Uses the system proxy settings. GetProxy returns the destination itself when no
            // proxy applies, which the comparison below checks.
            IWebProxy proxy = System.Net.WebRequest.GetSystemWebProxy();
            Uri destinUrl = new Uri(setting.WsUrl);

            try
            {
                Uri tempUri = proxy.GetProxy(destinUrl);
                // Equal URIs mean the target is reached directly, so null is returned.
                if(destinUrl != tempUri)
                {
                    proxyUri = tempUri;
                    Logger.DebugM("Proxy uri: {0}", proxyUri == null ? "NULL" : proxyUri.ToString());
                }
                else
                {
                    Logger.WarnM("Proxy is not used to access CUC.");
                }

            }
            catch (Exception ex)
            {
                Logger.ErrorException(ex, null);
            }

            return proxyUri;
        }

        /// <summary>
        /// Empty until a type-2 message has been received.
        /// </summary>
        public string GetAsConnectionId()
        {
            return cas;
        }

        private string MyHash()
        {
            string hcode = string.Empty;
            // The socket object's hash code plus the connection id, used to tell connections apart
            // in the log.
            hcode += webSocket.GetHashCode();
            hcode += " " + cas;
            return hcode;
        }
    }
}
