/*
 * Drives the transfer channel to the agent server: it owns the socket connection wrapper, turns
 * received JSON into messages, and pumps queued outgoing messages on a per-service timer. Messages
 * that need acknowledgement wait in a handshake queue; matching handshake responses run their
 * callbacks, signal their wait handles and remove them, while stale ones are resent up to a
 * rebound limit. The timer callback and Send coordinate through a per-service monitor and the base
 * sync object. Init must run before OpenSocket so that ClientInitData and the crypter are set.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using AgentClient.Core.Enums;
using AgentClient.CrossCutting.Logger;
using ResponseCode = AgentClient.Core.Enums.ResponseCode;

namespace AgentClient.Core.Communication
{
	public class TransferConnection : ConnectionBase
	{
		internal TransferConnection() {
			InitMessageRouterInternal();
		}

		/// <summary>
		/// The finalizer calls Dispose, which returns at once once Disposed is set, so an explicit
		/// Dispose followed by finalization does not tear down twice.
		/// </summary>
		~TransferConnection() {
			Dispose();
		}

		/// <summary>
		/// Null init data is rejected up front because timer setup and every service switch read
		/// ClientInitData.
		/// </summary>
		internal void Init(IClientInitData clientInitData, ICrypter crypter) {
			if (clientInitData == null) throw new ArgumentNullException("clientInitData");
			Crypter = crypter;
			Init(clientInitData);
		}

		private void Init(IClientInitData clientInitData) {
			ClientInitData = clientInitData;
			InitAndStartSendMessageTimer(clientInitData);
		}

		internal void CloseSocket() {
			if (AgentServerConnection != null) AgentServerConnection.Close();
			DeactivateSendMessageTimer();
		}

		/// <summary>
		/// Enables the service's send timer before connecting, then resets both crypter channels
		/// for the new connection.
		/// </summary>
		internal void OpenSocket() {
			ActivateSendMessageTimer();
			AgentServerConnection.StartConnect();
			Crypter.ResetChannelIn();
			Crypter.ResetChannelOut();
		}

		internal void ResetCrypter() {
			Crypter.ResetChannelIn();
			Crypter.ResetChannelOut();
		}

		private void ActivateSendMessageTimer() {
			try {
				// ACD, AcdDemo and RemoteAdmin share the ACD timer; OM and DialerDemo use the
				// dialer timer; any other service enables neither. Errors are logged and rethrown,
				// so OpenSocket fails.
				switch (ClientInitData.Service)
				{
					case Enums.Service.ACD:
                    case Enums.Service.AcdDemo:
                    case Enums.Service.RemoteAdmin:
                        SendMessageTimerAcd.Enabled = true;
						break;
					case Enums.Service.OM:
					case Enums.Service.DialerDemo:
						SendMessageTimerDialer.Enabled = true;
						break;
				}
			}
			catch (Exception e)
			{
				Logger.ErrorException(e);
				throw;
			}
		}

		protected override void DeactivateSendMessageTimer() {
			// Under HTTP the send timer keeps running even after CloseSocket.
			if (ClientInitData.UseHttp) return;
			base.DeactivateSendMessageTimer();
		}

		private void HandleConnectionDataReceived(object sender, CustomEventArgs.JsonMessageArgs args) {
			try {
				// Parse failures are logged and swallowed, so one bad payload does not propagate
				// into the connection's receive event.
				MakePowerMessage(args);
			}
			catch (Exception e) {
				Logger.ErrorException(e);
			}
		}

		protected override void HandleNewMessage(PowerMessage message) {
			// The internal router sees every message before external subscribers; the trace is
			// written only when FireMessageReceived reports that a handler took the message.
			MessageRouterInternal.HandleMessage(message);

			if (FireMessageReceived(message)) {
				Logger.Trace("#{0} [{3}] <-RX{4} | Transfer-Channel | Message={0} ({1}), TransId={2} handled", ((int)message.Id).ToString("d"), message.Id, message.TransactionId, ClientInitData.Service, AgentServerConnection.Info);
			}
		}

		protected override void HandleGeneralResponse(object sender, PowerMessage message) {
			var response = (GeneralResponse)message;
			Logger.Warn("TransferConnection.HandleGeneralResponse: ResponseCode={0}, AffectedMessageId={1}, AffectedTransactionId={2}", response.Code, response.AffectedMessageId, response.AffectedTransactionId);

			// Only decides whether to log the relogin warning: InvalidSessionKey counts only when
			// its parameter equals this connection's session key, NotLoggedIn and crypting errors
			// always count, and other codes return after the first warning.
			switch (response.Code) {
				case ResponseCode.InvalidSessionKey:
					if (response.Parameter != SessionKey) return;
					break;
				case ResponseCode.NotLoggedIn:
				case ResponseCode.CyrptingError:
					break;
				default:
					return;
			}
			Logger.Warn("HandleGeneralResponse: Relogin necessary");
		}

		protected override void HandleHandshakeResponse(object sender, PowerMessage handshakeResponseMessage) {
			var response = (HandshakeResponse)handshakeResponseMessage;
			// Without a handshake queue the response is ignored.
			if (OutHandshakeQueue == null) return;
			EnterSyncObject();
			try {
				try {
					// Walks backwards so that RemoveAt(i) does not shift entries still to be
					// visited. A message matches only when both transaction id and message id
					// agree, and every match is completed, not just the first.
					for (int i = OutHandshakeQueue.Count - 1; i >= 0; i--) {
						OutgoingMessage message = OutHandshakeQueue[i];
						if (message.TransactionId != response.AffectedTransactionId) continue;
						if (message.Id != response.AffectedMessageId) continue;

						// The callback runs under the sync object and before the wait handle is
						// set, so a slow callback delays removal and blocks Send.
						if (message.ResultHandshake.Callback != null) {
							message.ResultHandshake.Response = response;
							message.ResultHandshake.Callback(new HandshakeResponseAsyncResult(message, response));
						}

						// Only a ManualResetEvent is signalled; any other handle type is left
						// untouched.
						var hwr = message.ResultHandshake.AsyncWaitHandle as ManualResetEvent;
						if (hwr != null)
							hwr.Set();

						OutHandshakeQueue.RemoveAt(i);
						Logger.Debug("TransferConnection.HandleHandshakeResponse: Message removed from queue, AffectedMessageId={0}, AffectedTransactionId={1}", response.AffectedMessageId, response.AffectedTransactionId);
						// The message's own handler runs after it has left the queue.
						message.HandleHandshakeResponse();
					}
				}
				catch (Exception e) {
					// An exception ends the loop, so later matches are left in the queue.
					Logger.ErrorException(e);
				}
			}
			finally {
				ExitSyncObject();
			}
		}

		protected override void OnSendMessageTimer(object sender, System.Timers.ElapsedEventArgs args) {
			switch (ClientInitData.Service)
			{
				case Enums.Service.ACD:
                case Enums.Service.AcdDemo:
                case Enums.Service.RemoteAdmin:
                    // TryEnter makes a tick skip instead of waiting while a previous tick for the
                    // same service still holds the lock; other services take no lock, and the
                    // finally block matches that.
                    if (!Monitor.TryEnter(OutTransferringSyncAcd)) return;
					break;
				case Enums.Service.OM:
				case Enums.Service.DialerDemo:
					if (!Monitor.TryEnter(OutTransferringSyncDialer)) return;
					break;
			}
			try {
				switch (ClientInitData.Service)
				{
					case Enums.Service.ACD:
                    case Enums.Service.AcdDemo:
                    case Enums.Service.RemoteAdmin:
                        // The timer is off during the pass so it cannot re-enter mid-send; the
                        // finally block turns it back on.
                        SendMessageTimerAcd.Enabled = false;
						break;
					case Enums.Service.OM:
					case Enums.Service.DialerDemo:
						SendMessageTimerDialer.Enabled = false;
						break;
				}

				// Only the oldest handshake message is checked per tick. Once its ReboundCount
				// exceeds 2, the rebound counters are reset and the tick ends without sending
				// anything.
				if (OutHandshakeQueue.Count > 0) {
					OutgoingMessage outMessage = OutHandshakeQueue[0];
					if (outMessage.ReboundCount > 2) {
						Logger.Warn("OnSendMessageTimer: Max value of rebound count reached, start reconnect!");
						ResetOutHandshakeQueueReboundCounter();
						return;
					}
					if (outMessage.ResultHandshake.TickAge > HandshakeTimeout) {
						Logger.Warn("OnSendMessageTimer: Rebound message because Timeout! (MessageId={0}, Rebound={1})", outMessage.Id, outMessage.ReboundCount);
						Logger.Debug("OnSendMessageTimer: ResultHandshake.Tick={0}, Environment.TickCount={1}", outMessage.ResultHandshake.Tick, Environment.TickCount);
						// The count is incremented and the tick reset before resending, so the
						// next timeout is measured from this resend.
						outMessage.ReboundCount++;
						outMessage.ResultHandshake.ResetTick();
						SendMessage(outMessage);
					}
				}

				// Sends in FIFO order only while State is Confirmed. A message is dequeued only
				// after Send succeeds; a failure ends the pass and leaves it at the head for the
				// next tick. Interchangeable messages also lose their dictionary entry once sent.
				while (OutMessageQueue.Count > 0) {
					if (State != ConnectionState.Confirmed) return;
					var outMessage = OutMessageQueue[0];
					if (Send(outMessage)) {
						OutMessageQueue.RemoveAt(0);
						if (outMessage.Interchangeable)
							OutInterchangeableDictionary.Remove(outMessage.InterchangeableKey);
					}
					else {
                        Logger.Warn("OnSendMessageTimer send message '{0}' failed!", outMessage);
                        return;
					}
				}
				// Runs only when the queue drained, because every early return above skips it.
				AdjustMessageTimerInterval();
			}
			catch (Exception e) {
				Logger.ErrorException(e);
			}
            finally {
                // Releases the monitor taken at the top and re-enables the timer, including after
                // the early returns.
                switch (ClientInitData.Service)
                {
                    case Enums.Service.ACD:
                    case Enums.Service.AcdDemo:
                    case Enums.Service.RemoteAdmin:
                        Monitor.Exit(OutTransferringSyncAcd);
                        SendMessageTimerAcd.Enabled = true;
                        break;
                    case Enums.Service.OM:
                    case Enums.Service.DialerDemo:
                        Monitor.Exit(OutTransferringSyncDialer);
                        SendMessageTimerDialer.Enabled = true;
                        break;
                }
            }
		}

		/// <summary>
		/// Degenerated messages are removed from the handshake queue and reported as sent, so the
		/// timer loop dequeues them. True is also returned when FillDataCache fails and the message
		/// is dropped; false comes only from an exception, which leaves the message queued for
		/// retry.
		/// </summary>
		protected override bool Send(OutgoingMessage message) {
			EnterSyncObject();
			try {
				if (message.Degenerated) {
					Logger.Warn("-TX-| Transfer-Channel | Message is ignored because is degenerated! ({0})", message);
					OutHandshakeQueue.Remove(message);
					return true;
				}

				if (FillDataCache(message)) {
					var header = new PowerHeader(message, false);
					message.SentTime = DateTime.Now;
					// Update lenght in header
					Array.ConstrainedCopy(header.GetData(ServerMessageInterfaceId, (uint)(message.SendDataCache.Length - PowerHeader.HeaderSize), (ushort)message.TransactionId), 0, message.SendDataCache, 0, PowerHeader.HeaderSize);
					Logger.Debug("-{4} TX->{5} | Transfer-Channel | {3} TransactionId={2} send: {0} Bytes Data={1}", message.SendDataCache.Length, message.GetLogAbleData(message.LastDataCache), message.TransactionId, message, AgentServerConnection.Name, AgentServerConnection.Info);
					AgentServerConnection.Send(message, SessionKey);
				}
				else {
					Logger.Error("-{1} TX->{2} | Transfer-Channel | TransactionId={0} message ignored", message.TransactionId, AgentServerConnection.Name, AgentServerConnection.Info);
				}
				return true;
			}
			catch (Exception e) {
				Logger.ErrorException(e);
				return false;
			}
			finally {
				ExitSyncObject();
			}
		}

		#region AgentServerConnectionEvent-Handler

		public event EventHandler SocketClosed;

		/// <summary>
		/// The getter casts the base field. The setter unhooks and disposes any previous connection
		/// before wiring the new one, so events from the old socket no longer reach this instance.
		/// </summary>
		internal TransferAgentServerConnection AgentServerConnection {
			get { return (TransferAgentServerConnection)agentServerConnection; }
			set {
				if (agentServerConnection != null) {
					AgentServerConnection.JsonMessageReceived -= HandleConnectionDataReceived;
					AgentServerConnection.SocketClosed -= HandleSocketClosed;
					agentServerConnection.Dispose();
				}
				agentServerConnection = value;

				AgentServerConnection.JsonMessageReceived += HandleConnectionDataReceived;
				AgentServerConnection.SocketClosed += HandleSocketClosed;
			}
		}

		private void HandleSocketClosed(object sender, EventArgs e) {
			Logger.Debug("TransferConnection.HandleSocketClosed");
			InvokeSocketClosed(EventArgs.Empty);
		}

		private void InvokeSocketClosed(EventArgs args) {
			try {
				// The handler is copied to a local before the null check so that an unsubscribe in
				// between cannot cause a null call; subscriber exceptions are logged.
				EventHandler handler = SocketClosed;
				if (handler != null)
					handler(this, args);
			}
			catch (Exception e) {
				Logger.ErrorException(e);
			}
		}

		#endregion AgentServerConnectionEvent-Handler

		public override void Dispose() {
			// The guard makes teardown run once. State and Disposed are set before the wrapper is
			// disposed, so a failure there is only logged and the object stays marked disposed.
			if (Disposed) return;
			base.Dispose();
			Logger.Debug(string.Format("{0} {1}.Dispose", this, GetType().Name));
			State = ConnectionState.Closed;
			Disposed = true;
			try {
				if (AgentServerConnection != null) {
					AgentServerConnection.Dispose();
				}
				Logger.Debug(string.Format("{0} {1}.Disposed", this, GetType().Name));
			}
			catch (Exception e) {
				Logger.ErrorException(e);
			}
		}
	}
}
