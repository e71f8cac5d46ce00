/*
 * Wraps a ClientWebSocket that carries JSON text messages. Start replaces the socket, applies
 * proxy settings and awaits Init. Init connects, raises OnOpen and then receives frames in a loop,
 * decoding UTF-8, turning each complete message into a JsonMessage and raising OnMessage until the
 * socket leaves the Open state. Send and Init share sendLock and SendTask, so only one SendAsync
 * runs at a time and a reconnect waits for it. A proxy 407 raises ProxyAuthenticationRequired, and
 * cas takes a value from type 2 messages for log ids and GetAsConnectionId.
 */
using System;
using System.Linq;
using System.Net;
using System.Net.WebSockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using AgentClient.Core.CustomEventArgs;
using AgentClient.CrossCutting.Logger;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace AgentClient.Core.Communication.WebSocketType
{
    public class WsNew : IWebSocket
    {
        private ClientWebSocket clientWebSocket;
        private WebSocketSetting setting;
        /// <summary>
        /// True only while ProxyAuthenticationRequired handlers run, so IsOpen reports open to
        /// them.
        /// </summary>
        private bool needAuthentication = false;
        
        /// <summary>
        /// Empty until the first message of type 2 arrives, and Start does not reset it.
        /// </summary>
        private string cas = string.Empty;

        /// <summary>
        /// An unstarted task stands for "no send yet". The wait loops treat status Created as idle
        /// because this task never completes.
        /// </summary>
        private Task SendTask = new Task(() => { });

        /// <summary>
        /// Guards the wait for SendTask and its reassignment, so only one SendAsync is outstanding.
        /// </summary>
        private readonly object sendLock = new object();

        public WsNew(WebSocketSetting setting)
        {
            this.setting = setting;
            // The constructor only configures the socket and does not connect. Start discards this
            // socket for a new one.
            clientWebSocket = new ClientWebSocket();
            Logger.InfoM("hash: " + ConnectionId() + " Url: " + setting.WsUrl);

            if (setting.HasProxy)
            {
                // The current user's default credentials are sent to the proxy. A proxy URL
                // selects that host and port; otherwise the system proxy is used.
                clientWebSocket.Options.UseDefaultCredentials = true;

                if (!string.IsNullOrEmpty(setting.ProxyUrl))
                {
                    clientWebSocket.Options.Proxy = new WebProxy(setting.ProxyUrl, setting.ProxyPort);
                }
                else
                {
                    clientWebSocket.Options.Proxy = WebRequest.GetSystemWebProxy();
                }
            }
        }

        public bool IsOpen
        {
            get { return clientWebSocket.State == WebSocketState.Open || needAuthentication; }
        }

        public NetworkCredential Credential { get; set; }

        public event EventHandler OnOpen;

        public event EventHandler OnClose;

        public event EventHandler OnError;

        public event EventHandler<JsonMessageArgs> OnMessage;

        public event EventHandler<ProxyAuthenticationEventArgs> ProxyAuthenticationRequired;
        
        public async Task Init()
        {
            try
            {
                Logger.InfoM("hash: {0}, {1}", ConnectionId(), Logger.LogCallStack());
                // Waits until a pending send finishes before reconnecting.
                lock(sendLock)
                {
                    // Blocks the calling thread in 10 ms steps while a send is in progress, and
                    // holds sendLock so no new send can start meanwhile.
                    while(SendTask.Status != TaskStatus.Created && !SendTask.IsCompleted)
                    {
                        Thread.Sleep(10);
                    }
                }
                await clientWebSocket.ConnectAsync(new Uri(setting.WsUrl), CancellationToken.None);

                if (clientWebSocket.State == WebSocketState.Open)
                {
                    OnOpen?.Invoke(this, EventArgs.Empty);
                }

                var message = string.Empty;
                var decoder = Encoding.UTF8.GetDecoder();

                // Frames arrive in 1024-byte chunks and are joined in message until EndOfMessage.
                // The decoder keeps the first half of a UTF-8 character split across two chunks
                // until the second half arrives.
                while (clientWebSocket.State == WebSocketState.Open)
                {
                    var buffer = new ArraySegment<byte>(new byte[1024]);
                    var result = await clientWebSocket.ReceiveAsync(buffer, CancellationToken.None);

                    // The buffer's offset is 0, so this keeps the first result.Count bytes
                    // received into it.
                    var messageBytes = buffer.Skip(buffer.Offset).Take(result.Count).ToArray();

                    var messageChars = new char[Encoding.UTF8.GetMaxCharCount(messageBytes.Length)];
                    // Example: "é" is two bytes. A chunk ending after the first byte yields 0
                    // characters here, and the next chunk yields the "é". EndOfMessage is passed
                    // as the flush flag so no bytes stay in the decoder across messages.
                    message += new string(messageChars, 0, decoder.GetChars(messageBytes, 0, messageBytes.Length, messageChars, 0, result.EndOfMessage));
                    if (result.EndOfMessage)
                    {
                        // NUL characters are removed. An empty result, such as the zero-byte close
                        // frame, ends Init entirely without raising OnClose.
                        message = message.Replace("\0", string.Empty);

                        if (string.IsNullOrEmpty(message))
                        {
                            return;
                        }

                        try
                        {
                            // The cast fails for JSON that is not an object. Like any parse error,
                            // it is logged and raises OnError, and receiving continues.
                            var jsonMessage = new JsonMessage((JObject)JsonConvert.DeserializeObject(message));

                            if (jsonMessage != null)
                            {
                                // For type 2 messages, item 9 of the data is kept in cas before
                                // subscribers see the message.
                                if (jsonMessage.Type == 2u)
                                {
                                    var d = jsonMessage.DataItem;
                                    cas = d[9].GetString();
                                }

                                OnMessage?.Invoke(this, new JsonMessageArgs(jsonMessage));
                            }
                        }
                        catch (Exception ex)
                        {
                            Logger.ErrorException(ex);
                            OnError?.Invoke(this, EventArgs.Empty);
                        }

                        // A message that fails to parse is dropped as well, so it is not prepended
                        // to the next frame.
                        message = string.Empty;
                    }
                }
            }
            catch (WebSocketException webSocketException)
            {
                // The HTTP response of a failed handshake, if any, comes from an inner
                // WebException, and of those only a 407 status is acted on. Failures without a
                // response are logged.
                HttpWebResponse response = null;
                var innerWebException = webSocketException.InnerException as WebException;
                if (innerWebException != null)
                {
                    response = innerWebException.Response as HttpWebResponse;
                }

                if (response != null)
                {
                    if (response.StatusCode == HttpStatusCode.ProxyAuthenticationRequired)
                    {
                        // IsOpen reads true while handlers run and false again once they return,
                        // after which Init ends without retrying.
                        needAuthentication = true;
                        ProxyAuthenticationRequired?.Invoke(this, new ProxyAuthenticationEventArgs());
                        needAuthentication = false;
                    }
                }
                else
                {
                    Logger.ErrorException(webSocketException);
                }
            }
            catch (Exception exception)
            {
                Logger.ErrorException(exception);
            }
        }


        /// <summary>
        /// async void: callers cannot await the close, so an exception from CloseOutputAsync is
        /// logged here.
        /// </summary>
        public async void Close()
        {
            // A pending send is only logged, and the close does not wait for it.
            lock(sendLock)
            {
                if(!SendTask.IsCompleted)
                {
                    Logger.WarnM("SendTask is not completed: {0}", SendTask.Status);
                }
            }

            try
            {
                if (clientWebSocket.State == WebSocketState.Open)
                {
                    // Sends the close frame and returns without waiting for the server's close
                    // frame.
                    await clientWebSocket.CloseOutputAsync(WebSocketCloseStatus.NormalClosure, string.Empty, CancellationToken.None);
                }
            }
            catch (Exception ex)
            {
                Logger.ErrorException(ex, "hash: " + ConnectionId());
            }
        }

        public async void Send(string data)
        {
            try
            {
                // Data is sent only in the Open state. In the Aborted state OnClose is raised, and
                // in any other state the data is dropped without notice.
                if (clientWebSocket.State == WebSocketState.Open)
                {
                    var outputBuffer = new ArraySegment<byte>(Encoding.UTF8.GetBytes(data));

                    // Only one SendAsync may be outstanding on a ClientWebSocket. The wait serialises
                    // sends by polling the previous task, and the next one is set under the same lock.
                    lock(sendLock)
                    {
                        while(SendTask.Status != TaskStatus.Created && !SendTask.IsCompleted)
                        {
                            Thread.Sleep(10);
                        }

                        // SendTask is assigned before the lock is released, so the next Send or
                        // Init waits for this one.
                        SendTask = clientWebSocket.SendAsync(outputBuffer, WebSocketMessageType.Text, true, CancellationToken.None);
                    }

                    // A faulted send throws here and is logged by the outer catch.
                    await SendTask;
                    
                    if(SendTask.Exception != null)
                    {                        
                        var ex = SendTask.Exception;
                        Logger.ErrorException(ex);
                    }
                }
                else if (clientWebSocket.State == WebSocketState.Aborted)
                {
                    Logger.InfoM("hash: " + ConnectionId());
                    Logger.Warn("{0} WebSocketState is Aborted", Logger.GetMyFullName());
                    OnClose?.Invoke(this, EventArgs.Empty);
                }
            }
            catch (Exception ex)
            {
                Logger.ErrorException(ex, "hash: " + ConnectionId());
            }
        }

        public async void Start()
        {
            needAuthentication = false;

            // Each Start disposes the old socket and builds a fresh one, so ConnectionId changes
            // with it.
            if(clientWebSocket != null) clientWebSocket.Dispose();

            clientWebSocket = new ClientWebSocket();
            Logger.InfoM("hash: " + ConnectionId());

            // Null here means no proxy. The proxy, and Credential if set, apply only when the
            // setting asks for one.
            clientWebSocket.Options.Proxy = null;
            if (setting.HasProxy)
            {                
                clientWebSocket.Options.UseDefaultCredentials = true;

                if(!string.IsNullOrEmpty(setting.ProxyUrl))
                    clientWebSocket.Options.Proxy = new WebProxy(setting.ProxyUrl, setting.ProxyPort);
                else
                    clientWebSocket.Options.Proxy = WebRequest.GetSystemWebProxy();
                
                if(Credential != null)
                    clientWebSocket.Options.Proxy.Credentials = Credential;                
            }            

            // Start is async void, so callers return before the connection opens, and Init logs
            // its own exceptions.
            await Init();
        }

        public string GetAsConnectionId()
        {
            return cas;
        }

        /// <summary>
        /// Combines the socket's hash code with cas, used only to tell connections apart in the
        /// log.
        /// </summary>
        private string ConnectionId()
        {
            var id = string.Empty;
            id += clientWebSocket.GetHashCode();
            id += " " + cas;
            return id;
        }
    }
}
