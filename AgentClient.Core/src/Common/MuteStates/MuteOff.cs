/*
 * Mute state for a call that is not muted; status value 0 maps here, and only starting mute is
 * allowed.
 */
namespace AgentClient.Core.Common.MuteStates
{
    [MuteStateAttribute(StatusValue = 0)]
    public class MuteOff : MuteState
    {
        public MuteOff(int callId): base(callId)
        {
            this.ableToStartMute = true;
        }

        public override string ToString()
        {
            return string.Format("MuteOff (callId={0})", CallId);
        }
    }
}
