/*
 * Frames, encrypts and queues the traffic shared by connections to the agent server. Incoming
 * bytes collect in a ring buffer. ReadDataFromBuffer cuts them into header-plus-content frames,
 * GetMessageData decrypts them, and each built message goes to the derived HandleNewMessage.
 * Outgoing messages enter SendMessage, which queues them under a per-service monitor and speeds up
 * the send timer. The timer's handler, OnSendMessageTimer, is empty here, and FillDataCache lays
 * out a frame's bytes. ACD, AcdDemo and RemoteAdmin share one timer pair and lock, OM and
 * DialerDemo another, and both share the queues. Other services get neither, and ClientInitData
 * must be set before any queueing or locking call.
 */
#region

using System;
using System.Collections.Generic;
using System.Text;
using System.Threading;
using System.Timers;
using AgentClient.Core.Common;
using AgentClient.Core.CustomEventArgs;
using AgentClient.Core.Enums;
using AgentClient.CrossCutting;
using AgentClient.CrossCutting.Logger;
using Timer = System.Timers.Timer;

#endregion

namespace AgentClient.Core.Communication
{
    public abstract class ConnectionBase : ControllerBase, IDisposable
    {
        #region Constants

        internal const ushort ServerMessageInterfaceId = 0x17;
        /// <summary>
        /// The send timer runs every 10 ms while messages are queued and every 1000 ms when idle;
        /// see SendMessage and AdjustMessageTimerInterval.
        /// </summary>
        private const double SendMessageIntervalShort = 10; //milliseconds
        internal const double SendMessageIntervalLong = 1000; //milliseconds
        internal const int HandshakeTimeout = 30000;
        internal const int MaxRebounds = 2;

        [ExtendFieldLog]
        protected IAgentServerConnection agentServerConnection;

        // Fixed length:
        // 0                                 31 32 ... 39 40  ...
        // |---SessionKey (32 chars)---|----|----|----|----|--- LastDataCache
        protected const string SessionKeyDefault = "                                "; //32 spaces
        #endregion

        #region Attributes

        /// <summary>
        /// Incoming bytes wait here until a whole frame is present. The buffer is also the lock
        /// object of ReadDataFromBuffer. It is constructed with 32767 (ushort.MaxValue / 2).
        /// </summary>
        private readonly IBuffer readBuffer = new CircularBuffer(ushort.MaxValue / 2);

        /// <summary>
        /// Built with the bounds 0 and 32767. FillDataCache draws one id per call, so a message
        /// filled again gets a new id.
        /// </summary>
        private readonly IdGenerator transactionId = new IdGenerator(0, ushort.MaxValue / 2);

        //Sends queued messages
        internal Timer SendMessageTimerAcd;
        /// <summary>
        /// The dialer counterpart of SendMessageTimerAcd; ClientInitData.Service decides which of
        /// the two is used.
        /// </summary>
        internal Timer SendMessageTimerDialer;

        //Periodically checks for new messages
        internal Timer HttpGetTimerAcd;
        /// <summary>
        /// In this class the polling timers are only disabled, by DeactivateSendMessageTimer.
        /// </summary>
        internal Timer HttpGetTimerDialer;
        /// <summary>
        /// Set when a frame is found incomplete, so the debug line is written once per wait;
        /// cleared when a complete frame is read.
        /// </summary>
        private bool waitingForMoreBytes;
        /// <summary>
        /// Starts as the 32-space default, so SessionKeyAvailable stays false until a key is
        /// assigned.
        /// </summary>
        private string sessionKey = SessionKeyDefault;
        /// <summary>
        /// Set back to 1000 when LoginConfirm arrives in ReadDataFromBuffer.
        /// </summary>
        protected int LoginMessageInterval = 1000;
        /// <summary>
        /// Starts Closed. SendMessage enables the send timer only once this is Confirmed, and
        /// Dispose sets it back to Closed.
        /// </summary>
        private ConnectionState state = ConnectionState.Closed;

        /// <summary>
        /// A message may sit in this queue and in the handshake queue at the same time. Both lists
        /// and the interchangeable dictionary are changed only while the service's sync object is held
        /// (see SendMessage).
        /// </summary>
        private readonly List<OutgoingMessage> outMessageQueue = new List<OutgoingMessage>();

        /// <summary>
        /// Holds only messages with a ResultHandshake. Each is added once, on its first
        /// SendMessage, while Rebounds is still zero.
        /// </summary>
        private readonly List<OutgoingMessage> outHandshakeQueue = new List<OutgoingMessage>();

        /// <summary>
        /// Maps an InterchangeableKey to the one queued message holding it, so a newer message with
        /// the same key replaces the older one.
        /// </summary>
        private readonly Dictionary<string, OutgoingMessage> outInterchangeableDictionary = new Dictionary<string, OutgoingMessage>();

        /// <summary>
        /// Monitor target for the ACD, AcdDemo and RemoteAdmin services in EnterSyncObject and
        /// ExitSyncObject.
        /// </summary>
        private readonly SyncObject outTransferringSyncAcd = new SyncObject();

        /// <summary>
        /// Monitor target for the OM and DialerDemo services in EnterSyncObject and ExitSyncObject.
        /// </summary>
        private readonly SyncObject outTransferringSyncDialer = new SyncObject();

        #endregion

        #region SyncObject

        /// <summary>
        /// Instances serve in this class only as lock targets for Monitor.
        /// </summary>
        internal class SyncObject
        {
            public bool lockTaken = true;
        }

        #endregion

        #region Event _ ControllerBase Members

        public event MessageHandler MessageReceived;

        #endregion

        #region Constructor (ACD)

        protected ConnectionBase()
        {
        }

        #endregion

        #region Method (PowerMessage)

        /// <summary>
        /// Receives every message built from a buffered frame or from JSON. Both callers log its
        /// exceptions, and frame reading goes on.
        /// </summary>
        protected abstract void HandleNewMessage(PowerMessage message);

        #endregion

        #region Initialization

        /// <summary>
        /// Replaces any earlier router and routes Ping, HandshakeResponse and GeneralResponse to
        /// this class's handlers. The last two are empty hooks unless overridden.
        /// </summary>
        internal void InitMessageRouterInternal()
        {
            MessageRouterInternal = new PowerMessageRouter();
            MessageRouterInternal.RegisterMessageHandler(PowerMessageId.Ping, HandlePing);
            MessageRouterInternal.RegisterMessageHandler(PowerMessageId.HandshakeResponse, HandleHandshakeResponse);
            MessageRouterInternal.RegisterMessageHandler(PowerMessageId.GeneralResponse, HandleGeneralResponse);
        }

        /// <summary>
        /// Creates a fresh 1000 ms send timer for the service family and moves the
        /// OnSendMessageTimer handler to it; the earlier timer only loses its handler. A new
        /// System.Timers.Timer starts disabled, so nothing fires until SendMessage enables it.
        /// Services outside both families get no timer.
        /// </summary>
        public void InitAndStartSendMessageTimer(IClientInitData clientInitData)
        {
            switch (clientInitData.Service)
            {
                case Service.ACD:
                case Service.AcdDemo:
                case Service.RemoteAdmin:
                    if (SendMessageTimerAcd != null) SendMessageTimerAcd.Elapsed -= OnSendMessageTimer;
                    SendMessageTimerAcd = new Timer(SendMessageIntervalLong);
                    SendMessageTimerAcd.Elapsed += OnSendMessageTimer;
                    break;
                case Service.OM:
                case Service.DialerDemo:
                    if (SendMessageTimerDialer != null) SendMessageTimerDialer.Elapsed -= OnSendMessageTimer;
                    SendMessageTimerDialer = new Timer(SendMessageIntervalLong);
                    SendMessageTimerDialer.Elapsed += OnSendMessageTimer;
                    break;
                default:
                    break;
            }
        }

        #endregion

        #region Events

        /// <summary>
        /// Elapsed handler for both send timers. It is empty here, so queued messages are sent only
        /// by an override.
        /// </summary>
        protected virtual void OnSendMessageTimer(object sender, ElapsedEventArgs e)
        {
        }

        #endregion

        #region Methods

        /// <summary>
        /// Answers a Ping with a Pong carrying the Ping's data. It goes through Send directly
        /// rather than the SendMessage queue. The cast throws InvalidCastException if a non-Ping
        /// message is routed here.
        /// </summary>
        private void HandlePing(object sender, PowerMessage message)
        {
            Send(new MsgPongOut(((Ping)message).Data));
        }

        protected virtual void HandleGeneralResponse(object sender, PowerMessage message)
        {
        }

        protected virtual void HandleHandshakeResponse(object sender, PowerMessage handshakeResponseMessage)
        {
        }

        /// <summary>
        /// Builds a message from JSON arguments and hands it to HandleNewMessage. Any exception
        /// from either step is logged and swallowed.
        /// </summary>
        protected void MakePowerMessage(JsonMessageArgs jsonMessageAgrs)
        {
            try
            {
                var message = PowerMessage.FabricateMessage(jsonMessageAgrs);
                HandleNewMessage(message);
            }
            catch (Exception exc)
            {
                Logger.ErrorException(exc);
            }
        }

        /// <summary>
        /// Takes as many complete frames from the buffer as it can. The method recurses once per
        /// frame while still holding the lock, which Monitor permits on the same thread. It stops
        /// when fewer than a header's bytes remain or the frame is incomplete. Each frame is
        /// PowerHeader.HeaderSize bytes followed by ContentLength bytes of content.
        /// </summary>
        protected void ReadDataFromBuffer()
        {
            // Locking the buffer itself keeps two callers from splitting one frame between them.
            Monitor.Enter(readBuffer);
            try
            {
                if (readBuffer.Count < PowerHeader.HeaderSize) return;

                // peek first 16 bytes for header
                var powerHeader = new PowerHeader(readBuffer.Peek(PowerHeader.HeaderSize));

                // incomplete messages will be skipped
                uint msgLength = powerHeader.ContentLength + PowerHeader.HeaderSize;
                // Example: a header with ContentLength 100 needs HeaderSize + 100 bytes. If only
                // HeaderSize + 60 are buffered, nothing is consumed and a later call retries.
                if (msgLength > readBuffer.Count)
                {
                    if (waitingForMoreBytes) return;
                    Logger.Debug("#{2} ReadDataFromBuffer abort, waiting for {0} bytes to construct {1} Message", msgLength - readBuffer.Count, powerHeader.MessageId, ((int)powerHeader.MessageId).ToString("d"));
                    waitingForMoreBytes = true;
                    return;
                }
                waitingForMoreBytes = false;

                // advance to message content
                readBuffer.Pull(PowerHeader.HeaderSize);
                // Pull has already dropped the header bytes that Peek only looked at, so Read
                // takes exactly the content.
                var content = readBuffer.Read((int) powerHeader.ContentLength);

                // Crypter has to be reset after Login-Response
                // Reset outgoing is made in SendMessage, only ingoing here
                // Don't be worried about queue here because thread will sleep until login confirmed
                if (powerHeader.MessageId == PowerMessageId.LoginConfirm)
                {
                    // The reset happens before GetMessageData, so the LoginConfirm content itself
                    // is decrypted with the freshly reset incoming channel.
                    Logger.Debug("ConnectionBase.Login reset Crypter (In)");
                    Crypter.ResetChannelIn(); //Reset comm crypter for incoming messages
                    LoginMessageInterval = 1000; //reset after successfully login
                }

                // An exception here, such as invalid Base64, leaves the method after the frame's
                // bytes were already removed. The finally block still releases the lock.
                var data = GetMessageData(powerHeader, content);

                try
                {
                    var message = PowerMessage.FabricateMessage(powerHeader, data);
                    HandleNewMessage(message);
                }
                catch (Exception exc)
                {
                    Logger.ErrorException(exc);
                }

                // The recursion goes one level deeper for each complete frame in the buffer.
                ReadDataFromBuffer();
            }
            finally
            {
                Monitor.Exit(readBuffer);
            }
        }

        protected bool WaitingForMoreBytes
        {
            get { return waitingForMoreBytes; }
        }

        /// <summary>
        /// Crypted content is Base64 text. It is decoded, decrypted in place, and the last
        /// CheckWord.Length bytes are cut off, reversing FillDataCache, which appends CheckWord
        /// before encrypting. Example: 20 decrypted bytes with a 4-character CheckWord give 16
        /// bytes of data.
        /// </summary>
        private string GetMessageData(PowerHeader header, byte[] content)
        {
            string data;

            // Decrypt; and convert invariant to current culture if needed
            if (header.Crypted)
            {
                //Convert Base64 string to ASCII string
                var sBase64 = GlobalConstantValues.Encoding.GetString(content);
                content = Convert.FromBase64String(sBase64);

                //Decrypt ASCII data
                Crypter.Decrypt(content);

                //Convert encrypted ASCII string to data string
                data = GlobalConstantValues.Encoding.GetString(content, 0, content.Length - Crypter.CheckWord.Length);
            }
            else
            {
                data = GlobalConstantValues.Encoding.GetString(content);
            }
            return data;
        }

        /// <summary>
        /// Builds SendDataCache: PowerHeader.HeaderSize reserved bytes followed by the payload. The
        /// header bytes stay zero here and are filled by the sender. Each call consumes a new
        /// transaction id. Returns false and logs on any failure.
        /// </summary>
        protected bool FillDataCache(OutgoingMessage message)
        {
            try
            {
                // Keep Copy of Data
                message.LastDataCache = message.DataWithoutBadChars;
                // LastDataCache, set just above, keeps the payload without session key or
                // CheckWord. The id is drawn before the bytes are built, so a failed call still
                // uses one up.
                message.TransactionId = transactionId.GenerateId();

                // Fill SendDataCache prefixing with SessionKey if required
                if (IsCryptingActive() & message.Crypted)
                {
                    // Crypted body: an optional SessionKey followed by PowerMessage.S[1], then the
                    // payload, then Crypter.CheckWord, encrypted in place and written as Base64
                    // text. Both IsCryptingActive and message.Crypted must hold, otherwise a
                    // crypted message goes out plain.
                    var buffer = message.SessionKeyRequired
                                     ? new StringBuilder(SessionKey + PowerMessage.S[1] + message.LastDataCache)
                                     : new StringBuilder(message.LastDataCache);
                    buffer.Append(Crypter.CheckWord);

                    // Crypt ASCII
                    byte[] buffer1 = GlobalConstantValues.Encoding.GetBytes(buffer.ToString());
                    Crypter.Encrypt(buffer1);

                    // Convert BASE64
                    string sBase64 = Convert.ToBase64String(buffer1);

                    // Convert String to ASCII bytes
                    message.SendDataCache = new byte[PowerHeader.HeaderSize + sBase64.Length];
                    // Base64 output is ASCII, so its bytes are copied right after the reserved
                    // header gap.
                    Array.ConstrainedCopy(GlobalConstantValues.Encoding.GetBytes(sBase64), 0, message.SendDataCache, PowerHeader.HeaderSize, sBase64.Length);
                }
                else
                {
                    // Plain body: the same optional session key prefix and the payload, with no
                    // CheckWord and no Base64.
                    byte[] buffer = message.SessionKeyRequired
                                        ? GlobalConstantValues.Encoding.GetBytes(SessionKey + PowerMessage.S[1] + message.LastDataCache)
                                        : GlobalConstantValues.Encoding.GetBytes(message.LastDataCache);

                    message.SendDataCache = new byte[PowerHeader.HeaderSize + buffer.Length];
                    Array.ConstrainedCopy(buffer, 0, message.SendDataCache, PowerHeader.HeaderSize, buffer.Length);
                }

                return true;
            }
            catch (Exception exc)
            {
                Logger.ErrorException(exc);
                return false;
            }
        }

        /// <summary>
        /// Queues a message for the send timer and returns the same instance. Login is refused
        /// before any lock is taken. A message already in OutMessageQueue is logged and left as it
        /// is. Other exceptions are logged and swallowed, so the return value does not tell whether
        /// queueing happened.
        /// </summary>
        public OutgoingMessage SendMessage(OutgoingMessage message)
        {
            if (message.Id == PowerMessageId.Login) throw new ArgumentException("For Login use Login-Method!");

            // Taken before try, so ExitSyncObject runs only when entering returned. For a service
            // outside both families no lock is held.
            EnterSyncObject();

            try
            {
                if (!OutMessageQueue.Contains(message))
                {
                    if (message.Interchangeable)
                    {
                        // Example: if message A with key K is queued and B with key K arrives, A
                        // leaves the dictionary and both queues, and B takes its place. If the
                        // stored entry is this same instance, only its dictionary entry is
                        // renewed.
                        if (OutInterchangeableDictionary.ContainsKey(message.InterchangeableKey))
                        {
                            // replace message if already exist
                            Logger.Warn("ConnectionBase.SendMessage: InterchangeableKey already exist in Queue -> remove older identic message");
                            var queuedMessage = OutInterchangeableDictionary[message.InterchangeableKey];
                            OutInterchangeableDictionary.Remove(queuedMessage.InterchangeableKey);
                            if (queuedMessage != message)
                            {
                                OutMessageQueue.Remove(queuedMessage);
                                OutHandshakeQueue.Remove(queuedMessage);
                            }
                        }

                        // add a new message
                        OutInterchangeableDictionary.Add(message.InterchangeableKey, message);
                    }

                    // Add to general OutgoingMessages
                    OutMessageQueue.Add(message);

                    // Add to separate HandshakeQueue if HandshakeFlag is set;
                    if (message.ResultHandshake != null)
                    {
                        // Rebounds counts SendMessage calls for this handshake, and only the
                        // first, at zero, adds to the handshake queue. Example: the first call
                        // goes from 0 to 1 and is added; a later resend goes from 1 to 2 and is
                        // not added again.
                        if (message.ResultHandshake.Rebounds == 0) OutHandshakeQueue.Add(message);
                        message.ResultHandshake.Rebounds++;
                    }

                    // Switches the family's timer to 10 ms. It runs only when State is Confirmed,
                    // so messages queued before confirmation wait with the timer off.
                    switch (ClientInitData.Service)
                    {
                        case Service.ACD:
                        case Service.AcdDemo:
                        case Service.RemoteAdmin:
                            if (SendMessageTimerAcd != null)
                            {
                                SendMessageTimerAcd.Interval = SendMessageIntervalShort;
                                SendMessageTimerAcd.Enabled = State == ConnectionState.Confirmed;
                            }
                            break;
                        case Service.OM:
                        case Service.DialerDemo:
                            if (SendMessageTimerDialer != null)
                            {
                                SendMessageTimerDialer.Interval = SendMessageIntervalShort;
                                SendMessageTimerDialer.Enabled = State == ConnectionState.Confirmed;
                            }
                            break;
                        default:
                            break;
                    }
                }
                else
                {
                    Logger.Error("ConnectionBase.ToQueueMessage: already exist, doesn't queue {0}", message);
                }
            }
            catch (Exception exc)
            {
                Logger.ErrorException(exc);
            }
            finally
            {
                ExitSyncObject();
            }

            return message;
        }

        /// <summary>
        /// Locks the monitor of the current service family. Each call must be matched by
        /// ExitSyncObject while ClientInitData.Service is unchanged, otherwise Exit targets a
        /// monitor this thread does not hold and throws SynchronizationLockException.
        /// </summary>
        public void EnterSyncObject()
        {
            switch (ClientInitData.Service)
            {
                case Service.ACD:
                case Service.AcdDemo:
                case Service.RemoteAdmin:
                    Monitor.Enter(outTransferringSyncAcd);
                    break;
                case Service.OM:
                case Service.DialerDemo:
                    Monitor.Enter(outTransferringSyncDialer);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Zeroes ReboundCount, the message's own counter, not the ResultHandshake.Rebounds used by
        /// SendMessage. It takes no lock, and any exception while enumerating is logged and
        /// swallowed.
        /// </summary>
        internal void ResetOutHandshakeQueueReboundCounter()
        {
            try
            {
                foreach (var item in OutHandshakeQueue)
                    item.ReboundCount = 0;
            }
            catch (Exception exc)
            {
                Logger.ErrorException(exc);
            }
        }

        /// <summary>
        /// Slows the family's send timer to 1000 ms once the queue is empty and speeds it to 10 ms
        /// while anything is queued. The Math.Abs test is true only when the interval is exactly
        /// 1000. Setting Interval on a running System.Timers.Timer restarts its countdown, so the
        /// early return keeps an idle timer from being reset on every call.
        /// </summary>
        internal void AdjustMessageTimerInterval()
        {
            switch (ClientInitData.Service)
            {
                case Service.ACD:
                case Service.AcdDemo:
                case Service.RemoteAdmin:
                    if (OutMessageQueue.Count == 0)
                    {
                        if (SendMessageTimerAcd == null || Math.Abs(SendMessageTimerAcd.Interval - SendMessageIntervalLong) <= 0) return;
                        SendMessageTimerAcd.Interval = SendMessageIntervalLong;
                    }
                    else
                    {
                        SendMessageTimerAcd.Interval = SendMessageIntervalShort;
                    }
                    break;
                case Service.OM:
                case Service.DialerDemo:
                    if (OutMessageQueue.Count == 0)
                    {
                        if (SendMessageTimerDialer == null || Math.Abs(SendMessageTimerDialer.Interval - SendMessageIntervalLong) <= 0) return;
                        SendMessageTimerDialer.Interval = SendMessageIntervalLong;
                    }
                    else
                    {
                        SendMessageTimerDialer.Interval = SendMessageIntervalShort;
                    }
                    Logger.Trace("#{2} [Dialer] AdjustMessageTimerInterval OutMessageQueue.integerValue={0} new Interval={1}", OutMessageQueue.Count, SendMessageTimerDialer.Interval, 200);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Releases the monitor chosen by the same service switch as EnterSyncObject.
        /// </summary>
        public void ExitSyncObject()
        {
            switch (ClientInitData.Service)
            {
                case Service.ACD:
                case Service.AcdDemo:
                case Service.RemoteAdmin:
                    Monitor.Exit(outTransferringSyncAcd);
                    break;
                case Service.OM:
                case Service.DialerDemo:
                    Monitor.Exit(outTransferringSyncDialer);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Turns off both the polling timer and the send timer of the service family. Unlike most
        /// helpers here, it logs an exception and then rethrows it.
        /// </summary>
        protected virtual void DeactivateSendMessageTimer()
        {
            try
            {
                switch (ClientInitData.Service)
                {
                    case Service.ACD:
                    case Service.AcdDemo:
                    case Service.RemoteAdmin:
                        if (HttpGetTimerAcd != null) HttpGetTimerAcd.Enabled = false;
                        if (SendMessageTimerAcd != null) SendMessageTimerAcd.Enabled = false;
                        break;
                    case Service.OM:
                    case Service.DialerDemo:
                        if (HttpGetTimerDialer != null) HttpGetTimerDialer.Enabled = false;
                        if (SendMessageTimerDialer != null) SendMessageTimerDialer.Enabled = false;
                        break;
                    default:
                        break;
                }
            }
            catch (Exception exc)
            {
                Logger.ErrorException(exc);
                throw;
            }
        }

        /// <summary>
        /// Returns true only when MessageReceived had subscribers and ThreadSafe.Invoke returned
        /// without throwing. An exception is logged and reported as false.
        /// </summary>
        internal bool FireMessageReceived(PowerMessage message)
        {
            var bHandled = false;
            try
            {
                if (MessageReceived != null)
                {
                    ThreadSafe.Invoke(MessageReceived, this, message);
                    bHandled = true;
                }
            }
            catch (Exception exc)
            {
                Logger.ErrorException(exc);
            }
            return bHandled;
        }

        /// <summary>
        /// Implemented by derived classes; HandlePing calls it directly, outside the queue.
        /// </summary>
        protected abstract bool Send(OutgoingMessage message);

        /// <summary>
        /// With ClientInitData set, this yields the type name followed by the data's own ToString
        /// in parentheses.
        /// </summary>
        public override string ToString()
        {
            var stringBuilder = new StringBuilder(GetType().Name);
            if (ClientInitData != null)
            {
                stringBuilder.Append(string.Format(" ({0})", ClientInitData));
            }
            return stringBuilder.ToString();
        }

        #endregion

        #region Properties

        public string SessionKey
        {
            get { return sessionKey; }
            protected internal set { sessionKey = value; }
        }

        /// <summary>
        /// Crypting counts as active as soon as any Crypter object is assigned.
        /// </summary>
        private bool IsCryptingActive()
        {
            return Crypter != null;
        }

        protected ICrypter Crypter { get; set; }

        protected IBuffer ReadBuffer
        {
            get { return readBuffer; }
        }

        internal IClientInitData ClientInitData { get; set; }

        internal bool Disposed { get; set; }

        /// <summary>
        /// True once SessionKey differs from the 32-space default; assigning the default again
        /// makes it false.
        /// </summary>
        public bool SessionKeyAvailable
        {
            get { return SessionKey != SessionKeyDefault; }
        }

        internal List<OutgoingMessage> OutMessageQueue
        {
            get { return outMessageQueue; }
        }

        internal List<OutgoingMessage> OutHandshakeQueue
        {
            get { return outHandshakeQueue; }
        }

        internal Dictionary<string, OutgoingMessage> OutInterchangeableDictionary
        {
            get { return outInterchangeableDictionary; }
        }

        internal SyncObject OutTransferringSyncAcd
        {
            get { return outTransferringSyncAcd; }
        }

        internal SyncObject OutTransferringSyncDialer
        {
            get { return outTransferringSyncDialer; }
        }

        internal PowerMessageRouter MessageRouterInternal { get; private set; }

        internal ConnectionState State
        {
            get { return state; }
            set { state = value; }
        }

        #endregion

        #region Interface _ IDisposable

        /// <summary>
        /// MessageReceived is cleared on every call, before the Disposed check, and the rest runs
        /// only once. Each send timer has OnSendMessageTimer detached before it is disposed and set
        /// to null. Errors during cleanup are logged, not thrown.
        /// </summary>
        public virtual void Dispose()
        {
            MessageReceived = null;

            if (Disposed) return;

            Logger.Debug(string.Format("{0} {1}.Dispose", this, GetType().Name));
            State = ConnectionState.Closed;
            Disposed = true;

            try
            {
                if (SendMessageTimerAcd != null)
                {
                    SendMessageTimerAcd.Elapsed -= OnSendMessageTimer;
                    SendMessageTimerAcd.Dispose();
                    SendMessageTimerAcd = null;
                    Logger.Debug("[{0}] SendMessageTimerAcd.Disposed", ClientInitData.Service);
                }
                if (SendMessageTimerDialer != null)
                {
                    SendMessageTimerDialer.Elapsed -= OnSendMessageTimer;
                    SendMessageTimerDialer.Dispose();
                    SendMessageTimerDialer = null;
                    Logger.Debug("[{0}] SendMessageTimerDialer.Disposed", ClientInitData.Service);
                }

                Logger.Debug(string.Format("{0} {1}.Disposed", this, GetType().Name));
            }
            catch (Exception exc)
            {
                Logger.ErrorException(exc);
            }
        }

        #endregion
    }
}
