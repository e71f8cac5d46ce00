/*
 * Passes a to-go state, a display duration and a call context to handlers, and collects a
 * handler's request to change to rework.
 */
namespace AgentClient.Core.CustomEventArgs
{
    using System;

    using AgentClient.Core.Dialer.ToGo;
    using AgentClient.Core.Enums;

    public class PseudoWrapUpEventArgs : EventArgs
    {
        private readonly NewCallContext context;

        private readonly int displayDuration;

        private readonly ToGoState toGoState;

        private bool changeToReworkRequired;

        public PseudoWrapUpEventArgs(ToGoState toGoState, int displayDuration, NewCallContext context)
        {
            this.displayDuration = displayDuration;
            this.context = context;
            this.toGoState = toGoState;
        }

        public NewCallContext Context => this.context;

        public ToGoState ToGoState => this.toGoState;

        public int DisplayDuration => this.displayDuration;

        public bool ChangeToReworkRequired
        {
            get => this.changeToReworkRequired;

            // Latches once set. It becomes true only when the value is true and the context
            // reports NormalReworkPossible at that moment. For example, setting true while rework
            // is not possible leaves it false, and a later false never resets a true.
            set
            {
                if (!this.changeToReworkRequired)
                {
                    this.changeToReworkRequired = value && this.context.NormalReworkPossible;
                }
            }
        }
    }
}
