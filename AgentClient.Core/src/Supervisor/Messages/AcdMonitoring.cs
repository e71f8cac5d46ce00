/*
 * Defines the ACD monitoring messages. Start, change and stop are commands built from the
 * supervisor's GetId, and each carries the receiving agent's id as its only command parameter.
 * AcdMonitoringState is parsed from incoming data into a state value and an agent id.
 */
namespace AgentClient.Core.Supervisor.Messages
{
    using AgentClient.Core.Acd.Commands;
    using AgentClient.Core.Communication;
    using AgentClient.Core.Enums;

    [PowerMessage(MessageId = PowerMessageId.AcdClientMonitorChange)]
    public class AcdMonitoringChange : AcdCommand
    {
        public AcdMonitoringChange(Common.GetId supervisorAgentId, int receiveAgentId)
            : base(PowerMessageId.AcdClientMonitorChange, supervisorAgentId)
        {
            this.receiveAgentId = receiveAgentId;
        }

        /// <summary>
        /// The parameter text is the receiving agent id converted by the base class.
        /// </summary>
        protected override string CommandParameter
        {
            get { return Convert(this.receiveAgentId); }
        }

        private readonly int receiveAgentId;
    }

    [PowerMessage(MessageId = PowerMessageId.AcdClientMonitorStart)]
    public class AcdMonitoringStart : AcdCommand
    {
        public AcdMonitoringStart(Common.GetId supervisorAgentId, int receiveAgentId)
            : base(PowerMessageId.AcdClientMonitorStart, supervisorAgentId)
        {
            this.receiveAgentId = receiveAgentId;
        }

        protected override string CommandParameter
        {
            get { return Convert(this.receiveAgentId); }
        }

        private readonly int receiveAgentId;
    }

	/// <summary>
	/// Parses incoming data as data items: item 0 is cast to AcdMonitoringStateValues and item 1 is
	/// the agent id.
	/// </summary>
	[PowerMessage(MessageId = PowerMessageId.AcdTransitMonitorState)]
    public class AcdMonitoringState : PowerMessage
    {
        public AcdMonitoringState(PowerHeader header, string data)
            :base(header)
        {
            var dataItems = new DataItems(data);
            this.State = (AcdMonitoringStateValues)dataItems[0].GetInt(0);
            this.AgentId = dataItems[1].GetInt(0);
        }

        public AcdMonitoringStateValues State { get; private set; }
        public int AgentId { get; private set; }
    }

    [PowerMessage(MessageId = PowerMessageId.AcdClientMonitorStop)]
    public class AcdMonitoringStop : AcdCommand
    {
        public AcdMonitoringStop(Common.GetId supervisorAgentId, int receiveAgentId)
            : base(PowerMessageId.AcdClientMonitorStop, supervisorAgentId)
        {
            this.receiveAgentId = receiveAgentId;
        }

        protected override string CommandParameter
        {
            get { return Convert(this.receiveAgentId); }
        }
        
        private readonly int receiveAgentId;
    }
}
