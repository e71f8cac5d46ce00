/*
 * Carries two unnamed boolean values for events that need a pair of flags. What each one means is
 * defined by the raising code. Both are fixed at construction.
 */
using System;

namespace AgentClient.Core.CustomEventArgs
{
    public class BoolBoolEventArgs : EventArgs
    {
        private readonly bool firstValue;
        private readonly bool secondValue;

        public BoolBoolEventArgs(bool firstValue, bool secondValue)
        {
            this.firstValue = firstValue;
            this.secondValue = secondValue;
        }

        public bool SecondValue
        {
            get {
                return secondValue;
            }
        }

        public bool FirstValue
        {
            get {
                return firstValue;
            }
        }
    }
}
