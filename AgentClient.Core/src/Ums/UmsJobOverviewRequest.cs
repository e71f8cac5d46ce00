/*
 * Builds the job overview command, whose parameter is the current customer id and a tag joined by
 * PowerMessage.S[1].
 */
using System;
using AgentClient.Core.Common;
using AgentClient.Core.Communication;
using AgentClient.Core.Ums.UmsChannels;

namespace AgentClient.Core.Ums
{
    public class UmsJobOverviewRequest : Command
    {
        private readonly GetId getCustomerId;
        private readonly int tag;

        internal UmsJobOverviewRequest(GetId agentId, GetId getCustomerId, int tag, AsyncCallback asyncCallback = null) : base(PowerMessageId.UmsJobsOverviewRequest, agentId, asyncCallback)
        {
            this.getCustomerId = getCustomerId;
            this.tag = tag;
        }

        protected override string CommandParameter
        {
            // The customer id delegate is invoked each time the parameter is read, so it reflects
            // the customer at send time, not at construction.
            get { return string.Concat(getCustomerId().ToString("d"), PowerMessage.S[1].ToString(), tag); }
        }
    }
}
