/*
 * General-purpose event args holding one read-only boolean whose meaning is defined by the code
 * that raises the event.
 */
using System;

namespace AgentClient.Core.CustomEventArgs
{
    public class BoolEventArgs : EventArgs 
    {
        private readonly bool boolValue;

        public BoolEventArgs(bool boolValue)
        {
            this.boolValue = boolValue;
        }


        public bool BoolValue
        {
            get {
                return boolValue;
            }
        }
    }
}
