/*
 * Handler signature receiving CampaignConfigsEventArgs together with the raising sender.
 */
namespace AgentClient.Core.CustomEventArgs
{
    public delegate void CampaignConfigurationsEventHandler(object sender, CampaignConfigsEventArgs args);
}
