/*
 * Login outcome plus the session key issued by the server.
 */
namespace AgentClient.Core.Communication
{
    public interface ILoginResponse
    {
        bool Successful { get; }
        string ServerSessionKey { get; }
    }
}
