/*
 * Handler signature passing C2CChatEventArgs together with the sender object.
 */
namespace AgentClient.Core.CustomEventArgs
{
    public delegate void GeneralMessageReceivedEvent(object sender, C2CChatEventArgs e);
}
