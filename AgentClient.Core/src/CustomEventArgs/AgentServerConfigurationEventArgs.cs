/*
 * Carries an AgentServerConfiguration plus two flags to handlers, all fixed at construction
 * through get-only auto-properties.
 */
using System;
using AgentClient.Core.Common;

namespace AgentClient.Core.CustomEventArgs
{
    public class AgentServerConfigurationEventArgs : EventArgs
    {
        private readonly AgentServerConfiguration configuration;

        public AgentServerConfigurationEventArgs(AgentServerConfiguration configuration, bool writeToFile = false, bool addToConfigs = true)
        {
            Configuration = configuration;
            WriteToFile = writeToFile;
            // The addToConfigs argument, true by default, is stored as ReplaceConfigs; writeToFile
            // defaults to false.
            ReplaceConfigs = addToConfigs;
        }

        public AgentServerConfiguration Configuration
        {
            get;
        }

        public bool WriteToFile
        {
            get;
        }

        public bool ReplaceConfigs
        {
            get;
        }
    }
}
