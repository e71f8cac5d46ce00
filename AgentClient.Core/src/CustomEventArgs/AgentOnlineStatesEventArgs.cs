using System;
using AgentClient.Core.Enums;

namespace AgentClient.Core.CustomEventArgs
{
    public class AgentOnlineStatesEventArgs : EventArgs
    {
        #region ========== Constructor ==========
        private readonly AgentOnlineStates lastState;
        private readonly AgentOnlineStates currentState;
        /// <summary>
        /// The address comes from the sender, and nothing here checks or formats it.
        /// </summary>
        private readonly string address;

        /// <summary>
        /// Initializes a new instance of the <see cref="AgentOnlineStatesEventArgs" /> class.
        /// </summary>
        /// <param name="currentState">State of the current.</param>
        /// <param name="lastState">State of the last.</param>
        /// <param name="address">The address.</param>
        public AgentOnlineStatesEventArgs(AgentOnlineStates currentState, AgentOnlineStates lastState, string address)
        {
            this.lastState = lastState;
            this.currentState = currentState;
            this.address = address;
        }

        /// <summary>
        /// Gets the state of the last.
        /// </summary>
        /// <value>
        /// The state of the last.
        /// </value>
        public AgentOnlineStates LastState
        {
            get
            {
                return this.lastState;
            }
        }

        /// <summary>
        /// Gets the state of the current.
        /// </summary>
        /// <value>
        /// The state of the current.
        /// </value>
        public AgentOnlineStates CurrentState
        {
            get
            {
                return this.currentState;
            }
        }

        /// <summary>
        /// Gets the address.
        /// </summary>
        /// <value>
        /// The address.
        /// </value>
        public string Address
        {
            get
            {
                return this.address;
            }
        }
        #endregion ========== End Constructor ==========
    }
}
