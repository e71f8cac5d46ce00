/*
 * The C2C request from a supervisor to connect to an agent. It carries the monitoring mode, the
 * supervisor name and the first-call flag that DialerSupervisorController passes in. Parsing reads
 * the same three fields, in the order Data writes them, from the decoded client-to-client data.
 */
namespace AgentClient.Core.Supervisor.Messages
{
    using AgentClient.Core.Communication;
    using AgentClient.Core.Enums;

    [PowerMessage(MessageId = PowerMessageId.C2CConnectAgent)]
    public class C2CConnectAgent : C2CMessageBase
	{
		#region constructors and destructors

        public C2CConnectAgent(int sendAgentId, int receiveAgentId, MonitoringMode monitoringMode, string supervisorAgentName, bool firstCall, ChannelType transferChannel)
            : base(PowerMessageId.C2CConnectAgent, sendAgentId, receiveAgentId, transferChannel)
		{
			this.monitoringMode = monitoringMode;
			this.supervisorAgentName = supervisorAgentName;
            this.firstCall = firstCall;

		}

		public C2CConnectAgent(PowerHeader header, string data)
			: base(header, data)
		{
			var dataItems = new DataItems(this.Client2ClientData);

			this.monitoringMode = (MonitoringMode)dataItems[0].GetInt(0);
            this.supervisorAgentName = dataItems[1].GetString(string.Empty);
			this.firstCall = dataItems[2].GetBool(true);

		}

		#endregion

		#region public properties

        public bool FirstCall
        {
			get { return this.firstCall; }
        }

		public string SupervisorAgentName
		{
			get { return this.supervisorAgentName; }
		}

		public MonitoringMode MonitoringMode
		{
			get { return this.monitoringMode; }
		}

		/// <summary>
		/// Layout after the base ids: the mode as an integer, then S[1], then the name, then S[1],
		/// then the converted flag.
		/// </summary>
		public override string Data
		{
			get
			{
				return base.Data +
					Convert((int)this.monitoringMode) +
					PowerMessage.S[1] +
					this.supervisorAgentName +
					PowerMessage.S[1] +
                    Convert(this.firstCall);
			}
		}
		#endregion

		#region fields

		private readonly MonitoringMode monitoringMode;
		private readonly string supervisorAgentName;
		private readonly bool firstCall;

		#endregion
	}
}
