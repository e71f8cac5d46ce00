/*
 * The C2C message that tells the supervisor monitoring is blocked. It has only base sender and
 * receiver ids. DialerSupervisorController handles it by showing Rejected and stopping monitoring
 * that is on.
 */
namespace AgentClient.Core.Supervisor.Messages
{
    using AgentClient.Core.Communication;
    using AgentClient.Core.Enums;
   
    [PowerMessage(MessageId = PowerMessageId.C2CMonitoringBlocked)]
    public class C2CMonitoringBlocked : C2CMessageBase
    {
		public C2CMonitoringBlocked(int sendAgentId, int receiveAgentId, ChannelType transferChannel)
            : base(PowerMessageId.C2CMonitoringBlocked, sendAgentId, receiveAgentId, transferChannel)
        {
        }

        public C2CMonitoringBlocked(PowerHeader header, string data)
            : base(header, data)
        {
        }
    }
}
