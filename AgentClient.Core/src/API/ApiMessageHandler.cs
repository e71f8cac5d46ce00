/*
 * Callback signature that receives an ApiMessage together with its sender.
 */
namespace AgentClient.Core.API
{
    public delegate void ApiMessageHandler(object sender, ApiMessage message);
}
