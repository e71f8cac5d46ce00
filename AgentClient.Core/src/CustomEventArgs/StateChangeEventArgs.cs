using System;

namespace AgentClient.Core.CustomEventArgs
{
    /// <summary>
    /// Generic state-change arguments. The constructor takes the new state first and the last state
    /// second; swapping them gives no compile error when both have the same type.
    /// </summary>
    public class StateChangeEventArgs<TStateType> : EventArgs
    {

        #region ========== Constructor ==========

        /// <summary>
        /// Initializes a new instance of the <see cref="StateChangeEventArgs{TStateType}" /> class.
        /// </summary>
        /// <param name="newState">The new state.</param>
        /// <param name="lastState">The last state.</param>
        public StateChangeEventArgs(TStateType newState, TStateType lastState)
        {
            this.newState = newState;
            this.lastState = lastState;
        }

        /// <summary>
        /// Gets New State.
        /// </summary>
        private readonly TStateType newState;

        public TStateType NewState
        {
            get
            {
                return this.newState;
            }
        }

        /// <summary>
        /// Gets Last State.
        /// </summary>
        private readonly TStateType lastState;

        public TStateType LastState
        {
            get
            {
                return this.lastState;
            }
        }

        #endregion ========== End Constructor ==========
    }
}
