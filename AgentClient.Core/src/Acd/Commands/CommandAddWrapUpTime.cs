/*
 * Asks the ACD for extra wrap-up time on one call and sends only the call id.
 */
using System.Globalization;
using AgentClient.Core.Common;
using AgentClient.Core.Communication;
using System;

namespace AgentClient.Core.Acd.Commands
{
    internal class CommandAddWrapUpTime : AcdCommand
    {
        private readonly int callId;

        internal CommandAddWrapUpTime(GetId agentId, int callId, AsyncCallback callback = null)
            : base(PowerMessageId.AcdAddWrapupTime, agentId, callback)
        {
            this.callId = callId;
        }

        protected override string CommandParameter
        {
            // Invariant culture keeps the id as plain digits whatever the client's regional
            // settings are.
            get { return callId.ToString(CultureInfo.InvariantCulture); }
        }
    }
}
