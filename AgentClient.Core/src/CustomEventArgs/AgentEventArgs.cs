/*
 * Wraps an Agent reference for an event; it is assigned once in the constructor and exposed only
 * through a getter.
 */
using System;
using AgentClient.Core.Common;

namespace AgentClient.Core.CustomEventArgs
{
    public class AgentEventArgs : EventArgs
    {
        private readonly Agent agent;

        public AgentEventArgs(Agent agent)
        {
            this.agent = agent;
        }

        public Agent Agent
        {
            get {
                return agent;
            }
        }
    }
}
