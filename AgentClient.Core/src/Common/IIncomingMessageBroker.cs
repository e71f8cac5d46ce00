/*
 * Lets components add and remove a MessageHandler for a PowerMessageId; removal takes the same id
 * and handler pair used to add it.
 */
using AgentClient.Core.Communication;

namespace AgentClient.Core.Common
{
    public interface IIncomingMessageBroker
    {
        void RegisterMessageHandler(PowerMessageId messageId, MessageHandler handler);
        void DeregisterMessageHandler(PowerMessageId messageId, MessageHandler handler);
    }
}
