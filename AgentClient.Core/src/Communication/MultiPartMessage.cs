/*
 * Splits long outgoing payloads into numbered parts and joins incoming parts back into one
 * message. OutboundMultiPartTransitMessage.GetMultiMessagePart cuts its Payload into parts that
 * share one random SequenceNumber, and only the final part is marked as last. On the receiving
 * side, AddMultiMessagePart keeps a static list keyed by sequence number and appends each part's
 * text to the first part stored. When a last part arrives, it removes that entry, calls
 * MessageReady, and invokes the callback that was saved with the first part. PropertyTimer is a
 * one-shot timer that carries a value of any type.
 */
using System.Collections.Generic;
using System.Linq;
using System.Timers;
using AgentClient.Core.Acd.Commands;
using AgentClient.Core.Common;

namespace AgentClient.Core.Communication
{
    /// <summary>
    ///     InboundMultiPartTransitMessage
    /// </summary>
    public class InboundMultiPartTransitMessage : PowerMessage
    {
        /// <summary>
        /// The fields are read by position: 0 is the last-part flag, 1 is the shared sequence
        /// number, 2 is the text of this part.
        /// </summary>
        public InboundMultiPartTransitMessage(PowerHeader header, string data)
            : base(header)
        {
            // is_last_message|sequence_number|message_part
            var dataItems = new DataItems(data, 0, false);

            IsLastMessage = dataItems[0].GetBool();
            SequenceNumber = dataItems[1].GetUInt();
            MessagePart = dataItems[2].LayerValue;
        }

        public bool IsLastMessage { get; private set; }
        public uint SequenceNumber { get; private set; }
        public string MessagePart { get; private set; }
        public MessageComplett Callback { get; set; }

        /// <summary>
        /// There are three cases. A last part with a stored entry completes that entry. A last part
        /// with no entry is a single-part message and is delivered at once with the given callback.
        /// A part that is not last is either appended to its entry or stored as a new one. Parts
        /// are joined in arrival order. The callback passed with later parts is ignored, because
        /// only the one saved with the first part is called. The list is static and shared, and no
        /// locking is done here.
        /// </summary>
        public static void AddMultiMessagePart(InboundMultiPartTransitMessage message, MessageComplett callback)
        {
            var inboundMultiPartTransitMessage = list.FirstOrDefault(x => x.SequenceNumber == message.SequenceNumber);
            if (inboundMultiPartTransitMessage != null && message.IsLastMessage)
            {
                list.Remove(inboundMultiPartTransitMessage);
                inboundMultiPartTransitMessage.MessagePart += message.MessagePart;
                inboundMultiPartTransitMessage.MessageReady();
                inboundMultiPartTransitMessage.Callback(inboundMultiPartTransitMessage);
                return;
            }

            if (message.IsLastMessage)
            {
                message.MessageReady();
                callback(message);
                return;
            }

            // Only the text is taken from a middle part, so the stored first part keeps its own
            // header.
            if (inboundMultiPartTransitMessage != null)
            {
                inboundMultiPartTransitMessage.MessagePart += message.MessagePart;
            }
            else
            {
                message.Callback = callback;
                list.Add(message);
            }
        }

        /// <summary>
        /// Called on the completed message just before its callback runs. It does nothing here, so
        /// derived classes can use it to parse the joined MessagePart.
        /// </summary>
        public virtual void MessageReady()
        {
        }

        #region MultiPartSupport

        /// <summary>
        /// An entry stays here until a last part with the same sequence number arrives.
        /// </summary>
        private static readonly List<InboundMultiPartTransitMessage> list = new List<InboundMultiPartTransitMessage>();

        #endregion
    }

    /// <summary>
    /// A Class for a <seealso cref="Timer" /> object with a customizable property attached.
    /// </summary>
    public class PropertyTimer<T> : Timer
    {
        /// <summary>
        /// Do not auto reset for a single click detection and double click suspension.
        /// </summary>
        public PropertyTimer(double interval, T property) : base(interval)
        {
            Property = property;

            // With AutoReset off, Elapsed fires once for each Start call.
            AutoReset = false;
        }

        /// <summary>
        /// The property attached to the underlying timer.
        /// </summary>
        public T Property { get; private set; }
    }

    /// <summary>
    /// OutboundMultiPartTransitMessage
    /// </summary>
    public class OutboundMultiPartTransitMessage : AcdCommand
    {
        private const int MAX_MESSAGE_LENGTH = 1000;
        readonly PowerMessageId messageId;
        readonly GetId agentId;

        /// <summary>
        /// Builds a message that is sent alone or as the final part. Random.Next never returns a
        /// negative number and the loop skips 0, so SequenceNumber ends up between 1 and
        /// int.MaxValue.
        /// </summary>
        public OutboundMultiPartTransitMessage(PowerMessageId messageId, GetId agentId)
            : base(messageId, agentId)
        {
            this.messageId = messageId;
            this.agentId = agentId;
            Interchangeable = false;
            var random = new System.Random();
            IsLastMessage = true;
            while (SequenceNumber == default(uint)) SequenceNumber = (uint)random.Next();
        }

        /// <summary>
        /// For multiple message parts
        /// </summary>
        public OutboundMultiPartTransitMessage(PowerMessageId messageId, GetId agentId, uint sequenceNumber, string messagePart)
            : base(messageId, agentId)
        {
            // Builds an intermediate part that carries its parent's sequence number and one slice
            // of text.
            Interchangeable = false;
            IsLastMessage = false;
            SequenceNumber = sequenceNumber;
            MessagePart = messagePart;
        }

        public bool IsLastMessage { get; private set; }
        public uint SequenceNumber { get; private set; }
        public string MessagePart { get; set; }
        public string Payload { get; protected set; }

        /// <summary>
        /// Checks the entire message is shorter than 1000 characters (the maximum message length), and if not it's broken into 
        /// a list of OutboundMultiPartTransitMessage. The last entry of the list is this message, which has IsLastMessage set true.
        /// </summary>

        public List<OutboundMultiPartTransitMessage> GetMultiMessagePart()
        {
            // MessagePart is set to the full Payload so that CommandParameter measures the
            // complete message. Lengths are counted as two units per character. For example, a
            // parameter of 60 characters with a payload of 40 gives realLength = 120 - 80 = 40.
            // With a 900-character payload, 40 + 1800 > 1000, so the first 480 characters ((1000 -
            // 40) / 2) become a part. The remaining 420 characters give 840 + 40 ≤ 1000, so the
            // loop stops.
            MessagePart = Payload;
            var messages = new List<OutboundMultiPartTransitMessage>();
            int payloadRealLength = Payload.Length * 2;
            // This is the overhead of everything except the payload. It is computed once, and each
            // slice is sized to fill the rest of the limit.
            int realLength = (CommandParameter.Length * 2) - payloadRealLength; //Total length of all the other message parts
            while (realLength + payloadRealLength > MAX_MESSAGE_LENGTH)
            {
                var newMessagePart = Payload.Substring(0, (MAX_MESSAGE_LENGTH - realLength) / 2);
                Payload = Payload.Substring((MAX_MESSAGE_LENGTH - realLength) / 2);
                payloadRealLength = Payload.Length * 2;
                messages.Add(new OutboundMultiPartTransitMessage(messageId, agentId, SequenceNumber, newMessagePart));
            }

            // This message becomes the last entry and carries only the remaining tail. Payload is
            // also left holding just that tail.
            MessagePart = Payload;
            messages.Add(this);
            return messages;
        }

        protected override string CommandParameter
        {
            get
            {
                // The fields are the last-part flag, the sequence number and the text, in the same
                // order the inbound constructor reads them.
                return string.Format("{1}{0}{2}{0}{3}", S[1], Convert(IsLastMessage), Convert(SequenceNumber), MessagePart);
            }
        }
    }
}
