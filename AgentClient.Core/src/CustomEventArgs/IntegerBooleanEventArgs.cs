/*
 * Carries an int and a bool whose meaning is defined by the raising code; both are value types
 * copied in at construction and exposed only through getters.
 */
using System;

namespace AgentClient.Core.CustomEventArgs
{
    public class IntegerBooleanEventArgs : EventArgs
    {
        private readonly int integerValue;
        private readonly bool booleanValue;

        public IntegerBooleanEventArgs(int integerValue, bool booleanValue)
        {
            this.integerValue = integerValue;
            this.booleanValue = booleanValue;
        }

        public bool BooleanValue
        {
            get {
                return booleanValue;
            }
        }

        public int IntegerValue
        {
            get {
                return integerValue;
            }
        }
    }
}
