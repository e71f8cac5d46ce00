/*
 * Carries the previous and new mapped phone states for StateChange; the previous state is Unknown
 * on the first report.
 */
using System;
using AgentClient.Core.Enums;

namespace AgentClient.Core.Snom.SnomPhone
{
    public class SnomStateEventArgs : EventArgs
    {
        public SnomStateEventArgs(SnomPhoneState newState, SnomPhoneState lastState)
        {
            NewState = newState;
            LastState = lastState;
        }

        public SnomPhoneState NewState { get; private set; }
        public SnomPhoneState LastState { get; private set; }

    }
}
