/*
 * Callback that takes a sender and the login response.
 */
namespace AgentClient.Core.Communication
{
    public delegate void LoginDeniedHandler(object sender, ILoginResponse response);
}
