/*
 * Wraps the CustomerConfigData type from Acd.ConfigData for an event, not the dialer type of the
 * same name; the reference is read-only after construction.
 */
using System;
using AgentClient.Core.Acd.ConfigData;

namespace AgentClient.Core.CustomEventArgs
{
    public class CustomerConfigDataEventArgs : EventArgs
    {
        private readonly CustomerConfigData configData;

        public CustomerConfigDataEventArgs(CustomerConfigData configData)
        {
            this.configData = configData;
        }

        public CustomerConfigData ConfigData
        {
            get {
                return configData;
            }
        }
    }
}
