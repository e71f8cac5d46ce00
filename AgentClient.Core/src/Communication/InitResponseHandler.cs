/*
 * Callback that receives the server's init response together with its sender.
 */
namespace AgentClient.Core.Communication
{
    public delegate void InitResponseHandler(object sender, IInitResponse response);
}
