/*
 * Builds the outgoing voice recording start message: the agent id, the S[1] separator and the
 * theme to record.
 */
using AgentClient.Core.Common;
using AgentClient.Core.Communication;

namespace AgentClient.Core.VoiceRecording
{
    public class VoiceRecordingStart
        : OutgoingMessage
    {
        readonly GetId agentId;
        readonly int themeId;

        internal VoiceRecordingStart(GetId agentId, int themeId)
            : base(PowerMessageId.VoiceRecStart)
        {
            this.agentId = agentId;
            this.themeId = themeId;
        }

        public override string Data
        {
            // Calls the agentId delegate on every read, so the message carries the agent id
            // current at that moment.
            get { return Convert(agentId()) + S[1] + Convert(themeId); }
        }
    }
}
