/*
 * Describes one pickable call built from a positional DataItems record. Elapsed and remaining ring
 * time are measured against the response's topicality timestamp, not the local clock.
 */
using AgentClient.Core.Communication;
using AgentClient.Core.Enums;
using AgentClient.Core.Annotations;
using System;
using AgentClient.CrossCutting.Logger;

namespace AgentClient.Core.Acd.ContactPicking
{
    public class PickAbleCall : PickAbleItem, IEquatable<PickAbleCall>
    {
        private readonly DateTime topicality;
        private readonly int agentId;
        private readonly string agentName;
        private readonly int maxRingTime;
        private readonly DateTime since;

        /// <summary>
        /// Field positions read here: 0 agent id, 1 agent name, 2 group id, 3 group name, 4 max
        /// ring time, 5 to, 6 since, 8 from, 9 vip, 10 item id. Index 7 is not read, and missing
        /// values fall back to the defaults given.
        /// </summary>
        public PickAbleCall(DataItems dataItems, DateTime topicality)
            : base(dataItems[2].GetInt(0), dataItems[3].GetString(""), dataItems[8].GetString(""), dataItems[5].GetString(""), dataItems[10].GetInt(0), PickTyp.Call, dataItems[9].GetBool(false))
        {
            this.topicality = topicality;
            agentId = dataItems[0].GetInt(0);
            agentName = dataItems[1].GetString("");
            maxRingTime = dataItems[4].GetInt(0);
            since = dataItems[6].GetDateTime(DateTime.MinValue);
        }

        public int AgentId
        {
            get { return agentId; }
        }

        [UsedImplicitly]
        public override string AgentName
        {
            get
            {
                return agentName;
            }
        }

        /// <summary>
        /// For a topicality of 12:00:30 and a since of 12:00:00, this gives 30.0.
        /// </summary>
        [UsedImplicitly]
        public override double SinceInSeconds
        {
            get
            {
                return topicality.Subtract(since).TotalSeconds;
            }
        }

        /// <summary>
        /// The elapsed time is truncated before subtracting: with a max of 45 and 30.7 s elapsed,
        /// 45 - 30 gives 15. Past the max, the result turns negative.
        /// </summary>
        [UsedImplicitly]
        public override int RingTimeLeftInSeconds
        {
            get
            {
                return maxRingTime - (int)SinceInSeconds;
            }
        }

        [UsedImplicitly]
        public override DateTime ReceivedTimeSortValue
        {
            get{return since;}
        }

        [UsedImplicitly]
        public override string DisplayReceivedTime
        {
            get
            {
                return string.Format("{0} s (von {1} s)", SinceInSeconds, maxRingTime);
            }
        }

        /// <summary>
        /// Compares only the agent id and group id, so two calls with different item ids but the
        /// same agent and group count as equal.
        /// </summary>
        public bool Equals(PickAbleCall other)
        {
            if (other == null) return false;
            if (ReferenceEquals(this, other)) return true;
            return agentId == other.agentId && GroupId == other.GroupId;
        }
    }
}
