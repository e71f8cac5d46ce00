/*
 * Defines the base for messages sent to the agent server. Each subclass supplies its text in Data,
 * and flags set here tell ConnectionBase how to frame it: whether to prepend the session key,
 * encrypt, replace a queued message with the same key or track a handshake.
 * ConnectionBase.FillDataCache fills LastDataCache and SendDataCache, and HandleHandshakeResponse
 * raises HandShakeReceived. The static Convert overloads and ReplaceBadChars turn values into
 * field text. RequestMessage marks requests and names the response id each expects.
 */
#region

using System;
using System.Text;
using AgentClient.Core.CustomEventArgs;
using AgentClient.Core.Enums;
using AgentClient.CrossCutting.Logger;

#endregion

namespace AgentClient.Core.Communication
{
    //General output message

    //+++++++++++++++++++++++++++++++++++++++++
    //+++++++++ OutgoingMessages +++++++++++++++
    //+++++++++++++++++++++++++++++++++++++++++

    public abstract class OutgoingMessage : PowerMessage
    {
        #region Event (OutgoingMessage)

        public event EventHandler<OutgoingMessageEventArgs> HandShakeReceived;

        #endregion

        #region Attribute (OutgoingMessage)

        public abstract string Data { get; }

        #endregion

        #region Constructor (OutgoingMessage)

        /// <summary>
        ///     Construktor-Description
        ///     This constructor requires a MessageID
        /// </summary>
        /// <param name="messageId"></param>
        protected OutgoingMessage(PowerMessageId messageId)
            : base(messageId)
        {
            Id = messageId;
        }

        /// <summary>
        ///     Construktor-Description
        ///     This constructor requires a MessageID and a channelType
        ///     the channelType determine the undelaying session-socket-connection
        /// </summary>
        /// <param name="messageId"></param>
        protected OutgoingMessage(PowerMessageId messageId, ChannelType channelType)
            : base(messageId)
        {
            Id = messageId;
            // Only the Transfer channel drops the session key prefix here.
            SessionKeyRequired = !(channelType == ChannelType.Transfer);
        }

        /// <summary>
        ///     Construktor-Description
        ///     This constructor set the MessageId and the AsyncResultHandshake to track the messages between out- and inbound
        /// </summary>
        /// <param name="messageId"></param>
        /// <param name="resultHandshake"></param>
        protected OutgoingMessage(PowerMessageId messageId, AsyncResultHandshake resultHandshake)
            : base(messageId)
        {
            Id = messageId;
            ResultHandshake = resultHandshake;
        }

        /// <summary>
        ///     Construktor-Description
        ///     This constructor set the inforamtion from the incoming header also to the outgoing message
        /// </summary>
        /// <param name="header"></param>
        protected OutgoingMessage(PowerHeader header)
            : base(header)
        {
            // Copies id, crypting and transaction id from a received header, and turns off the
            // session key prefix and the internal-only flag.
            Id = header.MessageId;
            Crypted = header.Crypted;
            SessionKeyRequired = false;
            InternalUseOnly = false;
            TransactionId = header.TransactionId;
        }

        #endregion

        #region Property (OutgoingMessage)

        public string DataWithoutBadChars
        {
            get
            {
                // Returns Data with every NUL character removed, except for three ids whose data
                // passes unchanged; the badChars list is not applied here.
                if (Id == PowerMessageId.ClientCacheSetRequest 
                    || Id == PowerMessageId.C2CMessageResponse
                    || Id == PowerMessageId.C2CVideoTransfer) return Data;
                return Data.Replace("\0", "");
            }
        }

        public bool Handshake
        {
            // A message counts as handshake-tracked if it has a ResultHandshake or anyone is
            // subscribed to HandShakeReceived.
            get { return ResultHandshake != null || HandShakeReceived != null; }
        }

        public AsyncResultHandshake ResultHandshake { get; set; }
        public byte[] SendDataCache { get; set; }

        #region LastDataCache

        private string lastDataCache = string.Empty;

        public string LastDataCache {
            get { return lastDataCache; }
            set { lastDataCache = value; }
        }

        #endregion

        #region SessionKeyRequired

        /// <summary>
        /// Defaults to true, so a message built without a channel type or header is sent with the
        /// session key prefix.
        /// </summary>
        private bool sessionKeyRequired = true;

        public bool SessionKeyRequired
        {
            get { return sessionKeyRequired; }
            protected set { sessionKeyRequired = value; }
        }

        #endregion

        /// <summary>
        /// When set, ConnectionBase.SendMessage keeps at most one queued message per
        /// InterchangeableKey.
        /// </summary>
        public bool Interchangeable { get; set; }

        public bool InternalUseOnly { get; protected set; }

        public bool Degenerated
        {
            get { return degenerated; }
        }

        /// <summary>
        /// Zeroed by ConnectionBase.ResetOutHandshakeQueueReboundCounter; this counter is separate
        /// from ResultHandshake.Rebounds.
        /// </summary>
        public int ReboundCount { get; set; }

        private bool degenerated;

        #region SentTime

        private DateTime sentTime = DateTime.MinValue;

        public DateTime SentTime
        {
            get { return sentTime; }
            set { sentTime = value; }
        }

        #endregion

        #endregion

        #region Method (Outgoingmessage)

        /// <summary>
        /// One-way switch: nothing in this class clears degenerated again.
        /// </summary>
        public void Degenerate()
        {
            Logger.Trace("Degenerate {0}", this);
            degenerated = true;
        }

        public override string ToString()
        {
            // Example: a crypted message with a handshake prints its id name and numeric id in
            // parentheses, then ", CRYPTED, HANDSHAKE".
            var stringBuilder = new StringBuilder(string.Format("{0} ({1})", Id, ((ushort) Id).ToString("D")));
            if (Crypted) stringBuilder.Append(", CRYPTED");
            if (Handshake) stringBuilder.Append(", HANDSHAKE");
            if (SessionKeyRequired) stringBuilder.Append(", SESSIONKEY");
            if (Interchangeable) stringBuilder.Append(", INTERCHANGEABLE");
            return stringBuilder.ToString();
        }

        /// <summary>
        ///     Handle Handshake if configured
        /// </summary>
        public void HandleHandshakeResponse()
        {
            try
            {
                // The handler is copied to a local first, so an unsubscribe between the null check
                // and the call cannot make it null. Subscriber exceptions are logged and
                // swallowed.
                var handler = HandShakeReceived;
                if (handler == null) return;

                var args = new OutgoingMessageEventArgs(this);
                handler(this, args);
            }
            catch (Exception exc)
            {
                Logger.ErrorException(exc);
            }
        }

        /// <summary>
        /// Separates the fields of a message's data.
        /// </summary>
        protected static readonly string SeparationToken = S[1].ToString();

        // Static Methods to Convert Out in String Data

        public static string Convert(bool value)
        {
            return value ? "1" : "0";
        }

        public static string Convert(Int32 value)
        {
            return value.ToString();
        }

        /// <summary>
        /// Uses the current culture's format, so the decimal separator follows local settings,
        /// unlike AgentStateQuery, which formats with the invariant culture.
        /// </summary>
        public static string Convert(double value)
        {
            return value.ToString();
        }

        public static string Convert(DateTime value)
        {
            // DateTime.MinValue stands for no value and gives an empty string; any other value
            // gives a 19-character timestamp with a 24-hour clock.
            return value == DateTime.MinValue ? string.Empty : value.ToString("yyyy-MM-dd HH:mm:ss");
        }

        /// <summary>
        /// Strips every occurrence of the values of S[1] through S[9]. A null value throws
        /// NullReferenceException at the first Replace, unlike ReplaceBadChars.
        /// </summary>
        public static string Convert(string value)
        {
            // Remove all FieldSeperators from string value
            value = value.Replace(S[1].ToString(), string.Empty);
            value = value.Replace(S[2].ToString(), string.Empty);
            value = value.Replace(S[3].ToString(), string.Empty);
            value = value.Replace(S[4].ToString(), string.Empty);
            value = value.Replace(S[5].ToString(), string.Empty);
            value = value.Replace(S[6].ToString(), string.Empty);
            value = value.Replace(S[7].ToString(), string.Empty);
            value = value.Replace(S[8].ToString(), string.Empty);
            value = value.Replace(S[9].ToString(), string.Empty);

            return value;
        }

        /// <summary>
        ///     Returns null as empty stating else the input
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        public static string ReplaceBadChars(string input)
        {
            // Example: "a;b_c" becomes "abc". Only whole Environment.NewLine sequences are
            // removed, so where that is CRLF a lone line feed stays.
            var s = string.Empty;
            if (input != null)
            {
                s = input;
                foreach (var c in badChars)
                {
                    s = s.Replace(c, string.Empty);
                }
            }
            return s;
        }

        #endregion

        #region Constants

        public static readonly string[] badChars = { Environment.NewLine, ";", "_" };

        #endregion
    }

    /// <summary>
    ///     Helper for Requests:
    ///     Certain base classes, to make it clear, which messages are requests.
    /// </summary>
    public abstract class RequestMessage : OutgoingMessage, IRequestMessage
    {
        protected RequestMessage(PowerMessageId messageId) : base(messageId)
        {
        }

        /// <summary>
        /// Each request names the message id of the response it expects.
        /// </summary>
        public abstract PowerMessageId ExpectedResponseId { get; }
    }
}
