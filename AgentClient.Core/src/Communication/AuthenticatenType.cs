/*
 * Login credential modes: PIN only, username and PIN, or password.
 */
namespace AgentClient.Core.Communication
{
    public enum AuthenticatenType
    {
        PINOnly = 0,
        UsernameAndPin = 1,
        Password = 2
    }
}
