/*
 * Carries the cause of a number completion error to event handlers as one
 * NumberCompletionErrorCauses value, set at construction.
 */
using System;
using AgentClient.Core.Enums;

namespace AgentClient.Core.CustomEventArgs
{
    public class NumberCompletionErrorEventArgs : EventArgs
    {   
        private readonly NumberCompletionErrorCauses numberCompletionErrorCause;

        /// <summary>
        /// No check is made that the value is a defined enum member.
        /// </summary>
        public NumberCompletionErrorEventArgs(NumberCompletionErrorCauses numberCompletionErrorCause)
        {
            this.numberCompletionErrorCause = numberCompletionErrorCause;
        }

        public NumberCompletionErrorCauses NumberCompletionErrorCause
        {
            get
            {
                return this.numberCompletionErrorCause;
            }
        }
    }
}
