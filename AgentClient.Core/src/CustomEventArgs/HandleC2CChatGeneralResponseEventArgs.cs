/*
 * Passes a single agent id, fixed at construction, to event handlers through the read-only AgentId
 * property.
 */
namespace AgentClient.Core.CustomEventArgs
{
    using System;

    public class HandleC2CChatGeneralResponseEventArgs : EventArgs
    {
        private readonly int agentId;
        public HandleC2CChatGeneralResponseEventArgs(int agentId)
        {
            this.agentId = agentId;
        }

        public int AgentId => this.agentId;
    }
}
