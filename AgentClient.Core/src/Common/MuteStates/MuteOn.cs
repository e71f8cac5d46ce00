/*
 * Mute state for a call that is muted; status value 1 maps here, and only stopping mute is
 * allowed.
 */
namespace AgentClient.Core.Common.MuteStates
{
    [MuteStateAttribute(StatusValue = 1)]
    public class MuteOn : MuteState
    {
        public MuteOn(int callId): base(callId)
        {
            this.ableToStopMute = true;
        }

        public override string ToString()
        {
            return string.Format("MuteOn (callId={0})", CallId);
        }
    }
}
