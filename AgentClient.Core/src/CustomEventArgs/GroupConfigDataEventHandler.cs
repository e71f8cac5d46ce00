/*
 * Handler signature that delivers AcdGroupConfigEventArgs with the sender object.
 */
namespace AgentClient.Core.CustomEventArgs
{
    public delegate void GroupConfigDataEventHandler(object sender, AcdGroupConfigEventArgs args);
}
