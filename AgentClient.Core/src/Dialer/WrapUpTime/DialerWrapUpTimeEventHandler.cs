/*
 * Handler signature receiving DialerWrapUpTimeEventArgs together with the sender object.
 */
namespace AgentClient.Core.Dialer.WrapUpTime
{
    public delegate void DialerWrapUpTimeEventHandler(object sender, DialerWrapUpTimeEventArgs args);
}
