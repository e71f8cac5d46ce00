/*
 * Handler signature passing SupervisorAgentConnectionChangedEventArgs and the sender object.
 */
namespace AgentClient.Core.CustomEventArgs
{
    public delegate void SupervisorAgentConnectionChangedEvent(object sender, SupervisorAgentConnectionChangedEventArgs e);
}
