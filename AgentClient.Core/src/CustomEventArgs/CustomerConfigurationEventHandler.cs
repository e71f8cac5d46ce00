/*
 * Handler signature taking CustomerConfigEventArgs, not CustomerConfigDataEventArgs, plus the
 * sender.
 */
namespace AgentClient.Core.CustomEventArgs
{
    public delegate void CustomerConfigurationEventHandler(object sender, CustomerConfigEventArgs args);
}
