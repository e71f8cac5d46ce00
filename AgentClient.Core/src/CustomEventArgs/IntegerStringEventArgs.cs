/*
 * Carries an int and a string together to event handlers; both are set once in the constructor and
 * only read afterwards.
 */
using System;

namespace AgentClient.Core.CustomEventArgs
{
    public class IntegerStringEventArgs : EventArgs
    {
        private readonly int integerValue;
        private readonly string stringValue;
        
        /// <summary>
        /// The string is stored as given, null included.
        /// </summary>
        public IntegerStringEventArgs(int integerValue, string stringValue)
        {
            this.integerValue = integerValue;
            this.stringValue = stringValue;
        }

        public string StringValue
        {
            get
            {
                return this.stringValue;
            }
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
