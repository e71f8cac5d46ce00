/*
 * Closing behaviour choices: QueryAgent is 0, Logout 1, Login 2.
 */
namespace AgentClient.Core.Enums
{
    public enum ClientClosingBehavior
    {
        QueryAgent = 0,
        Logout = 1,
        Login = 2
    }
}
