/*
 * Reports the result of a call as AcdCallResult, combining the call identifiers, the chosen call
 * reasons and a comment into one S[1]-separated parameter.
 */
using System.Collections.Generic;
using AgentClient.Core.Acd.CallControl;
using AgentClient.Core.Acd.ConfigData;
using AgentClient.Core.Common;
using AgentClient.Core.Communication;
using System;

namespace AgentClient.Core.Acd.Commands
{
    internal class CommandSetCallResult : AcdCommand
    {
        private readonly Call call;
        private readonly IEnumerable<CallReason> callReasons;
        private readonly string comment;

        internal CommandSetCallResult(GetId agentId, Call call, IEnumerable<CallReason> callReasons, string comment)
            : base(PowerMessageId.AcdCallResult, agentId)
        {
            this.call = call;
            this.callReasons = callReasons;
            this.comment = comment;
        }

        protected override string CommandParameter
        {
            get
            {
                // Argument 0 is the separator, so the output is agent call id, call id, group id,
                // reasons and comment, each followed by S[1], including the last one.
                return string.Format("{1}{0}{2}{0}{3}{0}{4}{0}{5}{0}",
                    PowerMessage.S[1],
                    call.CallInformation.AgentCallId,
                    call.CallId,
                    call.CallInformation.GroupId,
                    CreatJoinedResultString(),
                    OutgoingMessage.Convert(OutgoingMessage.ReplaceBadChars(comment)));
            }
        }

        private string CreatJoinedResultString()
        {
            string results = string.Empty;

            // With no reasons the reason field is simply empty.
            if (callReasons == null)
                return results.Length > 0 ? results.Substring(0, results.Length - 1) : results;

            // Each reason becomes ItemId_Name followed by a colon, and the last colon is cut off;
            // for example, ids 3 and 7 named A and B give 3_A:7_B.
            foreach (CallReason reason in callReasons)
                results += $"{reason.ItemId}_{OutgoingMessage.ReplaceBadChars(reason.Name)}:";

            return results.Length > 0 ? results.Substring(0, results.Length - 1) : results;
        }
    }
}
