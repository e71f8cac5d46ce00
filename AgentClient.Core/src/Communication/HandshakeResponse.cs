using System;
using AgentClient.Core.Enums;

namespace AgentClient.Core.Communication
{
    /// <summary>
    /// Represents a handshake response.
    /// </summary>
    [PowerMessage(MessageId = PowerMessageId.HandshakeResponse)]

    public class HandshakeResponse : PowerMessage
    {
        #region Attributes, Properties

		private readonly int transactionId;
		private readonly PowerMessageId messageId;

        /// <summary>
        /// Gets the transaction identifier of the request message this instance refers to.
        /// </summary>
        public int AffectedTransactionId
        {
            get { return transactionId; }
        }

        /// <summary>
        /// Gets the power message identifier of the request message this instance refers to.
        /// </summary>
        public PowerMessageId AffectedMessageId
        {
            get { return messageId; }
        }

        #endregion

        #region Constructor, Destructor

        /// <summary>
        /// Creates a new instance.
        /// </summary>
        /// <param name="header">The power message header.</param>
        /// <param name="data">The power message data.</param>
        public HandshakeResponse(PowerHeader header, string data)
            : base(header)
        {
            // The fields are split on the level-1 separator. int.Parse throws on a missing or
            // non-numeric field, so a malformed handshake fails construction.
            string[] channels = data.Split(S[1]);
            transactionId = int.Parse(channels[Position.TransactionId]);
            messageId = (PowerMessageId)int.Parse(channels[Position.MessageId]);
        }

        public HandshakeResponse(PowerMessage message)
            : base(PowerMessageId.HandshakeResponse)
        {
            transactionId = message.TransactionId;
            messageId = message.Id;
        }

        #endregion

        private struct Position
        {
            // ReSharper disable once InconsistentNaming
            public const int TransactionId = 0;
            // ReSharper disable once InconsistentNaming
            public const int MessageId = 1;
        }
    }
}
