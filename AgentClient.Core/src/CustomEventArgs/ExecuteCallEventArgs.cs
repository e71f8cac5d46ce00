/*
 * Carries a ShellExecuteCall that is either passed in or set later through the public property;
 * the parameterless constructor leaves it null until someone assigns one.
 */
using System;
using AgentClient.Core.Common.ShellExecute;

namespace AgentClient.Core.CustomEventArgs
{
    public class ExecuteCallEventArgs : EventArgs
    {
        private ShellExecuteCall callValue;

        public ExecuteCallEventArgs(ShellExecuteCall callValue)
        {
            this.callValue = callValue;
        }

        public ExecuteCallEventArgs()
        {
        }

        public ShellExecuteCall CallValue
        {
            get {
                return callValue;
            }
            set {
                callValue = value;
            }
        }
    }
}
