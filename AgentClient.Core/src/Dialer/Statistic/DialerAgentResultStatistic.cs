/*
 * Builds the request for an agent's campaign result statistics over a time range and parses the
 * matching server response. The request sends the agent id, then start, then stop, joined by the
 * S[1] separator. The response constructor reads campaigns from field 3 and creates the result
 * items listed under each one. It then reads averages and counts from field 4. HideCampaignNames
 * later pushes a display flag onto the campaigns collected during parsing.
 */
using System;
using System.Collections.Generic;
using AgentClient.Core.Annotations;
using AgentClient.Core.Common;
using AgentClient.Core.Communication;
using AgentClient.Core.Dialer.ConfigData;
using AgentClient.Core.Enums;
using AgentClient.Core.Resources;

namespace AgentClient.Core.Dialer.Statistic
{
    
    public class DialerAgentResultStatisticRequest : OutgoingMessage
    {
        private readonly GetId getAgentId;
        private readonly DateTime start;
        private readonly DateTime stop;

        public DialerAgentResultStatisticRequest(GetId getAgentId, DateTime start, DateTime stop)
            : base(PowerMessageId.DialerAgentResultStatisticRequest)
        {
            this.getAgentId = getAgentId;
            this.start = start;
            this.stop = stop;
        }

        public override string Data
        {
            // The agent id delegate runs on every read of Data, so the id is fetched when the
            // message is serialized, not when the request is constructed.
            get { return Convert(getAgentId()) + S[1] + Convert(start) + S[1] + Convert(stop); }
        }
    }

    [PowerMessage(MessageId = PowerMessageId.DialerAgentResultStatisticResponse)]
    public class DialerAgentResultStatistic : PowerMessage
    {
        /// <summary>
        /// Items from all campaigns share one flat list, in parse order: campaign by campaign, then
        /// item by item within each campaign.
        /// </summary>
        readonly List<AgentResultStatisticItem> agentResultStatisticItems;
        readonly Dictionary<int, Campaign> campaigns = new Dictionary<int, Campaign>();
        bool hideNames;
        readonly float connectedTimeAvr;
        readonly float wrapUpTimeAvr;
        private readonly int callsCount;
        private readonly int finishedCount;
        private readonly int appointmentsCount;
        private readonly bool nettoCallsVisible;
        private readonly int nettoCallsCount;

        /// <summary>
        /// Builds an empty result with no items or campaigns.
        /// </summary>
        private DialerAgentResultStatistic()
            : base(PowerMessageId.DialerAgentResultStatisticResponse)
        {
            agentResultStatisticItems = new List<AgentResultStatisticItem>();
            campaigns = new Dictionary<int, Campaign>();
            hideNames = false;
        }

        /// <summary>
        /// Field 3 holds campaigns, each with its own list of result items in sub-field 2. Field 4
        /// holds the totals in fixed positions 0 to 6.
        /// </summary>
        public DialerAgentResultStatistic(PowerHeader header, string data)
            : base(header)
        {
            var dataItems = new DataItems(data, 0);
            agentResultStatisticItems = new List<AgentResultStatisticItem>();
            campaigns = new Dictionary<int, Campaign>();
            // Empty campaign entries are skipped together with their result lists. If a campaign
            // id repeats, the later campaign replaces the dictionary entry, but items parsed under
            // the earlier entry stay in the list.
            foreach(var campaignItem in dataItems[3])
            {
                if(campaignItem.IsEmpty) continue;
                var campaign = new Campaign(campaignItem[0].GetInt(0), campaignItem[1].GetString(string.Empty));
                campaigns[campaign.Id] = campaign;
                foreach(var resultCommentItem in campaignItem[2])
                {
                    if(resultCommentItem.IsEmpty) continue;
                    // Each item gets the campaign object parsed just above instead of a dictionary
                    // lookup, so an unknown campaign id cannot make this step fail.
                    var returnItem = new AgentResultStatisticItem(resultCommentItem, campaign);
                    agentResultStatisticItems.Add(returnItem);
                }
            }
            // Positions in field 4 are fixed, so these reads must follow the server's layout. Both
            // averages fall back to 0 when missing.
            connectedTimeAvr = dataItems[4][0].GetFloat(0);
            wrapUpTimeAvr = dataItems[4][1].GetFloat(0);

            callsCount = dataItems[4][2].GetInt();
            finishedCount = dataItems[4][3].GetInt();
            appointmentsCount = dataItems[4][4].GetInt();
            // The flag at position 5 and the count at position 6 belong together as the netto
            // calls figures.
            nettoCallsVisible = dataItems[4][5].GetBool();
            nettoCallsCount = dataItems[4][6].GetInt();
        }

        internal List<AgentResultStatisticItem> AgentResultStatisticItems
        {
            get { return agentResultStatisticItems; }
        }

        internal bool HideCampaignNames
        {
            get { return hideNames; }
            // The flag is copied onto every campaign, and the items share those campaign objects.
            // Setting the same value again does nothing.
            set
            {
                if(hideNames == value) return;
                hideNames = value;
                // Only campaigns held in the dictionary are updated. On a statistic with no
                // campaigns, the flag is stored but changes nothing.
                foreach(var campaign in campaigns.Values) campaign.HideName = hideNames;
            }
        }

        public float ConnectedTimeAvr
        {
            get { return connectedTimeAvr; }
        }

        public float WrapUpTimeAvr
        {
            get { return wrapUpTimeAvr; }
        }

        public int CallsCount
        {
            get { return callsCount; }
        }

        public int FinishedCount
        {
            get { return finishedCount; }
        }

        public int AppointmentsCount
        {
            get { return appointmentsCount; }
        }

        public bool NettoCallsVisible
        {
            get { return nettoCallsVisible; }
        }

        public int NettoCallsCount
        {
            get { return nettoCallsCount; }
        }
    }
}
