/*
 * Parses the dialer's new-call history message for one ToGo entry into history items and
 * per-outcome counters. In the payload, item 0 is the ToGo id, item 2 the campaign id, item 3 a
 * list of campaigns and item 1 the history rows. Campaigns are read first, so each row can be
 * matched to its campaign through the id in its field 13. All values are computed once in the
 * constructor and exposed read-only afterwards.
 */
using System.Collections.Generic;
using AgentClient.Core.Communication;
using AgentClient.Core.Enums;

namespace AgentClient.Core.Dialer.ToGo
{
    [PowerMessageAttribute(MessageId = PowerMessageId.DialerNewCallHistory)]
    public class NewCallHistory : PowerMessage
    {        
        private readonly int toGoId;
        private readonly int campaignId;
        private readonly List<NewCallHistoryItem> allHistoryItems;
        /// <summary>
        /// Campaigns keyed by id; when an id repeats, the last entry wins.
        /// </summary>
        private readonly Dictionary<int, Campaign> campaigns;
        private readonly bool multipleCampaigns;

        private readonly int totalCount;
        private readonly int connectedCount;
        private readonly int busyCount;
        private readonly int noAnswerCount;
        private readonly int otherCount;
        private readonly int voiceBoxCount;
        private readonly int droppedCount;


        public NewCallHistory(PowerHeader header, string data)
            : base(header)
        {
            DataItems dataItems = new DataItems(data, 0);

            toGoId = dataItems[0].GetInt(0);
            campaignId = dataItems[2].GetInt(0);

            campaigns = new Dictionary<int, Campaign>(); 
            foreach (var campaignData in dataItems[3])
            {
                if (campaignData.IsEmpty)
                    continue;

                var campaign = new Campaign(campaignData[0].GetInt(0), campaignData[1].GetString());
                campaigns[campaign.Id] = campaign;
            }
        
            
            // read history values for the enqueued toGoId
            totalCount = connectedCount = busyCount = noAnswerCount = otherCount = voiceBoxCount = droppedCount = 0;

            allHistoryItems = new List<NewCallHistoryItem>();
            // Positions count only non-empty rows, so skipped rows leave no gaps: rows A, empty, B
            // get positions 0 and 1.
            var position = 0;
            foreach (var itemData in dataItems[1])
            {
                if (itemData.IsEmpty)
                    continue;

                // An unknown campaign id maps to Campaign.Empty instead of failing.
                var historyItem = new NewCallHistoryItem(position++, itemData, GetCampaign(itemData[13].GetInt(0)));

                // Becomes true as soon as any row belongs to a campaign other than the message's
                // own campaign id, and is never reset.
                if(campaignId != historyItem.CampaignId && !multipleCampaigns)
                    multipleCampaigns = true;

                totalCount++;

                // The connected count is kept independently of the state switch below.
                if (historyItem.Connected) connectedCount++;

                // Only five states have their own counters; rows in any other state add to
                // TotalCount alone, so the counters need not add up to TotalCount.
                switch (historyItem.ToGoStateValued)
                {
                    case ToGoState.NoConnectBusy: busyCount++;
                        break;
                    case ToGoState.NoConnectNoAnswer: noAnswerCount++;
                        break;
                    case ToGoState.NoConnectOther: otherCount++;
                        break;
                    case ToGoState.ConnectVoiceBox: voiceBoxCount++;
                        break;
                    case ToGoState.NoConnectDropped: droppedCount++;
                        break;
                }

                allHistoryItems.Add(historyItem);
            }
        }

        private Campaign GetCampaign(int id)
        {
            Campaign campaign;
            return campaigns.TryGetValue(id, out campaign) ? campaign : Campaign.Empty;
        }

        public bool MultipleCampaigns
        {
            get { return multipleCampaigns; }
        }

        public List<NewCallHistoryItem> AllHistoryItems
        {
           get { return allHistoryItems; }
        }

        public int ToGoId
        {
            get { return toGoId; }
        }

        public int CampaignId
        {
            get { return campaignId; }
        }

        public int TotalCount
        {
            get { return totalCount; }
        }

        public int ConnectedCount
        {
            get { return connectedCount; }
        }

        public int BusyCount
        {
            get { return busyCount; }
        }

        public int NoAnswerCount
        {
            get { return noAnswerCount; }
        }

        public int OtherCount
        {
            get { return otherCount; }
        }

        public int VoiceBoxCount
        {
            get { return voiceBoxCount; }
        }

        public int DroppedCount
        {
            get { return droppedCount; }
        }
    }
}
