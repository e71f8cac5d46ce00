/*
 * A C2C message that starts monitoring between two agents. It carries only the base sender and
 * receiver ids, plus the channel type when it is sent.
 */
namespace AgentClient.Core.Supervisor.Messages
{
    using AgentClient.Core.Communication;
    using AgentClient.Core.Enums;

    [PowerMessage(MessageId = PowerMessageId.C2CMonitoringStart)]
	public class C2CMonitoringStart : C2CMessageBase
    {
		public C2CMonitoringStart(int sendAgentId, int receiveAgentId, ChannelType channelType)
            : base(PowerMessageId.C2CMonitoringStart, sendAgentId, receiveAgentId, channelType)
        {
        }

        public C2CMonitoringStart(PowerHeader header, string data)
            : base(header, data)
        {
        }
    }
}
