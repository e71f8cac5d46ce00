/*
 * DataConnection runs the data channel over a DataAgentServerConnection. Assigning
 * AgentServerConnection subscribes to its byte, JSON, socket-closed and ping-timer events.
 * Incoming bytes are appended to ReadBuffer and parsed by ReadDataFromBuffer, and JSON messages go
 * through MakePowerMessage; HandleNewMessage then routes messages internally and passes them to
 * FireMessageReceived. Outgoing traffic leaves on a per-service timer tick that resends the oldest
 * handshake message on timeout and drains OutMessageQueue while State is Confirmed. Init has to
 * run before OpenSocket, because the timers and ResetCrypter read ClientInitData and Crypter, and
 * any send or receive failure closes the socket and raises SocketClosed.
 */
using System;
using System.Diagnostics;
using System.Reflection;
using System.Threading;
using System.Timers;
using AgentClient.Core.CustomEventArgs;
using AgentClient.Core.Enums;
using AgentClient.CrossCutting.Logger;
using Environment = System.Environment;

namespace AgentClient.Core.Communication
{
    public class DataConnection : ConnectionBase
    {
        /// <summary>
        /// Raised through InvokeSocketClosed after a receive, parse or send failure, or after the
        /// underlying connection reports its own close.
        /// </summary>
        public event EventHandler SocketClosed;

        /// <summary>
        /// Only the message router is prepared here. ClientInitData, Crypter and the timers stay
        /// unset until Init, and the connection stays unset until AgentServerConnection is
        /// assigned.
        /// </summary>
        internal DataConnection()
        {
            InitMessageRouterInternal();
        }

        /// <summary>
        /// Dispose returns early once Disposed is set, so this finalizer does no second cleanup
        /// after an explicit Dispose.
        /// </summary>
        ~DataConnection()
        {
            Dispose();
        }

        internal void Init(IClientInitData clientInitData, ICrypter crypter)
        {
            // The service, the HTTP flag and the timers are all read from clientInitData later.
            // The crypter is not checked, yet OpenSocket calls ResetChannelIn and ResetChannelOut
            // on it, so it must be non-null before opening.
            if(clientInitData == null)
                throw new ArgumentNullException(nameof(clientInitData));

            // Crypter is set before the private Init, so it is in place once the send timer is
            // started.
            Crypter = crypter;

            Init(clientInitData);
        }

        private void Init(IClientInitData clientInitData)
        {
            ClientInitData = clientInitData;

            // After this call, ActivateSendMessageTimer and DeactivateSendMessageTimer only toggle
            // Enabled on the timers.
            InitAndStartSendMessageTimer(clientInitData);
        }

        internal void CloseSocket()
        {
            // A null connection is tolerated, so CloseSocket can be called from any error path.
            // The timers are stopped afterwards so the timer no longer works the queues.
            AgentServerConnection?.Close();

            DeactivateSendMessageTimer();
        }

        internal void OpenSocket()
        {
            // The timer is re-enabled before connecting. Queued regular messages still wait until
            // State is Confirmed, because OnSendMessageTimer checks it before each send.
            ActivateSendMessageTimer();
            AgentServerConnection.StartConnect();

            // Both crypter channels are reset after StartConnect so the new connection starts on
            // reset in and out channels.
            ResetCrypter();
        }

        private void ResetCrypter()
        {
            Crypter.ResetChannelIn();
            Crypter.ResetChannelOut();
        }

        /// <summary>
        ///     Activates the send message timer.
        /// </summary>
        private void ActivateSendMessageTimer()
        {
            try
            {
                // ACD, AcdDemo and RemoteAdmin share the ACD timer; OM and DialerDemo share the
                // dialer timer. Any other service enables no timer, and a timer that is still null
                // is skipped.
                switch(ClientInitData.Service)
                {
                    case Service.ACD:
                    case Service.AcdDemo:
                    case Service.RemoteAdmin:
                        if(SendMessageTimerAcd != null)
                            SendMessageTimerAcd.Enabled = true;
                        break;
                    case Service.OM:
                    case Service.DialerDemo:
                        if(SendMessageTimerDialer != null)
                            SendMessageTimerDialer.Enabled = true;
                        break;
                }
            }
            catch(Exception exception)
            {
                Logger.ErrorException(exception);
                // Rethrowing makes OpenSocket stop before StartConnect and ResetCrypter.
                throw;
            }
        }

        /// <summary>
        ///     Deactivates the send message timer and the ping timer.
        /// </summary>
        protected override void DeactivateSendMessageTimer()
        {
            // In HTTP mode this returns at once, leaving both the send timers and the ping timer
            // untouched.
            if(ClientInitData.UseHttp)
                return;

            base.DeactivateSendMessageTimer();

            if(AgentServerConnection.PingTimer != null)
                AgentServerConnection.PingTimer.Enabled = false;
        }

        /// <summary>
        ///     Handles the Received event of the AgentServerConnection.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="args">The CustomEventArgs.IntegerStringEventArgs instance containing the event data.</param>
        private void HandleConnectionDataReceived(object sender, IntegerStringEventArgs args)
        {
            // Holding the lock on ReadBuffer keeps two Received events from interleaving appends
            // and parsing.
            lock(ReadBuffer)
            {
                try
                {
                    var readBytes = args.IntegerValue;
                    // A count of zero or less appends nothing.
                    if(readBytes <= 0)
                        return;

                    // Only the first readBytes bytes of the connection's Buffer are copied; with
                    // readBytes 120, bytes 0 to 119 are appended, and ReadDataFromBuffer then
                    // parses from ReadBuffer.
                    ReadBuffer.Write(AgentServerConnection.Buffer, 0, readBytes);

                    ReadDataFromBuffer();
                }
                catch(Exception exception)
                {
                    Logger.ErrorException(exception);

                    // Buffered bytes are discarded on failure so that later data is not parsed
                    // together with stale bytes.
                    ReadBuffer.Reset();

                    CloseSocket();

                    InvokeSocketClosed(EventArgs.Empty);
                }
            }
        }

        /// <summary>
        ///     Handles the JsonMessageReceived event of the AgentServerConnection.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="args">The CustomEventArgs.JsonMessageArgs instance containing the event data.</param>
        private void HandleConnectionJsonDataReceived(object sender, JsonMessageArgs args)
        {
            try
            {
                // The JSON path skips ReadBuffer, but a conversion error closes the socket just as
                // a byte-path failure does.
                MakePowerMessage(args);
            }
            catch(Exception exception)
            {
                Logger.ErrorException(exception);
                CloseSocket();
                InvokeSocketClosed(EventArgs.Empty);
            }
        }

        protected override void HandleNewMessage(PowerMessage message)
        {
            // The internal router sees every message first. The trace line is written only when
            // FireMessageReceived returns true.
            MessageRouterInternal.HandleMessage(message);

            if(FireMessageReceived(message))
                Logger.Trace("#{0} [{3}] <-RX{4} | Data-Channel | Message={0} ({1}), TransId={2} handled",
                             (ushort)message.Id, message.Id, message.TransactionId, ClientInitData.Service, AgentServerConnection.Info);
        }

        protected override void HandleGeneralResponse(object sender, PowerMessage message)
        {
            var generalResponse = (GeneralResponse)message;
            Logger.Debug("#{4} [{3}] DataConnection.HandleGeneralResponse: ResponseCode={0}, AffectedMessageId={1}, AffectedTransactionId={2}",
                         generalResponse.Code, generalResponse.AffectedMessageId,
                         generalResponse.AffectedTransactionId, ClientInitData.Service, Process.GetCurrentProcess().Id);

            // InvalidSessionKey warns only when its parameter equals this connection's SessionKey.
            // Crypting errors and NotLoggedIn always warn, and no other action is taken here.
            switch(generalResponse.Code)
            {
                case ResponseCode.InvalidSessionKey:
                    if(generalResponse.Parameter == SessionKey)
                        Logger.Warn("HandleGeneralResponse: Relogin necessary");
                    break;
                case ResponseCode.CyrptingError:
                case ResponseCode.NotLoggedIn:
                    Logger.Warn("HandleGeneralResponse: Relogin necessary");

                    break;
            }
        }

        protected override void HandleHandshakeResponse(object sender, PowerMessage handshakeResponseMessage)
        {
            var response = (HandshakeResponse)handshakeResponseMessage;

            // Without a handshake queue, no message can be waiting for this response.
            if(OutHandshakeQueue == null)
                return;

            EnterSyncObject();
            try
            {
                // The loop walks backwards so that RemoveAt(i) shifts no index still to be
                // visited. Every entry matching both transaction id and message id is completed,
                // not only the first.
                for(var i = OutHandshakeQueue.Count - 1; i >= 0; i--)
                {
                    var message = OutHandshakeQueue[i];
                    if(message.TransactionId != response.AffectedTransactionId || message.Id != response.AffectedMessageId)
                        continue;

                    if(message.ResultHandshake.Callback != null)
                    {
                        // Response is stored before the callback so the callback can also read it
                        // from ResultHandshake.
                        message.ResultHandshake.Response = response;
                        message.ResultHandshake.Callback(new HandshakeResponseAsyncResult(message, response));
                    }

                    // Set releases any thread blocked on the message's wait handle.
                    var waitHandle = (ManualResetEvent)message.ResultHandshake.AsyncWaitHandle;

                    waitHandle?.Set();

                    OutHandshakeQueue.RemoveAt(i);

                    Logger.Debug("#{3} [{2}] DataConnection.HandleHandshakeResponse: Message removed from queue, AffectedMessageId={0}, AffectedTransactionId={1}", response.AffectedMessageId
                                 , response.AffectedTransactionId, ClientInitData.Service, Process.GetCurrentProcess().Id);

                    // The message's own handler runs after it has left the queue, while the sync
                    // object is still held.
                    message.HandleHandshakeResponse();
                }
            }
            catch(Exception exception)
            {
                Logger.ErrorException(exception);
            }
            finally
            {
                // Exiting in finally keeps the sync object balanced even when a callback throws.
                ExitSyncObject();
            }
        }

        protected override void OnSendMessageTimer(object sender, ElapsedEventArgs args)
        {
            switch(ClientInitData.Service)
            {
                // TryEnter makes an overlapping tick return at once instead of waiting. The timer
                // is disabled while the tick runs and re-enabled in finally; for any other
                // service, no lock is taken and none is released.
                case Service.ACD:
                case Service.AcdDemo:
                case Service.RemoteAdmin:
                    if(!Monitor.TryEnter(OutTransferringSyncAcd))
                        return;

                    SendMessageTimerAcd.Enabled = false;
                    break;
                case Service.OM:
                case Service.DialerDemo:
                    if(!Monitor.TryEnter(OutTransferringSyncDialer))
                        return;

                    SendMessageTimerDialer.Enabled = false;
                    break;
            }

            try
            {
                // Only the oldest handshake message is examined on each tick.
                if(OutHandshakeQueue.Count > 0)
                {
                    var handshakeMessage = OutHandshakeQueue[0];

                    // A message resent three times reaches ReboundCount 3. The next tick resets
                    // the rebound counters and returns before any regular message is sent, and
                    // finally still re-enables the timer.
                    if(handshakeMessage.ReboundCount > 2)
                    {
                        Logger.Warn("#{1} [{0}] OnSendMessageTimer: Max value of rebound count reached, start reconnect!", ClientInitData.Service,
                                    Process.GetCurrentProcess().Id);

                        ResetOutHandshakeQueueReboundCounter();

                        return;
                    }

                    // Once the message has waited longer than HandshakeTimeout, its count is
                    // raised and its tick restarted before it is resent, so the next timeout is
                    // measured from this resend.
                    if(handshakeMessage.ResultHandshake.TickAge > HandshakeTimeout)
                    {
                        Logger.Warn("#{3} [{2}] OnSendMessageTimer: Rebound message because Timeout! (MessageId={0}, Rebound={1})", handshakeMessage.Id, handshakeMessage.ReboundCount,
                                    ClientInitData.Service, Process.GetCurrentProcess().Id);
                        Logger.Debug("#{3} [{2}] OnSendMessageTimer: ResultHandshake.Tick={0}, Environment.TickCount={1}", handshakeMessage.ResultHandshake.Tick,
                                     Environment.TickCount, ClientInitData.Service, Process.GetCurrentProcess().Id);

                        handshakeMessage.ReboundCount++;
                        handshakeMessage.ResultHandshake.ResetTick();

                        SendMessage(handshakeMessage);
                    }
                }

                // Regular messages go out in queue order. The loop stops if State leaves Confirmed
                // or a Send fails, and the failed message stays at the head for the next tick.
                while(OutMessageQueue.Count > 0)
                {
                    if(State != ConnectionState.Confirmed)
                        return;

                    var message = OutMessageQueue[0];
                    if(Send(message))
                    {
                        OutMessageQueue.RemoveAt(0);

                        // A sent interchangeable message is also removed from
                        // OutInterchangeableDictionary by its key.
                        if(message.Interchangeable)
                            OutInterchangeableDictionary.Remove(message.InterchangeableKey);
                    }
                    else
                    {
                        Logger.Warn("#{2} [{1}] OnSendMessageTimer send message '{0}' failed!", message, ClientInitData.Service, Process.GetCurrentProcess().Id);

                        return;
                    }
                }

                // The interval is adjusted only after the queue has been fully drained; the early
                // returns skip it.
                AdjustMessageTimerInterval();
            }
            catch(Exception exception)
            {
                Logger.ErrorException(exception);
            }
            finally
            {
                switch(ClientInitData.Service)
                {
                    case Service.ACD:
                    case Service.AcdDemo:
                    case Service.RemoteAdmin:
                        Monitor.Exit(OutTransferringSyncAcd);
                        if(SendMessageTimerAcd != null)
                            SendMessageTimerAcd.Enabled = true;
                        break;
                    case Service.OM:
                    case Service.DialerDemo:
                        Monitor.Exit(OutTransferringSyncDialer);
                        if(SendMessageTimerDialer != null)
                            SendMessageTimerDialer.Enabled = true;
                        break;
                }
            }
        }

        protected override bool Send(OutgoingMessage message)
        {
            // The same sync object guards HandleHandshakeResponse, so a send never overlaps the
            // completion of handshake entries.
            EnterSyncObject();
            try
            {
                // A degenerated message counts as sent: it is taken out of the handshake queue and
                // true is returned, so OnSendMessageTimer also removes it from OutMessageQueue.
                if(message.Degenerated)
                {
                    Logger.Warn("[{1}] -TX-| Data-Channel | Message is ignored because is degenerated! ({0})", message, ClientInitData.Service);

                    OutHandshakeQueue.Remove(message);

                    return true;
                }

                // When FillDataCache fails, the message is only logged, and true is still
                // returned, so the caller drops it.
                if(FillDataCache(message))
                {
                    // The header is built after the cache is filled because its length field is
                    // the cache length minus HeaderSize; with a HeaderSize of 20, a 100-byte cache
                    // gives 80. The header bytes then overwrite the first HeaderSize bytes of
                    // SendDataCache, and the transaction id is cut to 16 bits, so 70000 becomes
                    // 4464.
                    var messageAsPowerHeader = new PowerHeader(message, false);

                    message.SentTime = DateTime.Now;

                    Array.ConstrainedCopy(
                                          messageAsPowerHeader.GetData(ServerMessageInterfaceId, (uint)(message.SendDataCache.Length - PowerHeader.HeaderSize), (ushort)message.TransactionId), 0,
                                          message.SendDataCache,                                                      0, PowerHeader.HeaderSize);

                    Logger.Debug("#{6} [{5}] -{4} TX->{6} | Data-Channel | {3} TransactionId={2} send: {0} Bytes Data={1}",
                                 message.SendDataCache.Length, message.GetLogAbleData(message.LastDataCache), message.TransactionId, message,
                                 AgentServerConnection.Name, ClientInitData.Service, (ushort)message.Id, AgentServerConnection.Info);

                    AgentServerConnection.Send(message, SessionKey);
                }
                else
                {
                    Logger.Error("[{2}] -{1} TX->{3} | Data-Channel | TransactionId={0} message ignored",
                                 message.TransactionId, AgentServerConnection.Name, ClientInitData.Service, AgentServerConnection.Info);
                }

                return true;
            }
            catch(Exception exception)
            {
                // Any exception closes the socket, raises SocketClosed and returns false, which
                // stops OnSendMessageTimer from draining further.
                Logger.ErrorException(exception);
                CloseSocket();

                InvokeSocketClosed(EventArgs.Empty);

                return false;
            }
            finally
            {
                ExitSyncObject();
            }
        }

        internal new DataAgentServerConnection AgentServerConnection
        {
            // The getter casts the base field, so it needs a DataAgentServerConnection stored
            // there.
            get => (DataAgentServerConnection)agentServerConnection;
            set
            {
                // Handlers are detached from the old connection first, so its events no longer
                // reach this instance. The new value must be non-null because its events are
                // subscribed right away.
                if(agentServerConnection != null)
                {
                    AgentServerConnection.Received -= HandleConnectionDataReceived;
                    AgentServerConnection.JsonMessageReceived -= HandleConnectionJsonDataReceived;
                    AgentServerConnection.SocketClosed -= HandleSocketClosed;
                    AgentServerConnection.PingTimer.Elapsed -= SendPing;
                }
                agentServerConnection = value;
                AgentServerConnection.Received += HandleConnectionDataReceived;
                AgentServerConnection.JsonMessageReceived += HandleConnectionJsonDataReceived;
                AgentServerConnection.SocketClosed += HandleSocketClosed;
                AgentServerConnection.PingTimer.Elapsed += SendPing;
            }
        }

        private void SendPing(object sender, ElapsedEventArgs e)
        {
            // Ping ticks after Dispose are ignored. The payload is the tick count of
            // DateTime.MinValue, which is 0, and the ping goes straight to Send, outside
            // OutMessageQueue.
            if(Disposed)
                return;
            Send(new Ping(DateTime.MinValue.Ticks.ToString()));
        }

        private void HandleSocketClosed(object sender, EventArgs e)
        {
            Logger.Debug("#{3} [{2}] {0}.{1}", MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, ClientInitData.Service, Process.GetCurrentProcess().Id);

            // The connection's own close stops the timers here and is then forwarded to this
            // class's SocketClosed subscribers.
            CloseSocket();

            InvokeSocketClosed(EventArgs.Empty);
        }

        private void InvokeSocketClosed(EventArgs args)
        {
            try
            {
                // A throwing subscriber is only logged, so the error paths that call this still
                // finish.
                SocketClosed?.Invoke(this, args);
            }
            catch(Exception exception)
            {
                Logger.ErrorException(exception);
            }
        }

        public override void Dispose()
        {
            if(Disposed)
                return;

            base.Dispose();

            Logger.Debug(string.Format("{0} {1}.Dispose", this, GetType().Name));

            // State and Disposed are set before the connection is disposed, so a ping tick
            // arriving meanwhile returns early.
            State = ConnectionState.Closed;
            Disposed = true;

            try
            {
                if(AgentServerConnection != null)
                {
                    // The ping timer is stopped before the connection is disposed. Errors are
                    // logged rather than thrown, since Dispose also runs from the finalizer.
                    AgentServerConnection.PingTimer.Stop();
                    AgentServerConnection.Dispose();
                }
                Logger.Debug(string.Format("{0} {1}.Disposed", this, GetType().Name));
            }
            catch(Exception exception)
            {
                Logger.ErrorException(exception);
            }
        }
    }
}
