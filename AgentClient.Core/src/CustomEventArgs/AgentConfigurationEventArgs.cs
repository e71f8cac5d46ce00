/*
 * Delivers the AgentConfig type from Dialer.ConfigData, not the Acd one, to handlers; the
 * reference is read-only once constructed.
 */
using System;
using AgentClient.Core.Dialer.ConfigData;

namespace AgentClient.Core.CustomEventArgs
{
    public class AgentConfigurationEventArgs : EventArgs
    {
        private readonly AgentConfig agentConfig;

        public AgentConfigurationEventArgs(AgentConfig agentConfig)
        {
            this.agentConfig = agentConfig;
        }

        public AgentConfig AgentConfig
        {
            get {
                return agentConfig;
            }
        }
    }
}
