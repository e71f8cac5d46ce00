/*
 * Base for the per-call mute states, binding a state to its call id.
 */
namespace AgentClient.Core.Common.MuteStates
{
    public abstract class MuteState : IMuteState
    {
        /// <summary>
        /// Both flags start false; each concrete state sets the one transition it permits in its
        /// constructor.
        /// </summary>
        protected bool ableToStopMute;
        protected bool ableToStartMute;

        private readonly int callId;

        protected MuteState(int callId)
        {
            this.callId = callId;
        }

        public virtual bool AbleToStopMute
        {
            get { return this.ableToStopMute; }
        }

        public virtual bool AbleToStartMute
        {
            get { return this.ableToStartMute; }
        }

        public int CallId
        {
            get { return this.callId; }
        }
    }
}
