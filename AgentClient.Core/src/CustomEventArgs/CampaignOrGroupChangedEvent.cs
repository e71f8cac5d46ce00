/*
 * Handler signature invoked with CampaignOrGroupChangedEventArgs and the object raising it.
 */
namespace AgentClient.Core.CustomEventArgs
{
    public delegate void CampaignOrGroupChangedEvent(object sender, CampaignOrGroupChangedEventArgs e);
}
