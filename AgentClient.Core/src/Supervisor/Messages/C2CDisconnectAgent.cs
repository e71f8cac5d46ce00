/*
 * A C2C disconnect-agent message that carries only the sender id, the receiver id and, when sent,
 * the channel type. It has no payload beyond the base fields.
 */
namespace AgentClient.Core.Supervisor.Messages
{
    using AgentClient.Core.Communication;
    using AgentClient.Core.Enums;

    [PowerMessage(MessageId = PowerMessageId.C2CDisconnectAgent)]
    public class C2CDisconnectAgent : C2CMessageBase
    {
		public C2CDisconnectAgent(int sendAgentId, int receiveAgentId, ChannelType transferChannel)
            : base(PowerMessageId.C2CDisconnectAgent, sendAgentId, receiveAgentId, transferChannel)
        {
        }

        public C2CDisconnectAgent(PowerHeader header, string data)
            : base(header, data)
        {
        }
    }
}
