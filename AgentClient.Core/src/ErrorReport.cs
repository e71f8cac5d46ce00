using System;
using AgentClient.Core.Common;
using AgentClient.Core.Communication;

namespace AgentClient.Core
{
    public class ErrorReport : OutgoingMessage
    {
        private readonly Agent agent;
        private readonly string report;
        private readonly bool ramses;

        public ErrorReport(Agent agent, string report, bool ramses)
            : base(PowerMessageId.ErrorReport)
        {
            this.agent = agent;
            // The ramses constructor argument is not stored; this field is always false.
            this.ramses = false;
            this.report = report;
        }

        public override string Data
        {
            get
            {
                // Report text followed by a separator and the ramses flag, for example "... :
                // text" + S[1] + the converted false.
                var content = String.Concat(
                    String.Format("AgentClient error report (Agent={0} (Id={1}), Client-Version={2}): {3}",
                                  agent.Name, agent.AgentId, agent.ApplicationVersion, report),
                    PowerMessage.S[1].ToString(), OutgoingMessage.Convert(ramses));

                return content;
            }
        }
    }
}
