/*
 * Builds the outgoing message that asks for the emails an agent may pick, optionally narrowed to
 * given group and channel ids. The agent id is fetched through the GetId delegate each time Data
 * is read, not when the request is built.
 */
using System.Collections.Generic;
using AgentClient.Core.Common;
using AgentClient.Core.Communication;

namespace AgentClient.Core.Acd.EmailPicking
{
    using System;

    public class PickAbleEmailsRequest : MessageRequest
    {
        private readonly GetId agentId;
        private readonly List<int> groupIds;
        private readonly List<int> channelIds;

        /// <summary>
        /// This constructor sets empty group and channel lists.
        /// </summary>
        internal PickAbleEmailsRequest(GetId agentId)
            : this(agentId, new List<int>(), new List<int>())
        {
        }

        /// <summary>
        /// The lists are stored by reference, so changes the caller makes to them before sending
        /// show up in Data.
        /// </summary>
        internal PickAbleEmailsRequest(GetId agentId, List<int> groupIds, List<int> channelIds)
            : base(PowerMessageId.AcdPickableEmailsRequest, agentId)
        {
            this.agentId = agentId;
            this.groupIds = groupIds;
            this.channelIds = channelIds;
        }

        public override string Data
        {
            get
            {
                // The layout is agent id, S[1], agent id again, S[1], the literal 0, S[1], then
                // the group ids joined with S[3], then S[2], then the channel ids joined with
                // S[3]. For groups {4, 7} and no channels, the tail is "4" S[3] "7" S[2]. With the
                // one-argument constructor, both joins are empty and only S[2] follows the 0 part.
                string requestData = OutgoingMessage.Convert(this.agentId()) + 
                                     S[1] + 
                                     OutgoingMessage.Convert(this.agentId()) + 
                                     S[1]+0+S[1];
                requestData += string.Join(S[3].ToString(), this.groupIds);
                requestData += S[2];
                requestData += string.Join(S[3].ToString(), this.channelIds);

                return requestData;
            }
        }


    }
}
