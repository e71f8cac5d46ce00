/*
 * Carries one int value to event handlers.
 */
using System;

namespace AgentClient.Core.CustomEventArgs
{
    public class IntegerEventArgs:EventArgs
    {
        /// <summary>
        /// Set once in the constructor and never changed.
        /// </summary>
        private readonly int integerValue;
        
        public IntegerEventArgs(int integerValue)
        {
            this.integerValue = integerValue;
        }

        public int IntegerValue
        {
            get
            {
                return this.integerValue;
            }
        }
    }
}
