/*
 * Command that reports the agent's current number of TAPI calls, sent as a single decimal
 * parameter.
 */
using System;
using System.Globalization;
using AgentClient.Core.Acd.Commands;
using AgentClient.Core.Common;
using AgentClient.Core.Communication;
using AgentClient.CrossCutting;

namespace AgentClient.Core.Acd.StateChangingMessages
{
    internal class ChangeTapiCallsCount : AcdCommand
    {
        private readonly int callsCount;

        internal ChangeTapiCallsCount(GetId agentId, int callsCount, AsyncCallback callback = null)
            : base(PowerMessageId.AcdTransitTapiCallsCount, agentId, callback)
        {
            this.callsCount = callsCount;
        }
        /// <summary>
        /// Invariant culture keeps the number free of culture formatting; 3 becomes "3".
        /// </summary>
        protected override string CommandParameter => callsCount.ToString(CultureInfo.InvariantCulture);

        internal override string GetLogAbleData(string data)
        {
            // The log line shows both the count and the raw data.
            return string.Format("ChangeTapiCallsCount integerValue={0} ({1})",callsCount,data);
        }

    }
}
