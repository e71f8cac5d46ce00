/*
 * Maps an integer campaign id to a name string.
 */
namespace AgentClient.Core.Dialer
{
    public interface ICampaignNameProvider
    {
        string GetName(int campaignId);
    }
}
