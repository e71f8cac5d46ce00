/*
 * A C2C reply carrying a C2CConnectResponse. When sent, it is the base sender and receiver ids
 * plus the response as an integer. When received, the response is item 0 of the decoded
 * client-to-client data.
 */
namespace AgentClient.Core.Supervisor.Messages
{
    using AgentClient.Core.Communication;
    using AgentClient.Core.Enums;

	[PowerMessage(MessageId = PowerMessageId.C2CAcceptSupervisor)]
	public class C2CAcceptSupervisor : C2CMessageBase
	{
		public C2CAcceptSupervisor(int sendAgentId, int receiveAgentId, C2CConnectResponse c2CConnectResponse, ChannelType transferChannel)
            : base(PowerMessageId.C2CAcceptSupervisor, sendAgentId, receiveAgentId, transferChannel)
		{
			this.c2CConnectResponse = c2CConnectResponse;
		}

        public C2CAcceptSupervisor(PowerHeader header, string data)
            : base(header, data)
		{
			var dataItems = new DataItems(this.Client2ClientData);

			this.c2CConnectResponse = (C2CConnectResponse)dataItems[0].GetInt(0);
		}

        public C2CConnectResponse C2CConnectResponse
        {
			get { return this.c2CConnectResponse; }
        }

        /// <summary>
        /// Adds the response code, as an integer, after the base id fields.
        /// </summary>
        public override string Data
        {
			get
			{
				return base.Data + Convert((int)c2CConnectResponse);
			}
		}

		private readonly C2CConnectResponse c2CConnectResponse;
	}
}
