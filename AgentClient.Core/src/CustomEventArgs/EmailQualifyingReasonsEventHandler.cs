/*
 * Handler signature carrying EmailQualifyingReasonsEventArgs and the object that raised it.
 */
namespace AgentClient.Core.CustomEventArgs
{
    public delegate void EmailQualifyingReasonsEventHandler(object sender, EmailQualifyingReasonsEventArgs args);
}
