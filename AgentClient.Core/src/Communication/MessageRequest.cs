/*
 * Base for outgoing requests whose payload reads the agent id through the delegate on every Data
 * access and writes it as id, S[1], id, S[1], 0. For agent 42 that is 42, S[1], 42, S[1], 0.
 */
namespace AgentClient.Core.Communication
{
    using Common;

    public abstract class MessageRequest : OutgoingMessage
    {
        private readonly GetId getAgentId;

        protected internal MessageRequest(PowerMessageId messageId, GetId getAgentId)
            : base(messageId)
        {
            this.getAgentId = getAgentId;
        }

        public override string Data
        {
            get
            {
                int agentId = this.getAgentId();
                return string.Concat(new object[] { agentId.ToString("d"), PowerMessage.S[1], agentId.ToString("d"), PowerMessage.S[1], 0 });
            }
        }
    }
}
