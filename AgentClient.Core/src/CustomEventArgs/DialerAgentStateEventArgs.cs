using System;
using AgentClient.Core.Common;
using AgentClient.Core.Dialer.AgentStates;

namespace AgentClient.Core.CustomEventArgs
{
    public class DialerAgentStateEventArgs: EventArgs
    {
        #region ========== Constructor ==========
        private readonly ChangeState newState;
        private readonly ChangeState lastState;
        private readonly BreakReason breakReason;

        /// <summary>
        /// Initializes a new instance of the <see cref="DialerAgentStateEventArgs"/> class.
        /// </summary>
        /// <param name="newState">The new state.</param>
        /// <param name="lastState">The last state.</param>
        /// <param name="breakReason">The break reason key.</param>
        public DialerAgentStateEventArgs(ChangeState newState, ChangeState lastState, BreakReason breakReason = null)
        {
            // The fields are assigned in a different order from the parameters; they match by
            // name, and the order has no effect.
            this.newState = newState;
            this.breakReason = breakReason;
            this.lastState = lastState;
        }

        /// <summary>
        /// Gets the break reason.
        /// </summary>
        /// <value>
        /// The break reason.
        /// </value>
        public BreakReason BreakReason
        {
            get
            {
                return this.breakReason;
            }
        }

        /// <summary>
        /// Gets the last state.
        /// </summary>
        /// <value>
        /// The last state.
        /// </value>
        public ChangeState LastState
        {
            get
            {
                return this.lastState;
            }
        }

        /// <summary>
        /// Gets the new state.
        /// </summary>
        /// <value>
        /// The new state.
        /// </value>
        public ChangeState NewState
        {
            get
            {
                return this.newState;
            }
        }
        #endregion ========== End Constructor ==========
    }
}
