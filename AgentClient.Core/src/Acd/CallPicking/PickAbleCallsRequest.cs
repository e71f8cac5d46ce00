/*
 * Builds the request for calls the current agent may pick, optionally limited to group and channel
 * ids. The GetId delegate is stored rather than evaluated, so the agent id is read each time Data
 * is built.
 */
using System.Collections.Generic;
using AgentClient.Core.Common;
using AgentClient.Core.Communication;

namespace AgentClient.Core.Acd.CallPicking
{
    public class PickAbleCallsRequest : MessageRequest
    {
        private readonly GetId                agentId;
        private readonly List<int> groupIds;
        private readonly List<int> channelIds;

        /// <summary>
        /// This constructor sets empty group and channel lists.
        /// </summary>
        public PickAbleCallsRequest(GetId getAgent)
            : this(getAgent, new List<int>(), new List<int>())
        { }

        internal PickAbleCallsRequest(GetId agentId, List<int> groupIds, List<int> channelIds) : base(PowerMessageId.AcdPickableAgentsRequest, agentId)
        {
            this.agentId = agentId;
            this.groupIds = groupIds;
            this.channelIds = channelIds;
        }

        /// <summary>
        /// Layout: agent id, S[1], agent id again, S[1], "0", S[1], group ids joined by S[3], S[2],
        /// channel ids joined by S[3]. For groups [4, 9] and no channels, the tail is "4" S[3] "9"
        /// S[2] followed by nothing.
        /// </summary>
        public override string Data
        {
            get
            {
                var requestString = "";

                requestString += OutgoingMessage.Convert(agentId.Invoke()) + PowerMessage.S[1].ToString();
                requestString += OutgoingMessage.Convert(agentId.Invoke()) + PowerMessage.S[1].ToString();
                requestString += "0";
                requestString += PowerMessage.S[1].ToString();
                requestString += string.Join(PowerMessage.S[3].ToString(), groupIds);
                requestString += PowerMessage.S[2].ToString();
                requestString += string.Join(PowerMessage.S[3].ToString(), channelIds);

                return requestString;
            }
        }
    }
}
