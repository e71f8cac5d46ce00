/*
 * Answers whether a campaign id is known and whether that campaign is active.
 */
namespace AgentClient.Core
{
    public interface ICampaignStatusProvider
    {
        bool IsActive(int campaignId);
        bool Contains(int campaignId);
    }
}
