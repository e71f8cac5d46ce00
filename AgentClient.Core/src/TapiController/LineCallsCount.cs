/*
 * Builds an outgoing report of how many calls are on ACD lines.
 */
using AgentClient.Core.Common;
using AgentClient.Core.Communication;
using System.Collections.Generic;
using System.Text;

namespace AgentClient.Core.TapiController
{
    public class LineCallsCount : OutgoingMessage
    {
        private readonly GetId getAgentId;
        private readonly List<AcdLine> lines;

        internal LineCallsCount(GetId getAgentId, AcdLine line)
            : base(PowerMessageId.ControllerLineCallsCount)
        {
            this.getAgentId = getAgentId;
            // Only one line can be given here, so the loop in Data adds nothing for instances made
            // by this constructor.
            lines = new List<AcdLine>(1) { line };
        }

        public override string Data
        {
            get
            {
                StringBuilder builder = new StringBuilder();
                // Layout is agentId S[1] device S[3] count; for example, line device 7 with 3
                // calls gives agentId + S[1] + "7" + S[3] + "3".
                builder.Append(getAgentId()).Append(S[1]).Append(lines[0].LineDeviceId).Append(S[3]).Append(lines[0].NumCalls);
                for (int i = 1; i < lines.Count; i++)
                {
                    // Any further lines are appended as S[2]-separated device/count pairs.
                    builder.Append(S[2]).Append(lines[i].LineDeviceId).Append(S[3]).Append(lines[i].NumCalls);
                }
                return builder.ToString();
            }
        }
    }
}
