/*
 * Parses a campaign configuration response into one CampaignConfig per non-empty top-level entry,
 * each tagged with the server interface id taken from the message header. GetLogAbleData ignores
 * the raw data passed in and builds a summary from the parsed list instead.
 */
using System.Collections.Generic;
using AgentClient.Core.Communication;

namespace AgentClient.Core.Dialer.ConfigData
{
    [PowerMessage(MessageId = PowerMessageId.CampaignConfigResponse)]
    public class CampaignConfigResponse : PowerMessage
    {
        private readonly List<CampaignConfig> campaignConfigs;
        public CampaignConfigResponse(PowerHeader header, string data) : base(header)
        {
            DataItems dataItems = new DataItems(data);
            campaignConfigs = new List<CampaignConfig>();
            foreach (DataItems i in dataItems)
            {
                if (!i.IsEmpty)
                    campaignConfigs.Add(new CampaignConfig(i, header.ServerInterfaceId));
            }
        }

        public List<CampaignConfig> CampaignConfigs => campaignConfigs;

        internal override string GetLogAbleData(string data)
        {
            string s = string.Empty;
            foreach (CampaignConfig campaignConfig in campaignConfigs)
            {
                // Each configuration adds "<2>" + id + "<3>" + name, so ids 4 and 5 named A and B
                // give "<2>4<3>A<2>5<3>B".
                s += "<2>" + campaignConfig.Id + "<3>" + campaignConfig.Name;
            }

            return $"CampaignConfigResponse Contains {campaignConfigs.Count} campaign configurations. Infos: {s}";
        }
    }
}
