/*
 * Puts the agent on break with a chosen reason and encodes that reason into the AcdSetBreakCode
 * parameter.
 */
using System;
using AgentClient.Core.Common;
using AgentClient.Core.Communication;

namespace AgentClient.Core.Acd.Commands
{
    internal class CommandBreak : AcdCommand
    {
        readonly BreakReason breakReason;

        internal CommandBreak(GetId agentId, BreakReason breakReason, AsyncCallback callback = null)
            : base(PowerMessageId.AcdSetBreakCode, agentId, callback)
        {
            this.breakReason = breakReason;
        }

        protected override string CommandParameter
        {
            get
            {
                // A null reason sends an empty parameter; otherwise ItemId 12 with a code gives
                // 12_ followed by the code after bad characters are replaced and it is converted.
                if (breakReason != null)
                    return breakReason.ItemId.ToString("d") + '_' +
                        OutgoingMessage.Convert(OutgoingMessage.ReplaceBadChars(breakReason.Code));

                return string.Empty;
            }
        }
    }
}
