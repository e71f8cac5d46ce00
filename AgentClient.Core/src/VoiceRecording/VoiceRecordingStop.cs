/*
 * Builds the outgoing voice recording stop message for one theme: the agent id, the S[1] separator
 * and the theme id.
 */
using AgentClient.Core.Common;
using AgentClient.Core.Communication;

namespace AgentClient.Core.VoiceRecording
{
    public class VoiceRecordingStop
        : OutgoingMessage
    {
        readonly GetId agentId;
        readonly int themeId;
 
   public VoiceRecordingStop(GetId agentId, int themeId)
            : base(PowerMessageId.VoiceRecStop)
        {
            this.agentId = agentId;
            this.themeId = themeId;
        }

        public override string Data
        {
            // The agentId delegate is invoked on each read, so the id is taken at send time, not
            // when the message is created.
            get { return Convert(agentId()) + S[1] + Convert(themeId); }
        }
    }
}
