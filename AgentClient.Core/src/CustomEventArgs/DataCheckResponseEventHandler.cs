/*
 * Handler signature receiving DataCheckResponseEventArgs along with the sender.
 */
namespace AgentClient.Core.CustomEventArgs
{
    public delegate void DataCheckResponseEventHandler(object sender, DataCheckResponseEventArgs args);
}
