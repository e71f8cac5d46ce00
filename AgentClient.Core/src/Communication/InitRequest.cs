namespace AgentClient.Core.Communication
{
    /// <summary>
    /// Represents an AWL server initialisation request.
    /// </summary>
    public class InitRequest : RequestMessage
    {
        private readonly IClientInitData clientInitData;
        /// <summary>
        /// Creates a new instance.
        /// </summary>
        /// <param name="clientInitData">The client/customer initialisation data.</param>
        public InitRequest(IClientInitData clientInitData) : base(PowerMessageId.Init)
        {
            base.Crypted = false;
            base.SessionKeyRequired = false;
            this.clientInitData = clientInitData;
        }

        /// <summary>
        /// Gets the power message data for sending to the AWL server.
        /// </summary>
        public override string Data
        {
            // The whole payload is the customer name.
            get { return clientInitData.CustomerName; }
        }

        /// <summary>
        /// Gets the expteted power message response identifier of this request.
        /// </summary>
        public override PowerMessageId ExpectedResponseId
        {
            get { return PowerMessageId.InitResponse; }
        }
    }
}
