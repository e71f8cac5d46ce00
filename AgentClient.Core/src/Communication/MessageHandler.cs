/*
 * Callback for a PowerMessage, registered per id through IIncomingMessageBroker.
 */
namespace AgentClient.Core.Communication
{
  public delegate void MessageHandler(object sender, PowerMessage message);
}
