/*
 * Base class for protocol messages, plus a static factory that builds the subclass registered
 * through PowerMessageAttribute for a message id. Input is either a received header with payload
 * text or JSON message arguments. Each instance carries its id, encryption flag, transaction id
 * and creation time. It can also collect build error reports, which are joined into one string on
 * request. DecodeBase64Decode helps subclasses unpack Base64 payload text.
 */
using System;
using AgentClient.Core.Annotations;
using AgentClient.Core.Common;
using AgentClient.Core.CustomEventArgs;
using AgentClient.CrossCutting;
using AgentClient.CrossCutting.Logger;
using System.Text;

namespace AgentClient.Core.Communication
{
    using System.Collections.Generic;

    [SurpressFieldLog]
    public abstract class PowerMessage : IEquatable<PowerMessage>
    {
        public static readonly char[] S = GlobalConstantValues.MessageSeparator;

        private static readonly AttributeBasedFactory<PowerMessage, PowerMessageAttribute> messageFactory;

        static PowerMessage()
        {
            
            Logger.Debug("PowerMessage static constructor");
            // The factory is given the (PowerHeader, string) parameter types, matching the
            // constructors of registered classes such as Ping and PongIn.
            messageFactory = new AttributeBasedFactory<PowerMessage, PowerMessageAttribute>(new[] { typeof(PowerHeader), typeof(string) });
        }

        public static PowerMessage FabricateMessage(PowerHeader header, string data)
        {
            try
            {
                // Looks up the class by numeric message id. Any failure here or in the trace call
                // is rethrown with the id in the message and the original as inner exception.
                PowerMessage message = messageFactory.Create((int)header.MessageId, header, data);
                Logger.Trace("#{0} FabricateMessage Message={0} ({1}), TransId={2}, Length={3} Bytes, Crypted={4}, Data={5}",
                   header.MessageId.ToString("d"), header.MessageId, header.TransactionId, data.Length, header.Crypted, message.GetLogAbleData(data));

                return message;
            }
            catch (Exception ex)
            {
                throw new Exception(string.Format("Error while building object for message Id={0}({1})",
                    header.MessageId, header.MessageId.ToString("d")), ex);
            }
        }

        /// <summary>
        /// 通过JSON消息参数构造
        /// </summary>
        /// <param name="jsonMessageArgs"></param>
        /// <returns>构造得到的信息类型</returns>
        public static PowerMessage FabricateMessage(JsonMessageArgs jsonMessageArgs)
        {
            //先对HEADER进行构造
            try
            {
                // Version fills the server interface id and Id the transaction id; this path never
                // sets the crypted or handshake flags.
                PowerHeader header = new PowerHeader((PowerMessageId)jsonMessageArgs.MessageId, jsonMessageArgs.Version, jsonMessageArgs.Id);
                PowerMessage message = messageFactory.Create((int)header.MessageId, header, jsonMessageArgs.MessageContent);
                Logger.Trace("#{0} FabricateMessage Message={0} ({1}), TransId={2}, Length={3} Bytes, ServerMessageInterfaceId={4}, Data={5}",
                   header.MessageId.ToString("d"), header.MessageId, header.TransactionId, jsonMessageArgs.MessageContent.Length, jsonMessageArgs.Version, message.GetLogAbleData(jsonMessageArgs.MessageContent));
               
                return message;
            }
            catch (Exception ex)
            {
                throw new Exception(string.Format("Error while building object for message Id={0}({1})",
                    jsonMessageArgs.MessageId, jsonMessageArgs.MessageId.ToString("d")), ex);
            }
        }

        private PowerMessageId messageId = PowerMessageId.Invalid;
        /// <summary>
        /// Messages count as encrypted by default; Ping and MsgPongOut clear this for their
        /// outgoing form.
        /// </summary>
        private bool crypted = true;
        /// <summary>
        /// Local time at construction, so for received messages it marks when they were built from
        /// the data.
        /// </summary>
        protected DateTime receivedTime = DateTime.Now;

        protected PowerMessage(PowerHeader header)
        {
            this.Id = header.MessageId;
            this.Crypted = header.Crypted;
            this.TransactionId = header.TransactionId;
        }

        /// <summary>
        /// Leaves Crypted true and TransactionId zero until changed.
        /// </summary>
        protected PowerMessage(PowerMessageId messageId)
        {
            this.Id = messageId;
        }

        public PowerMessageId Id
        {
            get { return this.messageId; }
            protected set { this.messageId = value; }
        }

        public bool Crypted
        {
            get { return this.crypted; }
            protected set { this.crypted = value; }
        }

        public int TransactionId { get; set; }

        public DateTime ReceivedTime
        {
            get { return receivedTime; }
        }

        /// <summary>
        /// Defaults to the enum name of the message id; subclasses may override it.
        /// </summary>
        public virtual string InterchangeableKey
        {
            get
            {
                return this.messageId.ToString();
            }
        }

        /// <summary>
        /// Uses reference comparison, as no == operator is defined here, so two separately built
        /// messages with equal content are not equal.
        /// </summary>
        public bool Equals(PowerMessage other)
        {
            return other != null && this == other;
        }



        public override string ToString()
        {
            StringBuilder builder = new StringBuilder(string.Format("{0} ({1})", this.Id, this.Id.ToString("D")));

            if (this.Crypted)
                builder.Append(", CRYPTED");
            return builder.ToString();
        }

        /// <summary>
        /// Returns the payload unchanged; subclasses may override to alter what the trace log
        /// shows.
        /// </summary>
        internal virtual string GetLogAbleData(string data)
        {
            return string.Format("{0}", data);
        }

        /// <summary>
        /// The list is created on the first report, so messages without errors keep it null.
        /// </summary>
        internal void AddBuildMessageError(string report)
        {
            if (this.buildErrorReports == null)
                this.buildErrorReports = new List<string>();
            this.buildErrorReports.Add(report);
        }

        internal int BuildErrorCount
        {
            get { return this.buildErrorReports != null ? this.buildErrorReports.Count : 0; }
        }

        internal string GetBuildErrorReport()
        {
            if (this.buildErrorReports == null)
                return String.Empty;

            StringBuilder builder = new StringBuilder();
            // Reports are joined with no separator, so callers must supply their own line breaks.
            foreach (string line in this.buildErrorReports)
                builder.Append(line);
            return builder.ToString();
        }

        private List<string> buildErrorReports;

        /// <summary>
        /// 通过Base64解码后获得的信息
        /// </summary>
        /// <param name="data">Base64编码后的字符串</param>
        /// <returns>解码后的字符串</returns>
        protected static string DecodeBase64Decode(string data)
        {
            try
            {
                // Null or empty input yields an empty string before any decoding.
                if (string.IsNullOrEmpty(data))
                    return String.Empty;

                System.Text.Decoder utf8Decoder = GlobalConstantValues.EncodingUTF8.GetDecoder();

                // The decoded bytes are sized with GetCharCount and then turned into characters by
                // the shared encoding's decoder.
                byte[] todecode_byte = Convert.FromBase64String(data);
                int charCount = utf8Decoder.GetCharCount(todecode_byte, 0, todecode_byte.Length);
                char[] decodeChar = new char[charCount];
                utf8Decoder.GetChars(todecode_byte, 0, todecode_byte.Length, decodeChar, 0);
                return new String(decodeChar);
            }
            catch (Exception e)
            {
                // Any failure, such as malformed Base64, becomes a plain Exception whose message
                // appends the original text directly.
                throw new Exception("Error in DecodeBase64Decode" + e.Message);
            }
        }
    }
}
