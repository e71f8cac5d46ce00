/*
 * Parses the list of pickable calls. Field 0 is the agent id and field 1 a timestamp (current
 * local time when absent). Field 2 is a nested list in which each non-empty item becomes a
 * PickAbleCall given that same timestamp.
 */
using System;
using System.Collections.Generic;
using AgentClient.Core.Acd.ContactPicking;
using AgentClient.Core.Communication;

namespace AgentClient.Core.Acd.CallPicking
{
    [PowerMessage(MessageId = PowerMessageId.AcdPickableCallsResponse)]
    public class PickAbleCallsResponse : PowerMessage
    {
        private readonly DateTime topicality;
        private readonly List<PickAbleCall> pickAbleCalls;
        private readonly int agentId;

        public PickAbleCallsResponse(PowerHeader header, string data) : base(header)
        {
            var dataItems = new DataItems(data, 0, false);
            agentId = dataItems[0].GetInt(0);
            topicality = dataItems[1].GetDateTime(DateTime.Now);
            pickAbleCalls = new List<PickAbleCall>();
            foreach (DataItems item in dataItems[2])
            {
                // Empty items, for example from trailing separators, are skipped instead of
                // producing blank calls.
                if (!item.IsEmpty)
                    PickAbleCalls.Add(new PickAbleCall(item, topicality));
            }
        }

        internal DateTime Topicality
        {
            get { return topicality; }
        }

        internal List<PickAbleCall> PickAbleCalls
        {
            get { return pickAbleCalls; }
        }

        internal int AgentId
        {
            get { return agentId; }
        }
    }
}
