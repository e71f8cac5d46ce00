/*
 * Builds the outgoing ACD command that carries a subject string for an extra recording, optionally
 * followed by a UMS message id. The base AcdCommand supplies the message id and agent; this class
 * supplies only the parameter text.
 */
using AgentClient.Core.Acd.Commands;
using AgentClient.Core.Acd.ConfigData;
using AgentClient.Core.Communication;
using AgentClient.Core.Common;

namespace AgentClient.Core.Acd.CallControl
{
    internal class AcdExtraRecordingNameInfoRequest : AcdCommand
    {
        private readonly string subjectString;
        private readonly int umsMessageId;

        internal AcdExtraRecordingNameInfoRequest(GetId agentId, string subjectString) : base(PowerMessageId.AcdTransitExtraRecordingNameInfoRequest, agentId)
        {
            this.subjectString = subjectString;
            // Zero is the value CommandParameter reads as "no message id", so this overload sends
            // only the subject.
            this.umsMessageId = 0;
        }

        internal AcdExtraRecordingNameInfoRequest(GetId agentId, string subjectString, int umsMessageId) : base(PowerMessageId.AcdTransitExtraRecordingNameInfoRequest, agentId)
        {
            this.subjectString = subjectString;
            this.umsMessageId = umsMessageId;
        }


        protected override string CommandParameter
        {
            get
            {
                // Any nonzero id, negative included, is appended after the separator character
                // S[1]. This gives subject, separator, converted id; an id of 0 sends the bare
                // subject.
                if (umsMessageId == 0)
                {
                    return subjectString;
                }
                else
                {
                    return this.subjectString + PowerMessage.S[1].ToString() + OutgoingMessage.Convert(this.umsMessageId);
                }
            }
        }
    }
}
