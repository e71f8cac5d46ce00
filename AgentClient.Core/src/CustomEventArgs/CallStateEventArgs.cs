/*
 * Reports a TAPI call state transition: the ITapiCall affected, the state it moved to, and the
 * state it left. All three are fixed at construction.
 */
using System;
using AgentClient.Core.TapiCore;

namespace AgentClient.Core.CustomEventArgs
{
    public class CallStateEventArgs : EventArgs
    {
        private readonly ITapiCall tapiCall;
        private readonly LINECALLSTATE newState;
        private readonly LINECALLSTATE lastState;

        /// <summary>
        /// New state comes before last state; both have the same type, so swapping them compiles
        /// but reverses the transition.
        /// </summary>
        public CallStateEventArgs(ITapiCall tapiCall, LINECALLSTATE newState, LINECALLSTATE lastState)
        {
            this.tapiCall = tapiCall;
            this.lastState = lastState;
            this.newState = newState;
        }

        public LINECALLSTATE LastState
        {
            get
            {
                return lastState;
            }
        }

        public LINECALLSTATE NewState
        {
            get
            {
                return newState;
            }
        }

        public ITapiCall TapiCall
        {
            get
            {
                return tapiCall;
            }
        }
    }
}
