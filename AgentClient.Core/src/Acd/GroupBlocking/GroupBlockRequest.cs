/*
 * Command that carries one batch of selected and blocked group ids under
 * AcdTransitGroupBlockRequest; the batch's ToString text becomes the command parameter.
 */
using System;
using AgentClient.Core.Acd.Commands;
using AgentClient.Core.Common;
using AgentClient.Core.Communication;

namespace AgentClient.Core.Acd.GroupBlocking
{
    internal class GroupBlockRequest : AcdCommand
    {
        private readonly GroupBlockArgs groupBlockArgs;

        internal GroupBlockRequest(GetId agentId, GroupBlockArgs groupBlockArgs, AsyncCallback callback)
            : base(PowerMessageId.AcdTransitGroupBlockRequest, agentId, callback)
        {
            this.groupBlockArgs = groupBlockArgs;
            Interchangeable = false;
        }

        protected override string CommandParameter
        {
            get { return groupBlockArgs.ToString(); }
        }
    }
}
