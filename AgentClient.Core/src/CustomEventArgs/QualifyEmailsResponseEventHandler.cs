/*
 * Handler signature receiving QualifyEmailsResponseEventArgs and the raising sender.
 */
namespace AgentClient.Core.CustomEventArgs
{
    public delegate void QualifyEmailsResponseEventHandler(object sender, QualifyEmailsResponseEventArgs args);
}
