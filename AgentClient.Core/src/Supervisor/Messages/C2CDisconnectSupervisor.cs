/*
 * A C2C disconnect-supervisor message with only the base sender and receiver ids. The outgoing
 * constructor also takes the channel type, and incoming data is parsed entirely by C2CMessageBase.
 */
namespace AgentClient.Core.Supervisor.Messages
{
    using AgentClient.Core.Communication;
    using AgentClient.Core.Enums;

    [PowerMessage(MessageId = PowerMessageId.C2CDisconnectSupervisor)]
    public class C2CDisconnectSupervisor : C2CMessageBase
    {
        public C2CDisconnectSupervisor(int sendAgentId, int receiveAgentId, ChannelType transferChannel)
            : base(PowerMessageId.C2CDisconnectSupervisor, sendAgentId, receiveAgentId, transferChannel)
        {
        }

        public C2CDisconnectSupervisor(PowerHeader header, string data)
            : base(header, data)
        {
        }
    }
}
