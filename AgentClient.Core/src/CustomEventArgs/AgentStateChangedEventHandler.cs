/*
 * Handler signature for AgentStateChangedEventArgs; its type name ends in lowercase "handler".
 */
namespace AgentClient.Core.CustomEventArgs
{
    public delegate void AgentStateChangedEventhandler(object sender, AgentStateChangedEventArgs e);
}
