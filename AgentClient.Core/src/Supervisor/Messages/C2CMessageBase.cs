/*
 * Shared layout for client-to-client messages. The sender id and the receiver id each come first,
 * each followed by S[9]. Any remaining text is the subclass payload. Subclasses add their own
 * fields after base.Data. When parsing, they read from Client2ClientData, which holds the
 * remainder as Base64 and decodes it on each read.
 */
namespace AgentClient.Core.Supervisor.Messages
{
    using AgentClient.Core.Communication;
    using AgentClient.Core.Enums;
    using AgentClient.CrossCutting.Helper;
    using System;

    public abstract class C2CMessageBase : OutgoingMessage
	{
		#region constructors and destructors

        protected C2CMessageBase(PowerMessageId powerMessageId, int sendAgentId, int receiveAgentId, ChannelType channelType)
            : base(powerMessageId, channelType)
		{
			this.sendAgentId = sendAgentId;
			this.receiveAgentId = receiveAgentId;
		}

		/// <summary>
		/// Parsing assumes a one-character separator. For the text 12, then a separator, then 34,
		/// then a separator, then a payload, sepPos0 is 2 and sepPos1 is 5. This gives sender 12,
		/// receiver 34, and the payload from index 6 onward.
		/// </summary>
		protected C2CMessageBase(PowerHeader header, string data)
			: base(header)
		{
			int sepPos0 = data.IndexOf(PowerMessage.S[9], 0);
			int sepPos1 = data.IndexOf(PowerMessage.S[9], sepPos0 + 1);

			this.sendAgentId = System.Convert.ToInt32(data.Substring(0, sepPos0));
			this.receiveAgentId = System.Convert.ToInt32(data.Substring(sepPos0 + 1, sepPos1 - sepPos0 - 1));
			
            this.Client2ClientData = data.Length > sepPos1 ? data.Substring(sepPos1 + 1) : string.Empty;
		}

		#endregion

		#region public properties

		public int ReceiveAgentId
		{
			get { return this.receiveAgentId; }
		}

		public int SendAgentId
		{
			get { return this.sendAgentId; }
		}

		public override string Data
		{
			get
			{
				return Convert(this.sendAgentId) +
				       PowerMessage.S[9] +
				       Convert(this.receiveAgentId) +
				       PowerMessage.S[9];
			}
		}

		/// <summary>
		/// Holds the last value passed to the Client2ClientData setter, without Base64 encoding.
		/// </summary>
		protected string Client2ClientDataUnCode { get; private set; }

		protected string Client2ClientData
		{
			get
			{
				return StringHelper.DecodeBase64(client2ClientData, false);
			}

			// Stores the value unencoded in Client2ClientDataUnCode and Base64-encoded in the
			// backing field. The getter decodes the field again.
			set
			{
				Client2ClientDataUnCode = value;
				client2ClientData = StringHelper.EncodeBase64(value);
			}
		}

		#endregion

		#region fields

        private readonly int sendAgentId;
        private readonly int receiveAgentId;
		private string client2ClientData;

		#endregion
	}
}
