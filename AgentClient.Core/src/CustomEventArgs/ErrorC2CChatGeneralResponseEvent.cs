/*
 * Handler signature whose arguments are HandleC2CChatGeneralResponseEventArgs plus the sender.
 */
namespace AgentClient.Core.CustomEventArgs
{
    public delegate void ErrorC2CChatGeneralResponseEvent(object sender, HandleC2CChatGeneralResponseEventArgs e);
}
