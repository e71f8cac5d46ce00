using AgentClient.Core.Enums;

namespace AgentClient.Core.Communication
{
    /// <summary>
    /// General negative response message.
    /// </summary>
    [PowerMessage(MessageId = PowerMessageId.GeneralResponse)]
    public class GeneralResponse : PowerMessage
    {
        /// <summary>
        /// The response code.
        /// </summary>
        private readonly ResponseCode code;

        /// <summary>
        /// The affected power message identifier.
        /// </summary>
        private readonly PowerMessageId messageId;

        /// <summary>
        /// The affected transaction (message instance) identifier.
        /// </summary>
        private readonly int transactionId;

        /// <summary>
        /// The server parameter which may be transmited.
        /// </summary>
        private readonly string parameter;


        public GeneralResponse(ResponseCode code, PowerMessageId messageId, int transactionId, string parameter)
            : base(PowerMessageId.GeneralResponse)
        {
            this.code = code;
            this.parameter = parameter;
            this.transactionId = transactionId;
            this.messageId = messageId;
        }

        /// <summary>
        /// Analyses a power incoming message and gets the response data.
        /// </summary>
        /// <param name="header">The power header.</param>
        /// <param name="data">The power data.</param>
        public GeneralResponse(PowerHeader header, string data)
            : base(header)
        {
            var dataStruc = new DataItems(data);

            this.code = (ResponseCode)dataStruc[0].GetInt();
            this.messageId = (PowerMessageId)dataStruc[1].GetInt();
            this.transactionId = dataStruc[2].GetInt();
            this.parameter = dataStruc[3].GetString();

        }

        /// <summary>
        /// Gets the response code
        /// </summary>
        public ResponseCode Code
        {
            get { return this.code; }
        }

        /// <summary>
        /// Gets the docorresponding power message id of the negative response.
        /// </summary>
        public PowerMessageId AffectedMessageId
        {
            get { return this.messageId; }
        }

        /// <summary>
        /// Gets the affected transaction which is affected of the negative response.
        /// </summary>
        public int AffectedTransactionId
        {
            get { return this.transactionId; }
        }

        /// <summary>
        /// Gets the sent parameter via StSpParam.
        /// </summary>
        public string Parameter
        {
            get { return this.parameter; }
        }

        public override string ToString()
        {
            return string.Format("ResponseCode={0}, MessageId={1}, TransactionId{2}, Parameter{3}",
                code, messageId, transactionId, parameter);

        }
    }
}
