/*
 * Delivers the AgentConfig type from Acd.ConfigData to handlers; the constructor sets the
 * reference and it is read-only afterward.
 */
using System;
using AgentClient.Core.Acd.ConfigData;

namespace AgentClient.Core.CustomEventArgs
{
    public class AgentConfigEventArgs : EventArgs
    {
        private readonly AgentConfig configData;

        public AgentConfigEventArgs(AgentConfig configData)
        {
            this.configData = configData;
        }

        public AgentConfig ConfigData
        {
            get {
                return configData;
            }
        }
    }
}
