/*
 * An incoming message giving the monitoring state and an agent id, read from data items 0 and 1.
 * DialerSupervisorController stores its state to update the audio display and the ability flags.
 */
namespace AgentClient.Core.Supervisor.Messages
{
    using AgentClient.Core.Communication;

    [PowerMessage(MessageId = PowerMessageId.MonitoringState)]
	public class ChangeMonitoringState : PowerMessage
    {
        public ChangeMonitoringState(PowerHeader header, string data)
			:base(header)
		{
			var dataItems = new DataItems(data);
			this.monitoringState = (MonitoringState)dataItems[0].GetInt(0);
			this.agentId = dataItems[1].GetInt(0);
		}

		public int AgentId
		{
			get { return this.agentId; }
		}

		public MonitoringState MonitoringState
		{
			get { return this.monitoringState; }
		}

		private readonly MonitoringState monitoringState;
		private readonly int agentId;
	}
}
