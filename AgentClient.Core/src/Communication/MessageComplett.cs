/*
 * Callback that takes an InboundMultiPartTransitMessage, without a sender.
 */
namespace AgentClient.Core.Communication
{
    public delegate void MessageComplett(InboundMultiPartTransitMessage message);
}
