/*
 * Builds the outgoing voice recording stop message that uses -1 in place of a theme id, reading
 * the agent id when Data is built.
 */
using AgentClient.Core.Common;
using AgentClient.Core.Communication;

namespace AgentClient.Core.VoiceRecording
{
    public class VoiceRecordingEmergencyStop
        : OutgoingMessage
    {
        readonly GetId agentId;

        internal VoiceRecordingEmergencyStop(GetId agentId)
            : base(PowerMessageId.VoiceRecStop)
        {
            this.agentId = agentId;
        }

        public override string Data
        {
            // agentId is invoked each time Data is read, so the id current at send time is used.
            get { return Convert(agentId()) + S[1] + Convert(-1); }
        }
    }
}
