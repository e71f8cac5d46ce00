// ReSharper disable once CheckNamespace
namespace AgentClient.Core.CustomEventArgs
{
    /// <summary>
    /// Signature for events that deliver customer config data.
    /// </summary>
    public delegate void CustomerConfigDataEventHandler(object sender, CustomerConfigDataEventArgs args);
}
