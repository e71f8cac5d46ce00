/*
 * AcdCommand asking to pick a call waiting in a queue by its id. The given callback is passed to
 * the base command, and construction is traced.
 */
using System;
using System.Globalization;
using AgentClient.Core.Acd.Commands;
using AgentClient.Core.Common;
using AgentClient.Core.Communication;
using AgentClient.CrossCutting.Logger;

namespace AgentClient.Core.Acd.CallPicking
{
    internal class PickQueueCallRequest : AcdCommand
    {
        private readonly int pickAbleCallId;

        public PickQueueCallRequest(GetId agentId, int pickAbleCallId, AsyncCallback callback)  : 
            base(PowerMessageId.AcdTransitWaitingQueuePickRequest, agentId, callback)
        {
            Logger.Trace("PickQueueCallRequest constructed pickAbleCallId={0}", pickAbleCallId);
            
            this.pickAbleCallId = pickAbleCallId;
        }

        protected override string CommandParameter
        {
            // Invariant culture keeps the id free of locale-specific group separators.
            get { return pickAbleCallId.ToString(CultureInfo.InvariantCulture); }
        }
    }
}
